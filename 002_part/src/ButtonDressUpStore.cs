/*
 * Runs a dress-up button: a click shows every sibling button again and hides this one. A single
 * static "temp" sprite then carries this button's dress sprite to dressTarget. When the flight
 * ends, or at once if useFly is off, ChangeSprite puts the dress on the target. The flying sprite
 * and the spawned effect are static, so all instances share them, and a new click restarts the
 * flight and replaces the previous effect.
 */
using UnityEngine;

public class ButtonDressUpStore : MonoBehaviour {
	
	public SpriteRenderer dressTarget;
	private Sprite dress;
	/// <summary>
	/// Static and shared by all buttons, so at most one spawned effect exists at a time; a click
	/// destroys the previous one before creating its own.
	/// </summary>
	private static GameObject effect;
	public GameObject effecttemp;
	
	public bool useOtherSprite;
	public Sprite otherSprite;
	public AudioClip sound;
	public SpriteRenderer[] thing2Show;
	public SpriteRenderer[] thing2Hide;
	
	/// <summary>
	/// Only the instance whose Awake creates temp records this; on the other instances it keeps its
	/// default of zero.
	/// </summary>
	private Vector3 startPos;
	private static GameObject temp;
	private static SpriteRenderer tempsr;
	
	public float timeFly=1f;
	public bool useFly=true;
	
	private SoundSay say;
	void Awake(){

		// Only the first Awake in the scene creates the flying sprite, and it is drawn on the
		// "Effect" sorting layer. Later instances reuse it.
		if(temp==null){
			temp=new GameObject("temp");
			tempsr=temp.AddComponent<SpriteRenderer>();
			tempsr.enabled=false;
			tempsr.sortingLayerName="Effect";
			startPos=temp.transform.localPosition;
		}
	}
	// Use this for initialization
	void Start () {
		say=FindObjectOfType(typeof(SoundSay)) as SoundSay;
		dress=GetComponent<SpriteRenderer>().sprite;
		if(useOtherSprite){
			dress=otherSprite;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnMouseDown () {
		// Every child of the parent is expected to have a SpriteRenderer and a 2D collider,
		// because both are used here with no null check.
		foreach(Transform t in transform.parent){
			t.GetComponent<SpriteRenderer>().enabled=true;
			t.collider2D.enabled=true;
		}

		GetComponent<SpriteRenderer>().enabled=false;
		collider2D.enabled=false;
		
		// Random.Range(0,3) on ints returns 0, 1 or 2, so the voice line plays on about one click
		// in three.
		if(say!=null&&Random.Range(0,3)==0){
			say.Say();
		}
		// Stops any flight still running from an earlier click, so this click's tween does not
		// fight it.
		iTween.Stop(temp);
		temp.SetActive(true);
		temp.transform.position=transform.position;
		tempsr.sprite=dress;
		tempsr.enabled=true;
		if(effect!=null){
			Destroy(effect);
			effect=null;
		}
		if(effect==null){
			effect=(GameObject)Instantiate(effecttemp,dressTarget.transform.position,Quaternion.identity);
		}
		
		if(useFly){
			iTween.MoveTo(temp,iTween.Hash("position",dressTarget.transform.position,
			                                   "time",timeFly,
			                                   "oncomplete","ChangeSprite",
			                                   "oncompletetarget",gameObject
			                                 ));
		}else{
			ChangeSprite();
		}
		
	}
	
	/// <summary>
	/// Called by iTween's oncomplete on this gameObject, or directly when useFly is off.
	/// </summary>
	public void ChangeSprite(){
		showThings();
		hideThings();
		if(sound!=null){
			AudioSource.PlayClipAtPoint(sound,transform.position);
		}
		if(effect!=null){
			if(!useFly){
				effect.transform.position=dressTarget.transform.position;
			}
			effect.transform.parent=null;
		}
		
		// Hides the flying copy and moves it back, so only the target shows the dress afterwards.
		tempsr.enabled=false;
		dressTarget.sprite=dress;
		temp.transform.localPosition=startPos;
	}
	
	private void showThings(){
		foreach(SpriteRenderer t in thing2Show){
			t.enabled=true;
		}
	}
	
	private void hideThings(){
		foreach(SpriteRenderer t in thing2Hide){
			t.enabled=false;
		}
	}
	
}
