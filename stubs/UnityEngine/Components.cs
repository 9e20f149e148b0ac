// Stand-in for Unity 4's engine (UnityEngine): the built-in components, only the members the
// scripts in src/ call. No physics engine, renderer or navigation mesh: a body moves by its forces,
// an agent walks straight, a sound plays for its clip's length. Members marked "host" are the
// stand-in's own, for the host to set or read.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true, freezeRotation;
		Vector3 force, impulse;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Impulse)
				impulse += force;
			else
				AddForce(force);
		}

		public void AddRelativeForce(Vector3 force)
		{
			AddForce(transform.rotation * force);
		}

		// The physics step: forces and impulses change velocity by mass, gravity pulls, velocity
		// moves the body.
		internal override void Tick(float dt)
		{
			velocity += (force * dt + impulse) / mass;
			if (useGravity)
				velocity += new Vector3(0, -9.81f, 0) * dt;
			force = impulse = Vector3.zero;
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class MeshCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public Vector3 impactForceSum { get; internal set; }
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		// host: reads what the scripts set.
		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			offsets.TryGetValue(propertyName, out offset);
			return offset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		// host: reads what the scripts set.
		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}
	}

	public class AudioClip : Object
	{
		internal float length;

		// host: a clip of that many seconds.
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		float left, shotLeft;

		public bool isPlaying { get { return left > 0 || shotLeft > 0; } }

		public void Play()
		{
			left = clip ? clip.length : 0;
		}

		public void PlayOneShot(AudioClip clip)
		{
			shotLeft = clip.length;
		}

		internal override void Tick(float dt)
		{
			left = loop && left > 0 ? left : left - dt;
			shotLeft -= dt;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, angularSpeed = 120, acceleration = 8, height = 2;
		bool going, stopped;
		Vector3 target;

		public Vector3 destination
		{
			get { return target; }
			set
			{
				target = value;
				going = true;
			}
		}

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public float remainingDistance { get { return going ? Vector3.Distance(transform.position, target) : 0; } }

		public void Stop()
		{
			stopped = true;
		}

		public void Stop(bool stopUpdates)
		{
			Stop();
		}

		// Walks straight at its destination.
		internal override void Tick(float dt)
		{
			float left = remainingDistance;
			if (enabled && !stopped && left > 0)
				transform.position += (target - transform.position) * Mathf.Clamp(speed * dt / left, 0, 1);
		}
	}

	public class ParticleSystem : Component
	{
		// host: how long the particles play from when the system is made.
		public float duration = 5;
		float age;

		public bool isPlaying { get { return age < duration; } }

		internal override void Tick(float dt)
		{
			age += dt;
		}
	}

	public class Light : Behaviour
	{
		public Color color;
		public float intensity;
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
	}

	public class GUIStyle
	{
	}
}
