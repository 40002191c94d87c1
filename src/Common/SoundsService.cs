/*
 * Plays looping menu or gameplay music on the required AudioSource. The on/off setting lives in
 * storage under one key and defaults to on. Turning it off mutes the source rather than stopping
 * it, so the track keeps its place.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    // Plays the music of the game state on its AudioSource; muted while music is off.
    [RequireComponent(typeof(AudioSource))]
    public class SoundsService : MonoBehaviour
    {
        private const string MusicKey = "musicEnabled";

        public AudioClip menuMusic;
        public AudioClip gameplayMusic;

        [Inject] private readonly IStorageService _storage;

        private AudioSource Music => GetComponent<AudioSource>();

        public bool MusicIsEnabled
        {
            // Read from storage on each access, so it follows a cloud load without any extra step.
            get => _storage.GetBool(MusicKey, true);
            set
            {
                _storage.SetBool(MusicKey, value);
                // Persisted with a normal Save rather than SaveImmiediate.
                _storage.Save();
                Music.mute = !value;
            }
        }

        public void PlayMusic(GameState state)
        {
            // Gameplay gets the gameplay clip. Every other state gets the menu clip.
            var clip = state == GameState.Gameplay ? gameplayMusic : menuMusic;
            Music.mute = !MusicIsEnabled;
            // Calling this again for the same clip while it plays leaves it playing, so only a
            // clip change or a stopped source restarts the music.
            if (Music.clip != clip || !Music.isPlaying)
            {
                Music.clip = clip;
                Music.loop = true;
                Music.Play();
            }
        }

        public void PauseMusic()
        {
            Music.Pause();
        }

        public void ResumeMusic()
        {
            Music.UnPause();
        }
    }
}
