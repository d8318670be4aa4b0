/*
 * Shared helpers that start the game from a clean state, load scenes, feed command strings to
 * Game.Run and read positions, playing sounds and the current game time.
 */
using GTime;
using Logic.Activators;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Play
{
    public static void NewGame()
    {
        // State is reset before starting, and the clock is pinned to 00:00 so every test begins at
        // midnight.
        GameState.ResetState();
        Game.Start();
        Game.Run("click NewGame");
        Object.FindObjectOfType<GameTimeController>().SetGameTime(GameTime.From(0, 0));
    }

    public static void Load(string scene)
    {
        NewGame();
        SceneManager.LoadSceneAsync(scene);
        // The short wait gives the async scene load time to finish before the test continues.
        Game.Run("wait 0.02");
    }

    public static string Run(params string[] commands)
    {
        // Only the last command's status is returned; with no commands the result is empty.
        var status = "";
        foreach (var command in commands)
        {
            status = Game.Run(command);
        }

        return status;
    }

    public static Vector3 Position(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    public static bool Playing(string sound)
    {
        return GameObject.Find(sound + "Source").GetComponent<AudioSource>().isPlaying;
    }

    public static GameTime Now => GameTimeController.GetCurrentGameTime;
}
