/*
 * Every 0.5 seconds, spawns a random vehicle prefab at spawnObject. It is configured as a NavMesh
 * car on the HighwayCar layer, with PushCar and HighwayCar attached, and its route starts at
 * highwayNodes[0].
 */
using UnityEngine;

public class HighwayScript : MonoBehaviour {

	public Transform[] highwayNodes;
	public GameObject[] vehiclePrefabs;
	public GameObject spawnObject;
	public float NextGeneration;
	private float timer=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		timer -= Time.deltaTime;

		// The timer starts at zero, so the first vehicle appears on the first Update.
		if(timer <= 0){
			timer = 0.5f;
			CreateVehicle ();	//Generate object
		}
	}

	void CreateVehicle(){
		int whichVehicle=Random.Range(0,vehiclePrefabs.Length);

		Vector3 nodeLocation = spawnObject.transform.position;
		Quaternion nodeRotation = spawnObject.transform.rotation;
		
		GameObject navMeshObject = Instantiate (vehiclePrefabs[whichVehicle],nodeLocation, nodeRotation) as GameObject;
		
		navMeshObject.layer = LayerMask.NameToLayer("HighwayCar");
		// Adds 0.5 to each axis, so a prefab at scale 1 becomes 1.5.
		navMeshObject.transform.localScale+=new Vector3(.5f,.5f,.5f);
		
		// The agent is added after the object is placed, so it starts from the spawn position.
		navMeshObject.AddComponent<NavMeshAgent>();

		navMeshObject.AddComponent<PushCar>();

		NavMeshAgent navMeshAgent = navMeshObject.GetComponent<NavMeshAgent>();
		navMeshAgent.destination = highwayNodes[0].position;
		navMeshAgent.speed = 150;
		navMeshAgent.angularSpeed = 500;
		navMeshAgent.acceleration = 300;
		navMeshAgent.height = 2;


		
		navMeshObject.AddComponent<HighwayCar>();
		
		HighwayCar highwayCar = navMeshObject.GetComponent<HighwayCar>();
		highwayCar.highWayNodes = highwayNodes;
		// Starting at node 0 means HighwayCar, once within 50 units of it, heads for node 0's
		// next.
		highwayCar.currentNode = highwayNodes [0].gameObject;
	}
}
