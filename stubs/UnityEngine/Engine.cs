// Stand-in for the Unity engine (UnityEngine): the player loop, time, input, application events,
// PlayerPrefs kept in a file, logging and async operations, run headless for whoever plays the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();

        // Runs one frame: Start for new behaviours, Update, coroutines, then tweens and timers.
        public static void RunFrame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            AudioSettings.dspTime += deltaTime;
            AsyncOperation.CompletePending();
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours.Where(b => b._on && !b._started))
            {
                behaviour._started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b._on).ToList().Where(b => b._on)) Send(behaviour, "Update");
            foreach (var behaviour in behaviours) behaviour.StepCoroutines();
            DG.Tweening.DOTween.Update(deltaTime);
            HighlyFramework.Timers.Timer.Update(deltaTime);
            Input.EndFrame();
        }

        public static void SendApplicationPause(bool paused) { foreach (var behaviour in Behaviours()) Send(behaviour, "OnApplicationPause", paused); }

        public static void SendApplicationQuit()
        {
            foreach (var behaviour in Behaviours()) Send(behaviour, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // As a new start of the program: every object is gone and unsaved PlayerPrefs are lost.
        public static void Reset()
        {
            foreach (var gameObject in GameObject.All.Where(g => g.transform.parent == null).ToList()) Object.Destroy(gameObject);
            PlayerPrefs.Forget();
            SceneManagement.SceneManager.Clear();
            DG.Tweening.DOTween.Clear();
            HighlyFramework.Timers.Timer.Clear();
            Input.EndFrame();
        }

        private static List<MonoBehaviour> Behaviours() =>
            GameObject.All.SelectMany(g => g._components.OfType<MonoBehaviour>()).ToList();

        internal static void Send(object target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!_messages.TryGetValue(key, out var method))
            {
                for (var type = target.GetType(); type != null && method == null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                _messages[key] = method;
            }
            Invoke(method, target, args.Length == 0 ? null : args);
        }

        public static object Invoke(MethodBase method, object target, object[] args)
        {
            try { return method is ConstructorInfo constructor ? constructor.Invoke(args) : method?.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    public static class Time { public static float deltaTime; }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        private static readonly HashSet<KeyCode> _down = new HashSet<KeyCode>();

        // Set by the host: the key goes down in the next frame.
        public static void PressKey(KeyCode key) => _down.Add(key);

        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);

        internal static void EndFrame() => _down.Clear();
    }

    public class AsyncOperation
    {
        private static readonly List<(AsyncOperation, Action)> _pending = new List<(AsyncOperation, Action)>();

        public bool isDone { get; private set; }

        /// <summary>
        /// Progress is only 0 before the work runs and 1 after it, unlike Unity, which also reports
        /// the values in between.
        /// </summary>
        public float progress => isDone ? 1f : 0f;

        // The work runs at the start of the next frame.
        internal static AsyncOperation Start(Action work)
        {
            var op = new AsyncOperation();
            _pending.Add((op, work));
            return op;
        }

        internal static void CompletePending()
        {
            foreach (var (op, work) in _pending.ToList())
            {
                _pending.Remove((op, work));
                work();
                op.isDone = true;
            }
        }
    }

    public static class Application
    {
        /// <summary>
        /// This can be set so the host can choose the folder, unlike Unity, where
        /// persistentDataPath is read-only.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zalvevex");

        /// <summary>
        /// This can be set and starts as Android, unlike Unity's read-only Application.platform.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        /// <summary>
        /// Only logs the link, unlike Unity, which opens it in a browser or app.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log($"OpenURL: {url}");
    }

    public static class Debug
    {
        /// <summary>
        /// This can be set by the host, unlike Unity's read-only Debug.isDebugBuild.
        /// </summary>
        public static bool isDebugBuild { get; set; }

        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _values;

        /// <summary>
        /// All prefs live in one JSON file under persistentDataPath, unlike Unity, which uses the
        /// platform's own preferences store.
        /// </summary>
        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, string> Values =>
            _values ??= File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();

        internal static void Forget() => _values = null;

        private static string Get(string key, char type) =>
            Values.TryGetValue(key, out var value) && value[0] == type ? value.Substring(2) : null;

        public static int GetInt(string key, int defaultValue = 0) =>
            Get(key, 'i') is string value ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0f) =>
            Get(key, 'f') is string value ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;

        public static void SetInt(string key, int value) => Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);

        public static void SetFloat(string key, float value) => Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture);

        public static void SetString(string key, string value) => Values[key] = "s:" + value;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
