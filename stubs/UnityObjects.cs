// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts call, doing the plain work.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool m_destroyed;

		// Unity's null rule: a destroyed object equals null and is false.
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.m_destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if((object)a == null || (object)b == null) { return !a && !b; }
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Copies the object with copies of its components; the copy is active even when the
		/// original is kept inactive, and wakes at the next step.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject is accepted, rotation is ignored, children are not copied, and
			// MemberwiseClone leaves reference fields such as lists shared with the original;
			// Unity accepts any Object, copies the whole hierarchy, copies serialized fields
			// deeply and applies the rotation.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach(Component component in source.m_components)
			{
				if(component is Transform) { continue; }
				Component clone = (Component)component.MemberwiseClone();
				clone.m_awake = clone.m_started = false;
				copy.Attach(clone);
			}
			return copy;
		}

		public static void Destroy(Object obj, float t = 0.0f)
		{
			Engine.m_destroyAt[obj] = Time.time + t;
		}

		/// <summary>
		/// Only a GameObject is accepted here; Unity also takes a component and keeps its
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).m_keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_keep;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.m_objects.Add(this);
		}

		internal bool running
		{
			get { return !m_destroyed && m_active && (transform.parent == null || transform.parent.gameObject.running); }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Adds the components that [RequireComponent] asks for first, as Unity does.
		internal Component AddComponent(Type type)
		{
			foreach(RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if(GetComponent(required.m_type) == null) { AddComponent(required.m_type); }
			}
			return Attach((Component)Activator.CreateInstance(type));
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			// The name is copied once, so a later rename of the GameObject is not seen here,
			// unlike Unity, where a component's name is its GameObject's name.
			component.name = name;
			m_components.Add(component);
			return component;
		}

		internal Component GetComponent(Type type)
		{
			return m_components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach(Component c in m_components)
			{
				if(c is T) { found.Add((T)(object)c); }
			}
			foreach(Transform child in transform.m_children)
			{
				if(child.gameObject.m_active) { found.AddRange(child.gameObject.GetComponentsInChildren<T>()); }
			}
			return found.ToArray();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SetActive(bool value)
		{
			if(m_active == value) { return; }
			bool wasRunning = running;
			m_active = value;
			if(wasRunning != running) { Engine.SendAll(this, value ? "OnEnable" : "OnDisable"); }
		}

		public static GameObject Find(string name)
		{
			return Engine.m_objects.Find(o => o.running && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool m_awake;
		internal bool m_started;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.m_invokes.Add(new Engine.Routine { owner = this, name = methodName, time = Time.time + time });
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.Call(this, methodName, null), methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			StartCoroutine(routine, null);
		}

		void StartCoroutine(IEnumerator routine, string methodName)
		{
			Engine.Routine started = new Engine.Routine { owner = this, name = methodName, routine = routine };
			// Runs at once up to its first yield, as in Unity.
			if(Engine.Resume(started)) { Engine.m_routines.Add(started); }
		}

		public void StopCoroutine(string methodName)
		{
			Engine.m_routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> m_children = new List<Transform>();
		Transform m_parent;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if(m_parent != null) { m_parent.m_children.Remove(this); }
				m_parent = value;
				if(value != null) { value.m_children.Add(this); }
			}
		}
	}
}
