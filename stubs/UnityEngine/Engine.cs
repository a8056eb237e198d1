// Stand-in for the Unity engine (not Unity itself): the host-facing part. The host registers
// scene builders, steps frames on a simulated clock, taps and touches, and reads back the live
// objects, the GUI text of the last frame, the URLs opened and the scripts' exceptions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.05f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string nextLevel;
		internal static bool building;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timed> timed = new List<Timed>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> tapped = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int sequence;

		public static readonly List<string> UrlsOpened = new List<string>();
		public static readonly List<string> GuiText = new List<string>();
		public static readonly List<string> Errors = new List<string>();

		class Timed
		{
			public float due;
			public int order;
			public GameObject target;
			public string method;
		}

		/// <summary>The live objects, in the order they were made.</summary>
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		/// <summary>Destroys every object (their OnDisable runs) and clears all engine state.</summary>
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray()) if (ReferenceEquals(go.transform.parent, null)) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			timed.Clear();
			scenes.Clear();
			tapped.Clear();
			UrlsOpened.Clear();
			GuiText.Clear();
			Errors.Clear();
			PlayerPrefs.values.Clear();
			nextLevel = null;
			building = false;
			Application.loadedLevelName = null;
			Time.time = 0;
			Time.deltaTime = FrameTime;
			Time.frameCount = 0;
			ClearInput();
			Random.source = new System.Random();
			string size = Environment.GetEnvironmentVariable("SCREEN_SIZE");
			string[] parts = string.IsNullOrEmpty(size) ? new[] { "1024", "768" } : size.Split('x');
			Screen.width = int.Parse(parts[0]);
			Screen.height = int.Parse(parts[1]);
		}

		public static void RegisterScene (string name, Action build) { scenes[name] = build; }

		/// <summary>Loads the first scene at once; as in Unity, it gets no OnLevelWasLoaded.</summary>
		public static void Start (string scene)
		{
			Load(scene, false);
			FlushDestroys();
			RunStarts();
		}

		public static void Run (float seconds)
		{
			for (float t = 0; t < seconds - 0.0001f; t += FrameTime) Frame();
		}

		/// <summary>A tap on the object in the next frame: its OnMouseDown if a collider of it is
		/// enabled, and the mouse button down at its place on screen.</summary>
		public static void Tap (GameObject target)
		{
			Collider2D collider = target.GetComponent<Collider2D>();
			Vector3 place = ReferenceEquals(collider, null) ? target.transform.position : collider.bounds.center;
			if (Camera.main != null) Input.mouse = Camera.main.WorldToScreenPoint(place);
			Input.mouseDown = true;
			tapped.Add(target);
		}

		/// <summary>A touch that begins at the screen point in the next frame.</summary>
		public static void Touch (Vector2 point)
		{
			Input.touchList = new[] { new Touch { position = point, phase = TouchPhase.Began } };
		}

		public static void Frame ()
		{
			Time.frameCount++;
			Time.time += FrameTime;
			RunStarts();
			foreach (GameObject go in tapped) {
				if (go == null || !go.activeInHierarchy) continue;
				Collider2D collider = go.components.Find(c => c is Collider2D && ((Collider2D)c).enabled) as Collider2D;
				if (ReferenceEquals(collider, null)) continue;
				foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && Live((MonoBehaviour)c)) Send((MonoBehaviour)c, "OnMouseDown");
			}
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Send(b, "Update");
			RunCoroutines();
			RunTimed();
			GuiText.Clear();
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Send(b, "OnGUI");
			ClearInput();
			FlushDestroys();
			if (nextLevel != null) {
				string level = nextLevel;
				nextLevel = null;
				Load(level, true);
				FlushDestroys();
				RunStarts();
			}
		}

		// Start runs before an object's first Update; for a scene just loaded, before the screen
		// that it shows.
		static void RunStarts ()
		{
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && Live(b)) {
					b.started = true;
					Send(b, "Start");
				}
			}
		}

		static void ClearInput ()
		{
			tapped.Clear();
			Input.mouseDown = false;
			Input.touchList = new Touch[0];
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) foreach (Component c in go.components) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		static bool Live (MonoBehaviour b)
		{
			return !b.destroyed && b.awake && b.enabled && b.gameObject.activeInHierarchy;
		}

		// Unloads all that is not kept, builds the scene, then wakes its objects once every field
		// is wired, and tells every object that a level was loaded.
		static void Load (string level, bool announce)
		{
			Action build;
			if (!scenes.TryGetValue(level, out build)) {
				Log("Level '" + level + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject go in objects.ToArray()) if (ReferenceEquals(go.transform.parent, null) && !go.kept) DestroyNow(go);
			Application.loadedLevelName = level;
			GuiText.Clear();
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour) Wake((MonoBehaviour)c);
			}
			if (announce) foreach (MonoBehaviour b in Behaviours()) if (Live(b)) Send(b, "OnLevelWasLoaded");
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (b.destroyed) return;
			if (!b.awake) {
				b.awake = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		internal static void Sleep (MonoBehaviour b)
		{
			if (!b.awake) return;
			StopCoroutines(b);
			if (b.enabled) Send(b, "OnDisable");
		}

		static void FlushDestroys ()
		{
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		static void DestroyNow (Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			GameObject go = o as GameObject;
			if (ReferenceEquals(go, null)) {
				Component c = (Component)o;
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy) Sleep((MonoBehaviour)c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			if (go.activeInHierarchy) go.Deactivate();
			MarkDestroyed(go);
			go.transform.SetParent(null);
		}

		static void MarkDestroyed (GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
			foreach (Component c in go.components) {
				c.destroyed = true;
				if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		// Messages reach private methods too; an exception is logged, as Unity does, and the
		// frame goes on.
		internal static void Send (MonoBehaviour b, string message)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType) {
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = method;
			}
			if (method == null) return;
			try {
				object result = method.Invoke(b, null);
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e) {
				Log(e.InnerException.ToString());
			}
		}

		internal static void Log (string error)
		{
			Errors.Add(error);
			Console.Error.WriteLine(error);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.stopped) coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner, owner)) c.stopped = true;
		}

		// Runs the coroutine to its next yield: null waits a frame, WaitForSeconds the clock.
		static void Step (Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) {
				Log(e.ToString());
				more = false;
			}
			if (!more) {
				c.stopped = true;
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.frame = Time.frameCount;
			c.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
		}

		static void RunCoroutines ()
		{
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.stopped) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.stopped = true;
				else if (Time.frameCount > c.frame && Time.time >= c.wakeTime - 0.0001f) Step(c);
			}
			coroutines.RemoveAll(c => c.stopped);
		}

		internal static void After (float delay, GameObject target, string method)
		{
			timed.Add(new Timed { due = Time.time + delay, order = sequence++, target = target, method = method });
		}

		// The clip events that are due, in time order; one on an object that is gone or inactive
		// is dropped.
		static void RunTimed ()
		{
			while (true) {
				Timed next = null;
				foreach (Timed t in timed) if (t.due <= Time.time + 0.0001f && (next == null || t.due < next.due || (t.due == next.due && t.order < next.order))) next = t;
				if (next == null) return;
				timed.Remove(next);
				if (next.target == null || !next.target.activeInHierarchy) continue;
				foreach (Component c in next.target.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) Send((MonoBehaviour)c, next.method);
			}
		}
	}
}
