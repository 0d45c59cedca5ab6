using UnityEngine;

public class RotateCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 6;
    public float minAngleY = 0.1f;
    public float maxAngleY = 1.2f;

    private float angleX;
    private float angleY = 0.4f;

    public void move(float x, float y)
    {
        // x turns round the target in degrees, y raises the camera in radians within its limits.
        angleX += x;
        angleY = Mathf.Clamp(angleY + y, minAngleY, maxAngleY);
        float round = distance * Mathf.Cos(angleY);
        transform.position = target.position + new Vector3(round * Mathf.Sin(angleX * Mathf.Deg2Rad), distance * Mathf.Sin(angleY), round * Mathf.Cos(angleX * Mathf.Deg2Rad));
        transform.eulerAngles = new Vector3(angleY * Mathf.Rad2Deg, angleX + 180, 0);
    }
}
