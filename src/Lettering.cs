using UnityEngine;

class Lettering : Actor {

	

	// Use this for initialization
	void Start () {
		base.Start ();

		// A random start push of 10 to 49 on each axis.
		rig.AddForce (new Vector3 (Random.Range (10, 50), Random.Range (10, 50), Random.Range (10, 50)));
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public override void Trigger(){

	}
}
