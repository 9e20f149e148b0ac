using UnityEngine;

public class DestroyOverTime : MonoBehaviour {

	// Use this for initialization
    private float timeToLive;
    private float timer;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        // timeToLive starts at zero, so without setTime the object is destroyed on its first
        // frame.
        if (timer > timeToLive)
        {
            Destroy(this.gameObject);
        }
	}

    public void setTime(float time)
    {
        timeToLive = time;
    }
}
