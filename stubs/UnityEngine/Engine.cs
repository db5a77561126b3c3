// Stand-in for Unity's player loop (UnityEngine): the messages in their order, Time, Invoke, coroutines,
// destruction and level loads, plus the hooks that the host drives it with (scenes, frames, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator it; public object wait; public float resumeAt; public int frame; }
		class Delayed { public Object target; public string method; public float due; }

		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		static readonly List<string> _sceneOrder = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Delayed> _invokes = new List<Delayed>(), _destroys = new List<Delayed>();
		static readonly List<Routine> _routines = new List<Routine>();
		static bool _loading;
		static string _pendingLevel;
		static AsyncOperation _pendingOp;
		internal static int _frame;
		internal static string _levelName = "";
		internal static float _levelLoadTime;

		static Engine()
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		// ---- the host's side ----
		public static void RegisterScene(string name, Action build)
		{
			if (name == null || !_scenes.ContainsKey(name)) _sceneOrder.Add(name);
			_scenes[name] = build;
		}

		public static List<GameObject> Objects { get { return new List<GameObject>(_objects); } }

		/// Loads a scene at once, as the player loads its first scene: Unity sends it no OnLevelWasLoaded.
		public static void Load(string scene)
		{
			_pendingLevel = scene;
			DoLoad(false);
		}

		public static void SetMouse(Vector3 position, bool down)
		{
			Input._mousePosition = position;
			Input._mouse = down;
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) Input._keys.Add(key); else Input._keys.Remove(key);
		}

		/// PlayerPrefs kept in this file; null keeps them in memory only.
		public static void UsePrefsFile(string path) { PlayerPrefs.Use(path); }

		public static void Reset()
		{
			foreach (GameObject go in Objects) if (go.transform.parent == null) DestroyNow(go);
			_invokes.Clear(); _destroys.Clear(); _routines.Clear();
			_pendingLevel = null; _pendingOp = null; _levelName = ""; _levelLoadTime = 0; _frame = 0;
			Time._time = Time._deltaTime = Time._unscaledDeltaTime = 0; Time.timeScale = 1;
			Input._mouse = Input._prevMouse = false; Input._keys.Clear(); Input._prevKeys.Clear();
			AudioListener.volume = 1;
			Advertisements.Advertisement.isInitialized = false;
			Random._random = new System.Random(0);
		}

		/// One frame of dt seconds of real time.
		public static void Frame(float dt)
		{
			Time._unscaledDeltaTime = dt;
			Time._deltaTime = dt * Time.timeScale;
			Time._time += Time._deltaTime;
			_frame++;

			foreach (Behaviour b in Behaviours())
			{
				if (Live(b) && b._awoken && !b._started)
				{
					b._started = true;
					if (Call(b, "Start") is IEnumerator routine) StartCoroutine((MonoBehaviour)b, routine);
				}
			}
			// Physics.Step is called once per frame with the scaled frame time; Unity steps
			// physics in fixed increments, zero or more times per frame.
			if (Time.deltaTime > 0) Physics.Step(Time.deltaTime);
			// Only Update is sent here; Unity also sends FixedUpdate and LateUpdate, which this
			// loop never calls.
			foreach (Behaviour b in Behaviours()) if (Live(b) && b._started) Call(b, "Update");
			foreach (Delayed d in Due(_invokes)) if (d.target) Call((Component)d.target, d.method);
			RunRoutines(false);
			// OnGUI is called once per frame; Unity calls it once per GUI event, so several times
			// in a frame.
			foreach (Behaviour b in Behaviours()) if (Live(b) && b._started) Call(b, "OnGUI");
			RunRoutines(true);
			foreach (Delayed d in Due(_destroys)) Destroy(d.target, 0f, true);
			if (_pendingLevel != null) DoLoad();

			Input._prevMouse = Input._mouse;
			Input._prevKeys = new HashSet<KeyCode>(Input._keys);
		}

		// ---- the game's side ----
		internal static void Register(GameObject go) { _objects.Add(go); }

		internal static GameObject FindActive(Predicate<GameObject> match)
		{
			foreach (GameObject go in _objects) if (!go._destroyed && go.activeInHierarchy && match(go)) return go;
			return null;
		}

		internal static List<T> All<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in _objects) if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			return found;
		}

		internal static void LoadLevel(string name, AsyncOperation op)
		{
			_pendingLevel = name;
			_pendingOp = op;
		}

		internal static void Added(Component c)
		{
			if (c is Behaviour b) Refresh(b);
		}

		internal static void HierarchyChanged(GameObject go)
		{
			foreach (Component c in go._components.ToArray()) if (c is Behaviour b) Refresh(b);
			foreach (Transform child in go.transform) HierarchyChanged(child.gameObject);
		}

		/// Awake the first time the object is active, OnEnable / OnDisable as it turns on and off.
		internal static void Refresh(Behaviour b)
		{
			if (_loading || b._destroyed) return;
			bool live = b.gameObject.activeInHierarchy;
			if (live && !b._awoken)
			{
				b._awoken = true;
				Call(b, "Awake");
			}
			bool on = live && b.enabled && !b._destroyed;
			if (on && !b._onEnabled)
			{
				b._onEnabled = true;
				Call(b, "OnEnable");
			}
			else if (!on && b._onEnabled)
			{
				b._onEnabled = false;
				Call(b, "OnDisable");
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			_invokes.Add(new Delayed { target = owner, method = method, due = Time.time + time });
		}

		internal static void Destroy(Object obj, float t, bool now = false)
		{
			if (obj == null) return;
			// A component with no delay is destroyed at once and a GameObject at the end of the
			// frame; Unity delays both until after the current Update loop.
			if (t > 0 || (!now && obj is GameObject))
			{
				_destroys.Add(new Delayed { target = obj, due = Time.time + t });
				return;
			}
			if (obj is GameObject go)
			{
				DestroyNow(go);
				return;
			}
			Component c = (Component)obj;
			c._destroyed = true;
			if (c is Behaviour b && b._onEnabled)
			{
				b._onEnabled = false;
				Call(b, "OnDisable");
			}
			c.gameObject._components.Remove(c);
		}

		static void DestroyNow(GameObject go)
		{
			if (go._destroyed) return;
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (Component c in go._components.ToArray())
			{
				if (c is Behaviour b && b._onEnabled)
				{
					b._onEnabled = false;
					Call(b, "OnDisable");
				}
				c._destroyed = true;
			}
			go._destroyed = true;
			_objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent._children.Remove(go.transform);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
		{
			if (it == null) return null;
			Routine r = new Routine { owner = owner, it = it };
			if (Step(r)) _routines.Add(r);
			// This Coroutine is not tied to the routine, so a coroutine that yields it resumes on
			// the next frame, unlike Unity, where it waits until the started coroutine ends.
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.it.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			r.wait = r.it.Current;
			r.frame = _frame;
			if (r.wait is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
			return true;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in _routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
				{
					_routines.Remove(r);
					continue;
				}
				bool ready;
				if (r.wait is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (r.wait is WaitForSeconds) ready = Time.time >= r.resumeAt && _frame > r.frame;
				else if (r.wait is WWW www) ready = www.isDone;
				else if (r.wait is AsyncOperation op) ready = op.isDone;
				else ready = _frame > r.frame;
				if (ready && !Step(r)) _routines.Remove(r);
			}
		}

		static List<Delayed> Due(List<Delayed> list)
		{
			List<Delayed> due = list.FindAll(d => d.due <= Time.time);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Delayed d in due) list.Remove(d);
			return due;
		}

		static bool Live(Behaviour b)
		{
			return !b._destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> all = new List<Behaviour>();
			foreach (GameObject go in _objects)
				if (go.activeInHierarchy)
					foreach (Component c in go._components) if (c is Behaviour b) all.Add(b);
			return all;
		}

		static void DoLoad(bool sendLoaded = true)
		{
			string name = _pendingLevel;
			AsyncOperation op = _pendingOp;
			_pendingLevel = null;
			_pendingOp = null;
			if (name == null || !_scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in Objects) if (go.transform.parent == null && !go._kept) DestroyNow(go);
			_levelName = name;
			_levelLoadTime = Time.time;
			int first = _objects.Count;
			_loading = true;
			try { _scenes[name](); }
			finally { _loading = false; }
			foreach (GameObject go in _objects.GetRange(first, _objects.Count - first))
				foreach (Component c in go._components.ToArray()) if (c is Behaviour b) Refresh(b);
			int index = _sceneOrder.IndexOf(name);
			if (sendLoaded) foreach (Behaviour b in Behaviours()) if (Live(b)) Call(b, "OnLevelWasLoaded", index);
			if (op != null) op.isDone = true;
		}

		/// Sends a message to every behaviour of the object that has the method, public or not; true when one had it.
		internal static bool Send(GameObject go, string method, object value)
		{
			bool received = false;
			foreach (Component c in go._components.ToArray())
			{
				if (c is Behaviour && Method(c.GetType(), method) != null)
				{
					received = true;
					Call(c, method, value);
				}
			}
			return received;
		}

		internal static object Call(Component c, string method, object value = null)
		{
			MethodInfo m = Method(c.GetType(), method);
			if (m == null) return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			if (_methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length > 0)) found = m;
			return _methods[(type, name)] = found;
		}

		static void Report(Exception e)
		{
			string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
		}
	}

	public static class Time
	{
		internal static float _time, _deltaTime, _unscaledDeltaTime;
		public static float time { get { return _time; } }
		public static float deltaTime { get { return _deltaTime; } }
		public static float unscaledDeltaTime { get { return _unscaledDeltaTime; } }
		public static float timeSinceLevelLoad { get { return _time - Engine._levelLoadTime; } }
		public static float timeScale = 1;
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
