/*
 * Turns the touch-look camera as the player drags on this widget, and lets it coast after release.
 * OnPress records the touch, and FixedUpdate applies the drag and builds a decaying speed.
 */
using UnityEngine;

public class PanButtonCamera : MonoBehaviour
{
    public float sensitivity = 0.02f;
    public float speedDefault = 0.1f;
    [Range(0, 1)] public float speedDamp = 0.96f;
    public float speedMultiply = 0.03f;
    private bool isPresed;
    private UICamera.MouseOrTouch currentTouch;
    private Vector2 touchPosition;

    private float speedX;
    private float speedY;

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

    private void FixedUpdate()
    {
        // Speeds decay every fixed step; with speedDamp at 0.96 they fall to about a third after
        // 25 steps.
        speedX *= speedDamp;
        speedY *= speedDamp;
        if (isPresed) {
            // The rotation uses the pixel movement since the previous fixed step, and then
            // touchPosition moves to the current point.
            CustomUnitySingleton<CameraManager>.Instance.touchLookCam.HandleRotationMovement(sensitivity *
                                                                                             (currentTouch.pos.x -
                                                                                              touchPosition.x),
                sensitivity*(currentTouch.pos.y - touchPosition.y));
            speedX += currentTouch.pos.x - touchPosition.x;
            speedY += currentTouch.pos.y - touchPosition.y;
            touchPosition = currentTouch.pos;
        }
        else {
            // After release, the stored speed drives the camera, scaled by speedMultiply, and
            // fades as it decays.
            CustomUnitySingleton<CameraManager>.Instance.touchLookCam.HandleRotationMovement(sensitivity * speedX * speedMultiply,  sensitivity * speedY * speedMultiply);
        }
    }
}
