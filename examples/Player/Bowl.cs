// The bowl's animator controllers, engine assets that the Unity player would play: they read the
// Animator's bools and call the game's scripts as the real clips and states do.
using System.Collections;
using UnityEngine;

/// <summary>
/// Main: once per activation, xoc plays the shake clip, whose events call Lacdia at its start and
/// NgungLacdia at its end.
/// </summary>
public class MainBowl : MonoBehaviour
{
	bool played;

	void OnEnable()
	{
		played = false;
	}

	void Update()
	{
		if (!played && GetComponent<Animator>().GetBool("xoc"))
		{
			played = true;
			StartCoroutine(Shake());
		}
	}

	IEnumerator Shake()
	{
		SingletonMono<GameManager>.instance.Lacdia();
		yield return new WaitForSeconds(Player.ShakeSeconds);
		SingletonMono<GameManager>.instance.NgungLacdia();
	}
}

/// <summary>
/// Fight: idle (NoneStateFight), then xoc shakes (UpStateFight) and ends shaken (XocStateFight);
/// mo set there plays the open state (MoStateFight) back to idle. Activation restarts it idle.
/// </summary>
public class FightBowl : MonoBehaviour
{
	readonly StateMachineBehaviour idle = new NoneStateFight();
	readonly StateMachineBehaviour shaking = new UpStateFight();
	readonly StateMachineBehaviour shaken = new XocStateFight();
	readonly StateMachineBehaviour open = new MoStateFight();
	StateMachineBehaviour state;

	void OnEnable()
	{
		state = null;
		Go(idle);
	}

	void Update()
	{
		if (state == idle && GetComponent<Animator>().GetBool("xoc"))
			StartCoroutine(Shake());
		else if (state == shaken && GetComponent<Animator>().GetBool("mo"))
		{
			Go(open);
			Go(idle);
		}
	}

	IEnumerator Shake()
	{
		Go(shaking);
		yield return new WaitForSeconds(Player.ShakeSeconds);
		Go(shaken);
	}

	void Go(StateMachineBehaviour next)
	{
		Animator animator = GetComponent<Animator>();
		if (state != null)
			state.OnStateExit(animator, new AnimatorStateInfo(), 0);
		state = next;
		next.OnStateEnter(animator, new AnimatorStateInfo(), 0);
	}
}
