// Stand-in for the game engine's services: Debug (written to the console), Application, Input,
// Screen (a fixed size) and PlayerPrefs (kept in PlayerPrefs.txt in the current folder, one
// key=value a line, so saved progress survives a restart).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { System.Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public static class Input
    {
        public static bool multiTouchEnabled;
    }

    public static class Screen
    {
        public const int width = 800;
        public const int height = 600;
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            string[] pair = line.Split('=');
                            values[pair[0]] = int.Parse(pair[1]);
                        }
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key)
        {
            Values.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every change is written to the file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save (private in this stub) is called or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
