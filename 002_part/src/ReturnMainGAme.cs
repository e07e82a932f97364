/*
 * After 3.5 seconds, resets the scene's Tre object and then activates nextThing if it is set.
 */
using UnityEngine;

public class ReturnMainGAme : MonoBehaviour {
	public GameObject nextThing;
	// Use this for initialization
	private Tre tre;
	void Start () {
		tre = FindObjectOfType (typeof(Tre)) as Tre;
		Invoke ("Ac",3.5f);

	}

	void Ac () {
		tre.Reset ();
		if (nextThing != null) {
			nextThing.SetActive(true);
		}
	}

	void Update () {
	
	}
}
