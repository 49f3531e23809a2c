// The engine stand-in's own host (not Unity's): resets the world, registers scenes and prefabs,
// steps frames of 0.02 s and sets the input of the next frame. The example and the tests use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace StandIn
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static bool? Online;
		public static bool QuitRequested;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static readonly List<Touch> nextTouches = new List<Touch>();
		static readonly Dictionary<string, string> typed = new Dictionary<string, string>();
		static readonly HashSet<string> pressed = new HashSet<string>();
		static List<KeyValuePair<FieldInfo, object>> statics;

		public static string SceneName { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return World.objects.Where(g => g.activeInHierarchy); } }
		public static IDictionary<string, object> Prefs { get { return PlayerPrefs.prefs; } }

		/// <summary>
		/// An empty world: no objects, scenes or prefabs, no prefs or input, time 0, and every static
		/// field of the game and the stand-ins back at its first value.
		/// </summary>
		public static void Reset()
		{
			if (statics == null) {
				statics = new List<KeyValuePair<FieldInfo, object>>();
				foreach (Assembly a in new[] { typeof(Host).Assembly, Assembly.Load("Game") })
					foreach (Type t in a.GetTypes().Where(t => t != typeof(Host) && t != typeof(World) && !t.ContainsGenericParameters && !t.Name.Contains("<")))
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsInitOnly && !f.IsLiteral)
								statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
			}
			foreach (KeyValuePair<FieldInfo, object> s in statics)
				s.Key.SetValue(null, s.Value);
			World.Clear();
			PlayerPrefs.DeleteAll();
			Input.keys.Clear();
			Input.axes.Clear();
			Input.touches.Clear();
			// The generator is always seeded with 1, so every run draws the same numbers, whereas
			// Unity seeds its Random differently on each start.
			UnityEngine.Random.rng = new System.Random(1);
			nextKeys.Clear();
			nextTouches.Clear();
			typed.Clear();
			pressed.Clear();
			Online = null;
			QuitRequested = false;
			SceneName = null;
		}

		public static void RegisterScene(string name, Action build) { World.scenes[name] = build; }

		/// <summary>
		/// Takes the object out of the scene, as a prefab asset that scene loads keep; a path makes
		/// Resources.Load find it.
		/// </summary>
		public static GameObject Asset(GameObject go, string path = null)
		{
			go.asset = true;
			if (path != null)
				World.prefabs[path] = go;
			return go;
		}

		/// <summary>
		/// Builds the scene at once: Awake and OnEnable run when it is whole, as after a scene load.
		/// </summary>
		public static void LoadScene(string name)
		{
			// Objects removed by a scene load get no OnDisable or OnDestroy here, although Unity
			// sends both to the scripts of a scene it unloads.
			foreach (GameObject g in World.objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList())
				World.Remove(g);
			SceneName = name;
			World.loading = true;
			try {
				World.scenes[name]();
			}
			finally {
				World.loading = false;
			}
			foreach (GameObject g in World.objects.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList())
				World.Activate(g);
		}

		public static void Key(KeyCode key) { nextKeys.Add(key); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }
		public static void Tap(float x, float y) { nextTouches.Add(new Touch { position = new Vector2(x, y) }); }

		/// <summary>
		/// Types text into the on-screen field label, or with no text presses the on-screen button label.
		/// </summary>
		public static void Gui(string label, string text)
		{
			if (text != null)
				typed[label] = text;
			else
				pressed.Add(label);
		}

		public static bool TakeGuiText(string label, out string text) { return typed.Remove(label, out text); }
		public static bool TakeGuiPress(string label) { return pressed.Remove(label); }

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n && !QuitRequested; i++)
				Step();
		}

		public static void Step()
		{
			Input.keys.UnionWith(nextKeys);
			Input.touches.AddRange(nextTouches);
			nextKeys.Clear();
			nextTouches.Clear();
			World.Frame();
			Input.keys.Clear();
			Input.touches.Clear();
		}
	}

	/// <summary>
	/// The one world of the stand-in: its objects, pending Invokes and coroutines, and the frame.
	/// </summary>
	static class World
	{
		internal struct Pending { internal MonoBehaviour owner; internal string method; internal double due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<UnityEngine.Coroutine> coroutines = new List<UnityEngine.Coroutine>();
		internal static readonly List<UnityEngine.Object> destroyQueue = new List<UnityEngine.Object>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static double now, fixedTime;
		internal static int frame;
		internal static bool loading;
		internal static string sceneToLoad;

		internal static void Clear()
		{
			objects.Clear();
			components.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			prefabs.Clear();
			touching.Clear();
			now = fixedTime = 0;
			frame = 0;
			loading = false;
			sceneToLoad = null;
		}

		/// <summary>
		/// A message method found by name on the class or its base classes, public or private.
		/// </summary>
		internal static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[key] = m;
			}
			return m;
		}

		/// <summary>
		/// Calls the message if the script has it; an exception is printed and the frame goes on.
		/// </summary>
		internal static bool Send(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = arg != null ? Method(mb.GetType(), name, 1) : null;
			m = m ?? Method(mb.GetType(), name, 0);
			if (m == null)
				return false;
			try {
				object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
				object result = m.Invoke(mb, args);
				if (result is IEnumerator)
					mb.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) {
				Report(e.InnerException, mb.GetType().Name + "." + name);
			}
			return true;
		}

		static void Report(Exception e, string where)
		{
			string frame = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ") " + frame);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy)
				return;
			if (!mb.awoken) {
				mb.awoken = true;
				Send(mb, "Awake", null);
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy)
				Send(mb, "OnEnable", null);
		}

		/// <summary>
		/// Awake (first time) and OnEnable for every script that has just become active under go.
		/// </summary>
		internal static void Activate(GameObject go)
		{
			if (loading || !go.activeInHierarchy)
				return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				Wake(mb);
			foreach (Transform child in go.transform.children.ToList())
				Activate(child.gameObject);
		}

		/// <summary>
		/// Coroutines stop when their object is deactivated.
		/// </summary>
		internal static void StopInactiveCoroutines()
		{
			coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		internal static UnityEngine.Object Instantiate(UnityEngine.Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
				return original.ShallowCopy();
			var map = new Dictionary<UnityEngine.Object, UnityEngine.Object>();
			Copy(source, map);
			foreach (UnityEngine.Object clone in map.Values.ToList())
				for (Type t = clone.GetType(); t != typeof(UnityEngine.Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(clone, Remap(f.GetValue(clone), map));
			GameObject root = (GameObject)map[source];
			root.transform.parentT = null;
			root.name = source.name + "(Clone)";
			if (position.HasValue) {
				root.transform.position = position.Value;
				root.transform.rotation = rotation;
			}
			Activate(root);
			return map[original];
		}

		static void Copy(GameObject go, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
		{
			GameObject clone = (GameObject)go.ShallowCopy();
			clone.asset = clone.keep = false;
			map[go] = clone;
			objects.Add(clone);
			foreach (Component c in go.components) {
				Component cc = (Component)c.ShallowCopy();
				cc.OnCloned();
				map[c] = cc;
				components.Add(cc);
			}
			foreach (Transform child in go.transform.children)
				Copy(child.gameObject, map);
		}

		/// <summary>
		/// References inside the clone point at the clone's own objects; arrays and lists are copied.
		/// </summary>
		static object Remap(object value, Dictionary<UnityEngine.Object, UnityEngine.Object> map)
		{
			UnityEngine.Object mapped;
			if (value is UnityEngine.Object && map.TryGetValue((UnityEngine.Object)value, out mapped))
				return mapped;
			if (value is Array) {
				Array a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList && value.GetType().IsGenericType) {
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					list.Add(Remap(item, map));
				return list;
			}
			return value;
		}

		internal static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList())
				Remove(child.gameObject);
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components.ToList())
				RemoveComponent(c);
			if (go.transform.parentT != null)
				go.transform.parentT.children.Remove(go.transform);
		}

		static void RemoveComponent(Component c)
		{
			c.destroyed = true;
			components.Remove(c);
			c.gameObject.components.Remove(c);
			invokes.RemoveAll(p => p.owner == (object)c);
			coroutines.RemoveAll(co => co.owner == (object)c);
		}

		static List<MonoBehaviour> Running()
		{
			return components.OfType<MonoBehaviour>().Where(mb => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy).ToList();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && Method(mb.GetType(), message, 0) != null)
					Send(mb, message, null);
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) {
					mb.started = true;
					Send(mb, "Start", null);
				}
		}

		/// <summary>
		/// Resumes the coroutine until its next yield: null waits a frame, WaitForSeconds scaled
		/// time, WaitForEndOfFrame the end of this frame, a Coroutine its end, anything else a frame.
		/// </summary>
		internal static void Advance(UnityEngine.Coroutine co)
		{
			try {
				if (!co.routine.MoveNext()) {
					co.done = true;
					coroutines.Remove(co);
					return;
				}
			}
			catch (Exception e) {
				Report(e, co.owner.GetType().Name + " coroutine");
				co.done = true;
				coroutines.Remove(co);
				return;
			}
			co.waitFor = co.routine.Current;
			co.frame = frame;
			co.wake = co.waitFor is WaitForSeconds ? now + ((WaitForSeconds)co.waitFor).seconds : 0;
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (UnityEngine.Coroutine co in coroutines.ToList()) {
				if (co.done || !coroutines.Contains(co))
					continue;
				bool ready = co.waitFor is WaitForEndOfFrame ? endOfFrame
					: co.waitFor is UnityEngine.Coroutine ? ((UnityEngine.Coroutine)co.waitFor).done
					: !endOfFrame && co.frame < frame && co.wake <= now + 1e-6;
				if (ready)
					Advance(co);
			}
		}

		static void RunInvokes()
		{
			List<Pending> due = invokes.Where(p => p.due <= now + 1e-6).OrderBy(p => p.due).ToList();
			foreach (Pending p in due) {
				int i = invokes.IndexOf(p);
				if (i < 0 || p.owner.destroyed)
					continue;
				invokes.RemoveAt(i);
				if (!Send(p.owner, p.method, null))
					Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
			}
		}

		/// <summary>
		/// One frame: Start, FixedUpdate with physics at the scaled 0.02 s step, Update, coroutines,
		/// Invokes, animators and agents, OnGUI, end-of-frame coroutines, Destroy and scene loading.
		/// </summary>
		internal static void Frame()
		{
			// No LateUpdate is ever sent, unlike Unity, which calls it on every enabled script
			// after Update and the coroutines of each frame.
			float dt = Host.FrameTime * Time.timeScale;
			now += dt;
			frame++;
			RunStarts();
			// FixedUpdate runs once per 0.02 s of scaled time even if Time.fixedDeltaTime is
			// changed; that value only sets the deltaTime reported during the fixed step and the
			// Rigidbody step, while Unity would step at the new interval.
			while (fixedTime + Host.FrameTime <= now + 1e-6) {
				fixedTime += Host.FrameTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				PhysicsStep();
			}
			Time.deltaTime = dt;
			RunStarts();
			Broadcast("Update");
			ResumeCoroutines(false);
			RunInvokes();
			foreach (Component c in components.ToList())
				if (!c.destroyed && c.gameObject.activeInHierarchy) {
					if (c is Animator && ((Animator)c).enabled)
						((Animator)c).Step(dt);
					else if (c is UnityEngine.AI.NavMeshAgent && ((Behaviour)c).enabled)
						((UnityEngine.AI.NavMeshAgent)c).Step(dt);
				}
			// OnGUI is called once per frame here, whereas Unity calls it several times per frame,
			// once for each GUI event such as layout and repaint.
			Broadcast("OnGUI");
			ResumeCoroutines(true);
			// Destroyed objects and components are dropped without OnDisable or OnDestroy, which
			// Unity would send before removing them.
			foreach (UnityEngine.Object o in destroyQueue.ToList())
				if (o is GameObject)
					Remove((GameObject)o);
				else if (o is Component && !o.destroyed)
					RemoveComponent((Component)o);
			destroyQueue.Clear();
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				sceneToLoad = null;
				Host.LoadScene(name);
			}
		}

		/// <summary>
		/// Solid colliders never block each other and no OnCollision messages are sent, unlike
		/// Unity; only overlaps of axis-aligned bounds that involve a trigger and a Rigidbody raise
		/// OnTriggerEnter, OnTriggerStay and OnTriggerExit.
		/// </summary>
		static void PhysicsStep()
		{
			foreach (Rigidbody rb in components.OfType<Rigidbody>().Where(r => !r.destroyed && r.gameObject.activeInHierarchy).ToList())
				rb.Step(Time.fixedDeltaTime);
			List<Collider> active = Physics.Active().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < active.Count; i++)
				for (int j = i + 1; j < active.Count; j++) {
					Collider a = active[i], b = active[j];
					if ((a.isTrigger || b.isTrigger) && (a.attachedRigidbody != null || b.attachedRigidbody != null) && a.gameObject != b.gameObject && Physics.Overlap(a, b))
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				Trigger(a, b, touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p)).ToList())
				if (a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					Trigger(a, b, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Trigger(Collider a, Collider b, string message)
		{
			foreach (MonoBehaviour mb in a.GetComponents<MonoBehaviour>())
				if (a.gameObject.activeInHierarchy && Method(mb.GetType(), message, 1) != null)
					Send(mb, message, b);
			foreach (MonoBehaviour mb in b.GetComponents<MonoBehaviour>())
				if (b.gameObject.activeInHierarchy && Method(mb.GetType(), message, 1) != null)
					Send(mb, message, a);
		}
	}
}
