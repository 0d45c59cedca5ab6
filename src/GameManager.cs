using UnityEngine;

public class GameManager : CustomUnitySingletonPersistent<GameManager>
{
    public enum GameType
    {
        Normal,
        Web
    }

    public GameType gameType;
}
