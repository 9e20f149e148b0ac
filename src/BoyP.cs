/*
 * Drives a scripted character: Start sends its NavMeshAgent toward endPos, and Update switches the
 * animator to Stop after 9.5 seconds. The first collision starts a sequence that Update then
 * times: the particle appears 1.2 seconds later, and the fog closes in for 6 seconds before
 * Main_03 loads.
 */
using UnityEngine;

public class BoyP : MonoBehaviour {

    public GameObject particle;
    public float aniSpeed;
    public Transform endPos;
    public GUIStyle guiStyle;

    private Animator ani;
    private float theTime;
    private float timeToStop = 9.5f;
    private float timeToMove = 6f;
    private float timeToExplode = 1.2f;
    private Color color1;
    private Color color2;
    private bool moveTonextScene;
    private float moveTime;
    private float explodeTime;
    private bool canExplode;


	// Use this for initialization
	void Start () {
        color1 = new Color(1, 1, 1, 1);
        color2 = new Color(1, 1, 1, 0);
        this.gameObject.GetComponent<NavMeshAgent>().SetDestination(endPos.position);
        ani = this.gameObject.GetComponent<Animator>();
        ani.speed = aniSpeed;
	}
	
	// Update is called once per frame
	void Update () {
        theTime += Time.deltaTime;

        if (theTime > timeToStop)
        {
            ani.SetBool("Stop", true);
        }

        if (moveTonextScene)
        {
            // Start distance drops 15 per second and end distance 12, so over the 6 seconds before
            // loading they fall by 90 and 72 units.
            RenderSettings.fogEndDistance -= Time.deltaTime * 12;
            RenderSettings.fogStartDistance -= Time.deltaTime * 15;
            moveTime += Time.deltaTime;
        }

        if (moveTime > timeToMove)
        {
            Application.LoadLevel("Main_03");
        }

        if (Input.GetKey("escape"))
            Application.Quit();

        if (Input.GetKey("1"))
            Application.LoadLevel(0);


        if (canExplode)
        {
            explodeTime += Time.deltaTime;
            if (explodeTime > timeToExplode)
            {
                if (particle != null)
                {
                    Instantiate(particle);
                    
                }
                // Clearing the flag stops the countdown, so at most one particle is spawned.
                canExplode = false;
            }
        }
        
	}

    void OnCollisionEnter(Collision col)
    {
        // The flag is never reset, so only the first collision starts the sequence, and setting
        // the agent speed to zero halts its movement.
        if (!moveTonextScene)
        {
            canExplode = true;
            this.audio.Play();
            ani.SetBool("Hit", true);
            moveTonextScene = true;
            this.gameObject.GetComponent<NavMeshAgent>().speed = 0;
        }
    }
}
