/*
 * Spins a RotateCamera as the player drags, and keeps it drifting after release, using per-frame
 * damping in Update.
 */
using UnityEngine;

public class RotateCameraButton : MonoBehaviour
{
    public RotateCamera cam;
    public Vector2 sensitivity = new Vector2(0.08f, 0.005f);
    public float speedDefault = 0.1f;
    [Range(0, 1)] public float speedDamp = 0.96f;
    public float speedMultiply = 0.03f;
    public Vector2 defaultSpeed = new Vector2(0.1f, 0.002f);
    private bool isPresed;
    private UICamera.MouseOrTouch currentTouch;
    private Vector2 touchPosition;

    private float speedX;
    private float speedY;

    private float mTime;

    private float directionSpin = 1;

    private void Start()
    {
    }

    private void OnPress(bool isDown)
    {
        isPresed = isDown;
        if (isDown)
        {
            currentTouch = UICamera.currentTouch;
            touchPosition = currentTouch.pos;
        }
    }

	private void Update() {
		// mTime advances per frame, not per second, and feeds the idle vertical sway.
		mTime += 0.01f;
		speedX *= speedDamp;
		speedY *= speedDamp;
		if(isPresed) {
            cam.move(sensitivity.x * (currentTouch.pos.x - touchPosition.x), sensitivity.y * (currentTouch.pos.y - touchPosition.y));
			// Horizontal speed stores the absolute drag, and directionSpin keeps the sign of the
			// last drag larger than 0.1 pixel, so the spin after release follows it.
			speedX += Mathf.Abs(currentTouch.pos.x - touchPosition.x);
			speedY += currentTouch.pos.y - touchPosition.y;
            if (Mathf.Abs(currentTouch.pos.x - touchPosition.x) > 0.1f) directionSpin = Mathf.Sign(currentTouch.pos.x - touchPosition.x);
			touchPosition = currentTouch.pos;
		} else {
            // Horizontal speed after release is at least defaultSpeed.x: with speedX 100,
            // sensitivity.x 0.08 and speedMultiply 0.03, it is (0.1 + 0.24) times directionSpin.
            // Vertical speed adds a sine-cosine sway to the decaying drag.
            cam.move((defaultSpeed.x + sensitivity.x * speedX * speedMultiply) * directionSpin, defaultSpeed.y * Mathf.Sin(mTime * 0.4f) * Mathf.Cos(mTime * 0.3f + 1) + sensitivity.y * speedY * speedMultiply);
		}
	}
}
