/*
 * When an object named OVRCameraController enters the box, calls Trigger on every Actor whose
 * triggerName equals this object's name, then destroys itself, so it fires once. In the editor it
 * draws its box orange, or green when selected.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class EventTrigger : MonoBehaviour {
	
	void Awake () {
		// Set here so the collider raises OnTriggerEnter instead of blocking movement.
		GetComponent<BoxCollider> ().isTrigger = true; 
	}
	
	void TriggerEnter () {
		Actor[] actors = FindObjectsOfType (typeof(Actor)) as Actor[];
		foreach (Actor a in actors) {
			if(a.triggerName == gameObject.name) {
				a.Trigger ();
			}
		}
		
		Destroy (gameObject);
	}
	
	void OnTriggerEnter(Collider col) { 
		if(col.gameObject.name=="OVRCameraController"){
					TriggerEnter ();
		}
	}

	void OnDrawGizmos(){
		 
		// The TRS matrix puts the gizmo in the object's space, so a unit-space cube of the
		// collider's size lines up with the scaled and rotated box.
		Gizmos.matrix = Matrix4x4.TRS (transform.position, transform.rotation, transform.lossyScale);
		Gizmos.color = new Color (1.0f, 0.5f, 0f, 0.5f);
		Gizmos.DrawCube (Vector3.zero, GetComponent<BoxCollider> ().size);
	}

	void OnDrawGizmosSelected(){
		
		Gizmos.matrix = Matrix4x4.TRS (transform.position, transform.rotation, transform.lossyScale);
		Gizmos.color = new Color (0.5f, 1.0f, 0f, 0.5f);
		Gizmos.DrawCube (Vector3.zero, GetComponent<BoxCollider> ().size);
	}
}
