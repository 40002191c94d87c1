/*
 * Each time the state is entered, sets a float animator parameter to a random value between `min`
 * and `max`; Unity's float `Random.Range` includes both ends.
 */
using UnityEngine;

namespace Zalvevex.Common.StateBehaviours
{
    public class SetRandomFloat : StateMachineBehaviour
    {
        public float min;
        public float max = 1;
        public string propertyName;

        private int _propertyId;

        private void OnEnable()
        {
            _propertyId = Animator.StringToHash(propertyName);
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            animator.SetFloat(_propertyId, Random.Range(min, max));
        }
    }
}
