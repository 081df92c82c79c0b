// Stand-in for Unity's Time, Debug, Random, Input, PlayerPrefs, Application, Screen, UnityException
// and SceneManager: fixed time steps, errors to stderr, keys the host pressed this frame, settings
// kept in a file, scene loads through Player.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            get { return 1f / 60f; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Player.Errors.Add(message?.ToString());
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        static System.Random s_kRandom = new System.Random();

        /// <summary>For tests that need the same draws each run.</summary>
        public static void InitState(int seed)
        {
            s_kRandom = new System.Random(seed);
        }

        /// <summary>An int from min up to max, max excluded (min where max is not above it).</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_kRandom.Next(min, max);
        }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)s_kRandom.NextDouble() * (max - min);
        }
    }

    public enum KeyCode
    {
        None, Escape, Return, Space, Alpha1, Alpha2, Alpha3
    }

    public static class Input
    {
        public static bool anyKeyDown
        {
            get { return Player.m_akKeysThisFrame.Count > 0; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Player.m_akKeysThisFrame.Contains(key);
        }
    }

    /// <summary>Kept between starts in the file "PlayerPrefs.txt" in persistentDataPath, a "key=value" a line, read at the first call.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> m_akValues;

        static string path
        {
            get { return System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, string> values()
        {
            if (m_akValues == null)
            {
                m_akValues = new Dictionary<string, string>();
                if (System.IO.File.Exists(path))
                    foreach (string sLine in System.IO.File.ReadAllLines(path))
                        m_akValues[sLine.Substring(0, sLine.IndexOf('='))] = sLine.Substring(sLine.IndexOf('=') + 1);
            }
            return m_akValues;
        }

        /// <summary>Writes the file only when the value changes, as the game sets the volume it just read at each start.</summary>
        static void set(string key, string sValue)
        {
            if (values().TryGetValue(key, out string sOld) && sOld == sValue)
                return;
            m_akValues[key] = sValue;
            System.IO.File.WriteAllLines(path, System.Linq.Enumerable.Select(m_akValues, k => k.Key + "=" + k.Value));
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values().TryGetValue(key, out string sValue) ? float.Parse(sValue, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values().TryGetValue(key, out string sValue) ? int.Parse(sValue) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            set(key, value.ToString());
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        public static string persistentDataPath
        {
            get { return System.IO.Directory.GetCurrentDirectory(); }
        }

        public static void LoadLevel(string name)
        {
            Player.requestLoad(name);
        }

        public static string loadedLevelName
        {
            get { return Player.LoadedScene; }
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>A 1920x1080 screen with a few resolutions to choose.</summary>
    public static class Screen
    {
        public static int width
        {
            get { return 1920; }
        }

        public static int height
        {
            get { return 1080; }
        }

        public static int sleepTimeout { get; set; }

        public static Resolution[] resolutions
        {
            get
            {
                return new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1600, height = 900 }, new Resolution { width = 1920, height = 1080 } };
            }
        }
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Player.requestLoad(sceneName);
        }
    }
}
