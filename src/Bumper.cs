/*
 * Pushes rigidbodies that enter its trigger: by default only an object named RingLeader has its
 * velocity scaled by bumperPush, while with pushEverything set any rigidbody gets a force of
 * bumperPush along negative x.
 */
using UnityEngine;

public class Bumper : MonoBehaviour {
    public float bumperPush;
    public bool pushEverything;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {
        Rigidbody rigidBody = null;

        if (!pushEverything)
        {

            switch (collider.gameObject.name)
            {
                case "RingLeader":
                    rigidBody = collider.gameObject.GetComponent<Rigidbody>();
                    // A bumperPush of 2 doubles the velocity, and 0.5 halves it.
                    rigidBody.velocity = rigidBody.velocity * bumperPush;
                    break;
            }
        }
        else
        {
            if (collider.gameObject.GetComponent<Rigidbody>())
            {
            rigidBody = collider.gameObject.GetComponent<Rigidbody>();
            rigidBody.AddForce(-bumperPush, 0, 0);
            }

        }
    }
}
