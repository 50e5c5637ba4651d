/*
 * Destroys whatever enters its trigger; a DripWater1 also costs a life, and a BinhNuoc takes 20
 * off the gauge.
 */
using UnityEngine;

public class DestroyOut : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "DripWater1") {
			Life.lifes--;
			GameObject.Find("-").audio.Play();
		}
		if (other.gameObject.tag == "BinhNuoc")
				GameController.gauge -= 20f;
		Destroy (other.gameObject);
	}
}
