// The game's start. It does the engine's part: it builds the seven scenes that the scripts load by
// number (art and sound are blank placeholders), loads scene 0 and plays what is typed, one command a
// line, each followed by one frame:
//   <method> [number]   a button: calls that public method on the active object that has it
//   key Escape          that key held down for one frame
//   wait <seconds>      game time passes, frame by frame
//   hit <object> <other>  the two touch
//   show                the scene, its texts, images and sounds, and the other objects at its root
using System;
using System.Collections.Generic;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Start runs before the first read, so scene 0 already exists; input stops at the end of
	/// standard input or as soon as a script's Application.Quit sets Engine.quit.
	/// </summary>
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) Command (line);
	}

	public static void Start ()
	{
		Engine.scenes [0] = MainMenu;
		Engine.scenes [1] = LevelSelect;
		Engine.scenes [2] = ControlSelect;
		Engine.scenes [3] = () => Add<Loading> ("Loading");
		Engine.scenes [4] = Chase;
		Engine.scenes [5] = () => Result ("Mission complete");
		Engine.scenes [6] = () => Result ("Mission failed");
		// LoadLevel only records the index, so the Frame after it builds scene 0, awakens its
		// scripts and runs their Start and first Update before any command is read.
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	public static void Command (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// A malformed wait, key or hit, such as "wait soon", matches none of these branches and
		// drops through to the button branch.
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], out float seconds)) {
			// The counter starts at 1 because the Frame at the end of Command adds one more, so
			// wait 1 runs about 1 / 0.02 = 50 frames in all, and zero or less runs only that last
			// one; frames are counted in fixed frame time, so with Time.timeScale at 0 they still
			// run while game time stands still.
			for (int i = 1; i < seconds / Engine.frameTime; i++) Engine.Frame ();
		} else if (words [0] == "key" && words.Length == 2 && Enum.TryParse (words [1], out KeyCode key)) {
			Engine.Press (key);
		} else if (words [0] == "hit" && words.Length == 3) {
			// Find gives null when no active object has the name, and the null-conditional turns a
			// missing object and a missing Collider alike into a null that the test below catches.
			var a = GameObject.Find (words [1])?.GetComponent<Collider> ();
			var b = GameObject.Find (words [2])?.GetComponent<Collider> ();
			if (!a || !b) Console.WriteLine ("nothing to hit named " + (a ? words [2] : words [1]));
			else Engine.Touch (a, b);
		} else if (words [0] == "show" && words.Length == 1) {
			Show ();
		} else if (!Click (words)) {
			Console.WriteLine ("unknown command: " + line);
		}
		// Every line, known or not, costs one frame, so what a button asks for, such as a
		// LoadLevel, has taken place before the next line is read.
		Engine.Frame ();
	}

	static bool Click (string [] words)
	{
		int number = 0;
		// A button takes at most one argument, and it must be an integer; a bare name leaves
		// number at 0.
		if (words.Length > 2 || words.Length == 2 && !int.TryParse (words [1], out number)) return false;
		foreach (var behaviour in Engine.Behaviours ()) {
			// DeclaredOnly keeps methods inherited from a base class, such as MonoBehaviour's
			// StartCoroutine, from counting as buttons.
			var method = behaviour.GetType ().GetMethod (words [0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			// The argument count must equal the parameter count, so "levelClicked 3" needs a
			// one-parameter method; the first matching script in Engine.Behaviours order takes the
			// click.
			if (method == null || method.GetParameters ().Length != words.Length - 1) continue;
			Engine.Call (behaviour, words [0], number);
			return true;
		}
		return false;
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevel);
		var others = new List<string> ();
		foreach (var o in Engine.Objects ()) {
			var text = o.GetComponent<Text> ();
			var image = o.GetComponent<Image> ();
			var audio = o.GetComponent<AudioSource> ();
			string path = o.name;
			// Each ancestor's name goes in front, giving for example popUpPanel/heading for the
			// heading label.
			for (var parent = o.transform.parent; parent; parent = parent.parent) path = parent.name + "/" + path;
			// A text wins over an image and an image over a sound; objects with none of these are
			// listed only when they sit at the root, and by bare name.
			if (text) Console.WriteLine (path + ": " + text.text);
			else if (image) Console.WriteLine (path + ": " + image.sprite?.name);
			else if (audio) Console.WriteLine (path + ": " + audio.clip?.name + (audio.isPlaying ? ", playing" : ", not playing"));
			else if (o.transform.parent is null) others.Add (o.name);
		}
		Console.WriteLine ("other objects: " + string.Join (", ", others));
	}

	static GameObject Make (string name, Transform parent = null)
	{
		var o = new GameObject (name);
		if (parent) o.transform.SetParent (parent);
		return o;
	}

	static T Add<T> (string name, Transform parent = null) where T : Component, new () { return Make (name, parent).AddComponent<T> (); }

	static Text Label (string name, string text, Transform parent = null)
	{
		var label = Add<Text> (name, parent);
		label.text = text;
		return label;
	}

	// GlobalGameObject, MusicManager and SoundManager remove their own copies when this scene comes
	// again; the ad services are made once.
	static void MainMenu ()
	{
		Add<GlobalGameObject> ("GlobalGameObject");
		var music = Make ("MusicManager");
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicManager> ().songs = new [] { new AudioClip ("song 1"), new AudioClip ("song 2"), new AudioClip ("song 3") };
		var sound = Make ("SoundManager");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<SoundManager> ().soundToPlay = new AudioClip ("click");
		if (!GameObject.Find ("AdsInAppManager")) {
			UnityEngine.Object.DontDestroyOnLoad (Add<AdsInappManager> ("AdsInAppManager"));
			UnityEngine.Object.DontDestroyOnLoad (Add<CrossPromotion> ("CrossPromotion"));
		}
		// Only the main menu's popup manager gets a quit panel; those built for the other scenes
		// leave quitPopUpPanel null.
		Popups ().quitPopUpPanel = Panel ("quitPopUpPanel", "Quit the game?");
		Add<MenuUIManager> ("MenuUIManager");
	}

	static PopUpManager Popups ()
	{
		var popups = Add<PopUpManager> ("PopupManager");
		// The message panel has no fixed text; its only content is the heading and message labels,
		// which stay empty until a screen fills them.
		popups.popUpPanel = Panel ("popUpPanel", null);
		popups.popUpHeadingText = Label ("heading", "", popups.popUpPanel.transform);
		popups.popUpMessageText = Label ("message", "", popups.popUpPanel.transform);
		return popups;
	}

	static GameObject Panel (string name, string text)
	{
		var panel = Make (name);
		if (text != null) Label ("text", text, panel.transform);
		// A panel starts hidden, so neither GameObject.Find, show nor a click reaches it or its
		// labels until a script sets it active.
		panel.SetActive (false);
		return panel;
	}

	static void LevelSelect ()
	{
		var levels = Add<SelectLevelUIManager> ("SelectLevelUIManager");
		levels.lockImage = new Sprite ("lock");
		levels.unlockImage = new Sprite ("unlock");
		levels.levels = new GameObject [12];
		for (int i = 0; i < 12; i++) {
			levels.levels [i] = Make ("level " + (i + 1), levels.transform);
			Add<Image> ("indicator", levels.levels [i].transform);
		}
		Popups ();
	}

	static void ControlSelect ()
	{
		var controls = Add<SelectControlUIManager> ("SelectControlUIManager");
		controls.controlButtons = new [] { Make ("steering wheel", controls.transform), Make ("buttons", controls.transform), Make ("tilt", controls.transform) };
		foreach (var button in controls.controlButtons) {
			var check = Add<Image> ("check", button.transform);
			check.sprite = new Sprite ("check");
			// When the screen opens, only the first button, the steering wheel, shows its check.
			check.gameObject.SetActive (button == controls.controlButtons [0]);
		}
	}

	// The thieves drive round a ring of 300 waypoints about the police car.
	static void Chase ()
	{
		var path = Add<PathManager> ("Path");
		// Each step turns by π/150 radians, 1.2 degrees, so 300 steps close a circle of radius 200
		// about the origin; for example, i = 75 gives angle π/2 and the point (0, 0, 200).
		for (int i = 0; i < 300; i++) Make ("Waypoint " + i, path.transform).transform.position = new Vector3 (200 * MathF.Cos (i * MathF.PI / 150), 0, 200 * MathF.Sin (i * MathF.PI / 150));
		var policeCar = Make ("CopCar");
		policeCar.AddComponent<Collider> ();
		policeCar.AddComponent<RCCCarControllerV2> ();
		policeCar.AddComponent<PoliceCar> ().health = Label ("health", "");
		var scripts = Make ("ScriptManager");
		var game = scripts.AddComponent<MainGame> ();
		game.policeCar = policeCar;
		// Both cars are prefabs, taken out of the scene by Thief, so the cars that drive in the
		// chase are copies of them.
		game.theifCar = new [] { Thief ("Coupe"), Thief ("SUV") };
		// Because the arrow is parented to the police car, its world position moves with the car.
		game.target = Add<ArrowFollow> ("arrow", policeCar.transform).transform;
		game.path = path;
		game.timer = Label ("timer", "");
		game.enemiesText = Label ("enemies", "");
		game.score = Label ("score", "");
		scripts.AddComponent<MainGameUIManager> ().pauseCanvas = Panel ("pauseCanvas", "Paused");
		var camera = Make ("Main Camera");
		camera.AddComponent<Camera> ();
		var view = camera.AddComponent<RCCCarCamera> ();
		view.distance = 5.68f;
		view.height = 3.33f;
		foreach (string piece in new [] { "road_I", "sidewalk", "building" }) Make (piece).AddComponent<Collider> ();
	}

	static GameObject Thief (string name)
	{
		var car = Make (name);
		car.AddComponent<Collider> ();
		car.AddComponent<splineMove> ();
		var thief = car.AddComponent<TheifCar> ();
		thief.frontLeftwheel = Make ("front left wheel", car.transform);
		thief.frontRightWheel = Make ("front right wheel", car.transform);
		thief.rearLeftWheel = Make ("rear left wheel", car.transform);
		thief.rearRightWheel = Make ("rear right wheel", car.transform);
		// With the car and its wheels out of the scene list, they get no Awake, Start or Update
		// and GameObject.Find cannot see them, though Instantiate can still copy them.
		Engine.Prefab (car);
		return car;
	}

	static void Result (string title)
	{
		Label ("title", title);
		// Both result scenes are built alike and differ only in the title text.
		Add<MissionWonLostManager> ("MissionWonLostManager").levelTime = Label ("levelTime", "");
	}
}
