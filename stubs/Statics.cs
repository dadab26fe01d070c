// Stand-in for UnityEngine's static services (Time, PlayerPrefs, Application, Input, Screen, Cursor,
// AudioListener, RenderSettings, Debug), the yield instructions, attributes and SceneManager.
// Plain values kept in memory for the run; devices are values the player or a test sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, and AddComponent here adds no required component, unlike Unity,
        /// which adds it along with the component that asks for it.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);

        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        /// <summary>Every key and value, for the player's prefs command.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All { get { return values; } }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.LoadedScene; } }

        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name)); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static void OpenURL(string url) { Engine.Out.WriteLine("OpenURL " + url); }

        public static void Quit()
        {
            Engine.Out.WriteLine("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Input
    {
        public static Vector3 acceleration { get; set; }
        public static Vector3 mousePosition { get; set; }
        /// <summary>Keys pressed this frame; cleared at the end of the frame.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static Light sun { get; set; }
        public static Color ambientSkyColor { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
        public static void LogError(object message) { Engine.Out.WriteLine("Error: " + message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.RequestLoad(Engine.SceneIndex(sceneName), operation);
            return operation;
        }
    }
}
