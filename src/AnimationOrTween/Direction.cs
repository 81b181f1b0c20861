using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Tween direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The signed values match DisableCondition. Toggle (0) plays opposite to the current
		/// direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
