using UnityEngine;

public class Drop_Object: MonoBehaviour {
	
	public float NextGeneration; 
	public GameObject[] prefabArray;
	public GameObject spawnObject;	
	private float timer=0;

	void Start(){

	}
	
	void Update () {		
		timer += Time.deltaTime;
		// The timer is reset to zero rather than reduced, so any time past the interval is
		// dropped; a NextGeneration of zero or less spawns on every frame.
		if(timer>=NextGeneration){
			timer=0;
			GenerateObject();
		}
	}
	
	void GenerateObject () {

		// The integer Random.Range excludes its upper bound, so with 3 prefabs the index is 0, 1
		// or 2, and an empty array has no valid index.
		int whichObject=Random.Range(0,prefabArray.Length);
		Vector3 nodeLocation = spawnObject.transform.position;
		Quaternion nodeRotation = spawnObject.transform.rotation;
		
		GameObject fallingObject = Instantiate (prefabArray[whichObject],nodeLocation, nodeRotation) as GameObject;
		if(fallingObject.GetComponent<MeshRenderer>()){
			MeshRenderer mesh = fallingObject.GetComponent<MeshRenderer>();
			mesh.enabled = true;
		}
		
		if(fallingObject.GetComponent<Idle_Breakable>()){
			Destroy(fallingObject.GetComponent<Idle_Breakable>());
		}

		Rigidbody rig = fallingObject.GetComponent<Rigidbody> ();
		if (!rig.useGravity) {
			rig.useGravity = true;
		}
		rig.mass = 1;

		if(fallingObject.GetComponent<Breakable>()){
			fallingObject.GetComponent<Breakable>().strength = float.MaxValue;
		}

		if (fallingObject.GetComponent<BoxCollider> ()) {
			Destroy (fallingObject.GetComponent<BoxCollider> ());
		}

		fallingObject.AddComponent<SphereCollider>();
		SphereCollider sphere = fallingObject.GetComponent<SphereCollider>();
		// The new collider's radius is scaled by 1.5 from whatever radius AddComponent gave it.
		sphere.radius *= 1.5f;
		rig.AddForce (new Vector3 (0, -1000, 0));
		fallingObject.AddComponent<DestroyOverTime>();
		fallingObject.GetComponent<DestroyOverTime> ().setTime (20);
	}
}
