using UnityEngine;

public class TrunkJoint : MonoBehaviour {
	public Transform segment;
	
	// Update is called once per frame
	void Update () {
		// Copies segment's position every frame. Rotation is left alone.
		transform.position = segment.position;
	}
}
