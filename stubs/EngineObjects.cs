// Stand-in for the Unity engine (not a rebuild): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with Unity's rules for activation, messages, Invoke and coroutines.
// The frame loop itself is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !this; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original) where T : Object { return (T)World.Instantiate(original, null, Quaternion.identity); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)World.Instantiate(original, position, rotation); }
		public static void Destroy(Object obj) { if (obj) World.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return World.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().Where(o => o).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool selfActive = true, asset, keep;
		internal List<Component> components = new List<Component>();
		Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			World.objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get { return selfActive && !asset && !destroyed && (ReferenceEquals(_transform.parentT, null) || _transform.parentT.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unlike Unity, deactivating sends no OnDisable to the scripts; it only stops the
		/// coroutines of objects that are no longer active in the hierarchy.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == selfActive)
				return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (!was && activeInHierarchy)
				World.Activate(this);
			else if (was && !value)
				World.StopInactiveCoroutines();
		}

		public bool CompareTag(string t) { return tag == t; }

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			World.components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && !World.loading && c is MonoBehaviour)
				World.Wake((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>(GetComponents<T>());
			foreach (Transform child in _transform.children)
				if (includeInactive || child.gameObject.activeInHierarchy)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
				received |= World.Send(mb, methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The name is matched whole, so a path such as parent/child finds nothing here, while
		/// Unity walks the hierarchy along the slashes.
		/// </summary>
		public static GameObject Find(string name) { return World.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined simply finds nothing in this stub, unlike Unity, which throws
		/// for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return World.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return World.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

		/// <summary>
		/// Lets a clone made by Instantiate drop the runtime state it must not share with its original.
		/// </summary>
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			// Turning a script off sends no OnDisable here, where Unity would send it; only
			// turning it on sends OnEnable, and only to a script that has already had Awake.
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				MonoBehaviour script = this as MonoBehaviour;
				if (value && go.activeInHierarchy && script != null && script.awoken)
					World.Send(script, "OnEnable", null);
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void OnCloned() { awoken = started = false; }

		public void Invoke(string methodName, float time)
		{
			World.invokes.Add(new World.Pending { owner = this, method = methodName, due = World.now + time });
		}

		public void CancelInvoke(string methodName) { World.invokes.RemoveAll(p => p.owner == (object)this && p.method == methodName); }
		public void CancelInvoke() { World.invokes.RemoveAll(p => p.owner == (object)this); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, routine = routine };
			World.coroutines.Add(co);
			World.Advance(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)World.Method(GetType(), methodName, 0).Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal double wake;
		internal int frame;
		internal bool done;
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return ReferenceEquals(parentT, null) ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = ReferenceEquals(parentT, null) ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(parentT, null) ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = ReferenceEquals(parentT, null) ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Transform parent { get { return parentT; } set { SetParent(value); } }
		public Transform root { get { return ReferenceEquals(parentT, null) ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void SetParent(Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (!ReferenceEquals(parentT, null))
				parentT.children.Remove(this);
			parentT = p;
			if (!ReferenceEquals(p, null))
				p.children.Add(this);
			position = pos;
			rotation = rot;
		}

		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only direct children are searched, by whole name; Unity's Transform.Find also accepts a
		/// slash-separated path to deeper descendants.
		/// </summary>
		public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }

		/// <summary>
		/// Transform has no scale in this stub, so points map through position and rotation only,
		/// whereas Unity's TransformPoint also applies the lossy scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * p; }
		public Vector3 InverseTransformPoint(Vector3 p) { return Quaternion.Inverse(rotation) * (p - position); }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
