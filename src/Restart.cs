using UnityEngine;

public class Restart : MonoBehaviour {
	public void RestartGame () {
		// LoadLevel finishes after this frame, so the statics below are reset before the new
		// scene's Start runs.
		Application.LoadLevel ("Play");
		Life.lifes = 3;
		GameController.k = 0.5500031f;
	}
}
