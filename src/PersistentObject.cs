using UnityEngine;

public class PersistentObject
{
    public int diamonds;
    public bool[] boughtCars = new bool[16];
    public int[] starsLevels;

    public PersistentObject(int levels)
    {
        starsLevels = new int[levels];
    }
}
