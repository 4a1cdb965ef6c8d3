// Stand-in for the Unity engine (namespace UnityEngine): not the engine, only the members that the
// game's scripts and its start call. Engine.cs runs the scripts as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// As in the engine, a destroyed object counts as null.
		public static implicit operator bool (Object o) { return o is not null && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return (object)a == b || !a && !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static T Instantiate<T> (T original) where T : Object
		{
			var copies = new Dictionary<Object, Object> ();
			Copy (original as GameObject, null, copies);
			// References inside the copied object point at the copies, as in the engine.
			foreach (var pair in copies) {
				if (pair.Key is Transform) continue;
				for (var type = pair.Key.GetType (); type != typeof (Object); type = type.BaseType)
					foreach (var field in type.GetFields (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						if (field.GetValue (pair.Value) is Object value && copies.TryGetValue (value, out var copy)) field.SetValue (pair.Value, copy);
			}
			Engine.Awaken ();
			return (T)copies [original];
		}

		static void Copy (GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject (parent is null ? original.name + "(Clone)" : original.name);
			copy.activeSelf = original.activeSelf;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			if (parent is not null) copy.transform.SetParent (parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			foreach (var component in original.components.Skip (1)) {
				var clone = (Component)component.MemberwiseClone ();
				if (clone is MonoBehaviour behaviour) behaviour.started = false;
				copies [component] = clone;
				copy.Add (clone);
			}
			foreach (Transform child in original.transform) Copy (child.gameObject, copy.transform, copies);
		}

		/// <summary>
		/// Here Destroy takes only a GameObject and throws an invalid cast for a component, which
		/// Unity would remove from its object.
		/// </summary>
		public static void Destroy (Object o) { Engine.toDestroy.Add ((GameObject)o); }

		public static void DestroyImmediate (Object o) { Engine.DestroyNow ((GameObject)o); }

		public static void DontDestroyOnLoad (Object o) { (o as GameObject ?? ((Component)o).gameObject).kept = true; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Here only an exact name matches, while Unity's Find also reads a name containing slashes
		/// as a path down the hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }

		/// <summary>
		/// Here only the flag changes, whereas Unity also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		// The component's Awake comes once the scene, or the copy, is complete.
		public T AddComponent<T> () where T : Component, new () { var component = new T (); Add (component); return component; }

		internal void Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			Engine.fresh.Add (component);
		}

		// Calls the method of that name on each script of this object, with the value where it takes one.
		public void SendMessage (string methodName, object value)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ()) Engine.Call (behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 position {
			// Here a world position is the parent's position plus the local offset, ignoring the
			// parent's rotation and scale, which Unity applies.
			get { return parent is null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent is null ? value : value - parent.position; }
		}
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Here a null parent throws, whereas Unity's SetParent(null) moves the object to the root.
		/// </summary>
		public void SetParent (Transform newParent)
		{
			parent?.children.Remove (this);
			parent = newParent;
			newParent.children.Add (this);
		}

		public Transform GetChild (int index) { return children [index]; }

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		// Euler angles in degrees about the object's own axes, z then x then y.
		public void Rotate (Vector3 eulers)
		{
			const float radians = MathF.PI / 180;
			rotation = rotation * new Quaternion (Numerics.Quaternion.CreateFromYawPitchRoll (eulers.y * radians, eulers.x * radians, eulers.z * radians));
		}

		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Run (this, routine); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (Numerics.Vector3 v) : this (v.X, v.Y, v.Z) { }
		internal Numerics.Vector3 N { get { return new Numerics.Vector3 (x, y, z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.N + b.N); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.N - b.N); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var way = target.N - current.N;
			float length = way.Length ();
			return length <= maxDistanceDelta ? target : new Vector3 (current.N + way * (maxDistanceDelta / length));
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion (Numerics.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		Numerics.Quaternion N { get { return new Numerics.Quaternion (x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion (Numerics.Quaternion.Identity); } }

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.N * b.N); }

		// The rotation that turns the z axis toward forward, keeping y up.
		public static Quaternion LookRotation (Vector3 forward)
		{
			var z = Numerics.Vector3.Normalize (forward.N);
			var x = Numerics.Vector3.Normalize (Numerics.Vector3.Cross (Numerics.Vector3.UnitY, z));
			var y = Numerics.Vector3.Cross (z, x);
			return new Quaternion (Numerics.Quaternion.CreateFromRotationMatrix (new Numerics.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) { return new Quaternion (Numerics.Quaternion.Slerp (a.N, b.N, Math.Clamp (t, 0, 1))); }
	}

	public static class Mathf
	{
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		// The upper bound is left out.
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains (key); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// Takes effect at the end of the frame, before the next one runs.
		public static void LoadLevel (int index) { Engine.levelToLoad = index; }

		// Every scene is built in, so each is fully there.
		public static float GetStreamProgressForLevel (int index) { return 1; }

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }

		/// <summary>
		/// Here the call only prints and sets Engine.quit, and the caller's code keeps running
		/// until Game.Main's next read, unlike a Unity player, which closes.
		/// </summary>
		public static void Quit () { Console.WriteLine ("quit"); Engine.quit = true; }
	}

	// Kept across runs in PlayerPrefs.txt in the working directory, one "key<tab>value" a line.
	public static class PlayerPrefs
	{
		internal const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) values = File.Exists (file) ? File.ReadLines (file).Select (line => line.Split ('\t')).ToDictionary (pair => pair [0], pair => pair [1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		internal static void Forget () { values = null; }

		public static bool HasKey (string key) { return Values.ContainsKey (key); }

		// An unknown key reads 0.
		public static int GetInt (string key) { return HasKey (key) ? int.Parse (Values [key], CultureInfo.InvariantCulture) : 0; }

		public static float GetFloat (string key) { return HasKey (key) ? float.Parse (Values [key], CultureInfo.InvariantCulture) : 0; }

		public static void SetInt (string key, int value) { Values [key] = value.ToString (CultureInfo.InvariantCulture); }

		public static void SetFloat (string key, float value) { Values [key] = value.ToString (CultureInfo.InvariantCulture); }

		public static void Save () { File.WriteAllLines (file, Values.Select (pair => pair.Key + "\t" + pair.Value)); }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	// A disabled source neither plays nor reports playing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		public bool isPlaying { get { return enabled && playing; } }

		public void Play ()
		{
			if (!enabled) return;
			playing = true;
			Console.WriteLine ("play " + clip.name);
		}

		public void Pause () { playing = false; }

		public void Stop () { playing = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Here any camera on an active object counts, the first in scene order, while Unity's main
		/// camera is the first enabled one tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.Objects ().Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c is not null); } }
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
