using UnityEngine;

class PlaySound : Actor {

	public AudioSource soundClip;
	public bool loop;
	// Use this for initialization
	void Start () {
		base.Start ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Trigger(){
		soundClip.Play ();

		// Looping is set after Play and is only ever switched on.
		if (loop) {
			soundClip.loop =true;
		}

	}
}
