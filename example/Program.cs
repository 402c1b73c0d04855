/*
 * Runs the game from standard input: it loads the menu scene, then reads one command per line,
 * turns it into mouse positions, mouse messages or key presses on the static Input, and advances
 * the frame loop after each command. Drag and Wait run frames of their own, so one command can
 * span many frames, and the tests call Open, Drag and Wait directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does Unity's part: opens the menu, runs frames, and turns typed commands into the player's
// mouse and keys.
public static class Program
{
    private const string Help = "commands: start, quit, mouse X Y, drag NAME X Y, key i|escape, wait SECONDS, look";

    public static void Main()
    {
        Open(0);
        string line;
        // Application.quitRequested is checked before each read, so a quit command ends the loop
        // without waiting for another line.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                // Empty entries are dropped; an empty line yields no words, so words[0] throws
                // IndexOutOfRangeException and, like a missing argument or a bad number, prints
                // the help.
                Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(Help);
            }
        }
    }

    // Makes the two scenes the build's scene list, loads one and runs its first frame.
    public static void Open(int sceneIndex)
    {
        SceneManager.scenes = new List<Action> { Scenes.Menu, Scenes.Level };
        SceneManager.LoadScene(sceneIndex);
        Engine.Frame();
    }

    private static void Command(string[] words)
    {
        MainMenu menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
        switch (words[0])
        {
            case "start":
            case "quit":
                if (menu == null)
                {
                    Console.WriteLine("no menu open");
                }
                else if (words[0] == "start")
                {
                    menu.StartNextScene();
                }
                else
                {
                    menu.Quit();
                }
                break;
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                break;
            case "drag":
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("no object " + words[1]);
                }
                else
                {
                    Drag(target, float.Parse(words[2]), float.Parse(words[3]));
                }
                break;
            // Any other key name falls to default and prints help; key with no name throws and is
            // caught in Main.
            case "key" when words[1] == "i" || words[1] == "escape":
                Input.PressKey(words[1]);
                break;
            case "wait":
                Wait(float.Parse(words[1]));
                break;
            case "look":
                Console.WriteLine(string.Join(Environment.NewLine, Engine.Screen()));
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
        // Runs after every command that does not throw, help included, so a pressed key reaches
        // this frame's Update before Frame clears it.
        Engine.Frame();
    }

    // Presses on the object, drags it over ten frames to world point x y, and lets go.
    public static void Drag(GameObject target, float x, float y)
    {
        Vector3 from = Camera.main.WorldToScreenPoint(target.transform.position);
        Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Input.mousePosition = from;
        target.SendMessage("OnMouseDown");
        for (int i = 1; i <= 10; i++)
        {
            // Worked: the satellite at world (-6, 3) starts at screen (-120, 570); a drag to (-3,
            // 5) ends at (180, 770), so step one puts the mouse at (-90, 590).
            Input.mousePosition = from + (to - from) * (i / 10f);
            target.SendMessage("OnMouseDrag");
            Engine.Frame();
        }
    }

    // Runs frames for that many seconds of game time.
    public static void Wait(float seconds)
    {
        // Time.deltaTime is 0.02, so Wait(0.04f) runs two frames, and zero or negative seconds run
        // none.
        for (float waited = 0; waited < seconds; waited += Time.deltaTime)
        {
            Engine.Frame();
        }
    }
}
