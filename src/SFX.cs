/*
 * Destroys its own object as soon as its audio source stops playing.
 */
using UnityEngine;

public class SFX : MonoBehaviour
{	
	
	void Update ()
	{
		if(!audio.isPlaying){
			Destroy(gameObject);
		}
	}
}
