using UnityEngine;

public class TurnDownMass : MonoBehaviour
{
	public Transform objectDistanceFrom;
	public float distanceToTurnOff;
	public float endMass;
	private Rigidbody rg;

	// Use this for initialization
	void Start ()
	{
		rg = gameObject.GetComponent<Rigidbody>();

	}
	
	// Update is called once per frame
	void Update ()
	{
		float dist = Vector3.Distance(objectDistanceFrom.position, gameObject.transform.position);
		// Within distanceToTurnOff, mass is set to endMass. Moving away again does not restore it.
		if(dist <= distanceToTurnOff){
			rg.mass = endMass;;
		}
	}
}
