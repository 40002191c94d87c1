/*
 * Writes a fixed integer to an animator parameter, either when its state or sub-state machine is
 * entered or when it is exited, as chosen by `when`. The parameter hash is computed once in
 * `OnEnable` and reused by every hook.
 */
using UnityEngine;

namespace Zalvevex.Common.StateBehaviours
{
    public class SetInt : StateMachineBehaviour
    {
        public string propertyName;
        public int value;
        public StateAction when;

        private int _propertyHash;

        /// <summary>
        /// Later edits to `propertyName` are not picked up, because the hash is only taken here.
        /// </summary>
        private void OnEnable()
        {
            _propertyHash = Animator.StringToHash(propertyName);
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (when == StateAction.Enter)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (when == StateAction.Exit)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }

        /// <summary>
        /// These sub-state machine hooks match the state hooks, so the behaviour works on either
        /// kind of node.
        /// </summary>
        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
            if (when == StateAction.Enter)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }

        public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
            if (when == StateAction.Exit)
            {
                animator.SetInteger(_propertyHash, value);
            }
        }
    }
}
