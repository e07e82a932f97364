using UnityEngine;
using System.Collections;

/// <summary>
/// Connected turns true once a request to url succeeds.
/// </summary>
public class TestConnect : MonoBehaviour {

	public string url;
	public bool Connected;
	// Use this for initialization
	void Start () {
		StartCoroutine(CheckConnect());
	}
	
	IEnumerator CheckConnect(){
		WWW www=new WWW(url);
		yield return www;
		Connected=www.error==null;
	}
	
	public bool InternetConnect(){
		return Application.internetReachability!=NetworkReachability.NotReachable;
	}
}
