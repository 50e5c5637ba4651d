/*
 * Moves a physics body to follow the pointer's x at a fixed height, clamped to screen limits that
 * are worked out once at Start.
 */
using UnityEngine;

public class bulketScript : MonoBehaviour {

	public Camera cam;
	private float maxWidth;

	void Start () {
		if (cam == null) {
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3 (Screen.width, Screen.height, 0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint (upperCorner);
		float bulletPaddingWidth = renderer.bounds.extents.x;
		// For example, a right edge at x 5 and a half-width of 0.5 give a maxWidth of 4.5.
		maxWidth = targetWidth.x - bulletPaddingWidth;
	}

	
	void FixedUpdate () {	
		Vector3 rawPosition = cam.ScreenToWorldPoint (Input.mousePosition);
		Vector3 targetPosition = new Vector3 (rawPosition.x, -4.8f, 0f);
		// The left limit sits 0.6 further out, so with a maxWidth of 4.5, x runs from -5.1 to 4.5.
		float targetPaddingPositionX = Mathf.Clamp (targetPosition.x, -maxWidth-0.6f, maxWidth);
		targetPosition = new Vector3 (targetPaddingPositionX, targetPosition.y, targetPosition.z);
		rigidbody2D.MovePosition (targetPosition);
	}
}
