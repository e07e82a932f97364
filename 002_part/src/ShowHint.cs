/*
 * Shows a hint object over this item's target while the item is held. The target comes from a drag
 * component or manualTarget, and the hint is created hidden at Start. A first press shows it at
 * once, and later presses show it after a delay of 1 or 0 seconds. Release or disabling hides it.
 * Touching the target removes this component, and OnDestroy destroys the hint.
 */
using UnityEngine;

public class ShowHint : MonoBehaviour {
	
	public bool getFromDrag;
	public Collider2D manualTarget;
	public GameObject HintSample;
	public bool secondHintHideRule;
	public bool showIfNotStartPos;
	private GameObject myHint;
	private bool FirstTime = true;
	private Collider2D targetTemp;
	// Use this for initialization
	void Start () {
		if(getFromDrag){
			DragItemToTarget drag=GetComponent<DragItemToTarget>();
			if(drag!=null){
				targetTemp=drag.target;
			}
			// Checked second, so when both drag components exist this target wins.
			DragNPlayObject dragNPlay=GetComponent<DragNPlayObject>();
			if(dragNPlay!=null){
				Debug.Log("DRAG N PLAY OBJECT");
				targetTemp=dragNPlay.target;
			}
		}else{
			targetTemp=manualTarget;
		}
		
		// targetTemp must be set here; with no target found this call fails.
		myHint=(GameObject)Instantiate(HintSample,targetTemp.transform.position,Quaternion.identity);
		myHint.SetActive(false);
		
		startPos=transform.localPosition;
	}
	
	bool canShow;
	Vector3 startPos;
	
	// Update is called once per frame
	void Update () {
		// Once the item has moved from its start, the hint appears by itself.
		if(showIfNotStartPos&&transform.localPosition!=startPos&&!myHint.activeSelf){
			myHint.SetActive(true);
			myHint.transform.position=targetTemp.collider2D.bounds.center;
			canShow=false;
		}
	}
	void OnMouseDown(){
		if(!enabled)return;
		canShow=true;
		if(FirstTime){
			doShowHint();
			FirstTime=false;
		}else{
			if(secondHintHideRule){
				// Releasing before the delay clears canShow, so the delayed call then shows
				// nothing.
				Invoke("doShowHint",1);
			}else{
				Invoke("doShowHint",0);
			}
		}
	}
	
	void OnMouseUp(){
		if(!enabled)return;
		myHint.SetActive(false);
		canShow=false;
	}
	
	void doShowHint(){
		if(canShow&&!myHint.activeSelf){
			myHint.SetActive(true);
			myHint.transform.position=targetTemp.collider2D.bounds.center;
		}
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(!enabled)return;
		if(other.Equals(targetTemp)){
			showIfNotStartPos=false;
			canShow=false;
			myHint.SetActive(false);
			Destroy(this);
		}
	}
	void OnDestroy () {
		if(myHint!=null){
			myHint.SetActive(false);
			Destroy(myHint);
		}
	}
	void OnDisable () {
		if(myHint!=null){
			myHint.SetActive(false);
		}
	}
}
