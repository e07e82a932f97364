/*
 * Marks a list entry once its linked draggable item reports done, by activating the entry's
 * grandparent and showing the check mark; isDone makes this happen once only.
 */
using UnityEngine;

public class ListObject : MonoBehaviour {


	public GameObject image;
	public GameObject check;
	public DragItemToTarget myDrag;
	private bool isDone = false;
	// Use this for initialization
	void Start () {
		check.SetActive(false);
		isDone = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isDone) {		return;
		}
	
		if (myDrag.checkDone ()) {			Debug.Log ("DONE");
			transform.parent.parent.gameObject.SetActive(true);
			makeCheck();
			isDone = true;
		}
	}

	public Sprite getImage()
	{
		return GetComponent<SpriteRenderer> ().sprite;
	}

	public void makeCheck()
	{
		check.SetActive (true);
	}
}
