/*
 * On click, plays a sound and flies myObject to the target's position and scale over timeFly
 * seconds. It then shows targetObject and restores myObject's start pose before hiding it.
 */
using UnityEngine;

public class ShowUpObject : MonoBehaviour {

	public Transform target;
	public GameObject targetObject;
	public GameObject myObject;
	public AudioClip onClickSound;
	Vector3 startPos, startScale;
	public Vector3 targetScale = Vector3.one;
	public float timeFly = 2f;
	// Use this for initialization
	void Start () {
		if (targetObject == null) {
			targetObject = target.gameObject;		
		}
		if (myObject == null) {			myObject = this.gameObject;		
		}
		startPos = myObject.transform.position;
		startScale = myObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{	AudioSource.PlayClipAtPoint(onClickSound,Vector3.zero);
		// The collider stays off during the flight so a second click can't restart the tweens.
		GetComponent<Collider2D>().enabled = false;
		iTween.MoveTo (myObject, target.position, timeFly);
		iTween.ScaleTo (myObject, targetScale, timeFly);
		// The extra 0.1 s lets the tweens finish before Next stops them.
		Invoke ("Next", timeFly + 0.1f);
	}

	void Next()
	{		iTween.Stop (myObject);
		targetObject.SetActive (true);
		GetComponent<Collider2D>().enabled = true;
		myObject.transform.position = startPos;
		myObject.transform.localScale = startScale;
		myObject.SetActive (false);
	}

}
