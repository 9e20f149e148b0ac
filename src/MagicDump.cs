using UnityEngine;

/// <summary>
/// Keeps the animator paused from the start. After Trigger it waits 5 seconds, then starts every
/// child UVmover moving and runs the animator at 0.4 speed, once per trigger.
/// </summary>
class MagicDump : Actor {

	bool triggered = false;
	float aniTime;
	float timeToAni = 5;
	UVmover[] uvms;

	void Start(){
		base.Start ();
		ani.speed = 0;

		uvms	= GetComponentsInChildren<UVmover>();
	}

	public override void Trigger(){
		Debug.Log ("HIT");
		triggered = true;
	}

	void Update(){

		if (triggered) {
			aniTime+=Time.deltaTime;
			if(aniTime > timeToAni){
				for(int i =0; i <uvms.Length;i++){
					uvms[i].moving = true;
				}
				ani.speed = 0.4f;
				// Clearing the flag stops the timer, so the release happens once.
				triggered = false;
			}
		}
	}

}
