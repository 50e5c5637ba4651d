/*
 * Undoes a pause: time runs again, the pause image and the resume and restart buttons hide, and
 * the pause and back buttons reappear.
 */
using UnityEngine;

public class Resume : MonoBehaviour {

	public GameObject pauseGameImage;
	public GameObject resumeBt;
	public GameObject pauseBt;
	public GameObject restartBt;
	public GameObject btBack;
	public void ResumeGame(){
		Time.timeScale = 1f;
		pauseGameImage.SetActive (false);
		resumeBt.SetActive (false);
		pauseBt.SetActive (true);
		restartBt.SetActive (false);
		btBack.SetActive (true);
	}
}
