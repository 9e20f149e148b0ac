/*
 * Turns a navmesh-driven object into a thrown physics body on its first collision with anything
 * not on the Ground layer. The agent is stopped and removed, and the body is pushed by 2000 times
 * the other body's velocity plus a random force. The object is destroyed five seconds later.
 */
using UnityEngine;

public class PushCar : MonoBehaviour
{
	private NavMeshAgent navMeshAgent;
	private Rigidbody rig;
	private bool hit;
	private float lifeLeft;
	
	void Start(){
		navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
		rig = gameObject.GetComponent<Rigidbody>();
	}
	// Update is called once per frame
	void Update ()
	{
		if(hit == true){
			lifeLeft -=Time.deltaTime;
		}
		if(hit && lifeLeft <= 0){
			Destroy(gameObject);
		}
	}
	
	void OnCollisionEnter(Collision otherObject){
		if(navMeshAgent != null &&otherObject.gameObject.layer != LayerMask.NameToLayer("Ground") && hit ==false){
			navMeshAgent.Stop(true);
			Destroy(navMeshAgent);
			Vector3 vel = otherObject.rigidbody != null ? otherObject.rigidbody.velocity : Vector3.zero;
	    	rig.AddForce(vel*2000);
		    rig.AddForce(new Vector3(Random.Range(1500,2000), Random.Range(1500,2000), Random.Range(1500,2000)));
			if(hit == false){ StartTimer();}
		}
	}
	void StartTimer(){
		hit = true;
		lifeLeft = 5;
	}
}
