// Stand-in for the Unity engine's player loop: it loads the scenes that the start registers and runs
// the scripts as the engine does (Awake, Start, Update, coroutines, Destroy, OnDestroy, physics
// messages). It draws nothing: what a player would see or hear of the engine's own work is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> fresh = new List<Component> ();
		internal static List<GameObject> toDestroy = new List<GameObject> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static int levelToLoad = -1;
		static List<Routine> routines = new List<Routine> ();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeTime;
			public int frame;
		}

		// The active objects of the scene, the kept ones included.
		public static List<GameObject> Objects () { return objects.Where (o => o.activeInHierarchy).ToList (); }

		// A prefab stands outside the scene: it is neither awoken nor run, only copied.
		public static void Prefab (GameObject prefab)
		{
			objects.Remove (prefab);
			foreach (Transform child in prefab.transform) Prefab (child.gameObject);
		}

		// The key is held down for the next frame.
		public static void Press (KeyCode key) { keys.Add (key); }

		// The two touch: the collision and trigger messages go to both, then the trigger exit.
		public static void Touch (Collider a, Collider b)
		{
			var pairs = new [] { (a, b), (b, a) };
			foreach (var (self, other) in pairs) {
				self.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = other.gameObject });
				self.gameObject.SendMessage ("OnTriggerEnter", other);
			}
			foreach (var (self, other) in pairs) self.gameObject.SendMessage ("OnTriggerExit", other);
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (levelToLoad >= 0) Load ();
			foreach (var behaviour in Behaviours ().Where (b => !b.started).ToList ()) {
				if (!Running (behaviour)) continue;
				behaviour.started = true;
				Call (behaviour, "Start", null);
			}
			foreach (var behaviour in Behaviours ().Where (b => b.started).ToList ()) if (Running (behaviour)) Call (behaviour, "Update", null);
			foreach (var routine in routines.ToList ()) {
				if (!routine.owner) routines.Remove (routine);
				else if (routine.owner.gameObject.activeInHierarchy && routine.frame < frame && Time.time >= routine.wakeTime) Step (routine);
			}
			keys.Clear ();
			foreach (var o in toDestroy.ToList ()) DestroyNow (o);
			toDestroy.Clear ();
		}

		public static List<MonoBehaviour> Behaviours () { return Objects ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList (); }

		static bool Running (MonoBehaviour behaviour) { return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy; }

		// Asked for in one frame, it comes before the next: every object not kept by DontDestroyOnLoad
		// goes, then the scene is built and awoken.
		static void Load ()
		{
			int level = levelToLoad;
			levelToLoad = -1;
			foreach (var o in objects.Where (o => o.transform.parent is null && !o.kept).ToList ()) DestroyNow (o);
			Application.loadedLevel = level;
			Console.WriteLine ("scene " + level);
			scenes [level] ();
			Awaken ();
		}

		internal static void Awaken ()
		{
			var list = fresh.ToList ();
			fresh.Clear ();
			foreach (var behaviour in list.OfType<MonoBehaviour> ()) if (objects.Contains (behaviour.gameObject) && Running (behaviour)) Call (behaviour, "Awake", null);
		}

		internal static void DestroyNow (GameObject gameObject)
		{
			if (!gameObject) return;
			gameObject.destroyed = true;
			foreach (Transform child in gameObject.transform) DestroyNow (child.gameObject);
			objects.Remove (gameObject);
			foreach (var c in gameObject.components) {
				c.destroyed = true;
				if (c is MonoBehaviour behaviour) Call (behaviour, "OnDestroy", null);
			}
		}

		// The engine calls a script's messages by name, with or without their one parameter. What a
		// script throws is printed, and the game goes on.
		public static void Call (MonoBehaviour behaviour, string methodName, object value)
		{
			var method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new [] { value }, null);
			} catch (Exception e) {
				Console.WriteLine (behaviour.GetType ().Name + "." + methodName + ": " + e.Message);
			}
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps) { Step (new Routine { owner = owner, steps = steps }); }

		// A coroutine goes on at the next frame, or once its WaitForSeconds has passed in game time.
		static void Step (Routine routine)
		{
			routines.Remove (routine);
			try {
				if (!routine.steps.MoveNext ()) return;
			} catch (Exception e) {
				Console.WriteLine (routine.owner.GetType ().Name + " coroutine: " + e.Message);
				return;
			}
			routine.wakeTime = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			routine.frame = frame;
			routines.Add (routine);
		}

		// A fresh engine, as at a new start: no objects and no time passed. Without keepSaves the
		// saved PlayerPrefs go too.
		public static void Reset (bool keepSaves)
		{
			foreach (var o in objects.ToList ()) DestroyNow (o);
			routines.Clear ();
			fresh.Clear ();
			toDestroy.Clear ();
			keys.Clear ();
			levelToLoad = -1;
			quit = false;
			Time.time = 0;
			Time.timeScale = 1;
			if (!keepSaves) System.IO.File.Delete (PlayerPrefs.file);
			PlayerPrefs.Forget ();
		}
	}
}
