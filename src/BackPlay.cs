using UnityEngine;

public class BackPlay : MonoBehaviour {
	public void back2()
	{
		// Loads the scene named "Start" by name, so that scene must be in the build settings.
		// Leaving the run resets the statics as Restart does, so the next pick starts afresh.
		Application.LoadLevel("Start");
		Life.lifes = 3;
		GameController.gauge = 0.5500031f;
		Time.timeScale = 1f;
	}
}
