using DebugUtils;
using GTime;
using Logic;
using Logic.Activators;
using Logic.Activators.Crossroads;
using Logic.Activators.MainHub;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("MainMenu", MainMenuScene);
        SceneManager.Register("MainScene", MainScene);
    }

    private static void MainMenuScene()
    {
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
        Make("ClockMarker", 0, 2, clock).AddComponent<FloatingMarker>();
        var door = Button("Door", 0, -6);
        var doorway = door.AddComponent<ChangeLevelActivator>();
        doorway.newScene = "Cottage";
        doorway.exitPoint = "CottageEntrance";
        door.SetActive(false);
        var hub = Make("MainHub", 0, 0).AddComponent<MainHubController>();
        hub.door = door;
        hub.clock = clock;
        Make("DebugButtons", 0, 0).AddComponent<DebugButtons>();
    }

    private static void Walkable()
    {
        var player = Make("Player", 0, 0).AddComponent<PlayerController>();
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
        var button = Make(name, x, y);
        button.AddComponent<ActivatorButton>();
        button.AddComponent<BoxCollider2D>();
        Make("MountPoint", 0, 1, button);
        return button;
    }

    private static void Block(string name, float x, float y, float width, float height)
    {
        var tile = Make(name, x, y).AddComponent<BlockingTile>();
        tile.obstacleCollider = tile.gameObject.AddComponent<BoxCollider2D>();
        tile.obstacleCollider.size = new Vector3(width, height, 0);
    }
}
