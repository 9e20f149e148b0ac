/*
 * Moves the player forward every frame at speed, plays a random roar at randomized intervals, and
 * runs the ending sequence. Touching an object named EndTrigger stops forward motion and starts a
 * rise along up-and-forward for timeToMove seconds. Then the player is moved far below the scene
 * and stopped, and the trunk object is placed there too. Next the audio volume fades to zero over
 * blackScreenTime, after which the fog closes in steadily until timeToEnd passes and scene index 2
 * loads. Escape quits and key 1 loads scene index 1.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	
	public GameObject trunk;
	public float speed = 6.0f;
	public float roarTimer = 45f;
	private float newRoarTimer = 0;
	private float timeToRoar = 0;
	private float upSpeed = 10f;
	private bool triggered = false;
	public float timeToMove = 5.0f;
	public GUIStyle guiStyle;
	private float moveTime = 0;
	public AudioClip[] roars;
	private float timeToEnd = 15f;
	private float endTime;
	private bool endTimerOn = false;
	private bool goBlack = false;
	public float blackScreenTime;
	private float timeInBlaskScreen = 0;
	private Color color1;
	private Color color2;
	private Color color3;
	private float startVolume;
	
	void Start ()
	{
		startVolume = audio.volume;
		color1 = new Color(1f, 0.25f, 0.5f, 1f);
		color2 = new Color(1f, 0.75f, 0.3f, 1f);
		color3 = new Color(1f, 0f, 0.8f, 1f);
	}
	// Update is called once per frame
	void Update ()
	{
		
		timeToRoar += Time.deltaTime;
		if(timeToRoar > newRoarTimer){
			// The next interval is drawn within 25% of roarTimer: with 45 that is 33.75 to 56.25
			// seconds. The first roar plays on the first frame because newRoarTimer starts at 0.
			newRoarTimer = Random.Range (roarTimer*0.75f, roarTimer*1.25f); 
			audio.PlayOneShot(roars[Random.Range(0, roars.Length)]);
			timeToRoar =0;
		}
		
		if (Input.GetKey ("escape")) {
			Application.Quit ();
		}
		if (Input.GetKey ("1")) {
			Application.LoadLevel(1);
		}
		transform.position += Time.deltaTime*transform.forward*speed;
		if(triggered){
			moveTime +=Time.deltaTime;
			if(moveTime > timeToMove){
				transform.position = new Vector3(0, -500, 0);
				speed = 0f;
				upSpeed=0;
				triggered = false;
				goBlack = true;
				trunk.transform.position = transform.position;
			}
			transform.position += Time.deltaTime*new Vector3(0, 1, 1)*upSpeed;
		}
		if(goBlack == true){
			timeInBlaskScreen +=Time.deltaTime;
			audio.volume = Mathf.Lerp(startVolume, 0, timeInBlaskScreen/blackScreenTime);

			if(timeInBlaskScreen > blackScreenTime){
				goBlack = false;
				endTimerOn = true;
				RenderSettings.fogStartDistance = 50;
				RenderSettings.fogEndDistance = 200;
			}
		}
		if(endTimerOn == true){
			endTime += Time.deltaTime;
			RenderSettings.fogEndDistance-= Time.deltaTime*5.0f;
			RenderSettings.fogStartDistance-= Time.deltaTime*5.0f;
			if(endTime > timeToEnd){
				endTimerOn = false;
				Application.LoadLevel(2);
			}
		}
	}
	void TriggerEnter(){
		triggered = true;
		speed =0;
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name =="EndTrigger"){
			TriggerEnter();
		}
	}
}
