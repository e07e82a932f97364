using UnityEngine;
using System.Collections;
using System.Xml;

/// <summary>
/// Sits on "LoadAdsApp", kept across scenes: reads the promo feed at url and loads its two banners.
/// Feed: &lt;apps&gt; with GooglePlayId, Image, GooglePlayIdEnd and ImageEnd elements (image URLs).
/// </summary>
public class LoadXmlImage : MonoBehaviour {

	public string url;
	public Sprite mySprite;
	public Sprite mySpriteEnd;
	public string GooglePlayId;
	public string GooglePlayIdEnd;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine(LoadFeed());
	}
	
	IEnumerator LoadFeed(){
		WWW www=new WWW(url);
		yield return www;
		if(www.error!=null)yield break;
		XmlDocument doc=new XmlDocument();
		doc.LoadXml(www.text);
		XmlElement apps=doc.DocumentElement;
		GooglePlayId=apps["GooglePlayId"].InnerText;
		GooglePlayIdEnd=apps["GooglePlayIdEnd"].InnerText;
		WWW image=new WWW(apps["Image"].InnerText);
		yield return image;
		mySprite=makeSprite(image);
		WWW imageEnd=new WWW(apps["ImageEnd"].InnerText);
		yield return imageEnd;
		mySpriteEnd=makeSprite(imageEnd);
	}
	
	Sprite makeSprite(WWW www){
		if(www.error!=null)return null;
		Texture2D t=www.texture;
		return Sprite.Create(t,new Rect(0,0,t.width,t.height),new Vector2(0.5f,0.5f));
	}
}
