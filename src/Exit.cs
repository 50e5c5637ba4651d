/*
 * Quits the application when called; Application.Quit does nothing inside the Editor.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	public void ExitGame () {
		Application.Quit ();
	}
}
