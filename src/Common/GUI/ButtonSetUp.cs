/*
 * Value type describing one modal button: its label or image, font size, sprite, click action, and
 * whether it closes the window, is interactable, or reacts as the hardware back button.
 * ModalWindow reads an array of these, one per shown button.
 */
using System;
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	public struct ButtonSetUp
	{
		public ButtonSetUp(
			string         text,
			Action         onClick      = null,
			Sprite         customSprite = null,
			bool           closeOnClick = true,
			bool           interactable = true,
			float          textSize     = 15f,
			bool           isBackButton = false,
			Sprite         image        = null)
		{
			Text = text;
			TextSize = textSize;
			OnClick = onClick;
			CustomSprite = customSprite;
			CloseOnClick = closeOnClick;
			Interactable = interactable;
			IsBackButton = isBackButton;
			Image = image;
		}

		public string Text { get; set; }
		public Sprite Image { get; set; }
		public float TextSize { get; set; }
		public Action OnClick { get; set; }
		public Sprite CustomSprite { get; set; }
		public bool CloseOnClick { get; set; }
		public bool Interactable { get; set; }
		public bool IsBackButton { get; set; }

		/// <summary>
		/// Built with an object initializer, so members not named here keep their zero values:
		/// OnClick and both sprites are null, and IsBackButton is false. A bare new ButtonSetUp()
		/// would also get TextSize 0 and CloseOnClick false.
		/// </summary>
		public static readonly ButtonSetUp Default = new ButtonSetUp
		{
			Text = "OK",
			TextSize = 15f,
			CloseOnClick = true,
			Interactable = true,
		};
	}
}
