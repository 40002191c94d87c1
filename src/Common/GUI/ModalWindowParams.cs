/*
 * Plain settings object for one modal window. SetHeader and SetContent return the same instance,
 * so calls can be chained, as in new ModalWindowParams().SetHeader(a).SetContent(b).
 */
using System;
using UnityEngine;

namespace Zalvevex.Common.GUI
{
    public class ModalWindowParams
    {
        public string Header { get; set; }
        public string ContentBottom { get; set; }
        public string ContentRight { get; set; }
        public Sprite Icon { get; set; }
        public Sprite Image { get; set; }
        public RenderTexture RenderTexture { get; set; }
        public Vector2 RenderTextureSize { get; set; }
        public float ImageLayoutHeight { get; set; }
        public ButtonSetUp[] Buttons { get; set; }
        /// <summary>
        /// Windows can be closed unless a caller turns this off.
        /// </summary>
        public bool CloseEnable { get; set; } = true;
        public bool Pause { get; set; }
        public Action OnClosed { get; set; }

        public ModalWindowParams SetHeader(string header)
        {
            Header = header;
            return this;
        }

        /// <summary>
        /// The content goes to the bottom text. ContentRight is set only through its property.
        /// </summary>
        public ModalWindowParams SetContent(string content)
        {
            ContentBottom = content;
            return this;
        }
    }
}
