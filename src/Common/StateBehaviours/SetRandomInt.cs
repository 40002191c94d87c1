/*
 * Each time the state is entered, sets an integer animator parameter to a random value from `min`
 * to `max` inclusive. It can optionally avoid repeating the value it picked last time.
 */
using UnityEngine;

namespace Zalvevex.Common.StateBehaviours
{
    public class SetRandomInt : StateMachineBehaviour
    {
        public int min;
        public int max = 1;
        public string propertyName;
        public bool dontRepeat;

        private int _propertyId;
        /// <summary>
        /// This starts at `int.MinValue`, so the first draw is never rejected.
        /// </summary>
        private int _currentVal = int.MinValue;

        private void OnEnable()
        {
            _propertyId = Animator.StringToHash(propertyName);
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (dontRepeat)
            {
                int rnd;
                do
                {
                    // The `+ 1` is needed because the integer `Random.Range` excludes its upper
                    // bound; `min` 0 with `max` 2 yields 0, 1 or 2.
                    rnd = Random.Range(min, max + 1);
                } while (rnd == _currentVal && max > min);

                _currentVal = rnd;

                animator.SetInteger(_propertyId, _currentVal);
            }
            else
            {
                animator.SetInteger(_propertyId, Random.Range(min, max + 1));
            }
        }
    }
}
