// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform).
// Nothing is drawn: objects keep the values the game sets; the life cycle and messages are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// Like Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject clone = source.Clone(position, rotation);
			return original is GameObject ? clone as T : clone.GetComponent(original.GetType()) as T;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!(obj is null)) Host.DestroyLater(obj, t); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Host.Objects)
			{
				if (!go.activeInHierarchy) continue;
				if (go is T found) return found;
				foreach (Component c in go.components)
					if (c is T t && !c.destroyed) return t;
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.persistent = true;
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new RectTransform());
			Host.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Changed(this);
		}

		// Going inactive stops the coroutines of the object and its children; going active wakes them.
		static void Changed(GameObject go)
		{
			if (go.activeInHierarchy) Host.Awaken(go);
			else foreach (Component c in go.components)
				if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			foreach (Transform child in go.transform.children) Changed(child.gameObject);
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public T GetComponentInChildren<T>() where T : class { return GetComponent<T>(); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Host.Awaken(this);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
		}

		internal GameObject Clone(Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(name + "(Clone)") { tag = tag, active = active };
			Transform t = clone.transform;
			t.position = position;
			t.rotation = rotation;
			t.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform || c.destroyed || c is iTween) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
					// The engine's own bookkeeping (readonly collections, life-cycle flags) starts afresh in the clone.
					if (f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(Object) && !f.IsInitOnly && f.Name != "awoken" && f.Name != "started")
						f.SetValue(copy, f.GetValue(c));
				clone.Attach(copy);
			}
			Host.Awaken(clone);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in coroutines) co.done = true;
			coroutines.Clear();
		}
	}

	public class Transform : Component
	{
		Vector3 position_;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();

		// World position; the children move along with it (rotation and scale do not carry over here).
		public Vector3 position
		{
			get { return position_; }
			set
			{
				float dx = value.x - position_.x, dy = value.y - position_.y, dz = value.z - position_.z;
				position_ = value;
				foreach (Transform child in children)
				{
					Vector3 p = child.position;
					child.position = new Vector3(p.x + dx, p.y + dy, p.z + dz);
				}
			}
		}

		// The active state and the position follow the parent.
		public Transform parent
		{
			get { return parent_; }
			set
			{
				if (parent_ != null) parent_.children.Remove(this);
				parent_ = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	// Every object's transform is one of these, so GetComponent<RectTransform>() works on UI items too.
	public class RectTransform : Transform
	{
		// Relative to the parent, as an item sits in its panel (the world position for a root object).
		public Vector2 anchoredPosition
		{
			get
			{
				Vector3 o = parent == null ? Vector3.zero : parent.position;
				return new Vector2(position.x - o.x, position.y - o.y);
			}
			set
			{
				Vector3 o = parent == null ? Vector3.zero : parent.position;
				position = new Vector3(o.x + value.x, o.y + value.y, position.z);
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A coroutine on simulated time: runs to its first yield at once, then resumes from Host.Frame.
	public class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		float resumeAt;
		Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool Due { get { return !done && Time.time >= resumeAt - 1e-4f && (waitFor == null || waitFor.done); } }

		internal void Step()
		{
			waitFor = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Host.Error(owner, e); more = false; stack.Clear(); break; }
				if (done) return;
				if (!more) { stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { stack.Push(nested); continue; }
				if (cur is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				else if (cur is Coroutine c) waitFor = c;
				else resumeAt = Time.time + Time.deltaTime;
				return;
			}
			done = true;
			owner.coroutines.Remove(this);
		}
	}
}
