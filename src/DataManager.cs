using UnityEngine;

public class DataManager : CustomUnitySingletonPersistent<DataManager>
{
    public int maxHealth = 3;
    public int levelsInPack = 2;

    internal int currentPack;
    internal int currentLevel;
    internal int currentCar;
    private PersistentObject data;

    internal PersistentObject persistentObject
    {
        get { return data ?? (data = new PersistentObject(levelsInPack)); }
    }

    public int currentLevelNormal
    {
        get { return getLevelNormal(currentLevel); }
    }

    public int getLevelNormal(int level)
    {
        return currentPack * levelsInPack + level;
    }

    public bool isLevelActive(int pack, int level)
    {
        int normal = pack * levelsInPack + level;
        return normal == 0 || persistentObject.starsLevels[normal - 1] > 0;
    }

    public void levelComplete(int stars)
    {
        if (stars > persistentObject.starsLevels[currentLevelNormal])
        {
            persistentObject.starsLevels[currentLevelNormal] = stars;
        }
    }

    public void setNextLevel()
    {
        if (currentLevelNormal < persistentObject.starsLevels.Length - 1) currentLevel++;
    }

    public void buyNewCar(int index)
    {
        persistentObject.boughtCars[index] = true;
    }
}
