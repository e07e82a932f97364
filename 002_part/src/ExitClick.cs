using UnityEngine;

public class ExitClick : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Closes the application; in the editor this does nothing.
	/// </summary>
	void OnMouseDown () {
		Application.Quit();
	}
}
