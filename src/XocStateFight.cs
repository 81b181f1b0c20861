using UnityEngine;

/// <summary>
/// On entering the state, tells the fight manager to call NgungLacdia.
/// </summary>
public class XocStateFight : StateMachineBehaviour {



	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		SingletonMono<FightManager>.instance.NgungLacdia ();
	}
	
	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

		
	}

}
