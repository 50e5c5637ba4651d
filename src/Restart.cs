using UnityEngine;

public class Restart : MonoBehaviour {
	public void RestartGame () {
		// LoadLevel finishes after this frame, so the statics below are reset before the new
		// scene's Start runs. The time scale goes back to 1, since Pause left it at 0.
		Application.LoadLevel ("Play");
		Life.lifes = 3;
		GameController.gauge = 0.5500031f;
		Time.timeScale = 1f;
	}
}
