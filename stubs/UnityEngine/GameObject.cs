// A stand-in for Unity's engine (not Unity itself): objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool Destroyed;

		public static implicit operator bool (Object o) { return o is not null && !o.Destroyed; }

		public static void Destroy (Object o, float t = 0) { Engine.Doomed.Add((o, Time.time + t)); }

		public static void DontDestroyOnLoad (Object o) { (o as GameObject ?? ((Component)o).gameObject).Kept = true; }

		public static T FindObjectOfType<T> () { return Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null); }
	}

	public sealed class GameObject : Object
	{
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal bool Kept;
		internal readonly List<Component> Components = new List<Component>();

		public GameObject (string name = "New Game Object", params Type[] components)
		{
			this.name = name;
			Engine.Objects.Add(this);
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			Components.Add(transform);
			foreach (Type t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
			// Only sets the flag and sends Awake. Unlike Unity, neither this nor AddComponent
			// sends OnEnable or OnDisable.
			foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>()) Engine.awake(b);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			// Copied once, so a later rename of the GameObject leaves its components' names
			// behind. In Unity, a component's name is always its GameObject's name.
			c.name = name;
			Components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) Engine.awake(b);
			return c;
		}

		public T GetComponent<T> () { return Components.OfType<T>().FirstOrDefault(); }

		public T[] GetComponents<T> () { return Components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			return tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.Components.OfType<T>()).ToArray();
		}

		internal IEnumerable<GameObject> tree ()
		{
			return new[] { this }.Concat(transform.Children.ToList().SelectMany(c => c.gameObject.tree()));
		}

		public static GameObject Find (string name) { return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool Awoken, Started;
		internal readonly List<Invocation> Invokes = new List<Invocation>();

		public void InvokeRepeating (string methodName, float time, float repeatRate) { Invokes.Add(new Invocation { Name = methodName, Due = Time.time + time, Rate = repeatRate }); }
		public void CancelInvoke (string methodName) { Invokes.RemoveAll(i => i.Name == methodName); }
		public bool IsInvoking (string methodName) { return Invokes.Any(i => i.Name == methodName); }
	}

	internal class Invocation
	{
		public string Name;
		public float Due, Rate;
	}

	/// World position, rotation and scale of its own; a parent only groups, activates and keeps its children.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> Children = new List<Transform>();
		private Transform Parent;

		public Transform parent { get { return Parent; } set { SetParent(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void SetParent (Transform p)
		{
			Parent?.Children.Remove(this);
			Parent = p;
			p?.Children.Add(this);
		}

		public Transform FindChild (string n) { return Children.FirstOrDefault(c => c.gameObject.name == n); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		/// <summary>
		/// Starts at (0, 0) whatever the pivot, unlike Unity, whose rect starts at minus pivot
		/// times size.
		/// </summary>
		public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
	}
}
