/*
 * Runs the HUD for one parking level: on enable it resets health, time and stars and starts the
 * level, then Update advances the timer, refreshes the time label and stars, and drives the level
 * only while the state is Game. The state begins at Init, and only startGame moves it to Game;
 * after that Update switches between Game and Pause as the hud panel gains or loses focus. Running
 * out of hearts or time stores a fail reason and opens the continue panel with the state at End. A
 * paid or ad-rewarded continue restores play, while winGame records the star count.
 */
using UnityEngine;

public class GameHud : CustomUnitySingleton<GameHud>
{
    /// <summary>
    /// Seconds taken off the elapsed time when play continues after a crash-type failure.
    /// </summary>
    private const int BONUS_TIME = 10;

	public GameObject hudPanel;
	public GameObject gameContainer;
	public GameObject tutorialPanel;
	public GameObject hitContinuePanel;
	public GameObject failPanel;
	public GameObject completePanel;
	public ParkingBar parkingBar;
	public GameObject[] starsObjects;
	public GameObject[] heartObjects;
	public UILabel timeLabel;

	/// <summary>
	/// Index into the continue panel's titles: 0 after losing all health, 1 when time runs out.
	/// </summary>
	internal int failReasonIndex;
    internal LevelClass currentLevel;
    internal PlayerCar playerCar;
    internal float levelTime;
    internal ParkingState currentState;
    internal int health;
    /// <summary>
    /// Set once the player continues after a failure; it blocks the three-star result for the rest
    /// of the level.
    /// </summary>
    private bool hasGameContinued;
    public enum ParkingState
    {
        Pause,
        Init,
        Game,
        End
    }

    /// <summary>
    /// Stars earned so far, from elapsed time against the level's thresholds. With timeLevel {30,
    /// 60, 90}, 20 seconds gives 3 only if no continue was used, 45 seconds gives 2, and 60 or more
    /// gives 1.
    /// </summary>
    public int finalStars
    {
        get
        {
            if (levelTime < currentLevel.timeLevel[0] && !hasGameContinued) return 3;
            if (levelTime < currentLevel.timeLevel[1]) return 2;
            return 1;
        }
    }

    private void OnEnable()
    {
        // All child panels start hidden, and then the hud panel becomes the base panel.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        parkingBar.gameObject.SetActive(false);
        CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
        CustomUnitySingleton<UserInterface>.Instance.setBasePanel(hudPanel);

        gameContainer.SetActive(true);
        hasGameContinued = false;
        health = CustomUnitySingletonPersistent<DataManager>.Instance.maxHealth;
        levelTime = 0;
        // Init keeps the timer and the level update stopped until startGame is called.
        currentState = ParkingState.Init;
        currentLevel = CustomUnitySingleton<LevelContainer>.Instance.currentLevel;
		CustomUnitySingleton<LevelContainer>.Instance.setActiveMap(currentLevel.mapObject);
		CustomUnitySingleton<LevelContainer>.Instance.setActiveLevel(CustomUnitySingletonPersistent<DataManager>.Instance.currentLevelNormal);
        currentLevel.initialize();
        foreach (var t in starsObjects)
        {
            t.SetActive(false);
        }
        // Hearts are reset to shown; health counts down from maxHealth and indexes this array, so
        // it needs at least that many entries.
        foreach (var item in heartObjects)
        {
            item.playTween(false);
        }
    }

    private void OnDisable()
    {
		if(gameContainer != null) {
			gameContainer.SetActive(false);
		}
        StopAllCoroutines();
    }

    public void endTutorial()
    {
    }

    public void startGame()
    {
        currentState = ParkingState.Game;
    }

    private void Update()
    {
        // The label shows the time left until timeLevel[2], the limit at which the level fails.
        timeLabel.text = UtilParking.FormatSeconds(currentLevel.timeLevel[2] - levelTime);
        for (int i = 0; i < starsObjects.Length; i++)
        {
            starsObjects[i].setVisibleTween(i < finalStars);
        }
        // These two checks pause the level whenever another panel covers the hud and resume it
        // when the hud is back on top; Init and End are left alone.
        if (currentState == ParkingState.Game && !CustomUnitySingleton<UserInterface>.Instance.isPanelActive(hudPanel)) currentState = ParkingState.Pause;
        if (currentState == ParkingState.Pause && CustomUnitySingleton<UserInterface>.Instance.isPanelActive(hudPanel)) currentState = ParkingState.Game;
        // Elapsed time grows only while currentLevel.isParking is false.
        if (currentState == ParkingState.Game && !currentLevel.isParking)
        {
            levelTime += Time.deltaTime;
            if (levelTime >= currentLevel.timeLevel[2])
            {
                // Reaching the limit sets reason 1 and the state to End, so this fires once per
                // failure.
                setContinueFailPanel(1);
            }
        }
        if (currentState == ParkingState.Game) currentLevel.mUpdate();
    }

    public void closeToPark(float value, bool isParking, float winTime)
    {
        // The bar is shown only while value is under 0.9 and fills inversely, so a value of 0.3
        // draws it at 0.7; the countdown shows while isParking is true, with winTime rounded to
        // whole seconds.
        parkingBar.gameObject.setVisibleTween(value < 0.9f);
        parkingBar.progressBar.value = 1 - value;
        parkingBar.countDownObject.setVisibleTween(isParking);
        parkingBar.timerLabel.text = "Wait for " + Mathf.RoundToInt(winTime) + " seconds";
    }

    public void setContinueFailPanel(int reason)
    {
        // The continue panel reads failReasonIndex for its title when it is enabled, so the reason
        // is stored before the panel is switched.
        failReasonIndex = reason;
		currentState = ParkingState.End;
		CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(hitContinuePanel);
    }

    public void clickAbandonLevel()
    {
        currentState = ParkingState.End;
        CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("Abandon", "HitContinueForFree", "HitContinueForFree");
        // failPanel is tweened in only from the panel change callback.
        CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(null, ()=> { failPanel.playTween(true); });
    }
    public void clickContinueFor1()
    {
        CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("HitContinueForDiamond", "HitContinueForDiamond", "HitContinueForDiamond");
        // With no diamonds the store opens and the state stays End.
        if (CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds > 0)
        {
            CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds--;
            CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ContinueForDiamond", "ContinueForDiamond", "ContinueForDiamond");
            continueLevelFromFail();
        }
        else
        {
            CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.storePanel);
        }
    }

    public void clickContinueForFree()
    {
        CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("HitContinueForFree", "HitContinueForFree", "HitContinueForFree");
        // The continue runs only inside the callback handed to the video ad manager.
        CustomUnitySingletonPersistent<GlobalAdManager>.Instance.showVideoAds(() => {
            CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ContinueForFree", "ContinueForFree", "ContinueForFree");
            continueLevelFromFail();
        });
    }

    public void continueLevelFromFail()
    {
        // A timeout restarts the clock from zero. A crash only takes BONUS_TIME off, floored at
        // zero, so 25 seconds becomes 15 and 7 becomes 0.
        if(failReasonIndex == 1) {
            levelTime = 0;
        } else {
            levelTime = (levelTime >= BONUS_TIME) ? levelTime - BONUS_TIME : 0;
        }
        health = CustomUnitySingletonPersistent<DataManager>.Instance.maxHealth;
        foreach (var t in heartObjects)
        {
            t.playTween(false);
        }
        // Marks the continue so finalStars can no longer return 3.
        hasGameContinued = true;
        currentState = ParkingState.Game;
        CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(hudPanel);
    }
    public void winGame()
    {
        currentState = ParkingState.End;
        // The star count is taken at the moment of winning and stored through
        // DataManager.levelComplete.
        CustomUnitySingletonPersistent<DataManager>.Instance.levelComplete(finalStars);
        CustomUnitySingleton<UserInterface>.Instance.setNewBasePanel(null, ()=> { completePanel.playTween(true); });
    }

    public void restartClick()
    {
        CustomUnitySingletonPersistent<GlobalAdManager>.Instance.showInterstitialAds(1);
        CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Game);

    }

    public void clickContinueFromWin()
    {
        CustomUnitySingletonPersistent<GlobalAdManager>.Instance.showInterstitialAds(0);
        // The next level is set before the screen changes to the garage.
        CustomUnitySingletonPersistent<DataManager>.Instance.setNextLevel();
        CustomUnitySingleton<UserInterface>.Instance.changeScreen(ScreenName.Garage);
    }

    public void hitCheckPoint()
    {
    }

    public void hitParkSpot()
    {
    }

    public void onPlayerCollision()
    {
        // Collisions after health reaches zero are ignored. The heart at the new health index is
        // tweened out and then deactivated, so hearts vanish from the highest index down; reaching
        // zero fails with reason 0.
        if (health > 0)
        {
            health--;
            heartObjects[health].playTween(true, (o) => o.SetActive(false));
            if (health == 0)
            {
                setContinueFailPanel(0);
            }
        }
    }
}
