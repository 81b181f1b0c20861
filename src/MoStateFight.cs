/*
 * Resets the animator's mo flag when the attached state exits.
 */
using UnityEngine;

public class MoStateFight : StateMachineBehaviour {

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("mo", false);
	}
}
