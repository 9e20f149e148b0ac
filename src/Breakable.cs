using UnityEngine;
/* A breakable object with child game objects to represent the broken pieces and related effects*/
[RequireComponent(typeof(Rigidbody))]
public class Breakable : MonoBehaviour
{
    public GameObject brokenObj;
    public GameObject particle;
    public float strength; //Broken when the squared total impact force exceeds this value
    private bool hasBeenHit;
    private GameObject breakSound;
    void Awake()
    {
        //Make sure there is a rigidbody  
        if (!gameObject.rigidbody)
        {
            gameObject.AddComponent<Rigidbody>();
        }
        // Needs a SoundContainer object with SoundCrashs in the scene; each object picks one crash
        // sound at random.
        GameObject[] crashSounds = GameObject.Find("SoundContainer").GetComponent<SoundCrashs>().crashSound;
        int randSound = Random.Range(0, crashSounds.Length);
        breakSound = crashSounds[randSound];
    }


    void Update()
    {

        // The pieces replace this object at its position, rotation and scale, with the particle
        // and sound parented to them.
        if (hasBeenHit)
        {
            GameObject clone = Instantiate(brokenObj, transform.position, transform.rotation) as GameObject;
            clone.transform.localScale = transform.localScale;

            GameObject cloneParticle = Instantiate(particle, transform.position, transform.rotation) as GameObject;
            cloneParticle.transform.parent = clone.transform;

            GameObject cloneSound = Instantiate(breakSound, transform.position, Quaternion.identity) as GameObject;
            cloneSound.transform.parent = clone.transform;


            Destroy(gameObject);
        }
    }

    //Check for damage, "Strength" enough to break this object
    void OnCollisionEnter(Collision col)
    {
        //check for hit force  
        if (col.impactForceSum.sqrMagnitude > strength)
        {
            hasBeenHit = true;
        }
    }
}
