/*
 * Per-type singleton for MonoBehaviours. The static field exists separately for each closed type
 * T. Instance returns the last instance whose Awake ran, or creates a new GameObject with T when
 * there is none or it was destroyed.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public abstract class Manager<T> : MonoBehaviour where T : Manager<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                // Unity's overloaded null check also treats a destroyed instance as missing, so a
                // fresh one is created.
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }

        protected virtual void Awake()
        {
            // Each new instance takes over the static reference. Subclasses that override Awake
            // must call this base method to register.
            _instance = (T)this;
        }
    }
}
