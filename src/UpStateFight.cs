using UnityEngine;

/// <summary>
/// Attached to an animator state. When the state is left, the xoc flag is cleared so the shake
/// animation does not restart, and then Lacdia is called on the fight manager.
/// </summary>
public class UpStateFight : StateMachineBehaviour {

	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Cleared before Lacdia runs, so the animator has left the shake by the time the manager
		// takes over.
		animator.SetBool ("xoc", false);
		SingletonMono<FightManager>.instance.Lacdia ();


	}
	
}
