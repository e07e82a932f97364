/*
 * Runs a find-the-items round by picking up to six random children of itemParent and copying their
 * sprites into the listShow entries at the same positions. The player then drags the items one at
 * a time. Only the head of the items queue has its collider on. When that item reports done it is
 * dropped and the next one is enabled, and after the last one the win checker is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class P1Manager : MonoBehaviour {

	List<ListObject> lists;
	List<DragItemToTarget> items;
	List<int> indexes;
	public GameObject winChecker;
	int index;
	public Transform itemParent, listShow;

	public GameObject myHint;
	void Awake(){
		/// Nothing

	}
	void Start () {

		items = new List<DragItemToTarget> ();
		lists = new List<ListObject> ();

		// Example: with 10 children this gives six distinct indexes in 0..9, and index i fills
		// list entry i.
		indexes = Logicmanager.getRamdomList (0, itemParent.childCount, Mathf.Clamp(6,0,itemParent.childCount));

		if (itemParent != null) {			foreach (Transform t in itemParent) {
				t.GetComponent<Collider2D>().enabled = false;
			}
		}

		////  list


		if (listShow != null) {			foreach (Transform t in listShow) {
				lists.Add (t.GetComponent<ListObject> ());
			}
		}

		for (int i = 0; i<indexes.Count; i++) {			Transform t = itemParent.GetChild(indexes[i]);
			items.Add (t.GetComponent<DragItemToTarget>());
			lists [i].image.transform.localScale = Vector3.one * 0.8f;
			lists [i].myDrag = t.GetComponent<DragItemToTarget>();
			lists[i].image.GetComponent<SpriteRenderer>().sprite = t.GetComponent<SpriteRenderer>().sprite;
		}

		doStart ();
	}

	private void doStart()
	{		items [0].GetComponent<Collider2D> ().enabled = true;
	}
	// Update is called once per frame
	void Update () {
		if (items.Count > 0) {
			if (items[0].checkDone()){		
				///  go to next item
				UpdateNext();
			}

			// While the list panel is at full scale the current item's collider is off, so the
			// item can't be dragged while the list is open.
			if(listShow.parent.localScale==Vector3.one){
				items[0].GetComponent<Collider2D> ().enabled = false;
			}else{
				items[0].GetComponent<Collider2D> ().enabled = true;
				
			}	
		}
	}

	private void UpdateNext()
	{
		if (items.Count > 1) {			items.RemoveAt(0);
			items[0].GetComponent<Collider2D> ().enabled = true;
		} else {
			if(winChecker!=null){
				winChecker.SetActive(true);
			}		
		}
	}
}
