using UnityEngine;

public class OpenURLOnTerm : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Opens whatever TermMaker.TermLink holds when this object is clicked.
		Application.OpenURL(TermMaker.TermLink);
	}
}
