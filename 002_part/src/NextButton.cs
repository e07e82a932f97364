/*
 * Waits for its first child to become active, then once spawns winEffect and makes the button
 * nudge repeatedly toward its start position.
 */
using UnityEngine;

public class NextButton : MonoBehaviour {

	public GameObject winEffect;
	private GameObject checker;
	private bool isDone;
	private Vector3 startPos;
	// Use this for initialization
	void Start () {
		checker=transform.GetChild(0).gameObject;
		checker.SetActive(false);
		isDone=false;
		startPos=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// isDone keeps the effect and tween from starting again on later frames.
		if(!isDone&&checker.activeSelf){
			isDone=true;
			if(winEffect!=null){
				Instantiate(winEffect,transform.position,Quaternion.identity);
			}
			// Starts 0.3 units left, so the loop slides right to startPos each second.
			transform.position=startPos - new Vector3(0.3f,0,0);
			iTween.MoveTo(gameObject,iTween.Hash("position",startPos,"time",1,"looptype",iTween.LoopType.loop));
		}
	}
}
