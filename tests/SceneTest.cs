using UnityEngine;
using UnityHost;
using Xunit;

// The scene is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its own scene from nothing.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.NewScene();
	}

	// An object with a collider, so the host can tell what it touched.
	protected static GameObject Body(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<BoxCollider>();
		return g;
	}

	protected static GameObject Child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	// A body on one of the project's layers.
	protected static GameObject OnLayer(string name, string layer)
	{
		GameObject g = Body(name);
		g.layer = LayerMask.NameToLayer(layer);
		g.AddComponent<Rigidbody>().useGravity = false;
		return g;
	}

	protected static AudioSource Source(GameObject g, float length)
	{
		AudioSource source = g.AddComponent<AudioSource>();
		source.clip = new AudioClip(g.name, length);
		return source;
	}
}
