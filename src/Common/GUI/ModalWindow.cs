/*
 * Renders one modal from a ModalWindowParams: header, icon, bottom text, an optional image or
 * render texture with side text, and a pooled row of buttons. Open fills every part, optionally
 * pauses the game, shows the window through its CanvasGroup and rebuilds the layout. Close
 * reverses this: it unpauses if this open paused, disables hardware back handling, hides the
 * window and raises the static Closed event before running the per-open callback. The window is
 * never deactivated, so listeners added in Awake and the pooled buttons persist across opens.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Common.GUI
{
	public class ModalWindow : MonoBehaviour, IModalWindow
	{
		/// <summary>
		/// Static, so a single listener list is shared by every instance; ModalService subscribes
		/// here to advance its stack.
		/// </summary>
		public static BetterEvent Closed = new BetterEvent(10);
		public BetterEvent Opened = new BetterEvent(10);

		[Inject] readonly Contexts _contexts;
		[Inject] readonly ModalConfig _modalConfig;
		[Inject] readonly DiContainer _diContainer;

		struct ButtonInstance
		{
			public Button           button;
			public HardwareButton   backButton;
			public GameObject       gameObject;
			public Image            image;
			public TextMeshProUGUI  text;
		}

		public CanvasGroup          closeButton;
		public Image                icon;
		public TextMeshProUGUI      headerText;

		public GameObject imageLayout;
		public GameObject image;
		public GameObject rawImage;
		public GameObject textRight;

		public GameObject textBottom;
		public GameObject buttonsPanel;
		public GameObject buttonPrefab;
		public Button     bgButton;

		CanvasGroup                 _canvasGroup;

		Transform                   _buttonsPanelTransform;

		TextMeshProUGUI             _textRight;
		TextMeshProUGUI             _textBottom;

		HorizontalLayoutGroup       _imageLayout;
		Image                       _image;
		RawImage                    _rawImage;

		List<ButtonInstance>        _buttons = new List<ButtonInstance>();

		bool                        _pauseOnOpen;

		HardwareButton              _closeHardwareButton;
		
		RectTransform				 _sizeFitter;

		Action                      _onClosed;

		void Awake()
		{
			// Relies on prefab child order: the second child is the RectTransform that Open
			// rebuilds.
			_sizeFitter = transform.GetChild(1).GetComponent<RectTransform>();
			_canvasGroup = GetComponent<CanvasGroup>();

			_textRight = textRight.GetComponent<TextMeshProUGUI>();
			_textBottom = textBottom.GetComponent<TextMeshProUGUI>();

			_imageLayout = imageLayout.GetComponent<HorizontalLayoutGroup>();
			_image = image.GetComponent<Image>();
			_rawImage = rawImage.GetComponent<RawImage>();

			_buttonsPanelTransform = buttonsPanel.transform;

			closeButton.GetComponent<Button>().onClick.AddListener(Close);
			_closeHardwareButton = closeButton.GetComponent<HardwareButton>();
			// Starts off; SetCloseButtonEnabled turns it on for each Open that has CloseEnable
			// set.
			_closeHardwareButton.enabled = false;

			bgButton.onClick.AddListener(OnBGClick);
		}

		void OnBGClick()
		{
			Close();
		}

		public void Open(ModalWindowParams settings)
		{
			headerText.text = settings.Header;

			SetIcon(settings.Icon);
			SetContent(settings.ContentBottom);
			SetImageContent(settings.Image, settings.RenderTexture, settings.RenderTextureSize, settings.ContentRight, settings.ImageLayoutHeight);
			SetButtons(settings.Buttons, settings.CloseEnable);

			SetOnCloseCallback(settings.OnClosed);

			// The assignment records whether this Open paused, so Close only clears isPaused when
			// it was set here.
			if ((_pauseOnOpen = settings.Pause))
			{
				_contexts.game.isPaused = true;
			}

			SetEnabled(true);
			
			Opened.Invoke();
			
			// Forces layout now so that sizes match the new texts and buttons in this frame.
			LayoutRebuilder.ForceRebuildLayoutImmediate(_sizeFitter);
		}

		public void Close()
		{
			if (_pauseOnOpen)
			{
				_contexts.game.isPaused = false;
			}

			foreach (ButtonInstance button in _buttons)
			{
				// Covers every pooled button, including hidden ones, so none keeps reacting to the
				// back key while closed.
				button.backButton.enabled = false;
			}

			_closeHardwareButton.enabled = false;

			SetEnabled(false);

			// Copying and clearing _onClosed before raising Closed matters. The service's handler
			// may reopen an earlier modal, whose Open installs its own callback. The copy still
			// runs this modal's callback afterwards without wiping the new one.
			Action onClosed = _onClosed;
			_onClosed = null;
			Closed.Invoke();
			onClosed?.Invoke();
		}

		void SetButtons(ButtonSetUp[] buttons, bool closeEnable)
		{
			// With no buttons, the whole panel is hidden, but the close button is still configured
			// below.
			if (buttons == null || buttons.Length == 0)
			{
				buttonsPanel.SetActive(false);
			}
			else
			{
				buttonsPanel.SetActive(true);

				ReserveButtonCount(buttons.Length);
				SetupButtons(buttons, closeEnable);
			}

			SetCloseButtonEnabled(closeEnable);
		}

		/// <summary>
		/// Grows the pool to at least numButtons without ever destroying entries, then shows only
		/// the first numButtons. With 3 pooled and 2 requested, none are created and the third is
		/// hidden. With 2 pooled and 4 requested, two are created.
		/// </summary>
		void ReserveButtonCount(int numButtons)
		{
			for (int i = _buttons.Count; i < numButtons; ++i)
			{
				GameObject buttonInstance = Instantiate(buttonPrefab);

				buttonInstance.transform.SetParent(_buttonsPanelTransform, false);

				ButtonInstance instance = new ButtonInstance
				{
					button          = buttonInstance.GetComponent<Button>(),
					backButton      = buttonInstance.GetComponent<HardwareButton>(),
					gameObject      = buttonInstance,
					image           = buttonInstance.transform.Find("Image").GetComponent<Image>(),
					text            = buttonInstance.GetComponentInChildren<TextMeshProUGUI>(),
				};
				// Pooled buttons get dependency injection like the window itself, so their
				// components receive bindings.
				_diContainer.InjectGameObject(instance.gameObject);
				
				_buttons.Add(instance);
			}
			
			for (int i = 0; i < _buttons.Count; ++i)
			{
				_buttons[i].gameObject.SetActive(i < numButtons);
			}
		}

		void SetupButtons(ButtonSetUp[] buttons, bool closeEnable)
		{
			for (int i = 0; i < buttons.Length; ++i)
			{
				ButtonInstance instance = _buttons[i];

				// Pooled buttons keep listeners from earlier opens, so they are cleared before new
				// ones are added.
				instance.button.onClick.RemoveAllListeners();

				instance.button.interactable = buttons[i].Interactable;

				if (buttons[i].CustomSprite != null)
				{
					instance.button.image.sprite = buttons[i].CustomSprite;
				}
				else
				{
					// Without a custom sprite, the last button is green when there are at least
					// two buttons, and every other button is blue. Three buttons give blue, blue,
					// green; a single button is blue.
					instance.button.image.sprite = i > 0 && i == buttons.Length - 1
						? _modalConfig.buttonGreen
						: _modalConfig.buttonBlue;
				}

				if (buttons[i].CloseOnClick)
				{
					// Added before OnClick, so the window closes and Closed fires before the
					// button's own action runs.
					instance.button.onClick.AddListener(Close);
				}

				if (buttons[i].OnClick != null)
				{
					instance.button.onClick.AddListener(buttons[i].OnClick.Invoke);
				}

				// Enabled only when the close button is off; with closeEnable true,
				// SetCloseButtonEnabled enables the close button's HardwareButton instead.
				instance.backButton.enabled = !closeEnable && buttons[i].IsBackButton;

				// A button shows either its image or its text, never both.
				if (buttons[i].Image != null)
				{
					instance.image.enabled = true;
					instance.image.sprite = buttons[i].Image;
					instance.text.enabled = false;
				}
				else
				{
					instance.text.enabled = true;
					instance.image.enabled = false;

					instance.text.text = buttons[i].Text;
					instance.text.fontSize = buttons[i].TextSize;
				}
			}
		}

		void SetIcon(Sprite aIcon)
		{
			if (aIcon == null)
			{
				icon.enabled = false;
			}
			else
			{
				icon.enabled = true;
				icon.sprite = aIcon;
			}
		}

		void SetContent(string content)
		{
			if (string.IsNullOrEmpty(content))
			{
				textBottom.SetActive(false);
			}
			else
			{
				_textBottom.text = content;
				// Deactivating and reactivating makes its OnEnable handlers run again for the new
				// text, even when it was already active.
				textBottom.SetActive(false);
				textBottom.SetActive(true);
			}
		}

		private void SetOnCloseCallback(Action action)
		{
			_onClosed = action;
		}

		void SetImageContent(Sprite image, RenderTexture renderTexture, Vector2 renderTextureSize, string content, float imageLayoutHeight)
		{
			// With no side text, sprite or render texture, the whole image row is hidden.
			if (string.IsNullOrEmpty(content) && image == null && renderTexture == null)
			{
				imageLayout.SetActive(false);
				return;
			}

			imageLayout.SetActive(false);
			imageLayout.SetActive(true);
			
			// Width delta 0 leaves the width to the anchors; only the height comes from the
			// params.
			_imageLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(0, imageLayoutHeight);
			if (string.IsNullOrEmpty(content))
			{
				textRight.SetActive(false);
			}
			else
			{
				textRight.SetActive(true);
				_textRight.text = content;
			}

			// A render texture takes precedence over a sprite when both are given, and the raw
			// image is sized to RenderTextureSize.
			if (renderTexture != null)
			{
				rawImage.SetActive(true);
				this.image.SetActive(false);
				_rawImage.texture = renderTexture;
				_rawImage.rectTransform.sizeDelta = renderTextureSize;
			}
			else if (image != null)
			{
				this.image.SetActive(true);
				rawImage.SetActive(false);
				_image.sprite = image;
			}
			else
			{
				this.image.SetActive(false);
				rawImage.SetActive(false);
			}
		}

		/// <summary>
		/// Hidden through its CanvasGroup rather than deactivated: alpha 0 and no raycasts make it
		/// invisible and unclickable.
		/// </summary>
		void SetCloseButtonEnabled(bool isEnabled)
		{
			closeButton.alpha = isEnabled ? 1f : 0f;
			closeButton.interactable = isEnabled;
			closeButton.blocksRaycasts = isEnabled;
			_closeHardwareButton.enabled = isEnabled;
		}

		/// <summary>
		/// Shows or hides the whole window through its CanvasGroup; the GameObject stays active
		/// either way.
		/// </summary>
		void SetEnabled(bool isEnabled)
		{
			_canvasGroup.alpha = isEnabled ? 1f : 0f;
			_canvasGroup.interactable = isEnabled;
			_canvasGroup.blocksRaycasts = isEnabled;
		}
	}
}
