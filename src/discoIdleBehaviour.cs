/*
 * Animator callback that, on entering its state, clears toStone and toIdle and sets idle to 1.
 */
using UnityEngine;

public class discoIdleBehaviour : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("toStone", 0);
        animator.SetInteger("toIdle", 0);
        animator.SetInteger("idle", 1);
    }
}
