using UnityEngine;

public class lookAtDumpy : MonoBehaviour
{
	private Transform player;
	private float lookSpeed = 10;
	private string target = "CameraLeft";
	// Use this for initialization
	void Start ()
	{
		player = GameObject.Find(target).transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns toward "CameraLeft", moving lookSpeed times deltaTime of the way each frame: 10 at
		// 60 fps is about 17%.
		Quaternion targetRotation = Quaternion.LookRotation(player.position - transform.position);
     	transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * lookSpeed);
	}
}
