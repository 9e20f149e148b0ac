/*
 * Removes the object's sphere collider at start and looks up the object named OVRCameraController.
 */
using UnityEngine;
    
public class UFOCollider : MonoBehaviour
{
	private SphereCollider sphereCollider;
	private Transform player;
	
	void Start ()
	{
		sphereCollider = gameObject.GetComponent<SphereCollider>();
		player = GameObject.Find("OVRCameraController").transform;
		Destroy(sphereCollider);
	}

	void Update ()
	{
	}
}
