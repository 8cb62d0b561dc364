// Stand-in for the Unity engine: time, input, camera, player prefs, application, logging and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>Scaled seconds of this frame; inside FixedUpdate, the physics step.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled seconds since the program started.</summary>
        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>In screen pixels.</summary>
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>True during the one frame after the key is pressed.</summary>
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    /// <summary>An orthographic camera of size 5 over a 1080×1920 screen, centred on the camera.</summary>
    public class Camera : Behaviour
    {
        const float unitsPerPixel = 2 * 5f / 1920;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x - 540) * unitsPerPixel, (position.y - 960) * unitsPerPixel, position.z);
    }

    /// <summary>Kept in playerprefs.txt beside the running program, so the values last from one run to the next.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        /// <summary>0 when the key is missing.</summary>
        public static int GetInt(string key) => Values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() => File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

        /// <summary>Ends the program once the current command is done.</summary>
        public static void Quit()
        {
            Console.WriteLine("application quit");
            Host.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active;
        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Host.pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
