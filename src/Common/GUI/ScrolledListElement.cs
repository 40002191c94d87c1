/*
 * Base for list item views that each hold one data value. Zenject calls Init to cache the
 * transform, and SetData reparents the item only when its parent differs before storing the data.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common.GUI
{
	public abstract class ScrolledListElement<T> : MonoBehaviour
	{
		private T _dataCache;
		protected Transform _transform;

		[Inject]
		protected void Init ()
		{
			_transform = transform;
		}

		public T DataCache {
			get { return _dataCache; }
			protected set { _dataCache = value; }
		}

		public virtual void SetData(T data, Transform parentTransform)
		{
			if (_transform.parent != parentTransform) {
				_transform.SetParent(parentTransform, false);
			}
			DataCache = data;
		}

		public virtual void UpdateData(T data)
		{
			DataCache = data;
		}
		
		public virtual void Click() { }
	}
}
