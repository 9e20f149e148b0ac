using UnityEngine;

public class Cloud : MonoBehaviour {

    public float speed;
    public float rotSpeed;
	
	// Update is called once per frame
	void Update () {

        this.transform.Rotate(Vector3.up * rotSpeed * Time.deltaTime);
        // Translate works in local space, so the drift turns with the rotation.
        this.transform.Translate(Vector3.right * speed * Time.deltaTime);
	}
}
