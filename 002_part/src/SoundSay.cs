using UnityEngine;

/// <summary>
/// Says one of its voice lines, picked at random.
/// </summary>
public class SoundSay : MonoBehaviour {

	public AudioClip[] voices;
	
	public void Say(){
		AudioSource.PlayClipAtPoint(voices[Random.Range(0,voices.Length)],transform.position);
	}
}
