using UnityEngine;

public class TouchLookCam : MonoBehaviour
{
    public float tiltMin = -45;
    public float tiltMax = 75;

    private float lookAngle;
    private float tiltAngle;

    public void HandleRotationMovement(float x, float y)
    {
        // The rig sits on the car, so turning it moves the camera around the car.
        lookAngle += x;
        tiltAngle = Mathf.Clamp(tiltAngle - y, tiltMin, tiltMax);
        transform.eulerAngles = new Vector3(tiltAngle, lookAngle, 0);
    }
}
