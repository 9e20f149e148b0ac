using UnityEngine;

public class Sun : MonoBehaviour 
{
	Transform transform;
	public float speed = 1;
	
	
	// Use this for initialization
	void Start () 
	{
		transform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spins about Y at speed degrees per second.
		transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}
