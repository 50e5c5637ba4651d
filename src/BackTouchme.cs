/*
 * Returns to the menu by showing it and hiding the touchMe object and the canvas.
 */
using UnityEngine;

public class BackTouchme : MonoBehaviour {
	public GameObject menu;
	public GameObject touchMe;
	public GameObject canvs;
	public void back () {
		menu.SetActive (true);
		touchMe.SetActive (false);
		canvs.SetActive (false);
	}
}
