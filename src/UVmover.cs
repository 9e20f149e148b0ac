using UnityEngine;

public class UVmover : MonoBehaviour
{

	public bool moving = false;
	public float speed;

	private Vector2 currentOffset;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(moving == true){
			// Scrolls the main texture's V offset down by speed per second. renderer.material
			// gives this object its own material copy.
			currentOffset = new Vector2(currentOffset.x, currentOffset.y-speed*Time.deltaTime);
			renderer.material.SetTextureOffset ("_MainTex", currentOffset);
		}
	}
}
