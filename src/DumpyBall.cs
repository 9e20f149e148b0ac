/*
 * Once Trigger is called, each physics step pushes the body toward the CameraLeft object with a
 * force that grows by 0.1 per step.
 */
using UnityEngine;

class DumpyBall : Actor {


	Transform player;
	bool triggered = false;
	public float force;

	void Start(){
		base.Start ();
		player = GameObject.Find ("CameraLeft").transform;
	}

	void FixedUpdate(){
		if (triggered) {
			rig.AddForce((player.position - transform.position).normalized * force);
			force += 0.1f;		
							
		}
	}

	public override void Trigger(){
		triggered = true;
	}

}
