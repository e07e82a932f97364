using UnityEngine;

/// <summary>
/// Needs a Renderer on the same object; values are applied once at Start.
/// </summary>
public class setLayer : MonoBehaviour {

	public int LayerSort;
	public string LayerName;
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().sortingOrder =  LayerSort ;
		GetComponent<Renderer>().sortingLayerName = LayerName;


	}

	// Update is called once per frame
	void Update () {
	
	}
}
