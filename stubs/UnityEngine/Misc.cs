// Stand-in for the Unity engine (UnityEngine): render settings, audio, animator, scenes, assets,
// and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }

    public enum CompareFunction { Always = 8 }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal GameObject root;

        public bool IsValid() => root != null;
    }

    public static class SceneManager
    {
        private static readonly Dictionary<string, Func<GameObject>> _scenes = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, GameObject> _loaded = new Dictionary<string, GameObject>();

        // Set by the host: what the scene of that name holds, built under one root when it loads.
        public static void AddScene(string name, Func<GameObject> build) => _scenes[name] = build;

        internal static void Clear()
        {
            _scenes.Clear();
            _loaded.Clear();
        }

        public static Scene GetSceneByName(string name) => new Scene { root = _loaded.GetValueOrDefault(name) };

        /// <summary>
        /// The mode is ignored, so Single doesn't unload the scenes already loaded, unlike Unity.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            if (!_scenes.TryGetValue(name, out var build))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded");
                return null;
            }
            return AsyncOperation.Start(() => _loaded[name] = build());
        }

        public static AsyncOperation UnloadSceneAsync(string name) => AsyncOperation.Start(() =>
        {
            Object.Destroy(_loaded.GetValueOrDefault(name));
            _loaded.Remove(name);
        });
    }
}

namespace UnityEngine
{
    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

    public static class RenderSettings
    {
        public static Rendering.AmbientMode ambientMode { get; set; }
        public static Color ambientSkyColor { get; set; }
        public static Color ambientEquatorColor { get; set; }
        public static Color ambientGroundColor { get; set; }
        public static Color ambientLight { get; set; }
        public static float ambientIntensity { get; set; }
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; }
    }

    public enum TextAnchor { UpperCenter = 1, MiddleCenter = 4, LowerCenter = 7 }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public static class AudioSettings
    {
        public static double dspTime { get; internal set; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    // Plays nothing aloud: it keeps the time at which the clip in play ends, on the DSP clock.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        private double _end, _left;

        public bool isPlaying => AudioSettings.dspTime < _end;

        public void Play() => PlayScheduled(AudioSettings.dspTime);

        public void PlayDelayed(float delay) => PlayScheduled(AudioSettings.dspTime + delay);

        /// <summary>
        /// The end time ignores pitch, unlike Unity, where a higher pitch makes the clip end
        /// sooner.
        /// </summary>
        public void PlayScheduled(double time) => _end = loop ? double.MaxValue : time + clip.length;

        public void PlayOneShot(AudioClip oneShot) => _end = Math.Max(_end, AudioSettings.dspTime + oneShot.length);

        public void Stop() => _end = 0;

        public void Pause()
        {
            _left = _end - AudioSettings.dspTime;
            _end = 0;
        }

        public void UnPause()
        {
            if (_left > 0) _end = AudioSettings.dspTime + _left;
            _left = 0;
        }
    }

    public struct AnimatorStateInfo { }

    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> _parameters = new Dictionary<int, object>();

        /// <summary>
        /// String hashes in .NET are seeded per process, so ids differ from run to run, unlike
        /// Unity's fixed hash.
        /// </summary>
        public static int StringToHash(string name) => name == null ? 0 : StringComparer.Ordinal.GetHashCode(name);

        /// <summary>
        /// No state machine runs, so a trigger stays set, unlike Unity, where a transition consumes
        /// it.
        /// </summary>
        public void SetTrigger(string name) => _parameters[StringToHash(name)] = true;
        public void SetInteger(int id, int value) => _parameters[id] = value;
        public void SetFloat(int id, float value) => _parameters[id] = value;
        public bool GetBool(int id) => _parameters.GetValueOrDefault(id) is true;
        public int GetInteger(int id) => _parameters.GetValueOrDefault(id) is int value ? value : 0;
        public float GetFloat(int id) => _parameters.GetValueOrDefault(id) is float value ? value : 0f;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public static class Resources
    {
        /// <summary>
        /// Frees nothing and only completes at the start of the next frame, unlike Unity, which
        /// unloads assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => AsyncOperation.Start(() => { });
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Material : Object
    {
        private readonly Dictionary<string, int> _ints;

        public Material(Material source) { _ints = new Dictionary<string, int>(source._ints); }

        internal Material() { _ints = new Dictionary<string, int>(); }

        public void SetInt(string name, int value) => _ints[name] = value;

        public int GetInt(string name) => _ints.GetValueOrDefault(name);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public class Canvas : Behaviour
    {
        /// <summary>
        /// Empty, so no layout is rebuilt, unlike Unity.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }

    public class Camera : Behaviour { }

    public abstract class PropertyAttribute : Attribute { }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type) { this.type = type; }
    }
}
