/*
 * Swings a dispenser ball around its parent in a horizontal circle of radius 0.908 after a Paw
 * touches it. The touch sets a four-second timer. Each frame the angle advances by dir × remaining
 * time × 5, so the ball starts fast and slows to a stop when the timer reaches zero.
 */
using UnityEngine;

[System.Serializable]
public partial class SpinnerBall : UpgradeDispenser {
	private float ballAngle;
	private float radius = 0.908f;
	private float moveTimer;
	private int dir = 1;

	public override void Awake () {
		base.Awake ();
		ballAngle = Random.Range(0, 360);
	}

	public override void Update () {
		// While Time.timeScale is zero, the ball neither moves nor counts down.
		if (Time.timeScale != 0) {
			if (moveTimer > 0)
				moveTimer -= Time.deltaTime;
			else
				moveTimer = 0;

			ballAngle += dir * moveTimer * 5;
			
			transform.forward = (Quaternion.AngleAxis(-ballAngle-90, Vector3.up) * transform.parent.right);

			float shiftX = transform.parent.position.x + radius * Mathf.Cos(ballAngle * Mathf.Deg2Rad);
			Vector3 posTemp = transform.position;
			posTemp.x = shiftX;
			transform.position = posTemp;
			
			float shiftZ = transform.parent.position.z + radius * Mathf.Sin(ballAngle * Mathf.Deg2Rad);
			posTemp = transform.position;
			posTemp.z = shiftZ;
			transform.position = posTemp;
		}
	}

	public override void OnTriggerEnter (Collider col){
		base.OnTriggerEnter(col);

		if (col.gameObject.name == "Paw")
			moveTimer = 4;
	}

}
