/*
 * Flies forward at speed, switching every 2 seconds between straight flight and turning at 90
 * degrees a second. Any collision stops flight and turns on gravity. A hard enough hit spawns the
 * particle and sound, and, if brokenObj is set, replaces the plane with it.
 */
using UnityEngine;

public class Plane : MonoBehaviour {

	public GameObject brokenObj;
	public GameObject particle;
	public GameObject breakSound;
	public float strength = 50;

	public float speed;
	private float theTime;

	public bool turrning;
	float turnSpeed = 90;
	float turnTime = 2;
	float startOfTurn;
	bool hit = false;

	void Update(){

		if (!hit) {
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
			theTime += Time.deltaTime;
			if (theTime > turnTime) {
				theTime = 0;
				startOfTurn = transform.rotation.y;
				// Each 2-second turning phase at 90 degrees a second adds up to 180 degrees.
				turrning = !turrning;
			}

			if (turrning) {
				transform.Rotate (Vector3.up, turnSpeed * Time.deltaTime);

			}
		}
	}

	void OnCollisionEnter(Collision col){
		hit = true;
		rigidbody.useGravity = true;
		// The squared magnitude is compared, so a strength of 50 needs an impact force above about
		// 7.07.
		if (col.impactForceSum.sqrMagnitude > strength) {
			Instantiate(particle, transform.position,transform.rotation);
			Instantiate(breakSound, transform.position,Quaternion.identity);
			if(brokenObj){
				GameObject broken = Instantiate(brokenObj,transform.position,transform.rotation) as GameObject;
				// The broken copy takes this object's scale so it matches the plane it replaces.
				broken.transform.localScale = transform.localScale;
				Destroy(gameObject);
			}
		}
	}
}
