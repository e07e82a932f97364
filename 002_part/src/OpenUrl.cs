using UnityEngine;

public class OpenUrl : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		// Opens the store search link; this needs a device that handles market URLs.
		Application.OpenURL(GameManager.myURL);
	}
}
