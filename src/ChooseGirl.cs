/*
 * Shows the picker image and its canvas, and hides the menu object.
 */
using UnityEngine;

public class ChooseGirl : MonoBehaviour {
	public GameObject imageChose;
	public GameObject Canv;
	public GameObject menu;
	public void chooseGirl () {
		imageChose.SetActive (true);
		Canv.SetActive (true);
		menu.SetActive (false);
	}
}
