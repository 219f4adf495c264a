using UnityEngine;

/// <summary>
/// Resets the "pwTenazaOpen" parameter when the state ends, so the transition into it does not fire
/// again immediately.
/// </summary>
public class OpenTenazaBehavior : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetInteger("pwTenazaOpen", 0);
    }
}
