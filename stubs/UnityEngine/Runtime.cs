// Stands in for the Unity engine, which is not rebuilt: time, input, prefs, resources, logging, gizmos
// and the application, with only the members the scripts in src/ call. What is drawn or opened is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>True during a frame the key is held.</summary>
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;

        public static void Save()
        {
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Engine.resources.GetValueOrDefault(path) as T;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>Draws only in the editor's scene view, which is not kept.</summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) =>
            Console.WriteLine("Gizmos.DrawSphere " + center + " radius " + radius + " " + color);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name) => Engine.Load(Engine.SceneIndex(name));
        public static void LoadLevel(int index) => Engine.Load(index);

        /// <summary>The scene loads at the end of the next frame.</summary>
        public static void LoadLevelAsync(string levelName) => Engine.LoadLater(Engine.SceneIndex(levelName));

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.Quitted = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
    }
}
