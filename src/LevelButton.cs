/*
 * Shows one level's number, lock state and earned stars.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{
    public GameObject activeObject;
    public GameObject inactiveObject;
    public UILabel label;
    public GameObject[] stars;

    internal bool isActive;
    internal int index;
    internal bool adsReady;

    public void setState(bool pActive, int pIndex, int starsNumber)
    {
        // Labels count from 1, while index stays 0-based.
        label.text = (pIndex + 1).ToString();
        isActive = pActive;
        index = pIndex;
        activeObject.SetActive(pActive);
        updateLock();
        // Stars are set only for unlocked levels; a locked button keeps whatever stars it showed
        // before.
        if (isActive)
        {
            for (int i = 0; i < stars.Length; i++) {
                stars[i].SetActive(i < starsNumber);
            }
        }
    }

    private void updateLock()
    {
        // Caches whether a video ad is available each time the state is set.
        adsReady = CustomUnitySingletonPersistent<GlobalAdManager>.Instance.hasVideoAds;
        inactiveObject.SetActive(!isActive);
    }
}
