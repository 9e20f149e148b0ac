/*
 * Each frame, turns this object so its forward axis points at target.
 */
using UnityEngine;

public class LookAtTatget : MonoBehaviour {

	public Transform target;

	void Start () {
	
	}

	void Update () {
	
		transform.LookAt (target);
	}
}
