// The engine's part of the game: loads the home scene and runs frames, then takes the player's
// actions from standard input, one a line, runs a frame after each and prints what the screen shows.
//   Script.Handler [argument]    a tap on a button: that public handler of the live script
//   Script.OnTriggerEnter Tag    a contact: the script's message with the collider tagged Tag
//   swipe DX                     a swipe of DX pixels across the screen
//   wait S                       S seconds of frames
// At the end of input PlayerPrefs are saved, as the engine does on quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Boot();
        Host.Run(1f);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1] : null;
            try
            {
                if (words[0] == "wait")
                {
                    Host.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                }
                else if (words[0] == "swipe")
                {
                    Input.mousePosition = new Vector3(0, 0, 0);
                    Input.mouseHeld = true;
                    Host.Frame();
                    Input.mousePosition = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), 0, 0);
                    Input.mouseHeld = false;
                }
                else if (words[0] != "")
                {
                    Act(words[0], argument);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            Host.Frame();
            Show();
        }
        PlayerPrefs.Save();
    }

    static void Act(string handler, string argument)
    {
        string[] parts = handler.Split('.');
        Component script = Host.Components.FirstOrDefault(c => c.GetType().Name == parts[0]);
        object[] args = argument == null ? new object[0] : new object[] { argument };
        if (parts.Length == 2 && parts[1].StartsWith("On") && argument != null)
        {
            Collider other = GameObject.FindGameObjectWithTag(argument)?.GetComponent<Collider>();
            if (other == null)
            {
                Console.WriteLine("Nothing tagged " + argument + " to touch");
                return;
            }
            args[0] = parts[1].StartsWith("OnCollision") ? new Collision { collider = other } : (object)other;
        }
        if (script == null || parts.Length != 2 || !Host.Send(script, parts[1], args))
        {
            Console.WriteLine("No handler " + handler + " on screen");
        }
    }

    static void Show()
    {
        Console.WriteLine("== " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy))
        {
            if (o.name.EndsWith("Panel") || o.name.EndsWith("PopUp"))
            {
                Console.WriteLine("[" + o.name + "]");
            }
            if (o.GetComponent<Text>() != null)
            {
                Console.WriteLine("  " + o.name + ": " + o.GetComponent<Text>().text);
            }
        }
    }
}
