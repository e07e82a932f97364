/*
 * Static helpers that log an int list and draw distinct random ints; Random.Range with int
 * arguments excludes max.
 */
using UnityEngine;
using System.Collections.Generic;

public class Logicmanager {

	public static void ShowList(List<int> input)
	{		foreach (int i in input) {
			Debug.Log(i);
		}
	}

	public static List<int> getRamdomList(int min, int max, int numToGet ){

		List<int> temp =  new List<int>();
		int countR = 0;
		int t = 0;
		while(true){			t = Random.Range(min,max);
			// A repeated value is redrawn, so the result holds distinct values.
			if(!temp.Contains(t)){				temp.Add(t);
				countR ++;			}else{				continue;
			}

			if(countR>=numToGet){				return temp;
			}
		}
	}
}
