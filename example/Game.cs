/*
 * Drives the game headlessly from text commands. Start registers the scene builders, clears engine
 * state and queues the main menu. Run turns a command of one or two words into simulated frames of
 * FrameLength seconds: a key held meanwhile, a method called by reflection, or nothing. The look
 * command lists the live objects. Every accepted command answers with Status, a one-line summary
 * read from the live objects after its frames have run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GTime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Seconds per simulated frame, so 50 frames make one second of game time.
    /// </summary>
    public const float FrameLength = 0.02f;

    private const string Usage = "usage: w|a|s|d|space [SECONDS] | wait SECONDS | click METHOD | look";

    private static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        ["w"] = KeyCode.W,
        ["a"] = KeyCode.A,
        ["s"] = KeyCode.S,
        ["d"] = KeyCode.D,
        ["space"] = KeyCode.Space
    };

    public static void Start()
    {
        Scenes.Register();
        SceneManager.Reset();
        SceneManager.LoadSceneAsync("MainMenu");
        // Scenes load only at the end of a frame, so this frame with no elapsed time builds
        // MainMenu before the first command.
        SceneManager.RunFrame(0f);
    }

    public static string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var argument = words.Length == 2 ? words[1] : null;
        if (words.Length == 0 || words.Length > 2)
        {
            return Usage;
        }

        // A key with no seconds is held for 0.3 seconds. If the seconds don't parse or are
        // negative, no later branch matches and Usage is returned.
        if (Keys.TryGetValue(words[0], out var key) && TrySeconds(argument ?? "0.3", out var seconds))
        {
            Input.Hold(key);
            Wait(seconds);
            // Hold with no keys releases everything, so no key stays held between commands.
            Input.Hold();
        }
        else if (words[0] == "wait" && TrySeconds(argument, out seconds))
        {
            Wait(seconds);
        }
        else if (words[0] == "click" && Click(argument))
        {
            SceneManager.RunFrame(FrameLength);
        }
        else if (words[0] == "look" && argument == null)
        {
            return Look() + Status();
        }
        else
        {
            return Usage;
        }

        return Status();
    }

    public static string Status()
    {
        var status = new StringBuilder(SceneManager.activeScene);
        var player = Object.FindObjectOfType<PlayerController>();
        if (player)
        {
            status.Append($" | player {player.transform.position} | {GameTimeController.GetCurrentGameTime}");
        }

        var display = Object.FindObjectOfType<TextDisplayController>();
        if (display)
        {
            status.Append(" | letters ");
            // Each shown letter adds the last character of its object's name and each hidden one
            // adds '-'. With the names set in Scenes, showing only L and S gives L-S-.
            foreach (var letter in new[] { display.LetterL, display.LetterO, display.LetterS, display.LetterT })
            {
                status.Append(letter.gameObject.activeSelf ? letter.name.Last() : '-');
            }

            if (display.text.gameObject.activeSelf)
            {
                status.Append($" | \"{display.text.text}\"");
            }
        }

        return status.ToString();
    }

    private static bool TrySeconds(string text, out float seconds)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0;
    }

    private static void Wait(float seconds)
    {
        // Whole frames only: 0.3 seconds runs about 15 frames, or one more if float rounding
        // leaves elapsed just under 0.3. Zero seconds runs none.
        for (var elapsed = 0f; elapsed < seconds; elapsed += FrameLength)
        {
            SceneManager.RunFrame(FrameLength);
        }
    }

    private static bool Click(string method)
    {
        // Takes the first active behaviour whose type has a public parameterless method of that
        // name, inherited ones included. A missing name becomes empty text, which matches no
        // method, so click alone returns Usage.
        var button = Object.FindObjectsOfType<MonoBehaviour>()
            .FirstOrDefault(behaviour => behaviour.GetType().GetMethod(method ?? "", Type.EmptyTypes) != null);
        button?.GetType().GetMethod(method, Type.EmptyTypes).Invoke(button, null);
        return button != null;
    }

    private static string Look()
    {
        var look = new StringBuilder();
        foreach (var go in Object.FindObjectsOfType<GameObject>())
        {
            look.Append($"{go.name} {go.transform.position}");
            var rotation = go.transform.rotation.eulerAngles;
            if (rotation != Vector3.zero)
            {
                look.Append($" rotation {rotation}");
            }

            if (go.GetComponent<Text>() is Text text)
            {
                look.Append($" text \"{text.text}\"");
            }

            if (go.GetComponent<Renderer>() is Renderer renderer)
            {
                look.Append($" alpha {renderer.material.color.a:F2}");
            }

            if (go.GetComponent<AudioSource>() is AudioSource sound)
            {
                look.Append(sound.isPlaying ? " playing" : " silent");
            }

            look.AppendLine();
        }

        return look.ToString();
    }
}
