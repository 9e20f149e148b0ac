using UnityEngine;

public class HighwayCarDelete : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider collider){

		NavMeshAgent navMeshAgent = collider.gameObject.GetComponent<NavMeshAgent>();

		// A car's NavMeshAgent is stopped before the object is destroyed; whatever else enters is
		// destroyed too.
		if(navMeshAgent != null){ navMeshAgent.Stop();}
		Destroy (collider.gameObject);
	}
}
