// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform).
// No engine is rebuilt: objects live in Host's list, and Host runs their messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static void Destroy(Object obj)
		{
			// Destroying a component does nothing in this stub, unlike Unity, which removes it.
			if (obj is GameObject go)
				Host.Destroy(go);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Instantiate((GameObject)original, position, rotation, null);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, destroyed;
		internal Func<GameObject> prefab;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf => active;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour mb)
				Host.Pending(mb);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return default;
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			active = value;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.pending) {
					if (value && !mb.awoken) {
						mb.awoken = true;
						Host.Call(mb, "Awake");
					}
					if (mb.enabled && mb.awoken)
						Host.Call(mb, value ? "OnEnable" : "OnDisable");
				}
			if (!value)
				Host.StopCoroutines(this);
		}

		public static GameObject Find(string name)
		{
			return Host.Active().Find(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.Active().Find(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Active().FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public string tag
		{
			get => gameObject.tag;
			set => gameObject.tag = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		/// <summary>
		/// worldPositionStays is ignored, and position does not follow the parent, unlike Unity.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set {
				if (value == on)
					return;
				on = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.active)
					Host.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, pending;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutine(this, methodName);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
