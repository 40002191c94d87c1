/*
 * Declares Currency as a ScriptableObject type with no fields or behaviour of its own.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public class Currency : ScriptableObject
    {
    }
}
