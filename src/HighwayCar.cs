/*
 * Drives a NavMeshAgent along a chain of HighwayNode objects linked by next, moving on to the next
 * node whenever fewer than 50 units of path are left.
 */
using UnityEngine;

public class HighwayCar : MonoBehaviour {

	public Transform[] highWayNodes;
	public GameObject currentNode;
	private NavMeshAgent navMeshAgent;

	// Use this for initialization
	void Start () {
		navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(navMeshAgent != null){
			if(navMeshAgent.remainingDistance < 50){
				navMeshAgent.destination = currentNode.GetComponent<HighwayNode>().next.transform.position;
				// currentNode advances to the node just targeted, so the next hop uses that node's
				// next.
				currentNode = currentNode.GetComponent<HighwayNode>().next.gameObject;
			}
		}
	}

}
