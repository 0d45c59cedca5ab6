// The start: plays the splash, then a level through the game's screens, as a player would, printing what the game shows.
using System;
using System.Linq;
using UnityEngine;

GameScene.managers();
GameScene.preloader();
int frames = 0;
while (Application.loadedLevelName != "GameScene")
{
    Engine.Frame(GameScene.FRAME);
    frames++;
}
Console.WriteLine($"Splash played for {frames} frames, then {Application.loadedLevelName} loaded");

GameScene scene = new GameScene();
DataManager data = CustomUnitySingletonPersistent<DataManager>.Instance;
Engine.Frame(GameScene.FRAME);
void screen(string step) => Console.WriteLine($"{step} -> screen {scene.ui.screens.First(s => s.activeSelf).name}");
void buttons()
{
    foreach (LevelButton b in scene.levelButtons)
        Console.WriteLine($"  level {b.label.text}: {(b.isActive ? "open" : "locked")}, {b.stars.Count(s => s.activeSelf && b.isActive)} stars");
}
void garage() => Console.WriteLine($"  car {data.currentCar}: {(scene.garage.buyButton.activeSelf ? scene.garage.buyLabel.text : "owned")}, play {(scene.garage.playButton.activeSelf ? "shown" : "hidden")}");

screen("Start");
buttons();
scene.levelSelect.clickLevel(scene.levelButtons[1]);
screen("Click locked level 2");
scene.levelSelect.clickLevel(scene.levelButtons[0]);
screen("Click level 1");
garage();
scene.garage.clickRight();
garage();
scene.garage.clickBuy();
Console.WriteLine($"Buy with {data.persistentObject.diamonds} diamonds -> store panel {(scene.ui.storePanel.activeSelf ? "open" : "closed")}");
scene.ui.goBack();
Console.WriteLine($"Close the store -> store panel {(scene.ui.storePanel.activeSelf ? "open" : "closed")}");
scene.garage.clickNext();
screen("Play with car 1");
scene.garage.clickLeft();
garage();
scene.garage.clickNext();
screen("Play with car 0");

for (int i = 0; i < 5; i++) Engine.Frame(GameScene.FRAME);
Console.WriteLine($"Before start: time {scene.hud.timeLabel.text}, hearts {scene.hud.heartObjects.Count(h => h.activeSelf)}");
scene.hud.startGame();
Transform car = scene.car.transform;
foreach (ParkingSpot spot in scene.levels.currentLevel.spots)
{
    Console.WriteLine($"Drive to the {spot.type}");
    Vector3 way = spot.transform.position - car.position;
    for (float left = new Vector2(way.x, way.z).magnitude; left > 0; left -= 2)
    {
        car.position = car.position + way * (Math.Min(2, left) / new Vector2(way.x, way.z).magnitude);
        Engine.Frame(GameScene.FRAME);
        ParkingBar bar = scene.hud.parkingBar;
        Console.WriteLine($"  car {car.position}, time {scene.hud.timeLabel.text}, stars {scene.hud.starsObjects.Count(s => s.activeSelf)}"
            + (bar.gameObject.activeSelf ? $", parking bar {bar.progressBar.value:0.00}" : ""));
    }
}
for (string shown = null; !scene.hud.completePanel.activeSelf; Engine.Frame(GameScene.FRAME))
{
    if (scene.hud.parkingBar.timerLabel.text == shown) continue;
    shown = scene.hud.parkingBar.timerLabel.text;
    Console.WriteLine($"  {shown}, time {scene.hud.timeLabel.text}");
}
Console.WriteLine($"Parked -> complete panel shown, {scene.hud.finalStars} stars, saved stars {string.Join(", ", data.persistentObject.starsLevels)}");
scene.hud.clickContinueFromWin();
screen("Continue");
Console.WriteLine($"  current level {data.currentLevel + 1}");
garage();
