/*
 * Actor that, when triggered and within moveDist of the target (measured at its own height),
 * starts a running animation, turns toward the target and walks at it, backing off at half speed
 * inside minDist. Each frame TestForHit marks it hit once it tips or moves fast enough. Being hit
 * stops the run, spawns a hit particle and break sound once, freezes the animation and starts a
 * drop timer that removes its box collider after six seconds. Rising faster than 1 unit/s for
 * timeToExplode seconds swaps it for its broken version and a yell, and falling 100 below its
 * start destroys it.
 */
using UnityEngine;

class Runner : Actor
{
	private bool moving, hit;
	public GameObject brokenObj;
	public GameObject breakSound;
	public GameObject runParticle;
	public GameObject hitParticle;
	private GameObject runP, hitP;
	private Transform player;
	private GameObject soundObj;
	private float timeInAir;
	private bool triggered;
	private float dropTime;
	private bool droping;
	private Vector3 startPos;
	public bool startTriggered = true;
	public string target = "OVRCameraController";
	
	public GameObject yell;
	public float animationSpeed = 1;
	public float speed = 1.75f;
	public float lookSpeed = 2;
	public float moveDist = 20;
	public float minDist = 3;
	public float hitVelocity = 150;
	
	public float tipPercent = 0.2f;
	public float timeToExplode = 1;
	private float timeToDrop = 6f;

	public override void Trigger ()
	{
		triggered = true;
	}
	void Start ()
	{
		base.Start();
		player = GameObject.Find(target).transform;
		ani.speed = animationSpeed;
		if(startTriggered == true){
			Trigger();
		}
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{	

		// The target position is flattened to this object's height, so distance and facing ignore
		// vertical offset.
		Vector3 pos = new Vector3(player.position.x, transform.position.y, player.position.z);
		
		float dist = Vector3.Distance(transform.position, pos);
		
		if(droping){
			dropTime+=Time.deltaTime;	
			if(dropTime > timeToDrop){
				if(gameObject.GetComponent<BoxCollider>()){
					Destroy(GetComponent<BoxCollider>());
				}
			}
		}
		
		if(transform.position.y < startPos.y-100){
			Destroy(gameObject);
		}
		if(!hit){
			TestForHit();
		}
		
		if(dist < moveDist && hit == false && moving == false && triggered == true){
			StartMove();
		}
		
		if(moving == true && hit == true){
			StopMove();
		}
		
		if(moving == true){
			Move(pos, dist);
		}
		
		if(rig.velocity.y > 1){
			timeInAir+=Time.deltaTime;
			if(timeInAir > timeToExplode){
				if(brokenObj){
					GameObject obj = Instantiate(brokenObj, transform.position, transform.rotation) as GameObject;
					obj.transform.localScale = transform.localScale;
				}
				if(yell){
					Instantiate(yell, transform.position, transform.rotation);
				}
				Destroy(gameObject);
			}
		}else{
			timeInAir = 0;
		}
	}
	
	void TestForHit(){
		// These are raw quaternion x and z components, not angles. For a pure tilt of angle a
		// about x, x is sin(a/2), so 0.2 allows about 23 degrees. An upright actor also counts as
		// hit once its velocity's sqrMagnitude reaches hitVelocity: 150 is about 12.2 units/s.
		// Once set, hit stays true.
		if(transform.rotation.x < tipPercent){
			if(transform.rotation.x > -tipPercent){
				if(transform.rotation.z < tipPercent){
					if(transform.rotation.z > -tipPercent){
						if(transform.rigidbody.velocity.sqrMagnitude < hitVelocity){
							return;
						}
					}
				}
			}
		}
		hit = true;
	}
	
	void StartMove(){
		ani.SetBool("Running", true);
		if(runP ==null && runParticle != null){
			runP = Instantiate(runParticle, transform.position+new Vector3(0, 6, 0), transform.rotation) as GameObject;
			runP.transform.parent = transform;
		}
		moving = true;
	}
	
	void StopMove(){
		if(runP !=null){
			Destroy(runP);
			runP = null;
		}
		// moving is still true here, so these effects spawn only when a running actor is hit;
		// StopMove is called only from the moving-and-hit check in Update.
		if(hitP ==null && hitParticle != null && moving ==  true){
			hitP = Instantiate(hitParticle, transform.position, transform.rotation) as GameObject;
			hitP.transform.parent = transform;
		}
		if(soundObj ==null && breakSound != null && moving ==  true){
			soundObj = Instantiate(breakSound, transform.position, Quaternion.identity) as GameObject;
			soundObj.transform.parent = transform;
		}
		droping = true;
		ani.SetBool("Running", false);
		ani.speed = 0;
		moving = false;
		if(gameObject.GetComponent<AudioSource>()){
			Destroy(gameObject.GetComponent<AudioSource>());
		}
	}
	
	void Move(Vector3 pos, float dist){
		Quaternion targetRotation = Quaternion.LookRotation(new Vector3(pos.x, pos.y, pos.z) - transform.position);
     	transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * lookSpeed);
		if(dist > minDist){
			transform.Translate(Vector3.forward * Time.deltaTime*speed);
		}else{
			transform.Translate(-Vector3.forward * Time.deltaTime*speed*0.5f);
		}
	}
}
