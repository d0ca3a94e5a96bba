// Stand-in for the Unity engine (UnityEngine namespace), which cannot run here. It holds only the
// types and members that src/ calls, plus the setters that stubs/Player needs to play the Unity
// player's part (screen size, current event, key pressed this frame). PlayerPrefs really keeps
// typed keys in a plain text file; the drawing calls print what is drawn and where. No renderer,
// no sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class Object {
        public string name;
    }

    public class Texture : Object {
    }

    public class TextAsset : Object {
        public string text;

        // As in Unity, the text of the file.
        public override string ToString()
        {
            return text;
        }
    }

    public class GUIStyle {
        public float fixedWidth;
    }

    public class GUISkin {
        public GUIStyle horizontalSlider = new GUIStyle();
        public GUIStyle horizontalSliderThumb = new GUIStyle();
    }

    public class AudioSource {
        public float volume = 1;
        public bool enabled = true;
    }

    public class MonoBehaviour {
        public bool useGUILayout = true;
        // The audio source of the same scene object, given by the host.
        public AudioSource audio;
    }

    public struct Vector2 {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        // As in Unity, the left and top edges are inside, the right and bottom edges are not.
        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + width + ", " + height + ")";
        }
    }

    public static class PlayerPrefs {
        // The file sits in the working directory, one key a line: "int|float|string Key Value".
        private const string FileName = "PlayerPrefs.txt";
        private static readonly Dictionary<string, object> Keys = Read();

        private static Dictionary<string, object> Read()
        {
            var keys = new Dictionary<string, object>();
            if (File.Exists(FileName))
            {
                foreach (string line in File.ReadAllLines(FileName))
                {
                    string[] parts = line.Split(' ', 3);
                    if (parts.Length < 3)
                        continue;
                    if (parts[0] == "int")
                        keys[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                    else if (parts[0] == "float")
                        keys[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                    else
                        keys[parts[1]] = parts[2];
                }
            }
            return keys;
        }

        public static bool HasKey(string key) { return Keys.ContainsKey(key); }
        public static void DeleteKey(string key) { Keys.Remove(key); }
        public static void SetInt(string key, int value) { Keys[key] = value; }
        public static void SetFloat(string key, float value) { Keys[key] = value; }
        public static void SetString(string key, string value) { Keys[key] = value; }

        // A missing key, or a key saved with another type, reads as the type's default.
        public static int GetInt(string key) { return Keys.TryGetValue(key, out object value) && value is int i ? i : 0; }
        public static float GetFloat(string key) { return Keys.TryGetValue(key, out object value) && value is float f ? f : 0; }
        public static string GetString(string key) { return Keys.TryGetValue(key, out object value) && value is string s ? s : ""; }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var key in Keys)
            {
                string type = key.Value is int ? "int" : key.Value is float ? "float" : "string";
                lines.Add(type + " " + key.Key + " " + Convert.ToString(key.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FileName, lines);
        }
    }

    public static class Screen {
        public static int width;
        public static int height;
        public static int sleepTimeout;
    }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
    }

    public enum KeyCode {
        None,
        Escape
    }

    public static class Input {
        public static bool multiTouchEnabled = true;
        // The key pressed this frame, set by the host.
        public static KeyCode keyPressed;

        public static bool GetKeyDown(KeyCode key) { return keyPressed == key; }
    }

    public static class Application {
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Environment.Exit(0);
        }

        // The menu scene is left, so the host stops here.
        public static void LoadLevel(int index)
        {
            Console.WriteLine("Application.LoadLevel " + index);
            Environment.Exit(0);
        }
    }

    public static class Resources {
        // Reads Resources/<path>.* beside the program as a text asset, the only kind the menu loads;
        // null when there is none, as in Unity.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
            if (files.Length == 0)
                return null;
            return new TextAsset { name = path, text = File.ReadAllText(files[0]) };
        }

        public static void UnloadUnusedAssets() { }
    }

    public enum EventType {
        MouseDown,
        Repaint
    }

    public class Event {
        // The event OnGUI is handling, set by the host.
        public static Event current;
        public EventType type;
        public Vector2 mousePosition;
    }

    public static class GUI {
        public static GUISkin skin;

        public static void Label(Rect position, string text)
        {
            Label(position, text, null);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Console.WriteLine("label " + position + " " + text.Replace("\n", " | "));
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Console.WriteLine("image " + position + " " + image.name);
        }

        // A tap inside the rect moves the value to where it falls, from leftValue to rightValue.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            if (Event.current.type == EventType.MouseDown && position.Contains(Event.current.mousePosition))
                value = leftValue + (rightValue - leftValue) * (Event.current.mousePosition.x - position.x) / position.width;
            if (Event.current.type == EventType.Repaint)
                Console.WriteLine("slider " + position + " " + value.ToString("0.###"));
            return value;
        }
    }
}
