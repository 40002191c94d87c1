/*
 * Stores id-to-sprite pairs as a serialized asset and looks up a sprite by id with a linear scan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
	[CreateAssetMenu(menuName = "Config/Sprite dictionary")]
    public class SpriteDictionary : ScriptableObject
    {
        [SerializeField] protected List<Entry> _list;

        public Sprite GetById(string id)
        {
            // On duplicate ids the first entry wins; a missing id returns null.
            var index = _list.FindIndex(e => e.id == id);
            return index >= 0 ? _list[index].sprite : null;
        }

        [Serializable]
        public struct Entry
        {
            public string id;
            public Sprite sprite;
        }
    }
}
