using UnityEngine;

public enum ScreenName
{
    LevelSelect,
    Garage,
    Game
}
