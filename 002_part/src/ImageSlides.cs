/*
 * Shows one of five sprites at random, swaps to a different one when Escape is pressed, and opens
 * the matching url entry on click.
 */
using UnityEngine;

public class ImageSlides : MonoBehaviour {
	public Sprite[] pics;
	public string[] url;
	private int index;
	// Use this for initialization
	void Start () {
		// Random.Range(0,5) returns 0 to 4, so pics and url need at least five entries.
		index=Random.Range(0,5);
		GetComponent<SpriteRenderer>().sprite=pics[index];
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Draws again until the index changes, so Escape never shows the same picture twice in
			// a row.
			while(true){

				int i=Random.Range(0,5);
				
				if(i!=index){
					index=i;
					break;
				}
			}
			GetComponent<SpriteRenderer>().sprite=pics[index];
		}
	}
	void OnMouseDown(){
		Application.OpenURL(url[index]);
	}
}
