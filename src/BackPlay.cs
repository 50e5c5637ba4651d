using UnityEngine;

public class BackPlay : MonoBehaviour {
	public void back2()
	{
		// Loads the scene named "Start" by name, so that scene must be in the build settings.
		Application.LoadLevel("Start");
	}
}
