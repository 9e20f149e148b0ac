// Stand-in for Unity 4's engine (UnityEngine), which can't run here: only the members the scripts
// in src/ call, written from those calls. Objects, game objects and components; the host's part
// (frames, physics, messages) is UnityHost.Host.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityHost;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// A destroyed object counts as null.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}

		public static Object Instantiate(Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// Copies the object with its components and children into the scene. References inside
		// the copy to parts of the original point at the copy's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(map);
			foreach (Object o in map.Values)
				Remap(o, map);
			copy.name = original.name + "(Clone)";
			copy.transform.parentTransform = null;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.Wake();
			return copy;
		}

		static void Remap(Object o, Dictionary<Object, Object> map)
		{
			for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(o);
					Object v = value as Object;
					Object[] a = value as Object[];
					if (v != null && map.ContainsKey(v))
						f.SetValue(o, map[v]);
					if (a != null)
					{
						a = (Object[])a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a[i] != null && map.ContainsKey(a[i]))
								a[i] = map[a[i]];
						f.SetValue(o, a);
					}
				}
		}

		// Done at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj)
				Host.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Find(type, false);
		}

		// Inactive objects too.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return Find(type, true);
		}

		static Object[] Find(Type type, bool all)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in Host.objects)
				if (g.inScene && (all || g.activeInHierarchy))
				{
					if (type.IsInstanceOfType(g))
						found.Add(g);
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c))
							found.Add(c);
				}
			Object[] result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, prefab, keep;
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		// In the scene unless destroyed or part of a prefab.
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (!value && activeInHierarchy)
				Host.Disable(this);
			activeSelf = value;
			Wake();
		}

		// Active objects only.
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Host.objects)
				if (g.name == name && g.inScene && g.activeInHierarchy)
					return g;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform t in transform.children)
				t.gameObject.Collect(found);
		}

		// Adds what [RequireComponent] asks for first, then sends Awake.
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Wake();
			return c;
		}

		// Sends Awake once to each script that is in the scene and active.
		internal void Wake()
		{
			if (!inScene || !activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken)
				{
					b.awoken = true;
					Host.Call(b, "Awake");
				}
			}
			foreach (Transform t in transform.children.ToArray())
				t.gameObject.Wake();
		}

		internal GameObject Copy(Dictionary<Object, Object> map)
		{
			GameObject g = (GameObject)Clone();
			map[this] = g;
			g.components = new List<Component>();
			g.prefab = g.keep = false;
			Host.objects.Add(g);
			foreach (Component c in components)
			{
				Component k = (Component)c.Clone();
				map[c] = k;
				k.gameObject = g;
				g.components.Add(k);
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null)
					b.awoken = b.started = false;
			}
			g.transform.children = new List<Transform>();
			foreach (Transform t in transform.children)
			{
				Transform child = t.gameObject.Copy(map).transform;
				child.parentTransform = g.transform;
				g.transform.children.Add(child);
			}
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		// What the host advances each physics step.
		internal virtual void Tick(float dt)
		{
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on && !value && gameObject.activeInHierarchy)
					Host.Call(this, "OnDisable");
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
