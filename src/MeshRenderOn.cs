using UnityEngine;

public class MeshRenderOn : MonoBehaviour {

	private MeshRenderer mesh;
	// Use this for initialization
	void Start () {
		mesh = GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Re-enables the renderer every frame, overriding anything that hides it, such as
		// EffecientDump.
		mesh.enabled=true;
	}
}
