/*
 * Fills the level grid for the current pack and opens the garage when an unlocked level is picked.
 * On enable, the buttons are collected from the table, and mUpdate sets each one's lock and stars
 * from DataManager. Changing pack plays a tween whose callback refreshes the buttons before the
 * tween plays back.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour
{
    public DynamicTable levels;
    public GameObject levelsTween;

    private LevelButton[] buttons;

    /// <summary>
    /// The pack index lives in DataManager, so it persists between screens.
    /// </summary>
    private int currentPack { get { return CustomUnitySingletonPersistent<DataManager>.Instance.currentPack; } set { CustomUnitySingletonPersistent<DataManager>.Instance.currentPack = value; } }


    private void OnEnable()
    {
        buttons = levels.getChildrenList<LevelButton>().ToArray();
        mUpdate();
    }

    private void levelsUpdate()
    {
        // The buttons are refreshed in the forward tween's callback, and then the tween is played
        // back.
        levelsTween.playTween(true, x => { mUpdate(); levelsTween.playTween(false); });
    }

    private void mUpdate()
    {
		for (int i = 0; i < buttons.Length; i++) {
			// Button i's stars come from starsLevels at DataManager.getLevelNormal(i).
			buttons[i].setState(CustomUnitySingletonPersistent<DataManager>.Instance.isLevelActive(currentPack, i), i, CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.starsLevels[CustomUnitySingletonPersistent<DataManager>.Instance.getLevelNormal(i)] );
		}
    }

    public void clickNextPanel()
    {
        currentPack++;
        // Any pack index of 1 or more is reset to 0 without replaying the tween, so this stays on
        // pack 0.
        if (currentPack >= 1) {
            currentPack = 0;
        }
        else {
            levelsUpdate();
        }
    }

    public void clickPrevPanel()
    {
        currentPack--;
        // Going below 0 clamps to 0 with no tween.
        if (currentPack < 0) {
            currentPack = 0;
        }
        else {
            levelsUpdate();
        }
    }

    public void clickLevel(LevelButton button)
    {
        // The unlock is checked again before the selection is stored.
        if (CustomUnitySingletonPersistent<DataManager>.Instance.isLevelActive(currentPack, button.index))
        {
            CustomUnitySingletonPersistent<DataManager>.Instance.currentLevel = button.index;
            CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Garage);
        }
    }
}
