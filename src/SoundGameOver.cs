/*
 * On scene start, plays the lose sound picked by whether chosen is below 16.
 */
using UnityEngine;

public class SoundGameOver : MonoBehaviour {
	void Start(){
		if (Choose.chosen < 16) {
				GameObject.Find ("losefemale").audio.Play ();
		} else {
				GameObject.Find ("loseman").audio.Play ();
		}
	}
}
