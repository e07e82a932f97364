using UnityEngine;

/// <summary>
/// Clicking raises the saved "Level" to LevelToUnlock; it never lowers a higher saved value.
/// </summary>
public class UpdateLevel : MonoBehaviour {
	public int LevelToUnlock;
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{int myLevel = PlayerPrefs.GetInt ("Level");
		if(myLevel<LevelToUnlock) {
			PlayerPrefs.SetInt ("Level",LevelToUnlock);
			PlayerPrefs.Save();
		}
	}
}
