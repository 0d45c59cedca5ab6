using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
    public enum ParkingSpotType
    {
        CheckPoint,
        ParkingPlace
    }

    public ParkingSpotType type;
    public float size = 2;
}
