using UnityEngine;
using System.Collections;

public class LoadingScript : MonoBehaviour {
	
	private int TimeToLoad=7;
	private Sprite tempSprite;
	private SpriteRenderer sr;
	// Use this for initialization
	void Start () {
		sr=GetComponent<SpriteRenderer>();
		tempSprite=sr.sprite;
		StartCoroutine(CallTimeCount());
	}
	
	// Update is called once per frame
	void Update () {
	}
	static private int totalShow=0;
	static private int numAdsShow=0;
	/// <summary>
	/// Counts seven seconds, revealing more of the sprite each second, then loads the next scene.
	/// </summary>
	public IEnumerator CallTimeCount(){
		
		for(int i=1;i<=TimeToLoad;i++){
			Debug.Log(i+" s");
			yield return new WaitForSeconds(1);
			// Fraction i/7: after 3 s about 0.43 of the sprite is shown.
			sr.sprite=SpriteCutter.Cut(tempSprite,1,(i)*(1.0f/TimeToLoad),new Vector2(0,0));

		}
		
		
		Debug.Log("LOAD DONE");
		
		// Without a stored name, falls back to scene 0.
		if(GameManager.nextLevelname!=null){
			Application.LoadLevel(GameManager.nextLevelname);
		}else{
			Application.LoadLevel(0);
		}
	}
	
	public void showInterStitial (){
		
	}
	
	public void NextScene(){
		
		showInterStitial();

		Application.LoadLevel(GameManager.nextLevelname);
	}

	void OnDestroy () {
	}
}
