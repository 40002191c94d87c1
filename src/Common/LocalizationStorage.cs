/*
 * Inspector asset that holds every localized text, one entry per key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
    [CreateAssetMenu(menuName = "Config/Localization Storage")]
    public class LocalizationStorage : ScriptableObject
    {
        [Serializable]
        public class Entry
        {
            public string key;
            [Tooltip("One text per language, in the order of LocalizationService.Language")]
            public List<string> texts;
        }

        public List<Entry> entries = new List<Entry>();

        public string GetText(string key, LocalizationService.Language language)
        {
            var entry = entries.Find(e => e.key == key);
            // Returns null when the key is missing or the entry has too few texts. For example,
            // texts ["Play"] asked for Polish gives 1 < 1, so null, and the service then shows the
            // key.
            return entry != null && (int)language < entry.texts.Count ? entry.texts[(int)language] : null;
        }
    }
}
