/*
 * Resets the pwTenazaClose animator integer to 0 whenever this animation state exits.
 */
using UnityEngine;

public class CloseTenazaBehavior : StateMachineBehaviour
{
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Undoes the 1 that transicionAtaque sets when an attack releases a stuck disco.
		animator.SetInteger("pwTenazaClose", 0);
	}
}
