using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// What to do if the tweened object is currently disabled.
	/// Note that if this value is set to DisableAfterForward, the object will become enabled
	/// if it's being played in a forward direction.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction: -1 disables after a reverse play and 1 after a forward play.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do if the target game object is currently disabled when it's time to play the tween.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Whether a disabled target is turned on so the tween can play, or left as it is.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
