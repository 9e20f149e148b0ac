using UnityEngine;

class KenyanFromBehind : Actor {
	
	private GameObject kenyanBoy;
	// Use this for initialization
	void Start () {

		base.Start ();
		kenyanBoy = GameObject.Find ("BoyRunning_Behind");
		// Starts hidden and is revealed with its audio on trigger. It must begin active, because
		// GameObject.Find skips inactive objects.
		kenyanBoy.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void Trigger(){
		kenyanBoy.SetActive (true);
		kenyanBoy.audio.Play ();	
	}

}
