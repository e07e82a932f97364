using UnityEngine;

public class ExitOnClick : MonoBehaviour {
	public GameObject thing2Del;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// thing2Del is destroyed on tap; a null reference does nothing.
	/// </summary>
	void OnMouseDown () {
		Destroy(thing2Del);
	}
}
