using UnityEngine;

public class Node : MonoBehaviour {
	Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Pinned to its start position every frame, so physics or parent motion cannot shift it.
		transform.position = startPos;
	}

	void OnDrawGizmos(){
		Gizmos.DrawSphere (transform.position,1);
	}
}
