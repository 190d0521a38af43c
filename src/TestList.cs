/*
 * Drives two parallel lists: five names get timers of 5 to 25 seconds, the timers count down each
 * frame, and expired entries are removed from both lists. Pressing A adds a ten-second entry. Both
 * lists are indexed by the same i, so they must stay the same length.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public partial class TestList : MonoBehaviour {
	public List<string> OMGlist = new List<string>();
	public List<float> timeList = new List<float>();

	// Use this for initialization
	public virtual void Start () {
		Time.timeScale = 1;

		for (int i = 1; i <= 5; i++) {
			OMGlist.Add("String " + i);
			timeList.Add(i*5);
			Debug.Log("Adding " + OMGlist[i-1] + " with a timer of " + timeList[i-1] + " sec.");
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		for (int i = 0; i < timeList.Count; i++) {
			if (timeList[i] > 0)
				timeList[i] -= Time.deltaTime;
		}

		for (int i = 0; i < timeList.Count; i++) {
			if (timeList[i] <= 0) {
				Debug.Log("Done! Removing " + OMGlist[i]);
				// Removing at i shifts the next entry into i, and this pass skips it, so that
				// entry goes on the next frame.
				timeList.RemoveAt(i);
				OMGlist.RemoveAt(i);
			}
		}

		if (Input.GetKeyDown(KeyCode.A)) {
			OMGlist.Add ("String A");
			timeList.Add(10);
			Debug.Log("Adding a new string with a time of 10.");
		}

		if (timeList.Count == 0)
			Debug.Log("List is empty! TimeList: " + timeList.Count + ", OMG: " + OMGlist.Count);
	}
	
	public virtual void PrintList () {
		for (int i = 0; i < OMGlist.Count; i++) {
			Debug.Log(OMGlist[i] + " at index " + i);
		}
	}
}
