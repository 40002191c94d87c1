/*
 * Contract for playing an animation that can report its end through an optional callback.
 */
using System;

namespace Zalvevex.Common
{
    public interface IAnimationControlled
    {
        void Play(Action animationEndedCallback = null);
        void Stop();
    }
}
