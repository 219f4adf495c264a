/*
 * On entering this animator state, resets the "forward" and "origin" integers to 0.
 */
using UnityEngine;

public class aguaEntradaBehaviour : StateMachineBehaviour
{
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("forward", 0);
        animator.SetInteger("origin", 0);
    }
}
