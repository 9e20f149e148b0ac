/*
 * Actor that always spins slowly about world up. After Trigger it follows its nodes with a fixed
 * force of 30 and stops at the last node, since looping stays false. Trigger also shows its
 * Tractorbeam child and gives every rigidbody under endContainer an upward kick of 10000. From
 * then on, each physics step pulls those bodies toward this object with a force of 40 and upward
 * with 540.
 */
using UnityEngine;

class ufoMother : Actor
{
	private bool moving = false;
	private bool looping = false;
	public Transform[] nodes;
	private int currentNode = 0;
	public GameObject endContainer;
	private bool movingStuff = false;
	private Transform[] allChildren;
	private float aniSpeed = 1;
	private float rotSpeed = 0.07f;
	private float moveForce = 30;
	private float nodeDist = 5;
	private float upForce = 540;
	private float inForce = 40;

	void Start ()
	{
		base.Start();
		ani.speed = aniSpeed;
		allChildren = endContainer.GetComponentsInChildren<Transform>();
		
	}
	
	void FixedUpdate ()
	{
		transform.Rotate(Vector3.up * rotSpeed, Space.World);
		if (moving == true)
		{
			
			if (Vector3.Distance(transform.position, nodes[currentNode].position) < nodeDist)
			{
				if (currentNode != nodes.Length - 1)
				{
					currentNode += 1;
				}
				else
				{
					if (looping == true)
					{
						currentNode = 0;
					}
					else
					{
						moving = false; ;
					}
				}
			}
			rigidbody.AddForce(moveForce * (nodes[currentNode].position - transform.position).normalized);
			
		}
		if (movingStuff == true)
		{
			foreach (Transform childRig in allChildren)
			{
				// The check skips transforms whose objects were destroyed and those without a
				// rigidbody. allChildren also includes endContainer itself.
				if (childRig && childRig.rigidbody)
				{
					childRig.rigidbody.AddForce((transform.position - childRig.position).normalized * inForce);
					childRig.rigidbody.AddForce((Vector3.up) * upForce);
				}
			}
		}
	}
	
	
	
	public override void Trigger()
	{
		moving = true;
		movingStuff = true;
		gameObject.transform.FindChild("Tractorbeam").gameObject.SetActive(true);
		foreach (Transform childRig in allChildren)
		{
			if (childRig && childRig.rigidbody)
			{
				childRig.rigidbody.AddForce((Vector3.up) * 10000);
			}
		}
	}
}
