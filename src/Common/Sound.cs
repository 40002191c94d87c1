/*
 * Plays audio through one or more AudioSources on the same GameObject at a shared volume. Awake
 * reuses an existing AudioSource or adds one, and subclasses can add more with AddAudioSource.
 * Audio points at the current source, and MoveToNextAudio steps through them. ApplyVolume pushes
 * _currentVolume, clamped by Loudness, to every source.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
    public class Sound : MonoBehaviour
    {
        /// <summary>
        /// The Range attribute limits only the inspector. A value set from code is clamped later by
        /// Loudness.
        /// </summary>
        [Range(0f, 1f)]
        public float volume = 1f;

        protected float _currentVolume;

        private readonly List<AudioSource> _sources = new List<AudioSource>();
        private int _currentSource;

        /// <summary>
        /// The current source. The list always has at least one entry after Awake, so the index is
        /// valid.
        /// </summary>
        protected AudioSource Audio => _sources[_currentSource];

        protected virtual void Awake()
        {
            var source = GetComponent<AudioSource>();
            if (source != null)
            {
                _sources.Add(source);
            }
            else
            {
                AddAudioSource();
            }
            // The working volume starts from the inspector value, and Start applies it to every
            // source.
            _currentVolume = volume;
        }

        protected virtual void Start()
        {
            ApplyVolume();
        }

        protected AudioSource AddAudioSource()
        {
            var source = gameObject.AddComponent<AudioSource>();
            _sources.Add(source);
            return source;
        }

        // Scheduled clips go round the sources, so one clip does not cut off the one before it.
        protected void MoveToNextAudio()
        {
            // With three sources, index 2 wraps back to 0.
            _currentSource = (_currentSource + 1) % _sources.Count;
        }

        protected void ApplyVolume()
        {
            foreach (var source in _sources)
            {
                Loudness.SetLoudness(source, _currentVolume);
            }
        }
    }

    public static class Loudness
    {
        public static void SetLoudness(AudioSource source, float loudness)
        {
            // Out-of-range values are clamped, so 1.4 becomes 1 and -0.2 becomes 0.
            source.volume = Mathf.Clamp01(loudness);
        }
    }
}
