using UnityEngine;

public class PlayerCar : MonoBehaviour
{
    private void OnEnable()
    {
        CustomUnitySingleton<GameHud>.Instance.playerCar = this;
    }

    private void OnCollisionEnter()
    {
        CustomUnitySingleton<GameHud>.Instance.onPlayerCollision();
    }
}
