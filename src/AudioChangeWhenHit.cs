/*
 * Plays a chosen clip when this object hits something on the Trunk layer hard enough: Start caches
 * the AudioSource, and the collision handler sets the clip and loop flag, then plays it.
 */
using UnityEngine;

public class AudioChangeWhenHit : MonoBehaviour {

    private AudioSource audioSource;

    public AudioClip clipToBeInserted;

    public bool loop;


    // Use this for initialization
    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        switch (LayerMask.LayerToName(collision.gameObject.layer))
        {
            case "Trunk":
                // A squared speed over 300 means a relative speed above about 17.3 units per
                // second, and with no AudioSource nothing plays.
                if (collision.relativeVelocity.sqrMagnitude > 300 && audioSource)
                {
                    audioSource.audio.clip = clipToBeInserted;
                    if (loop)
                    {
                        audioSource.loop = true;


                    }
                    else
                    {
                        audioSource.loop = false;

                    }
                    audioSource.audio.Play();// plays the sound
                }
                break;
        }
    }
}
