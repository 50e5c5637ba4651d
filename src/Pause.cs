/*
 * Freezes the game with a time scale of 0, shows the pause image and the resume, restart and exit
 * buttons, and hides the pause and back buttons.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public GameObject pauseGameImage;
	public GameObject resumeBt;
	public GameObject pauseBt;
	public GameObject restartBt;
	public GameObject exitBt;
	public GameObject btBack;
	public void PauseGame(){
		Time.timeScale = 0f;
		pauseGameImage.SetActive (true);
		resumeBt.SetActive (true);
		restartBt.SetActive (true);
		pauseBt.SetActive (false);
		exitBt.SetActive (true);
		btBack.SetActive (false);
	}
}
