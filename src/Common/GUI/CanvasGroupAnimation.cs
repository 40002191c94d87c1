/*
 * Defines canvas group animations as reusable assets: callers run Initialize once per canvas group
 * and then Animate to play. The bouncy variant prebuilds one paused DOTween sequence per group,
 * keyed by instance ID. The fade variant starts a new tween on every call.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.Common.GUI
{
	public abstract class CanvasGroupAnimation : ScriptableObject
	{
		public abstract void Initialize (CanvasGroup canvasGroup);
		public abstract void Animate (CanvasGroup canvasGroup);
	}

	[CreateAssetMenu(menuName = "Canvas Group Animation/Bouncy")]
	public class CanvasGroupBouncyAnimation : CanvasGroupAnimation
	{
		public float fadeDuration;
		
		public float bounceDuration;
		public float bounceSize;

		/// <summary>
		/// Created lazily by InitCache. Animate indexes it directly, so Initialize must already
		/// have run for that canvas group.
		/// </summary>
		private Dictionary<int, Sequence> _tweenCache;
		
		public override void Animate (CanvasGroup canvasGroup)
		{
			_tweenCache[canvasGroup.GetInstanceID()].Restart();
		}

		public override void Initialize (CanvasGroup canvasGroup)
		{
			InitCache();
			AddTween(canvasGroup);
		}

		private void InitCache ()
		{
			if (_tweenCache == null) {
				_tweenCache = new Dictionary<int, Sequence>();
			}
		}
		
		private void AddTween (CanvasGroup canvasGroup)
		{
			
			var sequence = DOTween.Sequence();
			// From() makes both tweens start at alpha 0 and at scale bounceSize, then move to the
			// group's current alpha and scale.
			sequence.Insert(0, canvasGroup.DOFade(0, fadeDuration).From().SetEase(Ease.Linear));
			sequence.Insert(0, canvasGroup.transform.DOScale(bounceSize, bounceDuration).From().SetEase(Ease.OutElastic));

			// The sequence is kept alive and paused so Animate can Restart the same one again and
			// again; SetUpdate(true) runs it on unscaled time, so it still plays while timeScale
			// is zero.
			sequence.SetAutoKill(false);
			sequence.SetUpdate(true);
			
			sequence.Pause();
			
			_tweenCache[canvasGroup.GetInstanceID()] = sequence;
		}
	}
	
	[CreateAssetMenu(menuName = "Canvas Group Animation/Fade")]
	public class CanvasGroupFadeAnimation : CanvasGroupAnimation
	{
		public float duration;
		public bool isIn;

		public override void Initialize (CanvasGroup canvasGroup)
		{
			//do nothing for now. no tweens to anim on.
			
		}

		public override void Animate (CanvasGroup canvasGroup)
		{
			if (isIn) {FadeIn(canvasGroup);}
			else {FadeOut(canvasGroup);}
		}

		private void FadeIn (CanvasGroup canvasGroup)
		{
			if (canvasGroup.alpha > 0) {
				canvasGroup.alpha = 0;
			}
			
			canvasGroup.DOFade(1, duration).SetEase(Ease.Linear).SetUpdate(true);
		}

		private void FadeOut (CanvasGroup canvasGroup)
		{
			canvasGroup.alpha = 1;
			
			canvasGroup.DOFade(0, duration).SetEase(Ease.Linear).SetUpdate(true);			
		}
	}

}
