using UnityEngine;

public class Partical : MonoBehaviour {

	private ParticleSystem ps;

	// Use this for initialization
	void Start () {
		ps = GetComponent<ParticleSystem> ();

	}
	
	// Update is called once per frame
	void Update () {
		// Removes the object once its particle system stops playing.
		if (!ps.isPlaying) {
			Destroy (gameObject);
		}
	}
}
