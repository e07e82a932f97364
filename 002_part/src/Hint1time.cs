using UnityEngine;

/// <summary>
/// Removes a hint once; the mode picks the trigger, and both the hint object and this component are
/// destroyed together.
/// </summary>
public class Hint1time : MonoBehaviour {

	public GameObject MyHint;
	
	public enum DelMode{
		DelWhenTouchObject=0,
		DelWhenTouchScreen,
		DelWhenOtherActive
	}
	
	public DelMode myMode;
	
	//mode active
	public GameObject checkThing;//auto del if this is active
	// Use this for initialization
	void Start () {
		if(MyHint==null)MyHint=gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(myMode==DelMode.DelWhenTouchScreen){
			if(Input.GetMouseButtonDown(0)){
				doAction();
			}
		}
		if(myMode==DelMode.DelWhenOtherActive){
			// checkThing must be set in DelWhenOtherActive mode, or this throws every frame.
			if(checkThing.activeSelf){
				doAction();
			}
		}
	}
	
	void OnMouseDown () {
		if(myMode==DelMode.DelWhenTouchObject){
			Debug.Log("DEL WHEN TOUCH");
			doAction();
		}
	}
	
	void doAction(){
		// When MyHint is this gameObject, destroying it also removes this component.
		Destroy(MyHint);
		Destroy(this);
	}
}
