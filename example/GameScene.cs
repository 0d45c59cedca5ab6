// The engine's part: builds the scenes as the engine would load them, each object with the fields that its scene sets.
using UnityEngine;

public class GameScene
{
    public const float FRAME = 0.1f;

    public UserInterface ui;
    public LevelSelect levelSelect;
    public LevelButton[] levelButtons = new LevelButton[2];
    public MoreGamesButtonPlatform moreGames;
    public Garage garage;
    public RotateCarButton rotateCar;
    public RotateCameraButton rotateCamera;
    public GameHud hud;
    public GameObject pausePanel;
    public HitContinuePanel hitContinue;
    public MinimapPanel minimap;
    public PanButtonCamera panCamera;
    public PlayerCar car;
    public LevelContainer levels;
    public CameraManager cameras;

    public static GameObject make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    public static T add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return make(name, parent, active).AddComponent<T>();
    }

    public static GameObject tweened(string name, GameObject parent, bool active = true)
    {
        GameObject o = make(name, parent, active);
        o.AddComponent<UITweener>().duration = 0.3f;
        return o;
    }

    public static void managers()
    {
        GameObject o = make("Managers", null, false);
        o.AddComponent<DataManager>();
        o.AddComponent<GameManager>();
        o.AddComponent<TransitionManager>();
        o.AddComponent<GlobalAdManager>();
        o.AddComponent<AnalyticsManager>();
        o.SetActive(true);
    }

    // The Preloader scene, with managers(): the splash, whose end loads "GameScene".
    public static Preloader preloader()
    {
        GameObject root = make("Preloader", null, false);
        GameObject animation = tweened("Animation", root);
        animation.AddComponent<UISprite>();
        animation.AddComponent<FramesAnimation>().frames = new[] {"splash0", "splash1", "splash2", "splash3", "splash4"};
        Preloader preloader = root.AddComponent<Preloader>();
        preloader.animationObject = animation;
        root.SetActive(true);
        return preloader;
    }

    // The game scene: the three screens, the store, the game container with the car, the levels and the cameras.
    public GameScene()
    {
        GameObject root = make("UI Root", null, false);
        ui = root.AddComponent<UserInterface>();
        ui.storePanel = make("StorePanel", root, false);
        ui.screens = new[] {buildLevelSelect(root), buildGarage(root), buildGame(root)};
        root.SetActive(true);
    }

    private GameObject buildLevelSelect(GameObject root)
    {
        GameObject screen = make("LevelSelect", root, false);
        GameObject table = tweened("Levels", screen);
        for (int i = 0; i < levelButtons.Length; i++)
        {
            LevelButton button = levelButtons[i] = add<LevelButton>("Level" + i, table);
            button.activeObject = make("Active", button.gameObject);
            button.inactiveObject = make("Locked", button.gameObject);
            button.label = add<UILabel>("Label", button.gameObject);
            button.stars = new[] {make("Star0", button.gameObject), make("Star1", button.gameObject), make("Star2", button.gameObject)};
        }
        levelSelect = screen.AddComponent<LevelSelect>();
        levelSelect.levels = table.AddComponent<DynamicTable>();
        levelSelect.levelsTween = table;
        moreGames = add<MoreGamesButtonPlatform>("MoreGames", screen);
        return screen;
    }

    private GameObject buildGarage(GameObject root)
    {
        GameObject screen = make("Garage", root, false);
        GameObject garageObject = make("GarageObject", null, false);
        GameObject platform = make("Platform", garageObject);
        RotateCamera camera = add<RotateCamera>("GarageCamera", garageObject);
        camera.target = platform.transform;
        GameObject menu = make("MenuPanel", screen, false);
        garage = screen.AddComponent<Garage>();
        garage.menuPanel = menu;
        garage.garageObject = garageObject;
        garage.carsArray = new[] {make("Car0", platform), make("Car1", platform), make("Car2", platform)};
        garage.buyButton = make("Buy", menu);
        garage.buyLabel = add<UILabel>("BuyLabel", garage.buyButton);
        garage.playButton = make("Play", menu);
        garage.leftButton = make("Left", menu);
        garage.rightButton = make("Right", menu);
        rotateCar = add<RotateCarButton>("RotateCar", menu);
        rotateCar.carTransform = platform.transform;
        rotateCamera = add<RotateCameraButton>("RotateCamera", menu);
        rotateCamera.cam = camera;
        return screen;
    }

    private GameObject buildGame(GameObject root)
    {
        GameObject screen = make("Game", root, false);
        hud = screen.AddComponent<GameHud>();
        GameObject hudPanel = hud.hudPanel = make("HudPanel", screen);
        hud.timeLabel = add<UILabel>("Time", hudPanel);
        hud.starsObjects = new[] {tweened("Star0", hudPanel), tweened("Star1", hudPanel), tweened("Star2", hudPanel)};
        hud.heartObjects = new[] {tweened("Heart0", hudPanel), tweened("Heart1", hudPanel), tweened("Heart2", hudPanel)};
        GameObject bar = tweened("ParkingBar", hudPanel);
        hud.parkingBar = bar.AddComponent<ParkingBar>();
        hud.parkingBar.progressBar = add<UIProgressBar>("Progress", bar);
        hud.parkingBar.countDownObject = tweened("CountDown", bar);
        hud.parkingBar.timerLabel = add<UILabel>("Timer", hud.parkingBar.countDownObject);
        GameObject map = make("Minimap", hudPanel);
        map.AddComponent<UIWidget>().localSize = new Vector2(200, 200);
        minimap = map.AddComponent<MinimapPanel>();
        minimap.ratioPan = 2;
        minimap.mapSprite = make("Map", map).transform;
        minimap.borderSprite = make("Border", map).transform;
        minimap.icons = new[] {make("ParkingIcon", map).transform, make("CheckPointIcon", map).transform};
        panCamera = add<PanButtonCamera>("PanCamera", hudPanel);

        hud.tutorialPanel = make("TutorialPanel", screen);
        GameObject panel = hud.hitContinuePanel = make("HitContinuePanel", screen);
        hitContinue = panel.AddComponent<HitContinuePanel>();
        hitContinue.titleLabel = add<UILabel>("Title", panel);
        GameObject buttons = make("Buttons", panel);
        hitContinue.buttonsTable = buttons.AddComponent<CustomTable>();
        make("ContinueFor1", buttons);
        hitContinue.adsButton = make("ContinueForFree", buttons);
        make("Abandon", buttons);
        hud.failPanel = tweened("FailPanel", screen);
        hud.completePanel = tweened("CompletePanel", screen);
        pausePanel = add<PausePanel>("PausePanel", screen).gameObject;

        GameObject container = hud.gameContainer = make("GameContainer", null, false);
        car = add<PlayerCar>("PlayerCar", container);
        cameras = add<CameraManager>("Cameras", container);
        cameras.touchLookCam = add<TouchLookCam>("LookCamera", car.gameObject);
        levels = add<LevelContainer>("Levels", container);
        levels.levels = new[] {buildLevel(container, 0), buildLevel(container, 1)};
        return screen;
    }

    // A level: its map, a start, a checkpoint 20 ahead and the parking place 20 to the side of it.
    private LevelClass buildLevel(GameObject container, int index)
    {
        LevelClass level = add<LevelClass>("Level" + index, levels.gameObject);
        level.mapObject = make("Map" + index, container);
        level.timeLevel = new float[] {20, 40, 60};
        level.startPoint = make("Start", level.gameObject).transform;
        ParkingSpot checkPoint = add<ParkingSpot>("CheckPoint", level.gameObject);
        checkPoint.transform.localPosition = new Vector3(0, 0, 20);
        ParkingSpot parkingPlace = add<ParkingSpot>("ParkingPlace", level.gameObject);
        parkingPlace.type = ParkingSpot.ParkingSpotType.ParkingPlace;
        parkingPlace.transform.localPosition = new Vector3(index == 0 ? 20 : -20, 0, 20);
        level.spots = new[] {checkPoint, parkingPlace};
        return level;
    }
}
