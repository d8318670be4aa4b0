/*
 * Builds each scene from code: Register maps scene names to builder methods, which SceneManager
 * calls when that scene loads. Each builder creates objects through Make and through small helpers
 * for buttons, walkable floors, obstacle blocks and level exits, then fills the fields the
 * controllers read. Every scene except MainMenu starts with Walkable, which adds the player,
 * camera, game time, clock and the text display with its four hidden letters. Exits and spawn
 * points are paired by name: a ChangeLevel call names the target scene and an object in it.
 */
using System.Collections.Generic;
using DebugUtils;
using GTime;
using Logic;
using Logic.Activators;
using Logic.Activators.ChestArea;
using Logic.Activators.Cottage;
using Logic.Activators.Crossroads;
using Logic.Activators.Forest;
using Logic.Activators.Lake;
using Logic.Activators.MainHub;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Load indexes this table directly, so loading a name not registered here throws
        // KeyNotFoundException.
        SceneManager.Register("MainMenu", MainMenuScene);
        SceneManager.Register("MainScene", MainScene);
        SceneManager.Register("Forest", Forest);
        SceneManager.Register("ForestFinished", ForestFinished);
        SceneManager.Register("Lake", Lake);
        SceneManager.Register("ChestArea", ChestArea);
        SceneManager.Register("Cottage", Cottage);
    }

    private static void MainMenuScene()
    {
        // The menu has no player, so Game.Status reports only the scene name here. Each sound gets
        // its own child object holding an AudioSource.
        var sound = Make("MainSoundController", 0, 0);
        var controller = sound.AddComponent<MainSoundController>();
        controller.steps = Sound("Steps", sound);
        controller.click = Sound("Click", sound);
        controller.ticToc = Sound("TicToc", sound);
        controller.giggle = Sound("Giggle", sound);
        controller.telephone = Sound("Telephone", sound);
        controller.soundtrack = Sound("Soundtrack", sound);
        Make("SceneLoader", 0, 0).AddComponent<SceneLoaderController>();
        Make("MainMenu", 0, 0).AddComponent<MainMenu>();
    }

    private static void MainScene()
    {
        Walkable();
        var sun = Make("Sun", 0, 0);
        sun.AddComponent<SunPosition>().sunObject = Make("SunLight", 0, 0, sun).AddComponent<Light>();
        Button("Sign", 0, 4).AddComponent<DisplayTextActivator>().text = "Four letters are hidden here. Time shows the way.";
        Block("Rock", -2, 0, 1, 1);
        Button("CrossroadsChest", -6, 0).AddComponent<CrossroadsChestActivator>();
        var clock = Button("Clock", 6, 0);
        clock.AddComponent<Clock>();
        // Parented to the clock, so the local offset (0, 2) puts the marker at (6, 2), two units
        // above the clock.
        Make("ClockMarker", 0, 2, clock).AddComponent<FloatingMarker>();
        // Hidden while building, so Load skips Awake and OnEnable on its behaviours. They run only
        // when something later calls SetActive(true) on the door.
        var door = Button("Door", 0, -6);
        ChangeLevel(door, "Cottage", "CottageEntrance");
        door.SetActive(false);
        // Spawn points for arrivals: each name matches the exitPoint that the ToMainScene exit of
        // another scene passes back, such as ExitFromCottage.
        Make("ExitFromCottage", 0, -3);
        var hub = Make("MainHub", 0, 0).AddComponent<MainHubController>();
        hub.door = door;
        hub.clock = clock;
        Make("DebugButtons", 0, 0).AddComponent<DebugButtons>();
        // ToForest sits at (10, 0) with a default 1 by 1 collider covering x 9.5 to 10.5. Its
        // spawn point ExitFromForest at (9, 0) therefore lies just outside it.
        ChangeLevel(Floor("ToForest", 10, 0), "Forest", "ForestEntrance");
        Make("ExitFromForest", 9, 0);
        ChangeLevel(Floor("ToLake", 0, 10), "Lake", "LakeEntrance");
        Make("ExitFromLake", 0, 9);
        ChangeLevel(Floor("ToChestArea", -10, 0), "ChestArea", "ChestAreaEntrance");
        Make("ExitFromChestArea", -9, 0);
    }

    private static void Forest()
    {
        Walkable();
        Make("ForestEntrance", 0, 0);
        var forest = Make("ForestLocation", 0, 0).AddComponent<ForestLocationController>();
        forest.lights = new List<Light>();
        // Exit numbers follow this order, 0 North to 3 West, and lights are added in the same
        // order, so lights[n] belongs to exit n. Each light sits 1.5 times as far out, e.g. the
        // North exit at (0, 2) and its light at (0, 3).
        var sides = new[] { ("North", 0, 2), ("East", 2, 0), ("South", 0, -2), ("West", -2, 0) };
        for (var exitNumber = 0; exitNumber < sides.Length; exitNumber++)
        {
            var (side, x, y) = sides[exitNumber];
            Floor(side + "Exit", x, y).AddComponent<ForestExit>().exitNumber = exitNumber;
            forest.lights.Add(Make(side + "Light", x * 1.5f, y * 1.5f).AddComponent<Light>());
        }

        ChangeLevel(Floor("ToMainScene", 1, 1), "MainScene", "ExitFromForest");
    }

    private static void ForestFinished()
    {
        Walkable();
        Make("ExitFromForest", 0, 0);
        Button("ForestChest", 0, 3).AddComponent<ForestChestActivator>();
        ChangeLevel(Floor("ToMainScene", 0, -2), "MainScene", "ExitFromForest");
    }

    private static void Lake()
    {
        Walkable();
        Make("LakeEntrance", 0, 0);
        var lake = Make("LakeLocation", 0, 0).AddComponent<LakeLocationController>();
        lake.invisibleBridge = Make("Bridge", 0, 3);
        lake.invisibleBridge.AddComponent<Renderer>();
        // The bridge block covers x -0.5 to 0.5 and y 1.5 to 4.5. The two water blocks, each 100
        // wide and centred at x ±50.5, cover x -100.5 to -0.5 and 0.5 to 100.5, leaving only the
        // bridge strip between them.
        lake.bridgeCollisions = Block("BridgeCollisions", 0, 3, 1, 3);
        Block("WaterWest", -50.5f, 3, 100, 3);
        Block("WaterEast", 50.5f, 3, 100, 3);
        Button("LakeChest", 0, 7).AddComponent<LakeChestActivator>();
        ChangeLevel(Floor("ToMainScene", 0, -2), "MainScene", "ExitFromLake");
    }

    private static void ChestArea()
    {
        Walkable();
        Make("ChestAreaEntrance", 0, 0);
        var area = Make("ChestLocation", 0, 0).AddComponent<ChestLocationController>();
        // The chest button and both pressure plates carry ChestAreaActivator; the chest's end
        // location is six units to its right.
        area.chest = Button("ChestActivator", 0, 4);
        area.chest.AddComponent<ChestAreaActivator>();
        area.chestEndLocation = Make("ChestEndLocation", 6, 4).transform;
        Floor("FirstPressurePlate", -3, 0).AddComponent<ChestAreaActivator>();
        Floor("SecondPressurePlate", 3, 0).AddComponent<ChestAreaActivator>();
        ChangeLevel(Floor("ToMainScene", 0, -2), "MainScene", "ExitFromChestArea");
    }

    private static void Cottage()
    {
        Walkable();
        Make("CottageEntrance", 0, 0);
        Button("Telephone", 0, 3).AddComponent<CottageTelephoneActivator>();
        ChangeLevel(Floor("ToMainScene", 0, -2), "MainScene", "ExitFromCottage");
    }

    private static void Walkable()
    {
        var player = Make("Player", 0, 0).AddComponent<PlayerController>();
        // A child of the player, so it moves with it; it starts hidden.
        player.activateButton = Make("ActivateButton", 0, 0, player.gameObject).transform;
        player.activateButton.gameObject.SetActive(false);
        Make("Camera", 0, 0).AddComponent<CameraController>().transform.position = new Vector3(0, 0, -100);
        Make("SceneLoader", 0, 0).AddComponent<SceneLoaderController>();
        Make("GameTime", 0, 0).AddComponent<GameTimeController>();
        var display = Make("TextDisplay", 0, 0).AddComponent<TextDisplayController>();
        display.text = Make("Text", 0, 0, display.gameObject).AddComponent<Text>();
        display.text.gameObject.SetActive(false);
        display.LetterL = Letter("LetterL", display);
        display.LetterO = Letter("LetterO", display);
        display.LetterS = Letter("LetterS", display);
        display.LetterT = Letter("LetterT", display);
        var clock = Make("GameClock", 0, 0);
        clock.AddComponent<GameClock>().clockText = clock.AddComponent<Text>();
    }

    private static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var go = new GameObject(name);
        // The parent is set before localPosition so that x and y become an offset from it. Setting
        // the parent afterwards would keep the world position and turn the offset into a world
        // coordinate.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static RandomSoundController Sound(string name, GameObject parent)
    {
        var sound = Make(name, 0, 0, parent).AddComponent<RandomSoundController>();
        sound.volume = 1f;
        Make(name + "Source", 0, 0, sound.gameObject).AddComponent<AudioSource>();
        return sound;
    }

    private static Image Letter(string name, Component display)
    {
        var letter = Make(name, 0, 0, display.gameObject);
        letter.SetActive(false);
        return letter.AddComponent<Image>();
    }

    private static GameObject Button(string name, float x, float y)
    {
        // Buttons get a default 1 by 1 collider and a MountPoint child one unit above, e.g. the
        // sign at (0, 4) has its MountPoint at (0, 5).
        var button = Make(name, x, y);
        button.AddComponent<ActivatorButton>();
        button.AddComponent<BoxCollider2D>();
        Make("MountPoint", 0, 1, button);
        return button;
    }

    private static GameObject Floor(string name, float x, float y)
    {
        var floor = Make(name, x, y);
        floor.AddComponent<ActivatorFloor>();
        floor.AddComponent<BoxCollider2D>();
        return floor;
    }

    private static void ChangeLevel(GameObject exit, string scene, string exitPoint)
    {
        // Adds the exit to an object already made by Floor or Button; exitPoint names an object in
        // the target scene.
        var level = exit.AddComponent<ChangeLevelActivator>();
        level.newScene = scene;
        level.exitPoint = exitPoint;
    }

    private static GameObject Block(string name, float x, float y, float width, float height)
    {
        // The collider is centred on (x, y), so width and height extend half each way. The z of
        // the size plays no part in the 2D distance check.
        var tile = Make(name, x, y).AddComponent<BlockingTile>();
        tile.obstacleCollider = tile.gameObject.AddComponent<BoxCollider2D>();
        tile.obstacleCollider.size = new Vector3(width, height, 0);
        return tile.gameObject;
    }
}
