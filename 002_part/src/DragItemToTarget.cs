using UnityEngine;

/// <summary>
/// A drag item: follows the mouse while dragged; released over its target it snaps there and is done
/// for good, released elsewhere it goes back to where it started.
/// </summary>
public class DragItemToTarget : MonoBehaviour {

	public Collider2D target;
	private bool isDone;
	private bool onTarget;
	private Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos=transform.position;
	}
	
	void OnMouseDrag () {
		if(isDone)return;
		Vector3 p=Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position=new Vector3(p.x,p.y,startPos.z);
	}
	
	void OnMouseUp () {
		if(isDone)return;
		if(onTarget){
			transform.position=target.transform.position;
			isDone=true;
		}else{
			transform.position=startPos;
		}
	}
	
	// The physics engine tells when the item is over its target.
	void OnTriggerEnter2D (Collider2D other) {
		if(other==target)onTarget=true;
	}
	
	void OnTriggerExit2D (Collider2D other) {
		if(other==target)onTarget=false;
	}
	
	public bool checkDone(){
		return isDone;
	}
}
