/*
 * Draws only editor gizmos: a half-transparent cube the size of the object's BoxCollider, placed
 * in the object's space. It is orange normally and green when selected.
 */
using UnityEngine;

public class OcclushionGUI : MonoBehaviour {



	void OnDrawGizmos(){
		 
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
