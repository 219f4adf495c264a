/*
 * Animator state callback that resets the pwTenazaIdle integer to 0 when its state is left.
 */
using UnityEngine;

public class IdleTenazaBehaviour : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("pwTenazaIdle", 0);
    }
}
