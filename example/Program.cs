// Plays the Unity player's part for the two menus: builds the scenes, runs the frames and takes typed input.
// Usage: dotnet run --project example [WIDTHxHEIGHT]
using System;
using UnityEngine;

// With no argument the screen is 800 by 480, and an argument such as 1280x720 gives width 1280 and
// height 720.
var size = (args.Length > 0 ? args[0] : "800x480").Split('x');
var game = new Game(int.Parse(size[0]), int.Parse(size[1]));
string line;
// Input is read until it ends or until Type returns false after a quit. Only click, escape and
// empty lines run a frame, while show, prefs and set act between frames.
while ((line = Console.ReadLine()) != null && game.Type(line))
{
}

public class Game
{
    /// <summary>Starts the run in scene 0 and runs its first frame.</summary>
    public Game(int width, int height)
    {
        // The array order is the build index: 0 "main manu", 1 "level" with no objects, 2
        // "levelmanue". Loading a scene by name or by index resolves against this order.
        Player.Start(new (string, Action)[] { ("main manu", MainMenu), ("level", () => { }), ("levelmanue", LevelSelect) }, width, height);
        // This first frame runs Start and the first repaint, so the menu has drawn before any line
        // is typed.
        Player.Frame(null, null);
    }

    private static void MainMenu()
    {
        var menu = new GameObject("MainMenu");
        menu.AddComponent<AudioSource>();
        // AddComponent already calls the script's Main, so that runs before the four fields below
        // are assigned.
        var script = menu.AddComponent<MainMenuNew>();
        script.MainMenu_gif = new GameObject("MainMenu_gif");
        script.Setting_gif = new GameObject("Setting_gif");
        script.Exit_gif = new GameObject("Exit_gif");
        script.Tick = new Texture2D(1, 1) { name = "Tick" };
    }

    private static void LevelSelect()
    {
        var menu = new GameObject("LevelsMenu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<LevelsMenuScript>();
    }

    /// <summary>Takes one typed line; false once Application.Quit() has ended the run.</summary>
    public bool Type(string line)
    {
        // The line is split into at most three parts, so "set KEY VALUE" keeps any spaces inside
        // VALUE. An empty line gives the single word "", which runs a bare frame.
        var words = line.Split(' ', 3);
        switch (words[0])
        {
            case "click":
                // In a tap frame OnGUI runs twice: first with the tap, then to repaint.
                Player.Frame((float.Parse(words[1]), float.Parse(words[2])), null);
                break;
            case "escape":
                Player.Frame(null, KeyCode.Escape);
                break;
            case "":
                Player.Frame(null, null);
                break;
            case "show":
                // Show lists what the latest frame's repaint recorded and runs no frame itself.
                GUI.drawn.ForEach(Console.WriteLine);
                Player.scene.FindAll(o => o.active).ForEach(o => Console.WriteLine("object " + o.name));
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.saved)
                {
                    Console.WriteLine(pref.Key + "=" + pref.Value);
                }
                break;
            case "set":
                // A number is stored as an int and anything else as a string, so "set
                // RewardedVideo true" stores the text "true".
                if (int.TryParse(words[2], out var number))
                {
                    PlayerPrefs.SetInt(words[1], number);
                }
                else
                {
                    PlayerPrefs.SetString(words[1], words[2]);
                }
                PlayerPrefs.Save();
                break;
            default:
                Console.WriteLine("type click X Y, escape, an empty line, show, prefs or set KEY VALUE");
                break;
        }
        // Quit only sets a flag, so the frame that called it still finishes before this returns
        // false.
        return !Player.quit;
    }
}
