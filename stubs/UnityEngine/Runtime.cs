// Stand-in for the Unity engine (UnityEngine), written for this project: Unity can't run here.
// Time, Debug, Random and PlayerPrefs. Debug.Log writes to standard error; PlayerPrefs keeps
// its values in a file, so a setting outlives a run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The maximum is exclusive.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Where the values are kept, one "key=value" a line. Not a Unity member: tests point it
        /// at a file of their own.
        /// </summary>
        public static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value.ToString();
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllLines(filePath, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(filePath))
            {
                return new Dictionary<string, string>();
            }
            return File.ReadAllLines(filePath).Select(line => line.Split(new[] { '=' }, 2)).Where(parts => parts.Length == 2).ToDictionary(parts => parts[0], parts => parts[1]);
        }
    }
}
