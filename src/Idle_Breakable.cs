/*
 * Keeps an object floating by turning gravity off in Start and turning it back on at a collision.
 * A non-building also freezes its Animator, and a building ignores contacts from the Building and
 * Ground layers.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody))]
public class Idle_Breakable : MonoBehaviour {

	private Rigidbody rigidBody;
	public bool isBuilding=false;

	// Use this for initialization
	void Start () {
		rigidBody=gameObject.GetComponent<Rigidbody>();
		rigidbody.useGravity=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){

		if(!isBuilding){
			if(gameObject.GetComponent<Animator>()){
				gameObject.GetComponent<Animator>().speed = 0;
			}
			rigidbody.useGravity=true;
		}else{
			string collidingLayer = LayerMask.LayerToName(collision.gameObject.layer);
			if(collidingLayer=="Building"||collidingLayer=="Ground"){
				// Returning here leaves gravity off, so a building resting against others or the
				// ground stays in place.
				return;
			}
			rigidbody.useGravity=true;
		}
	}
}
