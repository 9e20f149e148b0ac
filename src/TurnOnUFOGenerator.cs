using UnityEngine;

/// <summary>
/// Keeps the sibling UFOGenerator disabled, so no UFOs spawn before Trigger.
/// </summary>
class TurnOnUFOGenerator : Actor
{
	// Use this for initialization
	void Start ()
	{
		base.Start();
		gameObject.GetComponent<UFOGenerator>().enabled = false;

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public override void Trigger ()
	{
		gameObject.GetComponent<UFOGenerator>().enabled = true;
	}
}
