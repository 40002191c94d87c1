/*
 * Loads, tracks and unloads additive sub-scenes through the single Manager instance, caching
 * SubScene components by scene name. GetSubScene checks that cache first, then scans objects
 * tagged with SubScene.TAG. LoadSubScene starts a coroutine that loads the scene additively only
 * when no SubScene is found, then applies its lighting preset and hands the SubScene, or null, to
 * the callback. LoadProgress reports the pending async operation and is 1 when none is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zalvevex.Common
{
    public class SubSceneManager : Manager<SubSceneManager>
    {
        private AsyncOperation _loadOp;

        private Dictionary<string, SubScene> _scenes = new Dictionary<string, SubScene>();

        public static bool IsSubSceneLoaded(string sceneName)
        {
            return GetSubScene(sceneName) != null;
        }

        public static SubScene GetSubScene(string sceneName)
        {
            if (Instance._scenes.TryGetValue(sceneName, out SubScene scene))
            {
                return scene;
            }

            foreach (var g in GameObject.FindGameObjectsWithTag(SubScene.TAG))
            {
                var subscene = g.GetComponent<SubScene>();

                if (subscene != null)
                {
                    // Every tagged SubScene met during the scan is cached, not only the requested
                    // one, so later lookups of those names skip the scan.
                    Instance._scenes[subscene.SceneName] = subscene;

                    if (subscene.SceneName == sceneName)
                    {
                        return subscene;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Contains only scenes cached by earlier lookups or loads; a loaded scene never looked up
        /// is absent.
        /// </summary>
        public static IEnumerable<SubScene> GetAllSubScenes()
        {
            return Instance._scenes.Values;
        }

        public static void LoadSubScene(string sceneName, Action<SubScene> callback, string odrTag = null)
        {
            // The tag is lowercased, and a null or empty tag becomes an empty string before being
            // passed on.
            Instance.StartCoroutine(LoadRoutine(sceneName, callback, string.IsNullOrEmpty(odrTag) ? string.Empty : odrTag.ToLower()));
        }

        public static void UnloadSubScene(string sceneName, bool unloadResources = false)
        {
            // Only a valid scene with that name is unloaded and dropped from the cache; unused
            // assets are still released when requested even if no scene matched.
            if (SceneManager.GetSceneByName(sceneName).IsValid())
            {
                SceneManager.UnloadSceneAsync(sceneName);
                Instance._scenes.Remove(sceneName);
            }

            if (unloadResources)
            { 
                Resources.UnloadUnusedAssets(); 
            }
        }

        public static void StopLoadRoutines()
        {
            Instance.StopAllCoroutines();
        }

        public static float LoadProgress
        {
            get
            {
                // Between loads, or before the first one, this reports 1.
                return Instance._loadOp != null ? Instance._loadOp.progress : 1f;
            }
        }

        protected static IEnumerator LoadRoutine(string sceneName, Action<SubScene> callback, string odrTag)
        {
            SubScene scene = GetSubScene(sceneName);

            if (scene == null)
            {
                Instance._loadOp = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

                if (Instance._loadOp != null)
                {
                    yield return Instance._loadOp;
                }

                // Cleared once loading finishes so LoadProgress returns to 1.
                Instance._loadOp = null;

                //now scene should be found.
                scene = GetSubScene(sceneName);
            }

            //apply the lighting preset.
            if (scene != null && scene.LightingPreset != null)
            {
                scene.LightingPreset.Apply();
            }
            
            // Receives null when no tagged SubScene with that name exists even after loading.
            callback.Invoke(scene);
        }
    }
}
