/*
 * Remembers GetComponent results per GameObject instance ID and component type, so after the first
 * lookup the same pair is answered from the dictionaries without asking Unity again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
	public class ComponentCache
	{
		/// <summary>
		/// The outer key is the GameObject instance ID and the inner key is the requested type;
		/// nothing here ever removes an entry.
		/// </summary>
		private Dictionary<int, Dictionary<Type, object>> _cache;
		
		public ComponentCache()
		{
			_cache = new Dictionary<int, Dictionary<Type, object>>();
		}

		public T GetComponent<T>(GameObject gameObject)
		{
			Dictionary<Type, object> components;
			
			if (!_cache.TryGetValue(gameObject.GetInstanceID(), out components))
			{
				return GetAndCacheComponent<T>(gameObject);
			}
			
			object component;

			if (!components.TryGetValue(typeof(T), out component))
			{
				return GetAndCacheComponent<T>(gameObject);
			}
			
			// A null stored by an earlier failed lookup is returned as it is, so a component added
			// later is not seen until CacheComponent overwrites that entry.
			return (T) component;
		}
		
		public void CacheComponent<T> (GameObject gameObject) {
			CacheComponent(gameObject, gameObject.GetComponent<T>());
		}

		public void CacheComponent<T>(GameObject gameObject, T component)
		{
			Dictionary<Type, object> components;

			if (!_cache.TryGetValue(gameObject.GetInstanceID(), out components))
			{
				components = new Dictionary<Type, object>();
				_cache[gameObject.GetInstanceID()] = components;
			}
			
			components[typeof(T)] = component;
		}

		private T GetAndCacheComponent<T>(GameObject gameObject)
		{
			var component = gameObject.GetComponent<T>();
			CacheComponent(gameObject, component);
			return component;
		}

	}
}
