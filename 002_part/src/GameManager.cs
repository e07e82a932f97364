/*
 * Keeps the shared audio and level flow: Start copies this instance's clips and AudioSource into
 * statics. Static helpers can then play music and random good or bad clips from anywhere, so they
 * need a GameManager to have started first. LoadLevel sends every scene except "Choose" through
 * the "Loading" scene, which reads nextLevelname.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public AudioClip[] backMusic;
	
	public AudioClip[] Au_good;
	public AudioClip[] Au_bad;
	
	private static AudioSource myAu;

	public static int numAdsShow;
	
	private static int showInterStitial;

	private static GameObject _HomeDialog;
	private static GameObject _QuitDialog;
	public static string nextLevelname;
	public GameObject WinnerEffect;
	public GameObject QuitDialog;
	
	public static string myURL="market://search?q=pub:Sample+Studio";

	private static AudioClip[] Au_good_temp;
	private static AudioClip[] Au_bad_temp;
	
	private static float soundLength;
	
	/// <summary>
	/// For example, LoadLevel("Park") stores "Park" and opens "Loading", whose script later loads
	/// "Park".
	/// </summary>
	public static void LoadLevel(string nameLevel){
		if(nameLevel=="Choose"){
			Application.LoadLevel("Choose");
		}else{
			nextLevelname=nameLevel;
			Application.LoadLevel("Loading");
		}
	}
	/// <summary>
	/// ID must be a valid index into backMusic.
	/// </summary>
	public void changeBackGround(int ID){
		audio.clip=backMusic[ID];
		audio.Play();
	}
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
		myAu=audio;
		Au_bad_temp=Au_bad;
		Au_good_temp=Au_good;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static void PauseSound(){
		myAu.Pause();
	}
	
	public static void PlaySound(){
		myAu.Play();
	}
	
	public static void PlayGood(){
		// Random.Range(0,n) on ints gives 0 to n-1. An empty array gives index 0 and fails.
		AudioClip temp=Au_good_temp[Random.Range(0,Au_good_temp.Length)];
		AudioSource.PlayClipAtPoint(temp,Vector3.zero);
		// Saved so callers can use getSoundLength to wait until the clip ends.
		soundLength=temp.length;
	}
	public static void PlayBad(){
		AudioClip temp=Au_bad_temp[Random.Range(0,Au_bad_temp.Length)];
		AudioSource.PlayClipAtPoint(temp,Vector3.zero);
		soundLength=temp.length;
	}

	public static float getSoundLength(){
		return soundLength;
	}
	
	public static void showHomeDialog(){
	}
	void OnDestroy () {
	}

}
