using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Glides the menu camera between its start point and the cat select view.
/// </summary>
[Serializable]
public class MoveMenuCamera : MonoBehaviour {
	public float speed = 10;
	public Vector3 catSelectPos;
	
	Vector3 startPos;
	bool moving;
	Camera thisCam;

	public virtual void Start(){
		startPos = transform.position;
		thisCam = GetComponent(typeof(Camera)) as Camera;
	}

	/// <summary>
	/// When idle away from the start, depth is recomputed each frame so a changed aspect ratio is
	/// followed.
	/// </summary>
	public virtual void Update () {
		if(!moving && transform.position != startPos) {
			// Depth follows the aspect: aspect 2 gives z = 18.893 - 2.049 / 2 = 17.8685;
			// aspect 1 or narrower gives 16.844, since the factor caps at 1.
			float z = 18.893f - 2.049f * Mathf.Min(1 / thisCam.aspect, 1);
			Vector3 tempPos = transform.position;
			tempPos.z = z;
			transform.position = tempPos;
		}
	}

	public virtual void MoveToStart() {
		StopAllCoroutines();
		StartCoroutine(MoveToPos(startPos));
	}

	public virtual void MoveToCatSelect() {
		StopAllCoroutines();
		StartCoroutine(MoveToPos(new Vector3(catSelectPos.x, catSelectPos.y, 18.893f - 2.049f * Mathf.Min(1/thisCam.aspect, 1))));
	}
	
	/// <summary>
	/// A new move stops the running one first, so only one coroutine pushes the camera.
	/// </summary>
	public virtual IEnumerator MoveToPos(Vector3 pos) {
		moving = true;
		while(moving) {
			// Snaps within 0.01 so the loop always ends on the exact target.
			if(Vector3.Distance(transform.position, pos) <= 0.01f) {
				transform.position = pos;
				moving = false;
			}else {
				transform.position = Vector3.MoveTowards(transform.position, pos, speed * Time.deltaTime);
			}
			yield return null;
		}
	}
}
