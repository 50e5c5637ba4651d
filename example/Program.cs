// The host's part, which Unity plays for the game: builds the three scenes, runs the frames and reads
// typed commands. The program's start: dotnet run --project example
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Numbers are read and written with a dot as the decimal point on any machine, so "wait 0.5"
	/// parses and Show prints "-4.8" the same everywhere.
	/// </summary>
	static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

	/// <summary>
	/// Register must come before the first load, because EndFrame looks the level name up in
	/// Engine.scenes. LoadLevel only records the name; the EndFrame call then builds Start without
	/// running a fixed step. Reading stops at end of input, or once a script has called
	/// Application.Quit.
	/// </summary>
	public static void Main () {
		Register ();
		Application.LoadLevel ("Start");
		Engine.EndFrame ();
		// The pointer starts at the screen's centre, which ScreenToWorldPoint maps to the camera's
		// own x and y.
		Input.mousePosition = new Vector3 (Screen.width / 2, Screen.height / 2);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
	}

	/// <summary>
	/// Each command needs exactly its word count: "mouse 600 100" sets the pointer and "wait 1.1"
	/// runs 55 frames. A bare "click", "wait x", or any number TryParse rejects falls through to
	/// the "can't read" line.
	/// </summary>
	static void Command (string[] words) {
		float x, y;
		if (words.Length == 0)
			return;
		if (words.Length == 2 && words [0] == "click")
			Click (words [1]);
		else if (words.Length == 3 && words [0] == "mouse" && Number (words [1], out x) && Number (words [2], out y))
			Input.mousePosition = new Vector3 (x, y);
		else if (words.Length == 2 && words [0] == "wait" && Number (words [1], out x))
			Wait (x);
		else if (words.Length == 1 && words [0] == "show")
			Console.Write (Show ());
		else
			Console.WriteLine ("can't read: " + string.Join (" ", words));
	}

	static bool Number (string word, out float value) {
		return float.TryParse (word, NumberStyles.Float, invariant, out value);
	}

	/// <summary>A button press: the public method of a script on an active object, then the frame's end.</summary>
	public static void Click (string scriptMethod) {
		// A name with no dot, or with more than one, does not split into two parts and is reported
		// as not here.
		var names = scriptMethod.Split ('.');
		// The first active component in scene order wins if its type name matches and it has a
		// public parameterless method of that name. Scripts on inactive objects are never found,
		// so a hidden button can't be pressed.
		var script = names.Length != 2 ? null : Engine.Active<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == names [0] && b.GetType ().GetMethod (names [1], Type.EmptyTypes) != null);
		if (script == null) {
			Console.WriteLine ("no " + scriptMethod + " here");
			return;
		}
		// EndFrame right after makes a LoadLevel or Destroy from the method take effect at once,
		// without a fixed step. Start on a newly built scene's scripts waits for the next Frame.
		script.GetType ().GetMethod (names [1], Type.EmptyTypes).Invoke (script, null);
		Engine.EndFrame ();
	}

	public static void Wait (float seconds) {
		// The loop runs round(seconds / 0.02) fixed frames, e.g. 1.1 s gives 55 and 0.2 s gives
		// 10, and stops early once Engine.quit is set.
		for (int i = 0; i < Math.Round (seconds / Engine.fixedStep) && !Engine.quit; i++)
			Engine.Frame ();
	}

	/// <summary>What the screen shows: the active objects whose renderer, if any, is on.</summary>
	public static string Show () {
		// Positions print with at most two decimals, e.g. "bulket [Untagged] at 0,-4.8". Tests
		// compare whole Show strings, so the order of Engine.objects matters.
		var screen = string.Format (invariant, "scene {0} · time scale {1} · volume {2}\n", Application.loadedLevelName, Time.timeScale, AudioListener.volume);
		// An object with no renderer counts as visible. Objects whose renderer is off, such as the
		// numbered ones, are left out, and so are prefabs, which are not in Engine.objects.
		foreach (var o in Engine.objects.Where (o => o.activeSelf && (o.renderer == null || o.renderer.enabled))) {
			var text = o.GetComponent<Text> ();
			var rect = o.GetComponent<RectTransform> ();
			screen += string.Format (invariant, "{0} [{1}] at {2:0.##},{3:0.##}", o.name, o.tag, o.transform.position.x, o.transform.position.y);
			if (text != null)
				screen += " text \"" + text.text + "\"";
			if (rect != null)
				screen += string.Format (invariant, " offsetMax {0:0.##},{1:0.##}", rect.offsetMax.x, rect.offsetMax.y);
			screen += "\n";
		}
		return screen + "\n";
	}

	/// <summary>Registers the builders of the three scenes, which join the scripts as the game's scenes do.</summary>
	public static void Register () {
		Engine.scenes ["Start"] = BuildStart;
		Engine.scenes ["Play"] = BuildPlay;
		Engine.scenes ["GameOver"] = BuildGameOver;
	}

	/// <summary>
	/// The hidden objects reach the scripts through fields, since GameObject.Find skips inactive
	/// ones.
	/// </summary>
	static void BuildStart () {
		var menu = Make ("menu");
		var muteIcon = Make ("muteIcon", active: false);
		var imageChose = Make ("imageChose", active: false);
		var canv = Make ("Canv", active: false);
		var chooseGirl = menu.AddComponent<ChooseGirl> ();
		chooseGirl.imageChose = imageChose;
		chooseGirl.Canv = canv;
		chooseGirl.menu = menu;
		menu.AddComponent<Vollume> ().icon = muteIcon;
		menu.AddComponent<Exit> ();
		imageChose.AddComponent<Choose> ();
		var back = imageChose.AddComponent<BackTouchme> ();
		back.menu = menu;
		back.touchMe = imageChose;
		back.canvs = canv;
	}

	static void BuildPlay () {
		var camera = Make ("Main Camera").AddComponent<Camera> ();
		var controller = Make ("GameController").AddComponent<GameController> ();
		controller.cam = camera;
		// The five spawn points run from x -4 to 4 in steps of 2, at y 4.4.
		controller.voi1 = Make ("voi1", -4f, 4.4f);
		controller.voi2 = Make ("voi2", -2f, 4.4f);
		controller.voi3 = Make ("voi3", 0f, 4.4f);
		controller.voi4 = Make ("voi4", 2f, 4.4f);
		controller.voi5 = Make ("voi5", 4f, 4.4f);
		controller.dripWater = Prefab ("DripWater1");
		controller.dripWater2 = Prefab ("DripWater2");
		controller.binhNuoc = Prefab ("BinhNuoc");
		controller.quanChip = Prefab ("QuanLot");
		controller.set = Prefab ("Set");
		controller.water = Make ("water");
		controller.water.AddComponent<RectTransform> ();
		var bulket = Make ("bulket", 0f, -4.8f);
		bulket.AddComponent<bulketScript> ();
		bulket.AddComponent<Life> ().lifeText = Make ("lifeText").AddComponent<Text> ();
		// Kinematic, so Physics never pulls the catcher down; only its script moves it.
		bulket.AddComponent<Rigidbody2D> ().isKinematic = true;
		// With a 0.3 drop, boxes overlap when the centres are less than 0.95 apart in x and less
		// than 0.45 apart in y.
		Box (bulket, 1.6f, 0.6f);
		bulket.AddComponent<Renderer> ().bounds = new Bounds (bulket.transform.position, new Vector3 (1.6f, 0.6f));
		// A 20-wide box below the catcher, at y -6.5, that drops reach once they have fallen past.
		Box (Make ("DestroyOut", 0f, -6.5f), 20f, 1f).AddComponent<DestroyOut> ();
		// Objects named 1 to 32 start with their renderer off, so Show lists none of them until a
		// script enables one.
		for (int i = 1; i <= 32; i++)
			Make (i.ToString ()).AddComponent<Renderer> ().enabled = false;
		// Each sound is an object of that name, so AudioSource.Play prints "sound: " followed by
		// the name.
		foreach (var sound in new [] { "+", "-", "themmang", "dongvaohinhset", "nuchambinhnuoc", "namchambinhnuoc", "tutnu", "tutnam", "winfemale", "winmale" })
			Make (sound).AddComponent<AudioSource> ();
		var pauseBt = Make ("pauseBt");
		var resumeBt = Make ("resumeBt", active: false);
		var restartBt = Make ("restartBt", active: false);
		var exitBt = Make ("exitBt", active: false);
		var btBack = Make ("btBack");
		var pauseGameImage = Make ("pauseGameImage", active: false);
		var pause = pauseBt.AddComponent<Pause> ();
		pause.pauseGameImage = pauseGameImage;
		pause.resumeBt = resumeBt;
		pause.pauseBt = pauseBt;
		pause.restartBt = restartBt;
		pause.exitBt = exitBt;
		pause.btBack = btBack;
		var resume = resumeBt.AddComponent<Resume> ();
		resume.pauseGameImage = pauseGameImage;
		resume.resumeBt = resumeBt;
		resume.pauseBt = pauseBt;
		resume.restartBt = restartBt;
		resume.btBack = btBack;
		restartBt.AddComponent<Restart> ();
		exitBt.AddComponent<Exit> ();
		btBack.AddComponent<BackPlay> ();
	}

	static void BuildGameOver () {
		Make ("gameOver").AddComponent<SoundGameOver> ();
		Make ("restartButton").AddComponent<Restart> ();
		Make ("exitButton").AddComponent<Exit> ();
		Make ("losefemale").AddComponent<AudioSource> ();
		Make ("loseman").AddComponent<AudioSource> ();
	}

	/// <summary>
	/// The GameObject constructor already adds the object to the loaded scene; z stays 0.
	/// </summary>
	static GameObject Make (string name, float x = 0f, float y = 0f, bool active = true) {
		var made = new GameObject (name);
		made.transform.position = new Vector3 (x, y);
		made.SetActive (active);
		return made;
	}

	static GameObject Box (GameObject owner, float width, float height) {
		owner.AddComponent<Collider2D> ().size = new Vector2 (width, height);
		return owner;
	}

	/// <summary>A falling drop tagged with its name, kept out of the scene until Instantiate clones it.</summary>
	static GameObject Prefab (string name) {
		// Instantiate copies the box and the non-kinematic Rigidbody2D, so each clone falls and
		// triggers against the catcher and DestroyOut.
		var prefab = Box (Make (name), 0.3f, 0.3f);
		prefab.tag = name;
		prefab.AddComponent<Rigidbody2D> ();
		// Removed so that the prefab itself never gets frames or physics and never appears in
		// Show.
		Engine.objects.Remove (prefab);
		return prefab;
	}
}
