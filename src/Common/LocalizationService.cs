/*
 * Holds the current language and resolves text keys through LocalizationStorage. A language change
 * raises OnLanguageChange, which LocalizeLabel listens to. The enum's numeric value is the index
 * into each entry's text list.
 */
using System;
using System.Collections.Generic;

namespace Zalvevex.Common
{
    public class LocalizationService
    {
        public enum Language
        {
            /// <summary>
            /// English is index 0 and Polish is index 1 in every entry's texts.
            /// </summary>
            English,
            Polish
        }

        private readonly List<Language> _supportedLanguages;
        private readonly LocalizationStorage _storage;

        public event Action OnLanguageChange;

        public LocalizationService(List<Language> supportedLanguages, Language defaultLanguage, LocalizationStorage storage)
        {
            _supportedLanguages = supportedLanguages;
            _storage = storage;
            // The default language is not checked against the supported list.
            CurrentLanguage = defaultLanguage;
        }

        public Language CurrentLanguage { get; private set; }

        public void SetLanguage(Language language)
        {
            // Switching to the current language, or to one not in the list, does nothing and
            // raises no event.
            if (language != CurrentLanguage && _supportedLanguages.Contains(language))
            {
                CurrentLanguage = language;
                OnLanguageChange?.Invoke();
            }
        }

        // The key itself stands in for a text that is missing.
        public string GetLocalizedText(string key)
        {
            return _storage.GetText(key, CurrentLanguage) ?? key;
        }
    }
}
