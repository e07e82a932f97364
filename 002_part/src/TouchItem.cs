/*
 * Applies the chosen position, rotation, scale and sprite changes on the first click only, then
 * reports completion through checkDone.
 */
using UnityEngine;

public class TouchItem : MonoBehaviour {
	
	public bool useNewPos;
	public bool useNewScale;
	public bool useNewRotation;
	public bool useNewSprite;
	public bool DelColWhenEnd;
	
	public Transform newPos;
	public Vector3 newScale;
	public Vector3 newRotaion;
	public Sprite newSprite;
	
	public AudioClip soundOnTouch;
	
	private bool isDone;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		// Later clicks do nothing, so the changes and sound happen once.
		if(isDone)return;
		
		if(useNewPos){
			transform.position=newPos.position;
		}
		if(useNewRotation){
			transform.localRotation=Quaternion.Euler(newRotaion);
		}
		if(useNewScale){
			transform.localScale=newScale;
		}
		if(useNewSprite){
			GetComponent<SpriteRenderer>().sprite=newSprite;
		}
		
		if(soundOnTouch!=null){
			// The sound plays at the world origin, not at the item.
			AudioSource.PlayClipAtPoint(soundOnTouch,Vector3.zero);
		}
		
		if(DelColWhenEnd){
			// Removing the collider stops further clicks from reaching this object.
			Destroy(collider2D);
		}
		
		isDone=true;
		
	}
	
	public bool checkDone(){
		return isDone;
	}
}
