using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps a character's sprite and whether it shows, by object name, across scene loads; an object of
/// that name takes them back at Start.
/// </summary>
public class CharSpriteSave : MonoBehaviour {

	// Static, so the saved values outlive the scene.
	private static Dictionary<string,Sprite> sprites=new Dictionary<string,Sprite>();
	private static Dictionary<string,bool> shows=new Dictionary<string,bool>();
	// Use this for initialization
	void Start () {
		if(sprites.ContainsKey(gameObject.name)){
			SpriteRenderer sr=GetComponent<SpriteRenderer>();
			sr.sprite=sprites[gameObject.name];
			sr.enabled=shows[gameObject.name];
		}
	}
	
	public void Save(){
		SpriteRenderer sr=GetComponent<SpriteRenderer>();
		sprites[gameObject.name]=sr.sprite;
		shows[gameObject.name]=sr.enabled;
	}
}
