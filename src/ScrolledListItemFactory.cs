/*
 * Pools list item GameObjects built from one prefab. Create instantiates a copy, injects it and
 * parents it beside the prefab. Destroy deactivates an item and queues it, and GetOrCreate reuses
 * queued items before making new ones. SetPrefab must be called before any item is created.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace Zalvevex
{
	public class ScrolledListItemFactory {
		
		private readonly DiContainer _container;
		private Queue<GameObject> _pool;
		private GameObject _prefab;
		private Dictionary<int, Transform> _transformsCache;


		public ScrolledListItemFactory (DiContainer container)
		{
			_container = container;
			_pool = new Queue<GameObject>();
			_transformsCache = new Dictionary<int, Transform>();
		}

		public void SetPrefab (GameObject prefab)
		{
			_prefab = prefab;
		}

		public GameObject GetOrCreate ()
		{
			GameObject item;
			
			if (_pool.Count > 0) {
				item = _pool.Dequeue();
				// Moving a reused item to the end keeps sibling order matching the order in which
				// items are handed out.
				_transformsCache[item.GetInstanceID()].SetAsLastSibling();
			} else {
				item = Create();
			}
			
			item.SetActive(true);
			
			return item;
		}

		private GameObject Create ()
		{
			var item = Object.Instantiate(_prefab);
			var itemTransform = item.transform;
			_transformsCache.Add(item.GetInstanceID(), itemTransform);
			_container.InjectGameObject(item);
			item.transform.SetParent(_prefab.transform.parent, false);
			itemTransform.SetAsLastSibling();
			return item;
		}

		public void Prewarm (int count)
		{
			// Prewarm(5) builds five items and sends each straight back to the pool, inactive.
			for (var i = 0; i < count; i++) {
				var item = Create();
				Destroy(item);
			}
		}

		public void Destroy (GameObject gameObject)
		{
			gameObject.SetActive(false);
			_pool.Enqueue(gameObject);
		}
	}
}
