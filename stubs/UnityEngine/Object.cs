// Stand-in for the Unity engine (not Unity's code): objects, components and the scene graph.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;

		public virtual string name { get { return objName; } set { objName = value; } }

		/// <summary>Copies a GameObject hierarchy into the scene, the root at position.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Copy((GameObject)original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Host.destroyQueue.Add(obj);
		}

		// A destroyed object compares equal to null, as in Unity.
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.go.activeInHierarchy); }
		}

		/// <summary>In the scene, active and not destroyed: the objects that get messages.</summary>
		internal bool Live { get { return inScene && !destroyed && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && inScene && activeInHierarchy) {
				Host.Wake(this);
			}
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (c is MonoBehaviour mb && inScene && activeInHierarchy) {
				Host.Wake(mb);
			}
			return c;
		}

		/// <summary>The first active scene object of that name.</summary>
		public static GameObject Find(string name)
		{
			return Host.objects.Find(o => o.Live && o.name == name);
		}

		/// <summary>Calls the method on every script of this object, as animation events do.</summary>
		public void SendMessage(string methodName)
		{
			Host.Send(this, methodName);
		}
	}

	public class Transform : Component
	{
		Transform par;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		/// <summary>World position: the parent's plus localPosition (parents' rotation and scale ignored).</summary>
		public Vector3 position
		{
			get { return par == null ? localPosition : par.position + localPosition; }
			set { localPosition = par == null ? value : value - par.position; }
		}

		/// <summary>Setting it keeps localPosition.</summary>
		public Transform parent
		{
			get { return par; }
			set {
				if (par != null) par.children.Remove(this);
				par = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
