/*
 * Actor that, once triggered, drives its rigidbody toward the object named OVRCameraController
 * each physics step; before Trigger, currentSpeed is 0 and the force is zero. A hit from a
 * Trunk-layer body cuts that drive, adds 350 times the body's velocity and attaches one hit sound.
 */
using UnityEngine;

class RingLeader : Actor
{
	public GameObject hitSound;
	public float speed;
	public bool startTriggered = false;
	private float currentSpeed;
	private Transform player;
	private GameObject soundObj;
	
	void Start ()
	{
		base.Start();
		player = GameObject.Find("OVRCameraController").transform;
		if(startTriggered == true){
			Trigger();
		}
	}
	public override void Trigger ()
	{
		currentSpeed = speed;
	}
	void FixedUpdate ()
	{
		// The direction is converted to local space because AddRelativeForce takes a local
		// direction.
		Vector3 targetDir = transform.InverseTransformDirection(player.position - transform.position);
		rig.AddRelativeForce(targetDir.normalized*currentSpeed);
	}
	
	
	void OnCollisionEnter(Collision otherObject){
		if(otherObject.rigidbody != null){
			string layerName = LayerMask.LayerToName(otherObject.gameObject.layer);
			switch (layerName) {
				case "Trunk":
					currentSpeed = 0;
					Vector3 vel = otherObject.rigidbody.velocity;
					rig.AddForce(vel*350);
					if(soundObj == null && hitSound != null){
						soundObj = Instantiate(hitSound, transform.position, Quaternion.identity) as GameObject;
						soundObj.transform.parent = transform;
					}
				break;
			}
		}
	}
}
