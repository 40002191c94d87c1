/*
 * Base asset for strategies that resolve a type name and a serialized string to an object
 * reference.
 */
using System;
using UnityEngine;

namespace Zalvevex.Common {
	public abstract class ReferenceDeserializationStrategy : ScriptableObject {

		public abstract UnityEngine.Object GetReference(string type, string serialized);
	}
}
