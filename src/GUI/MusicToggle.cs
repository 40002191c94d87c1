/*
 * Keeps a UI Toggle in step with the sound service's music setting and shows a localized on/off
 * label. Start copies the service's value into the toggle and a local flag, then subscribes to
 * toggle and language changes. Each change rewrites the label, and toggle changes also write back
 * to the service.
 */
using Zalvevex.Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GUI
{
	public class MusicToggle : MonoBehaviour
	{
		private const string ON = "on";
		private const string OFF = "off";

		public TextMeshProUGUI label;

		private Toggle _toggle;
		private bool _isEnabled;

		[Inject] private readonly SoundsService _sounds;
		[Inject] private readonly LocalizationService _localization;

		private void Start()
		{
			_toggle = GetComponent<Toggle>();
			_toggle.isOn = _sounds.MusicIsEnabled;
			_isEnabled = _sounds.MusicIsEnabled;
			SetLabel();
			// The listener is added only after isOn is set, so the initial value does not echo
			// back into the service.
			_toggle.onValueChanged.AddListener(ValueChanged);
			_localization.OnLanguageChange += SetLabel;
		}

		private void ValueChanged(bool isEnabled)
		{
			_isEnabled = isEnabled;
			SetLabel();
			_sounds.MusicIsEnabled = isEnabled;
		}

		private void SetLabel()
		{
			if (label == null) return;

			var rawText = _isEnabled ? ON : OFF;
			label.text = _localization.GetLocalizedText(rawText);
		}

		private void OnDestroy()
		{
			// Unsubscribing stops the service from calling SetLabel on a destroyed object.
			_localization.OnLanguageChange -= SetLabel;
		}
	}
}
