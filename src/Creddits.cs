using UnityEngine;

public class Creddits : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // Any key or mouse button quits; in the editor, Quit has no effect.
        if (Input.anyKeyDown)
        {
            Application.Quit();
        }
	}
}
