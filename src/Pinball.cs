using UnityEngine;

public class Pinball : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider otherObject){

		// Plays its own AudioSource when the object named RingLeader enters the trigger.
		if(otherObject.gameObject.name=="RingLeader"){
			Debug.Log("HIT");
			gameObject.audio.Play();
		}


	}
}
