/*
 * Shows the static life count in lifeText. It applies the effect of whatever enters its trigger,
 * by tag, to lifes or to GameController.gauge, then destroys that object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Life : MonoBehaviour {
	/// <summary>
	/// Lives are static and are reset by Restart and by going back to the menu.
	/// </summary>
	public static int lifes = 3;
	public Text lifeText;

	void Start () {
		UpdateLife ();
	}

	void FixedUpdate () {
		UpdateLife ();
	}	
	
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "DripWater2") {
			lifes ++;
			GameObject.Find("themmang").audio.Play();
		}
		if (other.gameObject.tag == "QuanLot") {
			// QuanLot drops the gauge back: above 184 it goes to 117.53, and from 34.93 up to
			// below 184 it goes to 34.93, so 150 becomes 34.93. Below 34.93 the gauge is
			// unchanged.
			if (GameController.gauge > 184)
				GameController.gauge = 117.53f;
				else if (GameController.gauge <184 && GameController.gauge >= 34.93f)
					GameController.gauge = 34.93f;
		}
		if (other.gameObject.tag == "Set") {
			// -14 lies under the -13.89 loss line, so the next TestScore tick ends the round.
			GameController.gauge = -14f;
			GameObject.Find("dongvaohinhset").audio.Play();
		}
		if (other.gameObject.tag == "BinhNuoc") {
			GameController.gauge += 20f;
				if (Choose.chosen < 16) {
					GameObject.Find("nuchambinhnuoc").audio.Play();
				}
				else
				{
					GameObject.Find ("namchambinhnuoc").audio.Play();
				}
		}
		if (other.gameObject.tag == "DripWater1") {
			GameController.gauge += 10.95f;
			GameObject.Find("+").audio.Play();
		}
		Destroy (other.gameObject);
	}
	void UpdateLife(){
		lifeText.text = string.Empty + lifes;
	}
}
