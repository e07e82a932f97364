/*
 * Shows a promo sprite from the LoadXmlImage component on LoadAdsApp, taking either the first or
 * the end set according to isFirst. It hides itself when there is no connection or when the chosen
 * sprite or store id is missing. A click destroys the object and opens the store details page for
 * the matching id.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour {

	public SpriteRenderer myXmlImage;
	public bool isFirst = false;

	TestConnect testConnect;
	LoadXmlImage loadXmlImage;


	// Use this for initialization
	void Awake () {
		if (isFirst) {
			loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
			testConnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();

			// SetActive(false) doesn't end Awake, so the checks below still run.
			if (!testConnect.InternetConnect () || !testConnect.Connected) {
				gameObject.SetActive (false);
			}
			
			if (testConnect.Connected == true) {
				// Both a sprite and a non-empty id are needed; if either is missing the promo is
				// hidden.
				if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null) {
					gameObject.SetActive (false);
				} else {
					myXmlImage.sprite = loadXmlImage.mySprite;
				}
			}
		} else {
			loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
			testConnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
			
			if (!testConnect.InternetConnect () || !testConnect.Connected) {
				gameObject.SetActive (false);
			}
			
			if (testConnect.Connected == true) {
				if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null) {
					gameObject.SetActive (false);
				} else {
					myXmlImage.sprite = loadXmlImage.mySpriteEnd;
				}
			}
		}
	}
	
	void	 gotoLink () {
		if (isFirst) {
			if (loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != string.Empty || loadXmlImage.GooglePlayId != null) {
				// Destroy takes effect at the end of the frame, so the id is still read after this
				// call.
				Destroy (gameObject);
				Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayId);
			}
		} else {
			if (loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty || loadXmlImage.GooglePlayIdEnd != null) {
				Destroy (gameObject);
				Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
			}
		}		
	}
	
	void OnMouseDown () {
		gotoLink ();
	}
	
	void DestroyXmlImage () {
		Destroy (gameObject);
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
