/*
 * Lightweight multicast events built on a plain list of delegates. The two BetterEvent classes
 * differ only in whether a value is passed, and both hand a lambda to Call that invokes one
 * handler. Handlers can be added but never removed, and nothing checks for duplicates.
 */
using System;
using System.Collections.Generic;

namespace Zalvevex.Common
{
    public class BetterEvent : BetterEventBase<Action>
    {
        public BetterEvent(int capacity) : base(capacity)
        {
        }

        public void Invoke()
        {
            Call(handler => handler());
        }
    }

    public class BetterEvent<T> : BetterEventBase<Action<T>>
    {
        public BetterEvent(int capacity) : base(capacity)
        {
        }

        public void Invoke(T value)
        {
            Call(handler => handler(value));
        }
    }

    // Handlers are called in the order they were added; one added while the event runs is called
    // from the next Invoke on.
    public abstract class BetterEventBase<THandler>
    {
        /// <summary>
        /// Created with the capacity given to the constructor so that a few Add calls do not grow
        /// the list.
        /// </summary>
        private readonly List<THandler> _handlers;

        protected BetterEventBase(int capacity)
        {
            _handlers = new List<THandler>(capacity);
        }

        /// <summary>
        /// Adding the same delegate twice makes it run twice on each Invoke.
        /// </summary>
        public void Add(THandler handler)
        {
            _handlers.Add(handler);
        }

        protected void Call(Action<THandler> call)
        {
            // The count is read once before the loop, which is what keeps handlers added during
            // the call out of the current pass.
            for (int i = 0, count = _handlers.Count; i < count; i++)
            {
                call(_handlers[i]);
            }
        }
    }
}
