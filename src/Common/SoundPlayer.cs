/*
 * Plays sounds by picking a random clip from `sounds` at a random pitch, either at once, after a
 * delay, or as a repeat scheduled on the audio DSP clock. `Update` runs each frame and does two
 * things: it plays a single end clip once the source goes quiet after `End` is called, and it
 * drives `RepeatingUpdate`. Repeating starts with `Repeat` and stops with `StopRepeating`.
 * Stopping only halts further scheduling; a clip already queued with `PlayScheduled` still plays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zalvevex.Common
{
    public class SoundPlayer : Sound

    {
        public AudioClip[] sounds;
        public AudioClip[] alternativeSounds;
        public AudioClip[] endSounds;
        public float pitchVariation;
        public bool playOnStart;
        private bool _ending;
        private float _elapsed;

        private float _waitTime;
        private bool _isRepeating;
        private double _nextClipTime;
        private double _lastClipTime;
        private double _repeatDelay;
        public float pitch = 1f;
        public int bufferSize = 1;

        protected override void Awake()
        {
            base.Awake();
            // The loop starts at 1, so a `bufferSize` of 1 adds no extra sources and a
            // `bufferSize` of 3 adds two.
            for (int i = 1; i < bufferSize; i++)
            {
                AddAudioSource();
            }
        }

        protected override void Start()
        {
            base.Start();
            _ending = false;
            _isRepeating = false;
            if (playOnStart)
            {
                Play();
            }
        }

        private void Update()
        {
            // Waits until current playback has finished, plays one random end clip, then clears
            // the flag so the end clip is not played again.
            if (_ending && !Audio.isPlaying)
            {
                PlayClip(endSounds[UnityEngine.Random.Range(0, endSounds.Length)]);
                _ending = false;
            }

            RepeatingUpdate();
            _elapsed += Time.deltaTime;
        }

        public void RepeatingUpdate()
        {
            if (!_isRepeating) return;
            // Schedules the next clip once the DSP time is within half a repeat delay of it, so it
            // is queued ahead of time and starts exactly on the beat. Example: with a delay of 2
            // and the next clip at 10.0, it is scheduled once dspTime passes 9.0, and the clip
            // after that is due at 12.0.
            if (AudioSettings.dspTime + _repeatDelay * 0.5 > _nextClipTime)
            {
                Audio.clip = RandomClip;
                Audio.pitch = RandomPitch;
                Audio.PlayScheduled(_nextClipTime);
                _lastClipTime = _nextClipTime;
                _nextClipTime += _repeatDelay;
                MoveToNextAudio();
            }
        }

        public void End()
        {
            // The flag is only set when end clips exist, which keeps the random index in `Update`
            // within range.
            if (endSounds.Length > 0)
            {
                _ending = true;
            }
        }

        public void Play(bool oneShot = true)
        {
            PlayClip(RandomClip, oneShot);
        }

        /// <summary>
        /// Only the clip is replaced here, so the source keeps whatever pitch and volume it last
        /// had.
        /// </summary>
        public void PlayDelayed(float delay)
        {
            Audio.clip = RandomClip;
            Audio.PlayDelayed(delay);
        }

        public void Repeat(double delay, double startDelay = 0)
        {
            if (_isRepeating) return;

            _isRepeating = true;
            _repeatDelay = delay;
            _nextClipTime = AudioSettings.dspTime + startDelay;
            ApplyVolume();
            // Stops a quick restart from landing too close to the last scheduled clip. Example:
            // last clip at 10, delay 2, restart at dspTime 10.5 with no start delay gives 10.5;
            // the gap of 0.5 is less than 2, so the next clip moves to 12.5.
            if (_nextClipTime - _lastClipTime < _repeatDelay)
            {
                _nextClipTime += _repeatDelay;
            }
        }

        public void StopRepeating()
        {
            _isRepeating = false;
        }

        public void PlayAlternative()
        {
            PlayClip(alternativeSounds[UnityEngine.Random.Range(0, alternativeSounds.Length)]);
        }

        /// <summary>
        ///     Plays random clip from list
        /// </summary>
        /// <param name="audioList">List of possible audio clips</param>
        /// <param name="oneShot">Can clips overlay</param>
        public void PlayRandomClip(List<AudioClip> audioList, bool oneShot = true)
        {
            PlayClip(audioList[UnityEngine.Random.Range(0, audioList.Count)], oneShot);
        }

        public void PlayClip(AudioClip clip, bool oneShot = true)
        {
            PlayClip(clip, _currentVolume, oneShot);
        }

        public void PlayClip(AudioClip clip, float volume, bool oneShot = true)
        {
            PlayClip(clip, volume, RandomPitch, oneShot);
        }

        public void PlayClip(AudioClip clip, float volume, float pitch, bool oneShot = true)
        {
            Audio.pitch = pitch;
            Loudness.SetLoudness(Audio, volume);
            // `PlayOneShot` lets clips overlap on the same source, while the other branch replaces
            // the source's clip and restarts it.
            if (oneShot)
            {
                Audio.PlayOneShot(clip);
            }
            else
            {
                Audio.clip = clip;
                Audio.Play();
            }
        }

        public void Stop()
        {
            Audio.Stop();
        }

        public bool IsPlaying => Audio.isPlaying;

        protected AudioClip RandomClip => sounds[UnityEngine.Random.Range(0, sounds.Length)];
        /// <summary>
        /// Spreads the pitch evenly across `pitch` plus or minus `pitchVariation`; for example, 1 ±
        /// 0.1 gives a value from 0.9 to 1.1.
        /// </summary>
        protected float RandomPitch => pitch - pitchVariation + 2f * pitchVariation * UnityEngine.Random.value;
    }
}
