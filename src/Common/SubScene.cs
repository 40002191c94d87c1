/*
 * Sits on the root object of an additively loaded scene and exposes its path, a name derived from
 * that path, a container for its objects and an optional lighting preset. SubSceneManager finds
 * these components through the TAG value and keys them by SceneName.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public class SubScene : MonoBehaviour
    {
        /// <summary>
        /// Objects must carry this tag for SubSceneManager.GetSubScene to discover the component.
        /// </summary>
        public const string TAG = "SubScene";

        [SerializeField, HideInInspector]
        protected string _scenePath;

        [SerializeField]
        protected LightingPreset _lightingPreset;

        protected string _name;
        protected GameObject _root;
        protected bool _isRootCached;

        [SerializeField]
        protected GameObject _sceneObjects;

        public string Path
        {
            get { return _scenePath; }
            set { _scenePath = value; }
        }

        public string SceneName
        {
            get
            {
                if (string.IsNullOrEmpty(_name))
                {
                    // The name is the file part of the path without its extension, cached after
                    // the first read; for "Assets/Scenes/Forest.unity" start is 14 and count is 6,
                    // giving "Forest".
                    int start = _scenePath.LastIndexOf("/") + 1;
                    int count = _scenePath.LastIndexOf(".") - start;

                    _name = _scenePath.Substring(start, count);
                }
                return _name;
            }
        }

        public GameObject SceneObjects
        {
            get
            {
                return _sceneObjects;
            }
        }

        public GameObject Root
        {
            get
            {
                if (!_isRootCached)
                {
                    // Root is simply this component's own GameObject, cached on first access.
                    _root = gameObject;
                    _isRootCached = true;
                }

                return _root;
            }
        }

        public LightingPreset LightingPreset
        {
            get
            {
                return _lightingPreset;
            }

            set
            {
                _lightingPreset = value;
            }
        }
    }
}
