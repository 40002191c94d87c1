/*
 * Forwards one Unity `Update` per frame to every subscribed `IUpdateable`, in the order they
 * subscribed. This lets plain objects receive per-frame calls.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
    public class UpdateManager : MonoBehaviour
    {
        private List<IUpdateable> _listeners;

        private void Awake()
        {
            _listeners = new List<IUpdateable>();
        }

        public void Subscribe(IUpdateable listener)
        {
            // The list is created here if `Subscribe` runs before `Awake`.
            if (_listeners == null)
            {
                _listeners = new List<IUpdateable>();
            }
            // Subscribing the same listener twice makes it run twice per frame; `Remove` drops one
            // copy at a time.
            _listeners.Add(listener);
        }

        public void UnSubscribe(IUpdateable listener)
        {
            if (_listeners == null) return;
            _listeners.Remove(listener);
        }

        private void Update()
        {
            // A callback must not subscribe or unsubscribe during dispatch, because changing a
            // `List` while `foreach` runs over it throws.
            foreach (IUpdateable listener in _listeners)
            {
                listener.UpdateCallback();
            }
        }
    }
}
