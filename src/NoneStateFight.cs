/*
 * Resets the animator's mo flag when the attached state is entered.
 */
using UnityEngine;

public class NoneStateFight : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("mo", false);
	}
}
