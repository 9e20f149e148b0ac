using UnityEngine;

public class EnterToDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroys whatever enters this trigger, whatever its layer or type.
	/// </summary>
	void OnTriggerEnter(Collider collider){
		Destroy (collider.gameObject);

	}
}
