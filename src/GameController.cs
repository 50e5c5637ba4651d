/*
 * Runs one round. Five spawn points sit 0.38 below the voi objects, and coroutines drop prefabs at
 * random points among them. A Water loop lowers the static gauge by drain every 0.1 s, redraws the
 * water rect and calls TestScore. TestScore sorts the gauge into bands: each band sets drain and
 * timeDrop, starts or stops the extra spawners once, and swaps the chosen character's picture, and
 * the lowest and highest bands end the round. Life and DestroyOut change gauge and lifes on
 * collisions, and Restart and BackPlay reset both statics, because static values outlast a scene
 * reload.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
	public Camera cam;
	/// <summary>
	/// The value is static so that Life and DestroyOut can move it and Restart can reset it.
	/// Starting at 0.55, the first drain of 0.5 leaves 0.05, which is inside the first band.
	/// </summary>
	public static float gauge = 0.5500031f;
	/// <summary>
	/// Amount taken off each 0.1 s tick; TestScore sets it to 0.5, 1 or 2 by band.
	/// </summary>
	private float drain = 0.5f;
	/// <summary>
	/// Lower bound, in seconds, between dripWater spawns. TestScore sets it to 1, 0.8 or 0.4, so
	/// drops come faster as the gauge rises.
	/// </summary>
	private float timeDrop = 1f;
	public GameObject dripWater;
	public GameObject dripWater2;
	public GameObject binhNuoc;
	public GameObject quanChip;
	public GameObject set;
	public GameObject voi1;
	public GameObject voi2;
	public GameObject voi3;
	public GameObject voi4;
	public GameObject voi5;
	public GameObject water;
	private Vector3 spawnPosition1;
	private Vector3 spawnPosition2;
	private Vector3 spawnPosition3;
	private Vector3 spawnPosition4;
	private Vector3 spawnPosition5;
	/// <summary>
	/// Each lvN flag lets its band's picture change run only once, since nothing sets one back to
	/// true within a scene.
	/// </summary>
	private bool lv1 = true;
	private bool lv2 = true;
	private bool lv3 = true;
	private bool lv4 = true;
	/// <summary>
	/// These flags belong to the scene's GameController, so each new run starts them afresh.
	/// </summary>
	private bool oneBNuoc = true;
	/// <summary>
	/// oneQuan starts the quanChip spawner only once per scene. oneSet and oneBNuoc are true while
	/// their spawner may be started, and they are set back to true when that routine is stopped.
	/// </summary>
	private bool oneQuan = true;
	private bool oneSet = true;
	/// <summary>
	/// The handles are kept so that the banded spawners can be stopped when the gauge leaves their
	/// band.
	/// </summary>
	private Coroutine binhNuocRoutine;
	private Coroutine setRoutine;
	public GameObject gameOver;
	public GameObject restartButton;
	public GameObject exitButton;
	public static bool checkRestart = false;



	void Start(){
		// Spawn points are fixed at Start, so moving the voi objects later does not move them.
		spawnPosition1 = new Vector3 (voi1.transform.position.x, voi1.transform.position.y - 0.38f, voi1.transform.position.z);
		spawnPosition2 = new Vector3 (voi2.transform.position.x, voi2.transform.position.y - 0.38f, voi2.transform.position.z);
		spawnPosition3 = new Vector3 (voi3.transform.position.x, voi3.transform.position.y - 0.38f, voi3.transform.position.z);
		spawnPosition4 = new Vector3 (voi4.transform.position.x, voi4.transform.position.y - 0.38f, voi4.transform.position.z);
		spawnPosition5 = new Vector3 (voi5.transform.position.x, voi5.transform.position.y - 0.38f, voi5.transform.position.z);	
		// The drop spawner waits timeDrop to timeDrop + 0.4 s, read again on every pass, so each
		// stage sets its own rate.
		StartCoroutine (SpawnWater (1f, timeDrop, timeDrop + 0.4f, dripWater));
		// The dripWater2 spawner begins after 15 s and then waits a random 20 to 50 s between
		// spawns.
		StartCoroutine (SpawnWater (15f, 20f, 50f, dripWater2));

		StartCoroutine (Water ());
	}
	/// <summary>
	/// Waits timeWait once, then loops for good: it spawns the prefab at one of the five points and
	/// waits a random delay. Only StopCoroutine or the destruction of this object ends it.
	/// </summary>
	IEnumerator SpawnWater(float timeWait, float minTime, float maxTime, GameObject prefab){
		yield return new WaitForSeconds (timeWait);
		while (true) {
			// The array is rebuilt on each pass. The integer Random.Range excludes its upper
			// bound, so the index runs from 0 to 4.
			Vector3[] positionArray = {spawnPosition1, spawnPosition2, spawnPosition3, spawnPosition4, spawnPosition5};
			Instantiate (prefab, positionArray [Random.Range (0, positionArray.Length)], transform.rotation);
			// The dripWater check compares object references. Every other prefab keeps the fixed
			// minTime to maxTime it was started with.
			yield return new WaitForSeconds(prefab == dripWater ? Random.Range(timeDrop, timeDrop + 0.4f) : Random.Range(minTime, maxTime));
		}
	}
	/// <summary>
	/// Begins one second after Start and keeps going until the scene unloads or the time scale is
	/// 0.
	/// </summary>
	IEnumerator Water () {
		yield return new WaitForSeconds (1);
		while (true) {
			// The gauge loses drain every 0.1 s: 5 per second at first, 10 in stage two and 20
			// in stage three.
			gauge -= drain;
			// The gauge is drawn by moving the top edge of the water rect down by the gauge.
			water.GetComponent<RectTransform> ().offsetMax = new Vector2(water.GetComponent<RectTransform> ().offsetMax.x, -gauge);
			TestScore();
			yield return new WaitForSeconds (0.1f);
		}
	}

	/// <summary>
	/// Checks the bands from low to high on every tick, so band setup runs again and again; the
	/// one-shot flags keep each spawner from being started twice.
	/// </summary>
	void TestScore(){
		// The round is lost when the gauge drops below -13.89 or lives reach 0.
		if (gauge < -13.89f || Life.lifes == 0) {
			Application.LoadLevel("GameOver");
			}
		else if (gauge >= -13.89f && gauge < 34.93f) {
			timeDrop = 1f;
			drain = 0.5f;
			// The quanChip spawner starts 0.1 s after the gauge first enters this band. It keeps
			// running for the rest of the scene, with waits of 0.6 to 10 s.
			if (oneQuan == true) {
				StartCoroutine (SpawnWater (0.1f, 0.6f, 10f, quanChip));
				oneQuan = false;
			}
			// Falling back from band two stops the binhNuoc spawner and re-arms it for the next
			// rise.
			if (oneBNuoc == false) {
				if (binhNuocRoutine != null)
					StopCoroutine (binhNuocRoutine);
				binhNuocRoutine = null;
				oneBNuoc = true;
			}
			// Shows the first picture of the chosen character, numbered the same as Choose.chosen.
			if (lv1 == true) {
				if (Choose.chosen == 1) {
						GameObject.Find ("1").renderer.enabled = true;
				}
				if (Choose.chosen == 5) {
						GameObject.Find ("5").renderer.enabled = true;
				}
				if (Choose.chosen == 9) {
						GameObject.Find ("9").renderer.enabled = true;
				}
				if (Choose.chosen == 13) {
						GameObject.Find ("13").renderer.enabled = true;
				}
				if (Choose.chosen == 17) {
						GameObject.Find ("17").renderer.enabled = true;
				}
				if (Choose.chosen == 21) {
						GameObject.Find ("21").renderer.enabled = true;
				}
				if (Choose.chosen == 25) {
						GameObject.Find ("25").renderer.enabled = true;
				}
				if (Choose.chosen == 29) {
						GameObject.Find ("29").renderer.enabled = true;
				}
			}
			lv1 = false;
		}
		else if (gauge >= 34.93f && gauge < 117.53f) {
			// Falling back from band three stops the set spawner and re-arms it.
			if (oneSet == false) {
				if (setRoutine != null)
					StopCoroutine (setRoutine);
				setRoutine = null;
				oneSet = true;
			}
			if (oneBNuoc == true) {
				// binhNuoc spawns every 8 to 15 s while the gauge stays in this band.
				binhNuocRoutine = StartCoroutine (SpawnWater (0.1f, 8f, 15f, binhNuoc));
				oneBNuoc = false;
			}
			drain = 1f;
			timeDrop = 0.8f;
			// Moves to the second picture (chosen + 1). lv2 is never set back, so this runs only
			// once per run even if the gauge falls back.
			if (lv2 == true) {
				// The chosen values below 16 (1, 5, 9, 13) pick one sound object; 17 to 29 pick
				// the other.
				if (Choose.chosen < 16) {
					GameObject.Find ("tutnu").audio.Play ();
				} else {
					GameObject.Find ("tutnam").audio.Play ();
				}
				if (Choose.chosen == 1) {
						GameObject.Find ("1").renderer.enabled = false;
						GameObject.Find ("2").renderer.enabled = true;
				}
				if (Choose.chosen == 5) {
						GameObject.Find ("5").renderer.enabled = false;
						GameObject.Find ("6").renderer.enabled = true;
				}
				if (Choose.chosen == 9) {
						GameObject.Find ("9").renderer.enabled = false;
						GameObject.Find ("10").renderer.enabled = true;
				}
				if (Choose.chosen == 13) {
						GameObject.Find ("13").renderer.enabled = false;
						GameObject.Find ("14").renderer.enabled = true;
				}
				if (Choose.chosen == 17) {
						GameObject.Find ("17").renderer.enabled = false;
						GameObject.Find ("18").renderer.enabled = true;
				}
				if (Choose.chosen == 21) {
						GameObject.Find ("21").renderer.enabled = false;
						GameObject.Find ("22").renderer.enabled = true;
				}
				if (Choose.chosen == 25) {
						GameObject.Find ("25").renderer.enabled = false;
						GameObject.Find ("26").renderer.enabled = true;
				}
				if (Choose.chosen == 29) {
						GameObject.Find ("29").renderer.enabled = false;
						GameObject.Find ("30").renderer.enabled = true;
				}
			}
			lv2 = false;
		} 
		else if (gauge >= 117.53f && gauge < 184f) {
			if (oneSet == true) {
				setRoutine = StartCoroutine (SpawnWater (1f, 10f, 18f, set));
				oneSet = false;
			}
			drain = 2f;
			timeDrop = 0.4f;
			if (lv3 == true) {
				if (Choose.chosen < 16) {
					GameObject.Find ("tutnu").audio.Play ();
				} else {
					GameObject.Find ("tutnam").audio.Play ();
				}
				// Moves to the third picture (chosen + 2).
				if (Choose.chosen == 1) {
						GameObject.Find ("2").renderer.enabled = false;
						GameObject.Find ("3").renderer.enabled = true;
				}
				if (Choose.chosen == 5) {
						GameObject.Find ("6").renderer.enabled = false;
						GameObject.Find ("7").renderer.enabled = true;
				}
				if (Choose.chosen == 9) {
						GameObject.Find ("10").renderer.enabled = false;
						GameObject.Find ("11").renderer.enabled = true;
				}
				if (Choose.chosen == 13) {
						GameObject.Find ("14").renderer.enabled = false;
						GameObject.Find ("15").renderer.enabled = true;
				}
				if (Choose.chosen == 17) {
						GameObject.Find ("18").renderer.enabled = false;
						GameObject.Find ("19").renderer.enabled = true;
				}
				if (Choose.chosen == 21) {
						GameObject.Find ("22").renderer.enabled = false;
						GameObject.Find ("23").renderer.enabled = true;
				}
				if (Choose.chosen == 25) {
						GameObject.Find ("26").renderer.enabled = false;
						GameObject.Find ("27").renderer.enabled = true;
				}
				if (Choose.chosen == 29) {
						GameObject.Find ("30").renderer.enabled = false;
						GameObject.Find ("31").renderer.enabled = true;
				}
			}
			lv3 = false;
		}
		else if (gauge >= 184) {
			if (Choose.chosen < 16) {
				GameObject.Find ("winfemale").audio.Play ();
			} else {
				GameObject.Find ("winmale").audio.Play ();
			}
			// A time scale of 0 stops WaitForSeconds from finishing. Water and the spawners
			// therefore halt after this tick, so the win sound plays once. Restart and BackPlay
			// set the scale back to 1.
			Time.timeScale = 0f;
			if (lv4 == true) {
				// Shows the final picture (chosen + 3).
				if (Choose.chosen == 1) {
						GameObject.Find ("3").renderer.enabled = false;
						GameObject.Find ("4").renderer.enabled = true;
				}
				if (Choose.chosen == 5) {
						GameObject.Find ("7").renderer.enabled = false;
						GameObject.Find ("8").renderer.enabled = true;
				}
				if (Choose.chosen == 9) {
						GameObject.Find ("11").renderer.enabled = false;
						GameObject.Find ("12").renderer.enabled = true;
				}
				if (Choose.chosen == 13) {
						GameObject.Find ("15").renderer.enabled = false;
						GameObject.Find ("16").renderer.enabled = true;
				}
				if (Choose.chosen == 17) {
						GameObject.Find ("19").renderer.enabled = false;
						GameObject.Find ("20").renderer.enabled = true;
				}
				if (Choose.chosen == 21) {
						GameObject.Find ("23").renderer.enabled = false;
						GameObject.Find ("24").renderer.enabled = true;
				}
				if (Choose.chosen == 25) {
						GameObject.Find ("27").renderer.enabled = false;
						GameObject.Find ("28").renderer.enabled = true;
				}
				if (Choose.chosen == 29) {
						GameObject.Find ("31").renderer.enabled = false;
						GameObject.Find ("32").renderer.enabled = true;
				}
			}
			lv4 = false;
		}
	}

}
