using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the scene builders, starts in "Menu" and runs commands.
/// </summary>
public class Host
{
    public bool HasQuit { get; private set; }

    public Host(int? seed = null)
    {
        Engine.Reset();
        if (seed.HasValue)
        {
            UnityEngine.Random.InitState(seed.Value);
        }
        Engine.scenes["Menu"] = Scenes.Menu;
        Engine.scenes["CharacterSelection"] = Scenes.CharacterSelection;
        Engine.scenes["Game"] = Scenes.Game;
        Application.quitting += () => HasQuit = true;
        SceneManager.LoadScene("Menu");
        // The first frame loads the scene, the second starts it.
        Engine.Step();
        Engine.Step();
    }

    /// <summary>Runs one command: frames N, hold KEY[+KEY] N, press KEY, click NAME or status.</summary>
    public void Execute(string line, TextWriter output)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "frames" when words.Length == 2:
                Frames(int.Parse(words[1]));
                break;
            case "hold" when words.Length == 3:
                Hold(words[1], int.Parse(words[2]));
                break;
            case "press" when words.Length == 2:
                Hold(words[1], 1);
                break;
            case "click" when words.Length == 2:
                Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == words[1]);
                if (button == null)
                {
                    output.WriteLine("no button " + words[1]);
                    return;
                }
                button.Click();
                Frames(1);
                break;
            case "status":
                Status.Print(output);
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
    }

    private void Frames(int count)
    {
        for (int i = 0; i < count && !HasQuit; i++)
        {
            Engine.Step();
        }
    }

    private void Hold(string keys, int count)
    {
        var codes = keys.Split('+').Select(Enum.Parse<KeyCode>).ToList();
        codes.ForEach(k => Input.SetKey(k, true));
        Frames(count);
        codes.ForEach(k => Input.SetKey(k, false));
    }
}
