using UnityEngine;

class ExplodeHouse : Actor {



	// Use this for initialization
	void Start () {
		base.Start ();
		// Pushes once at start with a random 1000 to 1999 per axis, because the integer maximum is
		// excluded.
		rig.AddForce (new Vector3 (Random.Range (1000, 2000), Random.Range (1000, 2000), Random.Range (1000, 2000)));
		Debug.Log(rig.velocity);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Trigger(){
	}
}
