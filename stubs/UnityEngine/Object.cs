// Stand-in for Unity's engine (UnityEngine): objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go._kept = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a._destroyed, bNull = ReferenceEquals(b, null) || b._destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _active = true, _kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			_components.Add(transform);
			Engine.Register(this);
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (_active == value) return;
			_active = value;
			Engine.HierarchyChanged(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			_components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in _components) if (c is T t && !c._destroyed) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in _components) if (c is T t && !c._destroyed) found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			// The object's own component is returned even when the object is inactive; Unity's
			// GetComponentInChildren returns a component only from an active GameObject.
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform)
			{
				if (!child.gameObject.activeInHierarchy) continue;
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// The whole string is compared as a plain name; Unity's Find treats a name containing
			// '/' as a path through the hierarchy.
			return Engine.FindActive(g => g.name == name);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.FindActive(g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal bool _awoken, _started, _onEnabled;

		public bool enabled
		{
			get { return _enabled; }
			set { if (_enabled == value) return; _enabled = value; Engine.Refresh(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName, value));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
