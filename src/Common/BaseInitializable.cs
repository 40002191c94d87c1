/*
 * Base for MonoBehaviours that each subclass must set up through its own Init.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public abstract class BaseInitializable : MonoBehaviour
    {
        public abstract void Init();
    }
}
