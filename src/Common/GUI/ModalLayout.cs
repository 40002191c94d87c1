/*
 * Component holding serialized references to a modal's texts, icon, button prefab, close button
 * and panels; it has no behaviour.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common.GUI
{
	public class ModalLayout : MonoBehaviour
	{
		public string _name;
		public TextMeshProUGUI _content;
		public TextMeshProUGUI _header;
		public Image _iconImage;
		public GameObject _buttonPrefab;
		public GameObject _closeButton;
		public HorizontalLayoutGroup _modalPanelObject;
		public Transform _buttonsPanelTransform;
	}
}
