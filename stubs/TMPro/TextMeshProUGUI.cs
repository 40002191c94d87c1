// Stand-in for TextMeshPro (TMPro): a text Graphic that keeps its text and font size.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        [SerializeField] private string _text = "";

        public float fontSize = 36f;

        public string text
        {
            get => _text;
            set => _text = value;
        }

        public void SetText(string sourceText) => _text = sourceText;
    }
}
