/*
 * Keeps a hint centred on this object's collider and visible only while that collider is enabled;
 * a second hint is spawned at target if none was given.
 */
using UnityEngine;

public class ShowHintIfHaveCol : MonoBehaviour {
	public GameObject myHint;
	public GameObject yourHint;
	public GameObject target;
	public GameObject HintSample;
	// Use this for initialization
	void Start () {
		// Hints assigned in the inspector are kept; only missing ones are created from HintSample.
		if(myHint==null)myHint=(GameObject)Instantiate(HintSample,transform.position,Quaternion.identity);
		if(target!=null&&yourHint==null)yourHint=(GameObject)Instantiate(HintSample,target.transform.position,Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
		if(collider2D!=null&&myHint!=null){
			myHint.transform.position=collider2D.bounds.center;
			// Follows the collider each frame, so disabling the collider hides the hint.
			myHint.SetActive(collider2D.enabled);
		}
	}
	void OnDestroy () {
		Destroy(myHint);
	}
	
	void OnDisable () {
		if(myHint!=null){
			myHint.SetActive(false);
		}
	}
}
