/*
 * Activates the portrait or landscape part chosen by mySceneType and destroys the other at start,
 * and spawns one quit dialog on Escape; TermLink is static so OpenURLOnTerm can open it on click.
 */
using UnityEngine;

public class TermMaker : MonoBehaviour {

	public enum SCENETYPE{
		PORTABLE,
		LANDSCAPE,
	}

	[Header("Config")]
	public SCENETYPE mySceneType = SCENETYPE.LANDSCAPE;
	public GameObject QuitDialog;

	[Header("Input")]
	public GameObject PortPart;
	public GameObject LandPart;

	static GameObject _QuitDialog;

	public static string TermLink = "http://www.privacy-policy.example/privacy/";
	// Use this for initialization
	void Start () {
		switch (mySceneType) {
		case SCENETYPE.PORTABLE :
			PortPart.SetActive (true);
			Destroy (LandPart);
			break;
		case SCENETYPE.LANDSCAPE :
			LandPart.SetActive (true);
			Destroy (PortPart);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			showQuitDialog();
		}
	}


	public void showQuitDialog (){
		// The static copy is shared by every instance, so repeated Escape presses add no dialog
		// until it is destroyed.
		if(_QuitDialog == null){
			_QuitDialog = (GameObject) Instantiate(QuitDialog,QuitDialog.transform.position,QuitDialog.transform.rotation);
		}
	}
}
