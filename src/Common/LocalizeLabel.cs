/*
 * Sets a TextMeshProUGUI text from a key through LocalizationService. Once injected, the label
 * refreshes at once and again on each language change. A new key can be set later with
 * SetLocalizedText.
 */
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    // Shows the text of its key in the current language, and follows a language change.
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class LocalizeLabel : MonoBehaviour
    {
        [SerializeField] private string _key;

        [Inject] private readonly LocalizationService _localization;

        /// <summary>
        /// Runs after _localization is injected. Before that, Refresh would have no service to
        /// call.
        /// </summary>
        [Inject]
        private void Init()
        {
            _localization.OnLanguageChange += Refresh;
            Refresh();
        }

        public void SetLocalizedText(string key)
        {
            _key = key;
            Refresh();
        }

        private void Refresh()
        {
            // A label with no key keeps whatever text it already has.
            if (_key != null)
            {
                GetComponent<TextMeshProUGUI>().text = _localization.GetLocalizedText(_key);
            }
        }
    }
}
