// Stand-in for the Unity engine's application services (UnityEngine): scenes, screen, time, log,
// player preferences kept in memory, resources, coroutine waits and WWW. There is no asset
// folder, window or browser: Resources gives blank placeholder prefabs, the screen has a fixed
// size, and ExternalEval logs its script.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Application
    {
        static readonly List<string> levels = new List<string>();

        public static int targetFrameRate { get; set; }
        public static string loadedLevelName { get; private set; }
        public static int loadedLevel => levels.IndexOf(loadedLevelName);

        /// <summary>Loads at the end of the frame: every object not kept is removed; the host
        /// builds the new scene's objects.</summary>
        public static void LoadLevel(string name) => Host.pendingLevel = name;
        public static void LoadLevel(int index) => LoadLevel(levels[index]);

        public static void ExternalEval(string script) => Debug.Log("ExternalEval: " + script);

        internal static void Enter(string name)
        {
            if (!levels.Contains(name)) levels.Add(name);
            loadedLevelName = name;
        }
    }

    public struct Resolution
    {
        public int width;
        public int height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 960;
        public static int height { get; private set; } = 600;
        public static bool fullScreen { get; set; }
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float time => Host.frame / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        /// <summary>A blank placeholder prefab named path, outside any scene, holding a
        /// ParticleSystem and a Rigidbody; the same object for the same path.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!loaded.TryGetValue(path, out GameObject prefab)) loaded[path] = prefab = Host.Prefab(path);
            return prefab;
        }
    }

    public class AsyncOperation { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Sends a real HTTP GET to url, or POSTs a form, in the background.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string> request;

        public WWW(string url) { request = client.GetStringAsync(url); }
        public WWW(string url, WWWForm form) { request = Post(url, form); }

        static async Task<string> Post(string url, WWWForm form)
        {
            HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
            return await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
        }

        public bool isDone => request.IsCompleted;
        public string text => request.IsCompletedSuccessfully ? request.Result : "";
        public string error => request.IsFaulted ? request.Exception.InnerException.Message : null;

        /// <summary>Form-encodes s: a space becomes '+'.</summary>
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    /// <summary>Fields sent form-encoded in a POST's body.</summary>
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }
}
