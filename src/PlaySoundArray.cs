using UnityEngine;

class PlaySoundArray : Actor {
	
	public AudioSource[] soundClip;
	public bool loop;
	// Use this for initialization
	void Start () {
		base.Start ();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public override void Trigger(){
		// Starts every listed source together, and the loop flag applies to each one alike.
		for (int i =0; i < soundClip.Length; i++) {
			soundClip[i].Play ();
			
			if (loop) {
				soundClip[i].loop = true;
			}
		}
		
	}
}
