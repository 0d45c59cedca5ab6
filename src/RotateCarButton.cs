/*
 * Rotates a car model around its up axis as the player drags, and keeps it turning with an idle
 * spin plus leftover momentum when not touched.
 */
using UnityEngine;

public class RotateCarButton : MonoBehaviour {
	public Transform carTransform;
	public float sensitivity = 0.1f;
	public float speedDefault = 0.6f;
	[Range (0f, 1f)]
	public float speedDamp = 0.96f;
	public float speedMultiply = 0.03f;
	private bool isPresed;
	private UICamera.MouseOrTouch currentTouch;
	private Vector2 touchPosition;
	
	private float speed;
	
	// Use this for initialization
	void Start () {
	}
	
	private void OnPress (bool isDown) {
		isPresed = isDown;
		if(isDown) {
			currentTouch = UICamera.currentTouch;
			touchPosition = currentTouch.pos;
		}
	}
	
	private void FixedUpdate () {
		speed *= speedDamp;
		if(isPresed) {
			// Dragging right turns the car by a negative angle.
			carTransform.Rotate(Vector3.up, -sensitivity * (currentTouch.pos.x - touchPosition.x));
			speed += (currentTouch.pos.x - touchPosition.x);
			touchPosition = currentTouch.pos;
		} else {
			// With speed at 50 and the default values, the car turns -0.6 - 1.5 = -2.1 degrees per
			// fixed step.
			carTransform.Rotate(Vector3.up, -speedDefault - speed * speedMultiply);
		}
	}
}
