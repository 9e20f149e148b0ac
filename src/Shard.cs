/*
 * Debris piece that becomes visible on start and takes a random break sound from the ShardSounds
 * on the object named SoundContainer. After seven seconds it drops its mesh collider, and it
 * destroys itself once 200 units below its spawn point. A collision whose summed impact force has
 * squared magnitude above 450 spawns the sound and the hit particle once, but only when both are
 * set.
 */
using UnityEngine;

public class Shard : MonoBehaviour {

	private float theTime;
	private float sleepTime = 7f;
	private bool stoped;
	private float strength = 450f;
	private GameObject soundObj;
	public GameObject hitParticle;
	private GameObject hitObj;
	
	void Start () {
		GetComponent<MeshRenderer>().enabled = true;
		startPos = transform.position;
		// Random.Range with int bounds excludes the maximum, so this is 0 and a sound is always
		// picked.
		int rand = Random.Range(0,1);
		if(rand == 0){
			GameObject[] soundsList = GameObject.Find("SoundContainer").GetComponent<ShardSounds>().shardSounds;
			int randSound = Random.Range(0,soundsList.Length);
			breakSound = soundsList[randSound];
			Debug.Log("Got Sound");
		}
	}
	private GameObject breakSound;
	
	// Update is called once per frame
	void Update () {
		theTime += Time.deltaTime;
		if(theTime >sleepTime && stoped == false){
			Destroy(GetComponent<MeshCollider>());
			stoped =true;
		}
		if(transform.position.y < startPos.y-200){
			Destroy(gameObject);
		}
	}
	private Vector3 startPos;
	
	void OnCollisionEnter (Collision col) {
		if(soundObj ==null){
			if(col.impactForceSum.sqrMagnitude > strength && soundObj == null && breakSound != null && hitObj ==null && hitParticle != null){
				if(breakSound){
					soundObj = Instantiate(breakSound, transform.position, Quaternion.identity) as GameObject;
					soundObj.transform.parent = transform;
				}
				if(hitParticle){
					hitObj = Instantiate(hitParticle, transform.position, Quaternion.identity) as GameObject;
					hitObj.transform.parent = transform;
				}
			}
		}
	}
}
