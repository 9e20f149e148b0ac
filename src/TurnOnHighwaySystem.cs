using UnityEngine;

/// <summary>
/// Keeps its direct children inactive from Start until Trigger turns them on.
/// </summary>
class TurnOnHighwaySystem : Actor
{
	// Use this for initialization
	void Start ()
	{
		base.Start();
		for(int i = 0; i < gameObject.transform.childCount; i++){
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public override void Trigger ()
	{
		for(int i = 0; i < gameObject.transform.childCount; i++){
			gameObject.transform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
