/*
 * Animator callback that, on entering its state, sets both toStone and idle to 0.
 */
using UnityEngine;

public class discoStoneBehaviour : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("toStone", 0);
        animator.SetInteger("idle", 0);
    }
}
