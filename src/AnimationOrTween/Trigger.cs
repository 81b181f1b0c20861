using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Event that triggers the tween.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values follow declaration order from zero, so inserting a new entry in the middle
		/// changes the meaning of any trigger already saved by number.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
