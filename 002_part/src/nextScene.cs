/*
 * Loads the scene named nameLever, either at Start when autoPlay is on or when the object is
 * clicked, and OnClick gives buttons the same entry point. LoadLever saves every CharSpriteSave
 * when saveChar is set, waits DelayTime and pulses the object's scale. It then destroys par-tagged
 * objects, particle systems and thing2Destroy, raises the saved level and loads the scene.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {
	public string 	nameLever;
	public AudioClip soundOnClick;
	public bool		useLoad;
	public float	DelayTime;
	public bool autoPlay = true;
	public GameObject[] thing2Destroy;

	public bool UpdateLevel = false;
	public int LevelToUnlock;

	public bool saveChar = false;

	CharSpriteSave[] charSave;
	bool isLoading = false;
	
	// Use this for initialization
	void Start () {
		// Collected at Start so that LoadLever can save them before the scene changes.
		charSave = GameObject.FindObjectsOfType(typeof(CharSpriteSave)) as CharSpriteSave[];

		if(!string.IsNullOrEmpty(nameLever) && autoPlay){
			if(soundOnClick!=null){
				AudioSource.PlayClipAtPoint(soundOnClick,this.transform.position);
			}  

			StartCoroutine(LoadLever ());
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		// LoadLever sets isLoading and nothing here clears it, so clicks after loading has begun
		// are ignored.
		if(isLoading) return;
		
		if(!string.IsNullOrEmpty(nameLever)){
			if(soundOnClick!=null){
				AudioSource.PlayClipAtPoint(soundOnClick,this.transform.position);
			}
			
			if(this.GetComponent<SpriteRenderer>()!=null)
			{SpriteRenderer spt = this.GetComponent<SpriteRenderer>();
				// Adding 10 to the sorting order of this sprite and its direct children draws the
				// clicked object above its neighbours while it pulses.
				spt.sortingOrder +=10;
			}
			
			foreach(Transform t in this.transform)
			{SpriteRenderer spt = t.GetComponent<SpriteRenderer>();
				if(spt!=null)
				{
					spt.sortingOrder +=10;
				}
			}
			
			StartCoroutine(LoadLever ());

		}else{
		Debug.Log("NO NAME LEVER");

		}
	}

	public void OnClick()
	{
		Debug.Log("On Click");
		OnMouseDown ();
	}

	public void TestClick()
	{
		Debug.Log("You're test");

	}

	IEnumerator LoadLever()
	{
		isLoading = true;
		if(saveChar){
			foreach(CharSpriteSave csp in charSave)
			{
				csp.Save();
			}
		}

		yield return new WaitForSeconds(DelayTime);


		// The ping-pong loop keeps pulsing until the scene changes, and the one-second wait leaves
		// time to see it.
		iTween.ScaleTo(this.gameObject,iTween.Hash("scale",Vector3.one*1.2f, "time",1,"looptype",iTween.LoopType.pingPong));

		yield return new WaitForSeconds (1f);
		
		GameObject[] tagged = GameObject.FindGameObjectsWithTag ("par");
		
		foreach (GameObject g in tagged)
		{		Destroy (g);
		}
		
		
		ParticleSystem[] particles = GameObject.FindObjectsOfType (typeof(ParticleSystem)) as ParticleSystem[];
		
		foreach (ParticleSystem g in particles) {			Destroy (g.gameObject);
		}

		foreach(GameObject g in thing2Destroy)
		{
			Destroy(g);
		}

		if(UpdateLevel){
			doUpdateLevel();
		}
		
		if (useLoad) {
			GameManager.LoadLevel(nameLever);
		} else {
			Application.LoadLevel (nameLever);
		}
	}


	void doUpdateLevel()
	{			int myLevel = PlayerPrefs.GetInt ("Level");
		// The saved level only moves upward and is never lowered.
		if(myLevel<LevelToUnlock) {
			PlayerPrefs.SetInt ("Level",LevelToUnlock);
			PlayerPrefs.Save();
		}
	}
}
