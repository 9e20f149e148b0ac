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

		// Assumes whatever enters carries a NavMeshAgent. It is stopped before the object is
		// destroyed.
		navMeshAgent.Stop();
		Destroy (collider.gameObject);
	}
}
