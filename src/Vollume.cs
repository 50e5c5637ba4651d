/*
 * Toggles between full and zero volume; any level other than exactly 1 becomes 1.
 */
using UnityEngine;

public class Vollume : MonoBehaviour {
	public GameObject icon;
	public void TriggerVollume(){
		if (AudioListener.volume == 1) {
			icon.SetActive (true);
			AudioListener.volume = 0;
		} else {
			AudioListener.volume = 1;
			icon.SetActive (false);
		}
	}
}
