/*
 * Actor that, while moving, spins about world up and pushes its rigidbody with moveForce toward
 * its current node. Within nodeDist of a node it advances to the next one. At the last node it
 * wraps to 0 when looping, otherwise it stops. Trigger starts movement and enables an attached
 * Drop_Object, which Start disables.
 */
using UnityEngine;
    
class UFO : Actor
    {
        public bool moving = false;
        public Transform[] nodes;
        public bool looping = false;

        private int currentNode = 0;
        private float rotSpeed = 1;
        public float moveForce = 1000f;
        public float nodeDist = 5;
        private MeshRenderer meshRender;
        private SkinnedMeshRenderer skinnedMeshRender;

        void Start()
        {
				base.Start();
            if (gameObject.GetComponent<Drop_Object>() != null)
            {
                gameObject.GetComponent<Drop_Object>().enabled = false;
            }

        }

        void FixedUpdate()
        {
            if (moving)
            {
                transform.Rotate(Vector3.up * rotSpeed, Space.World);
                if (Vector3.Distance(transform.position, nodes[currentNode].position) < nodeDist)
                {
                    if (currentNode != nodes.Length - 1)
                    {
                        currentNode++;
                    }
                    else
                    {
                        if (looping == true)
                        {
                            currentNode = 0;
                        }
                        else
                        {
                            moving = false;
                        }
                    }
                }
					 // This push still runs on the frame moving turns false, giving one last push
					 // toward the final node. Its size does not depend on distance, since the
					 // direction is normalized.
					 rigidbody.AddForce(moveForce*(nodes[currentNode].position -transform.position).normalized);
            }
        }


        public override void Trigger()
        {
            moving = true;
				if(gameObject.GetComponent<Drop_Object>() != null){
            	gameObject.GetComponent<Drop_Object>().enabled = true;
				}
        }
    }
