// Host example: plays the Unity player's part for the menu scene, and no more. It gives Menu what
// the scene would give it on a 1080 x 1920 screen, calls Start, then runs one frame for each line of
// standard input ("tap X Y" or "escape") and prints what the screen shows.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Player {

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Screen.width = 1080;
        Screen.height = 1920;

        //Ce que la scène du menu donne au script
        Menu menu = new Menu();
        menu.Texture_Gear = new Texture { name = "gear" };
        menu.Texture_Thanks = new Texture { name = "thanks" };
        menu.GUISkin_Slider = new GUISkin();
        menu._buttonStyle = new GUIStyle();
        menu._simpleTextStyle = new GUIStyle();
        menu._optionsTextStyle = new GUIStyle();
        menu._optionsChoiceStyle = new GUIStyle();
        menu.audio = new AudioSource();

        Call(menu, "Start");
        Frame(menu, null);

        //Une image par ligne lue
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Event tap = null;
            if (words.Length == 3 && words[0] == "tap")
                tap = new Event { type = EventType.MouseDown, mousePosition = new Vector2(float.Parse(words[1]), float.Parse(words[2])) };
            Input.keyPressed = line.Trim() == "escape" ? KeyCode.Escape : KeyCode.None;
            Frame(menu, tap);
        }
    }

    // One frame as Unity runs it: Update, OnGUI with the input event, then OnGUI to repaint.
    private static void Frame(Menu menu, Event tap)
    {
        Call(menu, "Update");
        if (tap != null)
        {
            Event.current = tap;
            Call(menu, "OnGUI");
        }
        Event.current = new Event { type = EventType.Repaint };
        Call(menu, "OnGUI");
        Console.WriteLine("music enabled " + menu.audio.enabled + " volume " + menu.audio.volume.ToString("0.###"));
    }

    // Unity finds and calls the script's messages by name.
    private static void Call(Menu menu, string message)
    {
        typeof(Menu).GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null);
    }
}
