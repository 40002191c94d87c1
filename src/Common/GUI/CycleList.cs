/*
 * Base UI selector that steps through a list of items with next and previous buttons, optionally
 * wrapping around. LoadView copies the items and selects the first one. Every index change goes
 * through OnSelectionChanged, which subclasses override and which by default refreshes the label
 * from GetLabel.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common.GUI
{
	public abstract class CycleList<TDataType> : BaseInitializable
	{
		[SerializeField] protected Button _nextButton;
		[SerializeField] protected Button _prevButton;
		[SerializeField] protected TextMeshProUGUI _elementLabel;

		[SerializeField] protected bool _looping = false;
		
		private bool _initialized;
		
		private List<TDataType> _elements;
		public TDataType Selected => _elements[_selectedIdx];

		public List<TDataType> Elements => _elements;

		private int _selectedIdx;
		protected bool _isScrollingRight = false;

		public override void Init ()
		{
			if (_initialized) {return;}
			
			_nextButton.onClick.AddListener(Next);
			_prevButton.onClick.AddListener(Prev);
			
			_initialized = true;
		}

		public virtual void LoadView (IEnumerable<TDataType> elements)
		{
			Init();
			_elements = elements.ToList();
			
			// Resetting to -1 lets SetSelected(0) see a change and notify with a default previous
			// value, even when the index was already zero.
			_selectedIdx = -1;
			SetSelected(0);
			
			if (_elementLabel != null) {
				_elementLabel.text = GetLabel(Selected);
			}
		}

		public void Next ()
		{
			if (!enabled) {
				return;
			}

			var prevIdx = _selectedIdx;
			_isScrollingRight = true;
			// With three items at index 2, looping moves to 0; without looping it stays at 2, so
			// no notification fires.
			_selectedIdx = _looping ? (_selectedIdx + 1) % _elements.Count : Mathf.Min(_selectedIdx + 1, _elements.Count - 1);

			if (prevIdx != _selectedIdx) {
				OnSelectionChanged(_elements[prevIdx], Selected);
			}
		}

		public void Prev ()
		{

			if (!enabled) {
				return;
			}
			
			var prevIdx = _selectedIdx;
			_isScrollingRight = false;
			_selectedIdx = _looping ? (_selectedIdx > 0 ? _selectedIdx - 1 : _elements.Count - 1) : Mathf.Max(_selectedIdx - 1, 0);

			if (prevIdx != _selectedIdx) {
				OnSelectionChanged(_elements[prevIdx], Selected);
			}
		}

		public void SetSelected (int index, bool notify = true)
		{
			// Out-of-range indices are clamped, so asking for 10 on a four-item list selects index
			// 3.
			var newIdx = Mathf.Clamp(index, 0, _elements.Count - 1);
			var oldIdx = _selectedIdx;

			if (newIdx != _selectedIdx) {
				_selectedIdx = newIdx;
				
				if (notify) {
					OnSelectionChanged(oldIdx >= 0 ? _elements[oldIdx] : default(TDataType), Selected);
				} else if (_elementLabel != null) {
					_elementLabel.text = GetLabel(Selected);
				}
			}
		}

		protected virtual string GetLabel (TDataType element)
		{
			return string.Empty;
		}
		
		protected virtual void OnSelectionChanged (TDataType prev, TDataType current)
		{
			if (_elementLabel != null) {
				_elementLabel.text = GetLabel(current);
			}
		}

		protected bool IsInitialized => _initialized;
	}
}
