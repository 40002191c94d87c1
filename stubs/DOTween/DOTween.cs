// Stand-in for DOTween (DG.Tweening): tweens and sequences that move their values over frame time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutElastic }

    public static class DOTween
    {
        private static readonly List<Tween> _playing = new List<Tween>();

        public static Sequence Sequence() => Play(new Sequence());

        internal static T Play<T>(T tween) where T : Tween
        {
            _playing.Add(tween);
            return tween;
        }

        internal static void Stop(Tween tween) => _playing.Remove(tween);

        /// <summary>
        /// Tweens in this stub move only when this is called with a frame time, whereas DOTween
        /// advances its tweens itself every frame.
        /// </summary>
        internal static void Update(float deltaTime)
        {
            foreach (var tween in _playing.ToArray()) { if (tween.Advance(deltaTime) && tween.autoKill) _playing.Remove(tween); }
        }

        internal static void Clear() => _playing.Clear();
    }

    public abstract class Tween
    {
        internal bool autoKill = true;
        internal bool playing = true;
        internal float elapsed;

        internal abstract float Duration { get; }

        internal abstract void Goto(float time);

        // Moves on by frame time; true once the end is reached, where it stops until restarted.
        internal bool Advance(float deltaTime)
        {
            if (!playing) return false;
            elapsed = Math.Min(elapsed + deltaTime, Duration);
            Goto(elapsed);
            return !(playing = elapsed < Duration);
        }

        public void Restart()
        {
            elapsed = 0;
            playing = true;
            Goto(0);
        }

        public void Pause() => playing = false;
    }

    public class Tweener : Tween
    {
        private readonly float _duration;
        private readonly Func<bool, Action<float>> _setup;
        private Action<float> _apply;
        /// <summary>
        /// New tweens ease linearly in this stub, whereas DOTween's default ease is OutQuad unless
        /// its settings change it.
        /// </summary>
        internal Ease ease = Ease.Linear;

        // setup(isFrom) reads the start value and gives the setter for an eased position 0..1.
        internal Tweener(float duration, Func<bool, Action<float>> setup)
        {
            _duration = duration;
            _setup = setup;
        }

        internal override float Duration => _duration;

        internal void From()
        {
            _apply = _setup(true);
            _apply(0);
        }

        internal override void Goto(float time)
        {
            _apply ??= _setup(false);
            var t = _duration <= 0 ? 1f : Mathf.Clamp01(time / _duration);
            _apply(ease == Ease.Linear || t <= 0 || t >= 1
                ? t
                : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1));
        }
    }

    public class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> _tweens = new List<(float, Tween)>();

        internal override float Duration
        {
            get
            {
                var duration = 0f;
                foreach (var (at, tween) in _tweens) duration = Math.Max(duration, at + tween.Duration);
                return duration;
            }
        }

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.Stop(tween);
            _tweens.Add((atPosition, tween));
            return this;
        }

        internal override void Goto(float time)
        {
            foreach (var (at, tween) in _tweens) { if (time >= at) tween.Goto(time - at); }
        }
    }

    public static class TweenExtensions
    {
        public static T From<T>(this T tweener) where T : Tweener
        {
            tweener.From();
            return tweener;
        }

        public static T SetEase<T>(this T tweener, Ease ease) where T : Tweener
        {
            tweener.ease = ease;
            return tweener;
        }

        // Tweens here always run on unscaled frame time.
        public static T SetUpdate<T>(this T tween, bool isIndependentUpdate) where T : Tween => tween;

        public static T SetAutoKill<T>(this T tween, bool autoKill) where T : Tween
        {
            tween.autoKill = autoKill;
            return tween;
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Play(new Tweener(duration, isFrom =>
            {
                float from = target.alpha, to = endValue;
                if (isFrom) (from, to) = (to, from);
                return t => target.alpha = from + (to - from) * t;
            }));

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOTween.Play(new Tweener(duration, isFrom =>
            {
                Vector3 from = target.localScale, to = Vector3.one * endValue;
                if (isFrom) (from, to) = (to, from);
                return t => target.localScale = from + (to - from) * t;
            }));
    }
}
