// One test a job of the game, in the example's scene, then the rules that the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Collects everything the code under test writes to the console; the tests look in it for
    /// analytics, ad and URL lines.
    /// </summary>
    private readonly StringWriter log = new StringWriter();
    private GameScene scene;
    /// <summary>
    /// Looked up through the singleton on every use instead of being kept in a field, so each read
    /// sees whichever instance the engine holds at that moment.
    /// </summary>
    private DataManager data => CustomUnitySingletonPersistent<DataManager>.Instance;

    /// <summary>
    /// xUnit builds a new instance for every test, so this setup runs before each test. The engine
    /// and the console are shared by the whole process, which is why the assembly turns off
    /// parallel test runs.
    /// </summary>
    public JobTests()
    {
        // Resets the engine before anything else, so objects and singletons left by an earlier
        // test are gone before the managers are created again.
        Engine.Reset();
        Console.SetOut(log);
        GameScene.managers();
    }

    /// <summary>
    /// Moves the engine on by whole frames of GameScene.FRAME each. In the clock test, ten frames
    /// of play add exactly one to the level time.
    /// </summary>
    private static void frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame(GameScene.FRAME);
    }

    /// <summary>
    /// Single throws unless exactly one screen is active, so every read of this property also
    /// checks that the UI shows one screen at a time.
    /// </summary>
    private GameObject screen => scene.ui.screens.Single(s => s.activeSelf);

    /// <summary>
    /// Goes from level select to the game with the first level and the default car. With start
    /// false the HUD stays before the start, so the clock and the play state can be checked first.
    /// </summary>
    private void enterGame(bool start = true)
    {
        scene = new GameScene();
        // One frame lets the new scene set itself up before its buttons are clicked.
        frames(1);
        scene.levelSelect.clickLevel(scene.levelButtons[0]);
        scene.garage.clickNext();
        if (start) scene.hud.startGame();
        frames(1);
    }

    /// <summary>
    /// Places the car directly, then runs one frame so the parking, minimap and spot logic react to
    /// the new position.
    /// </summary>
    private void moveCar(float x, float z)
    {
        scene.car.transform.position = new Vector3(x, 0, z);
        frames(1);
    }

    /// <summary>
    /// Three collisions empty the three hearts a run starts with, which opens the continue panel.
    /// </summary>
    private void crash()
    {
        for (int i = 0; i < 3; i++) scene.car.gameObject.SendMessage("OnCollisionEnter");
    }

    /// <summary>
    /// Mimics an NGUI drag. A touch must exist before the press-down. The touch starts at its
    /// default position and moves to (x, y) before the frame runs, so the handlers see a drag of
    /// that size. Releasing only after the frame keeps the drag active while it updates.
    /// </summary>
    private static void press(MonoBehaviour button, float x, float y)
    {
        UICamera.currentTouch = new UICamera.MouseOrTouch();
        button.gameObject.SendMessage("OnPress", true);
        UICamera.currentTouch.pos = new Vector2(x, y);
        frames(1);
        button.gameObject.SendMessage("OnPress", false);
    }

    [Fact]
    public void SplashPlaysItsFramesThenItsTweenThenLoadsTheGameScene()
    {
        Preloader preloader = GameScene.preloader();
        UITweener tween = preloader.animationObject.GetComponent<UITweener>();
        // After three frames the sprite animation has reached its second image and the tween has
        // not begun yet. The tween starts only when the frames are done.
        frames(3);
        Assert.Equal("splash2", preloader.animationObject.GetComponent<UISprite>().spriteName);
        Assert.False(tween.isPlaying);
        frames(3);
        Assert.True(tween.isPlaying);
        Assert.Null(Application.loadedLevelName);
        frames(4);
        Assert.Equal("GameScene", Application.loadedLevelName);

        // Clears the loaded level so the second splash component has to load the scene by itself.
        Application.loadedLevelName = null;
        GameObject logo = GameScene.tweened("Logo", null);
        logo.AddComponent<Preloader1>().logo = logo;
        frames(2);
        Assert.Null(Application.loadedLevelName);
        frames(3);
        Assert.Equal("GameScene", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectOpensLevelsByStarsAndOpensTheGarage()
    {
        scene = new GameScene();
        frames(1);
        LevelButton[] buttons = scene.levelButtons;
        Assert.Equal(new[] {"1", "2"}, buttons.Select(b => b.label.text));
        Assert.True(buttons[0].activeObject.activeSelf);
        Assert.True(buttons[1].inactiveObject.activeSelf);
        scene.levelSelect.clickLevel(buttons[1]);
        // A locked level ignores the click and the screen stays on level select.
        Assert.Equal("LevelSelect", screen.name);

        data.persistentObject.starsLevels[0] = 2;
        scene.levelSelect.clickNextPanel();
        scene.levelSelect.clickPrevPanel();
        Assert.Equal(0, data.currentPack);
        // Changing the stars and paging the panels back to pack 0 does not unlock the second
        // button. The buttons refresh only when the screen is opened again on the next line.
        Assert.False(buttons[1].isActive);
        scene.ui.changeScreen(ScreenName.LevelSelect);
        Assert.Equal(2, buttons[0].stars.Count(s => s.activeSelf));
        Assert.True(buttons[1].isActive);
        scene.levelSelect.clickLevel(buttons[1]);
        Assert.Equal("Garage", screen.name);
        Assert.Equal(1, data.currentLevel);
    }

    [Fact]
    public void GarageSellsCarsForDiamondsAndPlaysOnlyOwnedOnes()
    {
        enterGame(false);
        scene.ui.changeScreen(ScreenName.Garage);
        Garage garage = scene.garage;
        Assert.False(garage.leftButton.activeSelf);
        garage.clickRight();
        // Only the chosen car is shown. The second car costs 1 diamond.
        Assert.Equal(new[] {false, true, false}, garage.carsArray.Select(c => c.activeSelf));
        Assert.Equal("Buy for 1", garage.buyLabel.text);
        // Next does nothing on a car that is not owned, and Buy without diamonds opens the store
        // over the garage.
        garage.clickNext();
        garage.clickBuy();
        Assert.Equal("Garage", screen.name);
        Assert.True(scene.ui.storePanel.activeSelf);
        scene.ui.goBack();

        data.persistentObject.diamonds = 2;
        garage.clickBuy();
        Assert.Equal(1, data.persistentObject.diamonds);
        Assert.True(garage.playButton.activeSelf);
        garage.clickRight();
        // At the last car the right arrow hides. Play hides because this car cannot be bought
        // here.
        Assert.False(garage.rightButton.activeSelf);
        Assert.False(garage.playButton.activeSelf);
        // With the Web game type the last car becomes playable once the garage screen is opened
        // again.
        CustomUnitySingletonPersistent<GameManager>.Instance.gameType = GameManager.GameType.Web;
        scene.ui.changeScreen(ScreenName.Garage);
        Assert.True(garage.carsArray[2].activeSelf);
        garage.clickNext();
        Assert.Equal("Game", screen.name);
        Assert.Equal(2, data.currentCar);
    }

    [Fact]
    public void GameStartsTheLevelAndItsClockRunsOnlyInPlay()
    {
        enterGame(false);
        GameHud hud = scene.hud;
        // Before the start only the HUD panel is visible, the first level's map is shown and the
        // second level is switched off.
        Assert.Equal(new[] {"HudPanel"}, Enumerable.Range(0, hud.transform.childCount).Select(hud.transform.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Assert.True(scene.levels.levels[0].mapObject.activeSelf);
        Assert.False(scene.levels.levels[1].gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 0, 20), hud.currentLevel.currentSpot.transform.position);
        frames(10);
        // The clock stays at zero until startGame.
        Assert.Equal(0, hud.levelTime);

        hud.startGame();
        frames(10);
        scene.ui.goToPanel(scene.pausePanel);
        frames(10);
        // Ten frames of play count one second, and the ten paused frames add nothing.
        Assert.Equal(1, hud.levelTime, 3);
        scene.ui.goBack();
        frames(10);
        Assert.Equal(2, hud.levelTime, 3);
        Assert.Equal("0:59", hud.timeLabel.text);
        Assert.Equal(3, hud.starsObjects.Count(s => s.activeSelf));
        hud.levelTime = 25;
        frames(4);
        // At 25 seconds a star is gone; the threshold test below puts that step at 20.
        Assert.Equal(2, hud.starsObjects.Count(s => s.activeSelf));
    }

    [Fact]
    public void ParkingAfterTheCheckpointWinsAndSavesTheStars()
    {
        enterGame();
        GameHud hud = scene.hud;
        ParkingBar bar = hud.parkingBar;
        // Driving near the first spot makes the parking place the current spot.
        moveCar(0, 19);
        Assert.Equal(ParkingSpot.ParkingSpotType.ParkingPlace, hud.currentLevel.currentSpot.type);
        moveCar(10, 20);
        Assert.True(bar.gameObject.activeSelf);
        // Halfway across the spot the bar shows half progress but no countdown yet.
        Assert.Equal(0.5f, bar.progressBar.value, 3);
        Assert.False(bar.countDownObject.activeSelf);
        moveCar(20, 20);
        float time = hud.levelTime;
        frames(10);
        Assert.Equal("Wait for 2 seconds", bar.timerLabel.text);
        // While the car waits on the spot the level clock stands still.
        Assert.Equal(time, hud.levelTime);
        moveCar(15, 20);
        // Leaving the spot restarts the countdown from the top.
        Assert.Equal("Wait for 3 seconds", bar.timerLabel.text);
        moveCar(20, 20);
        frames(30);
        Assert.True(hud.completePanel.activeSelf);
        // The win saves three stars for the first level.
        Assert.Equal(3, data.persistentObject.starsLevels[0]);

        hud.restartClick();
        Assert.False(hud.completePanel.activeSelf);
        Assert.Equal(new Vector3(0, 0, 0), scene.car.transform.position);
        hud.levelTime = 30;
        hud.winGame();
        // A later win at 30 seconds would earn fewer stars, but the saved count stays at three, so
        // the best result is kept.
        Assert.Equal(3, data.persistentObject.starsLevels[0]);
        hud.clickContinueFromWin();
        Assert.Equal("Garage", screen.name);
        Assert.Equal(1, data.currentLevel);
        data.setNextLevel();
        // With only two levels, moving on from the last one keeps the current level.
        Assert.Equal(1, data.currentLevel);
        Assert.Contains("Interstitial ad 0 shown", log.ToString());
    }

    [Fact]
    public void CrashesTakeHeartsAndTimeOverEndsTheRun()
    {
        enterGame();
        GameHud hud = scene.hud;
        scene.car.gameObject.SendMessage("OnCollisionEnter");
        frames(4);
        // One hit takes one heart, shown after a few frames.
        Assert.Equal(new[] {true, true, false}, hud.heartObjects.Select(h => h.activeSelf));
        crash();
        Assert.Equal(0, hud.health);
        Assert.True(hud.hitContinuePanel.activeSelf);
        Assert.Equal("You crashed", scene.hitContinue.titleLabel.text);
        Transform buttons = scene.hitContinue.buttonsTable.transform;
        CustomUnitySingletonPersistent<GlobalAdManager>.Instance.hasVideoAds = false;
        frames(1);
        // Without video ads the ads button hides and the buttons table moves the others, so the
        // third child ends up at x 200.
        Assert.False(scene.hitContinue.adsButton.activeSelf);
        Assert.Equal(200, buttons.GetChild(2).localPosition.x);

        hud.restartClick();
        hud.startGame();
        // Just under a minute left, two frames push the clock past the limit, which shows the
        // time-over panel with the label clamped at zero.
        hud.levelTime = 59.95f;
        frames(2);
        Assert.Equal("Time over", scene.hitContinue.titleLabel.text);
        Assert.Equal("0:00", hud.timeLabel.text);
    }

    [Fact]
    public void ContinueResumesForADiamondOrAWatchedAdAndAbandonFails()
    {
        enterGame();
        GameHud hud = scene.hud;
        GlobalAdManager ads = CustomUnitySingletonPersistent<GlobalAdManager>.Instance;
        hud.levelTime = 14;
        crash();
        // Without a diamond the paid continue only opens the store.
        hud.clickContinueFor1();
        Assert.True(scene.ui.storePanel.activeSelf);
        scene.ui.goBack();
        data.persistentObject.diamonds = 1;
        hud.clickContinueFor1();
        Assert.Equal(0, data.persistentObject.diamonds);
        Assert.True(hud.hudPanel.activeSelf);
        Assert.False(hud.hitContinuePanel.activeSelf);
        // Continuing from 14 seconds leaves the clock at 4 and the hearts full. The stars stay at
        // two even though a run at that time would earn three.
        Assert.Equal(4, hud.levelTime);
        Assert.Equal(3, hud.heartObjects.Count(h => h.activeSelf));
        Assert.Equal(2, hud.finalStars);

        crash();
        ads.hasVideoAds = false;
        // The free continue needs a video ad; without one the continue panel stays.
        hud.clickContinueForFree();
        Assert.True(hud.hitContinuePanel.activeSelf);
        ads.hasVideoAds = true;
        hud.clickContinueForFree();
        Assert.True(hud.hudPanel.activeSelf);
        Assert.Equal(0, hud.levelTime);

        crash();
        hud.clickAbandonLevel();
        Assert.True(hud.failPanel.activeSelf);
        Assert.False(hud.hitContinuePanel.activeSelf);
        // Each of these choices writes its own analytics event to the console.
        foreach (string e in new[] {"HitContinueForDiamond", "ContinueForDiamond", "ContinueForFree", "Abandon"})
            Assert.Contains("Analytics: " + e, log.ToString());
    }

    [Fact]
    public void MinimapTurnsUnderTheCarAndHoldsTheSpotIconAtTheRim()
    {
        enterGame(false);
        MinimapPanel minimap = scene.minimap;
        scene.car.transform.eulerAngles = new Vector3(0, 90, 0);
        frames(1);
        // The map sprite turns with the car's heading. Only the icon of the current spot is shown.
        Assert.Equal(90, minimap.mapSprite.eulerAngles.z);
        Assert.True(minimap.icons[1].gameObject.activeSelf);
        Assert.False(minimap.icons[0].gameObject.activeSelf);
        Assert.Equal(40, minimap.icons[1].localPosition.x, 3);
        moveCar(0, -100);
        // Moving the car 100 away shifts the map sprite by 200, while the spot icon stops at 90
        // instead of following it.
        Assert.Equal(200, minimap.mapSprite.localPosition.x, 3);
        Assert.Equal(90, minimap.icons[1].localPosition.x, 3);
    }

    [Fact]
    public void DragsTurnTheLookCameraTheGarageCameraAndTheCar()
    {
        enterGame();
        Transform look = scene.cameras.touchLookCam.transform;
        press(scene.panCamera, 100, 50);
        // Horizontal drag turns the look camera around y, vertical drag tilts it around x. The
        // next frame turns it further, so the motion goes on after the release.
        Assert.Equal(2, look.eulerAngles.y, 3);
        Assert.Equal(-1, look.eulerAngles.x, 3);
        frames(1);
        Assert.True(look.eulerAngles.y > 2);

        scene.ui.changeScreen(ScreenName.Garage);
        Transform camera = scene.rotateCamera.cam.transform;
        Transform car = scene.rotateCar.carTransform;
        frames(1);
        float turned = camera.eulerAngles.y;
        float carTurned = car.localEulerAngles.y;
        press(scene.rotateCamera, 100, 0);
        // The garage camera turns by a fixed amount per drag and keeps turning in the next frame.
        Assert.Equal(turned + 8, camera.eulerAngles.y, 3);
        frames(1);
        Assert.True(camera.eulerAngles.y > turned + 8.1f);
        press(scene.rotateCar, 100, 0);
        frames(1);
        // Mathf.Repeat wraps the expected angle into 0 to 360, the range eulerAngles reports.
        Assert.Equal(Mathf.Repeat(carTurned - 0.6f * 3 - 10 - 96 * 0.03f, 360), car.localEulerAngles.y, 3);
    }

    [Fact]
    public void MoreGamesOpensTheStoreOfTheBillingPlatform()
    {
        MoreGamesButtonPlatform button = GameScene.add<MoreGamesButtonPlatform>("MoreGames", null);
        Unibiller.BillingPlatform = BillingPlatform.AmazonAppstore;
        button.gameObject.SendMessage("OnClick");
        Assert.Contains("Open URL: " + button.AmazonUrl, log.ToString());
        Assert.Contains("Analytics: ClickMoreGamesButtonPlatform / AmazonAppstore", log.ToString());
        // When the component is disabled, a click opens no store URL.
        button.enabled = false;
        Unibiller.BillingPlatform = BillingPlatform.GooglePlay;
        button.gameObject.SendMessage("OnClick");
        Assert.DoesNotContain(button.GooglePlayUrl, log.ToString());
    }

    [Fact]
    public void NextCarShowsTheNextCarAndGoesToTheCity()
    {
        NextCar nextCar = GameScene.add<NextCar>("NextCar", null);
        nextCar.cars = new[] {GameScene.make("Car0"), GameScene.make("Car1")};
        frames(1);
        Assert.False(nextCar.cars[1].activeSelf);
        for (int i = 0; i < 2; i++)
        {
            // A click near the bottom centre switches between the two cars. After two clicks the
            // first car is showing again.
            GUI.click = new Vector2(Screen.width / 2, Screen.height - 50);
            frames(1);
            Assert.Equal(i == 0, nextCar.cars[1].activeSelf);
        }
        Assert.True(nextCar.cars[0].activeSelf);
        // A click at this spot loads the city scene.
        GUI.click = new Vector2(150, 90);
        frames(1);
        Assert.Equal("MafiaCity", Application.loadedLevelName);
    }

    [Fact]
    public void StoreItemButtonShowsItsPricesAndKeepsEmptyOnes()
    {
        ItemButtonStore item = GameScene.add<ItemButtonStore>("Item", null);
        item.currencyLabel = GameScene.add<UILabel>("Currency", null);
        item.localPriceLabel = GameScene.add<UILabel>("Price", null);
        item.setButton(1, "USD", "0.99");
        // An empty currency with a null price leaves the labels set by the previous call.
        item.setButton(2, "", null);
        Assert.Equal("USD", item.currencyLabel.text);
        Assert.Equal("0.99", item.localPriceLabel.text);
    }

    [Fact]
    public void PackButtonShowsOneSkinNamedByItsIndex()
    {
        // Created inactive so the arrays are filled in before the component is enabled.
        GameObject o = GameScene.make("Pack", null, false);
        PackButton pack = o.AddComponent<PackButton>();
        pack.skins = new[] {GameScene.make("Skin0"), GameScene.make("Skin1")};
        pack.sprites = new[] {pack.skins[0].AddComponent<UISprite>(), null};
        pack.prefix = new[] {"pack", "locked"};
        o.SetActive(true);
        pack.setInstance(0, 3);
        // The sprite name is the prefix at the index followed by the number.
        Assert.Equal("pack3", pack.sprites[0].spriteName);
        // Index 1 has no sprite, so this call only switches which skin is shown.
        pack.setInstance(1, 4);
        Assert.Equal(new[] {false, true}, pack.skins.Select(s => s.activeSelf));
    }

    [Fact]
    public void SetAlphaSetsTheAlphaAndReplaysTheTweenOnEnable()
    {
        // Enabling the object applies the alpha. The tween replays only when onEnable is set.
        GameObject o = GameScene.tweened("Widget", null, false);
        UIWidget widget = o.AddComponent<UIWidget>();
        SetAlpha setAlpha = o.AddComponent<SetAlpha>();
        setAlpha.alpha = 0.5f;
        o.SetActive(true);
        Assert.Equal(0.5f, widget.alpha);
        Assert.False(o.GetComponent<UITweener>().isPlaying);
        setAlpha.onEnable = true;
        widget.alpha = 1;
        o.SetActive(false);
        o.SetActive(true);
        Assert.Equal(0.5f, widget.alpha);
        Assert.True(o.GetComponent<UITweener>().isPlaying);
    }

    [Fact]
    public void PurchaseFailedCancelRemovesThePopup()
    {
        // Cancel removes the popup from the scene.
        GameScene.add<PurchaseFailed>("PurchaseFailed", null).clickCancel();
        Assert.Null(UnityEngine.Object.FindObjectOfType<PurchaseFailed>());
    }

    [Fact]
    public void StarsFollowTheThresholdsAndATimeOverContinueRestartsTheClock()
    {
        enterGame();
        GameHud hud = scene.hud;
        // 19 seconds still earns three stars, 20 drops to two and 40 to one.
        foreach (var (time, stars) in new[] {(19f, 3), (20f, 2), (40f, 1)})
        {
            hud.levelTime = time;
            Assert.Equal(stars, hud.finalStars);
        }
        // Reaching 60 seconds ends the run. The first continue has no diamond, and the second,
        // with one, restarts the clock at zero and leaves two stars.
        hud.levelTime = 60;
        frames(1);
        hud.clickContinueFor1();
        data.persistentObject.diamonds = 1;
        hud.clickContinueFor1();
        Assert.Equal(0, hud.levelTime);
        Assert.Equal(2, hud.finalStars);
    }
}
