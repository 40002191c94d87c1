/*
 * Asset listing named layers, each paired with the folder path that holds its scenes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
    public class SubSceneConfig : ScriptableObject
    {
        [SerializeField]
        protected List<SubSceneLayer> _layers;

        public List<SubSceneLayer> Layers { get { return _layers; } }

        public string LayerFolderPath(string layerName)
        {
            // Returns the folder of the first layer whose name matches exactly; an unknown name
            // yields null.
            SubSceneLayer layer = _layers.Find(l => l.name == layerName);

            if (layer != null)
            {
                return layer.sceneFolderPath;
            }

            return null;
        }
    }

    [Serializable]
    public class SubSceneLayer
    {
        public string name;
        public string sceneFolderPath;
    }
}
