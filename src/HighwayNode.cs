using UnityEngine;

public class HighwayNode : MonoBehaviour {
	/// <summary>
	/// HighwayCar follows this link from node to node.
	/// </summary>
	public HighwayNode next;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
