/*
 * Turns a serialized string into a Unity object reference by picking a strategy asset by property
 * type name, and falls back to the default strategy when no entry matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common.CSV {
	[CreateAssetMenu(menuName = "CSV/Reference Deserializer")]
	public class ReferenceDeserializer : ScriptableObject {

		[Serializable]
		public class TypeStrategyPair {
			[Tooltip("Type name ex. \"Currency\" for Currency.cs")]
			public string typeName;
			public ReferenceDeserializationStrategy strategy;
		}

		public ReferenceDeserializationStrategy defaultStrategy;
		public List<TypeStrategyPair> typeStrategies;

		public UnityEngine.Object GetReference(string propertyType, string serialized) {
			// Matching is exact and case-sensitive, and if two entries share a type name the first
			// one in the list wins.
			var typeStrategy = typeStrategies.Find(p => p.typeName == propertyType);
			if (typeStrategy != null)
				return typeStrategy.strategy.GetReference(propertyType, serialized);
			return defaultStrategy.GetReference(propertyType, serialized);
		}
	}
}
