using UnityEngine;

public class LevelClass : MonoBehaviour
{
    // The bar starts to fill this many spot sizes away from the parking place.
    private const float NEAR_SIZES = 10;

    public float[] timeLevel = new float[] {30, 60, 90};
    public GameObject mapObject;
    public ParkingSpot[] spots;
    public Transform startPoint;
    public float parkingTime = 3;

    internal ParkingSpot currentSpot;
    internal bool isParking;
    private int spotIndex;
    private float parkingTimeLeft;

    public void initialize()
    {
        Transform car = CustomUnitySingleton<GameHud>.Instance.playerCar.transform;
        car.position = startPoint.position;
        car.eulerAngles = startPoint.eulerAngles;
        spotIndex = 0;
        currentSpot = spots[0];
        isParking = false;
        parkingTimeLeft = parkingTime;
    }

    public void mUpdate()
    {
        GameHud hud = CustomUnitySingleton<GameHud>.Instance;
        Vector3 car = hud.playerCar.transform.position;
        Vector3 spot = currentSpot.transform.position;
        float distance = new Vector2(car.x - spot.x, car.z - spot.z).magnitude;
        if (currentSpot.type == ParkingSpot.ParkingSpotType.CheckPoint)
        {
            if (distance < currentSpot.size)
            {
                hud.hitCheckPoint();
                currentSpot = spots[++spotIndex];
            }
            return;
        }
        isParking = distance < currentSpot.size;
        // The countdown runs only while parked and starts again when the car leaves.
        parkingTimeLeft = isParking ? parkingTimeLeft - Time.deltaTime : parkingTime;
        hud.closeToPark(Mathf.Clamp01(distance / (currentSpot.size * NEAR_SIZES)), isParking, parkingTimeLeft);
        if (parkingTimeLeft <= 0)
        {
            hud.hitParkSpot();
            hud.winGame();
        }
    }
}
