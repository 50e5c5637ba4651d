// The jobs of ../shared/DESIGN.md, played through the example's scenes and the stand-in's frames.
// They share the engine's and the game's statics, so they stay in one class: xunit runs its tests
// one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	/// <summary>
	/// Collects everything written to the console, where sounds, Application.Quit and failed clicks
	/// print, for Heard to count.
	/// </summary>
	readonly StringWriter heard = new StringWriter ();

	/// <summary>
	/// xunit makes a new instance for each test, so the constructor restores statics an earlier
	/// test may have changed, then loads the menu afresh. Register comes first because loading
	/// looks up the builder.
	/// </summary>
	public GameTests () {
		Console.SetOut (heard);
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Life.lifes = 3;
		// The restart tests expect a fresh run's gauge to equal this value less 1 after 1.1 s.
		GameController.gauge = 0.5500031f;
		Engine.quit = false;
		Input.mousePosition = new Vector3 (400f, 240f);
		Program.Register ();
		Load ("Start");
	}

	/// <summary>
	/// Loads without a fixed step, so no Start or FixedUpdate runs.
	/// </summary>
	static void Load (string level) {
		Application.LoadLevel (level);
		Engine.EndFrame ();
	}

	/// <summary>From the menu, picks the character and starts Play.</summary>
	static void Play (string character) {
		// Loading Start first lets Play be called from any scene. The Frame after the clicks runs
		// Start on the Play scene's scripts.
		Load ("Start");
		Program.Click ("ChooseGirl.chooseGirl");
		Program.Click ("Choose." + character);
		Engine.Frame ();
	}

	/// <summary>Clones one of GameController's prefabs at x, y and lets it fall.</summary>
	static void Drop (string prefab, float x, float y = -3.8f) {
		var controller = GameObject.Find ("GameController").GetComponent<GameController> ();
		// The prefab is read through the controller's public field of that name. From the default
		// y of -3.8, a drop falls the 0.55 needed to come within 0.45 of the catcher in about 0.34
		// s, inside the 0.5 s waits.
		GameObject.Instantiate ((GameObject)typeof (GameController).GetField (prefab).GetValue (controller), new Vector3 (x, y), new Quaternion ());
	}

	int Heard (string sound) {
		// Counts the captured lines that start with the text, since the test began or since the
		// buffer was last cleared.
		return heard.ToString ().Split ('\n').Count (line => line.StartsWith (sound));
	}

	static bool Shown (string name) {
		// Matching from a newline up to " [" pins the whole name, so "1" doesn't match "17". The
		// header supplies the newline before the first object.
		return Program.Show ().Contains ("\n" + name + " [");
	}

	[Fact]
	public void MenuOpensThePickerAndGoesBack () {
		Program.Click ("ChooseGirl.chooseGirl");
		Assert.True (Shown ("imageChose") && Shown ("Canv") && !Shown ("menu"));
		Program.Click ("BackTouchme.back");
		Assert.True (Shown ("menu") && !Shown ("imageChose") && !Shown ("Canv"));
	}

	[Fact]
	public void ChoosingACharacterPlaysWithIt () {
		Play ("boy2");
		Program.Wait (1.1f);
		Assert.Equal ("Play", Application.loadedLevelName);
		Assert.True (Shown ("21") && !Shown ("17"));
	}

	[Fact]
	public void VolumeMutesAndUnmutes () {
		Program.Click ("Vollume.TriggerVollume");
		Assert.True (AudioListener.volume == 0f && Shown ("muteIcon"));
		Program.Click ("Vollume.TriggerVollume");
		Assert.True (AudioListener.volume == 1f && !Shown ("muteIcon"));
	}

	[Fact]
	public void ExitQuitsFromTheMenuThePauseMenuAndGameOver () {
		Program.Click ("Exit.ExitGame");
		Play ("girl1");
		// The pause menu's exit button starts inactive, so this click prints "no Exit.ExitGame
		// here" instead of "quit". After Pause, the button is found.
		Program.Click ("Exit.ExitGame");
		Assert.Equal (1, Heard ("quit"));
		Program.Click ("Pause.PauseGame");
		Program.Click ("Exit.ExitGame");
		Load ("GameOver");
		Program.Click ("Exit.ExitGame");
		Assert.Equal (3, Heard ("quit"));
	}

	[Fact]
	public void StagesDrainMoveThePictureOnAndWinAt184 () {
		string[] characters = { "girl1", "girl2", "girl3", "girl4", "boy1", "boy2", "boy3", "boy4" };
		for (int c = 0; c < 8; c++) {
			// Each character owns four of the objects 1 to 32, in array order; e.g. boy1, at index
			// 4, owns 17 to 20.
			int first = 1 + 4 * c;
			string voice = c < 4 ? "sound: tutnu" : "sound: tutnam";
			Play (characters [c]);
			Program.Wait (1f);
			Assert.True (Shown (first.ToString ()));
			Assert.All (Engine.objects.Where (o => o.tag == "DripWater1"), drop => Assert.Contains (drop.transform.position.x, new [] { -4f, -2f, 0f, 2f, 4f }));
			// Two ticks of 0.1 s: the drain of the stage before, then the drain of the stage reached.
			int stage = 0;
			foreach (var (gauge, after) in new [] { (20f, 19f), (50f, 48.5f), (150f, 147f) }) {
				GameController.gauge = gauge;
				Program.Wait (0.2f);
				Assert.Equal (after, GameController.gauge, 3);
				// Stage n shows object first + n and hides the one before it, and the voice has
				// sounded once for each stage passed.
				Assert.True (Shown ((first + stage).ToString ()) && (stage == 0 || !Shown ((first + stage - 1).ToString ())));
				Assert.Equal (stage++, Heard (voice));
			}
			GameController.gauge = 190f;
			Program.Wait (0.2f);
			Assert.True (Shown ((first + 3).ToString ()) && !Shown ((first + 2).ToString ()));
			Assert.Equal (0f, Time.timeScale);
			Assert.Equal (1, Heard (c < 4 ? "sound: winfemale" : "sound: winmale"));
			// The next character needs time running again and an empty buffer, since Heard counts
			// from its start.
			Time.timeScale = 1f;
			GameController.gauge = 0.5500031f;
			heard.GetStringBuilder ().Clear ();
		}
		Play ("girl1");
		GameController.gauge = -13.5f;
		Program.Wait (1f);
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void CatcherFollowsThePointerInsideTheScreen () {
		Play ("girl1");
		var catcher = GameObject.Find ("bulket").transform;
		// Pointer x maps to (x / 800 · 2 − 1) · 5 · 800 / 480, so 600 gives 4.1667. The ends of
		// the screen would give ∓8.3333, so the expected -8.1333 and 7.5333 show the catcher held
		// inside.
		foreach (var (mouseX, x) in new [] { (600f, 4.1667f), (0f, -8.1333f), (800f, 7.5333f) }) {
			Input.mousePosition = new Vector3 (mouseX, 100f);
			Engine.Frame ();
			Assert.Equal (x, catcher.position.x, 3);
			Assert.Equal (-4.8f, catcher.position.y, 3);
		}
	}

	[Fact]
	public void CatchingFillsTheGaugeOrTheLivesAndASetEndsTheRun () {
		Play ("girl1");
		// All three drops land on the catcher at x 0; each sound plays once, and the lives go from
		// 3 to 4.
		Drop ("dripWater", 0f);
		Drop ("dripWater2", 0f);
		Drop ("binhNuoc", 0f);
		Program.Wait (0.5f);
		Assert.Equal (0.55f + 10.95f + 20f, GameController.gauge, 3);
		Assert.Equal ("4", GameObject.Find ("lifeText").GetComponent<Text> ().text);
		Assert.True (Heard ("sound: +") == 1 && Heard ("sound: themmang") == 1 && Heard ("sound: nuchambinhnuoc") == 1);
		// A QuanLot sends stage two and three back to 34.93 and leaves stage one as it is.
		foreach (var (gauge, after) in new [] { (50f, 34.93f), (150f, 34.93f), (20f, 20f) }) {
			// Each case starts a new run, so earlier drops and gauge changes don't carry over.
			Play ("girl1");
			GameController.gauge = gauge;
			Drop ("quanChip", 0f);
			Program.Wait (0.5f);
			Assert.Equal (after, GameController.gauge, 3);
		}
		Play ("girl1");
		Drop ("set", 0f);
		Program.Wait (1f);
		Assert.Equal (1, Heard ("sound: dongvaohinhset"));
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void MissingCostsALifeOrTwentyAndNoLivesEndsTheRun () {
		Play ("boy1");
		// At x ±6 the drops pass more than 0.95 from the catcher at 0. From -5 they fall into
		// DestroyOut's reach, below -5.85, in about 0.42 s.
		Drop ("dripWater", 6f, -5f);
		Drop ("binhNuoc", -6f, -5f);
		Program.Wait (0.5f);
		Assert.True (Life.lifes == 2 && Heard ("sound: -") == 1);
		Assert.Equal (0.55f - 20f, GameController.gauge, 3);
		GameController.gauge = 0.55f;
		Drop ("dripWater", 6f, -5f);
		// Two more misses take the last two lives.
		Drop ("dripWater", -6f, -5f);
		Program.Wait (0.8f);
		Assert.Equal ("GameOver", Application.loadedLevelName);
		Assert.Equal (1, Heard ("sound: loseman"));
	}

	[Fact]
	public void PauseFreezesThePlayAndResumeGoesOn () {
		Play ("girl1");
		Program.Wait (1.5f);
		Program.Click ("Pause.PauseGame");
		string paused = Program.Show ();
		float gauge = GameController.gauge;
		Program.Wait (3f);
		// Frame runs FixedUpdate, physics and coroutines only while the time scale is above zero,
		// so an unchanged screen after 3 s shows that time stood still.
		Assert.Equal (paused, Program.Show ());
		Program.Click ("Resume.ResumeGame");
		Program.Wait (0.2f);
		Assert.True (Time.timeScale == 1f && GameController.gauge < gauge);
	}

	[Fact]
	public void RestartFromThePauseMenuOrGameOverRunsAfresh () {
		Play ("girl1");
		// One life and a raised gauge must not survive Restart.
		Life.lifes = 1;
		GameController.gauge = 90f;
		Program.Click ("Pause.PauseGame");
		Program.Click ("Restart.RestartGame");
		Program.Wait (1.1f);
		Assert.Equal ("3", GameObject.Find ("lifeText").GetComponent<Text> ().text);
		Assert.Equal (0.5500031f - 1f, GameController.gauge, 3);
		Load ("GameOver");
		Life.lifes = 0;
		Program.Click ("Restart.RestartGame");
		Assert.True (Application.loadedLevelName == "Play" && Life.lifes == 3);
	}

	[Fact]
	public void BackGoesFromPlayToTheMenu () {
		Play ("girl1");
		Life.lifes = 1;
		// 190 ends the run at once, before Back leaves for the menu; the next run must still start
		// with 3 lives and the fresh gauge.
		GameController.gauge = 190f;
		Program.Wait (1.1f);
		Program.Click ("BackPlay.back2");
		Assert.True (Application.loadedLevelName == "Start" && Shown ("menu"));
		Play ("boy1");
		Program.Wait (1.1f);
		Assert.Equal ("3", GameObject.Find ("lifeText").GetComponent<Text> ().text);
		Assert.Equal (0.5500031f - 1f, GameController.gauge, 3);
	}

	[Fact]
	public void QuanLotDropsFallAgainInANewRun () {
		Play ("girl1");
		Program.Wait (1.1f);
		Play ("boy1");
		Program.Wait (1.3f);
		Assert.NotNull (GameObject.Find ("QuanLot(Clone)"));
	}

	[Fact]
	public void DropsComeFasterInStageThree () {
		Assert.True (DropsIn (150f) > DropsIn (20f));
	}

	/// <summary>The drops spawned in 10 s with the gauge held, caught by none.</summary>
	static int DropsIn (float gauge) {
		Play ("girl1");
		// The pointer at 0 holds the catcher at the left edge, more than 0.95 from every spawn
		// point. 1000 lives keep the misses from ending the run.
		Input.mousePosition = new Vector3 (0f, 0f);
		Life.lifes = 1000;
		for (int i = 0; i < 100; i++) {
			// The gauge is set again every 0.1 s so the drain can't move it out of the stage.
			GameController.gauge = gauge;
			Program.Wait (0.1f);
		}
		// Each missed DripWater1 costs a life, so lives lost plus drops still in the scene count
		// the spawns.
		return 1000 - Life.lifes + Engine.objects.Count (o => o.tag == "DripWater1");
	}
}
