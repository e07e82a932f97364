/*
 * On click, moves the main camera, tweens itself to local (0,0,10) and turns off its own collider;
 * Reset restores the camera position and its own position.
 */
using UnityEngine;

public class Tre : MonoBehaviour {

	bool start;
	Vector3 cameraStartPos;
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		cameraStartPos = Camera.main.transform.position;
		startPos = transform.localPosition;
		start = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!start) {
			// When this collider is first enabled, every child's collider is switched on, and this
			// happens once.
			if(GetComponent<Collider2D>().enabled){				start = true;
				foreach (Transform t in transform) {					t.GetComponent<Collider2D>().enabled = true;
				}
			}
		}
	}

	void  OnMouseDown () {		GetComponent<Collider2D>().enabled = false;
		Camera.main.transform.position =  new Vector3 (9.2f, 0, -10);
		iTween.MoveTo (gameObject, iTween.Hash ("position",new Vector3 (0, 0, 10),"time",1,"islocal",true));
	}

	public void Reset()
	{		Camera.main.transform.position = cameraStartPos;
		iTween.MoveTo (this.gameObject,startPos,1);
	}
}
