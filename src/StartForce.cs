/*
 * Pushes the rigidbody once at start with force along direction; the length of direction is
 * ignored.
 */
using UnityEngine;

public class StartForce : MonoBehaviour
{	
	public Vector3 direction;
	public float force;
	// Use this for initialization
	void Start ()
	{
		Vector3 dir = direction.normalized;
		rigidbody.AddForce(dir.x*force, dir.y*force, dir.z*force);
	}


}
