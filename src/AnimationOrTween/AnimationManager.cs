using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Trigger command indicating what to do when the trigger event happens.
	/// </summary>

	public enum Trigger
	{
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
		OnSelectFalse
	}

	/// <summary>
	/// Whether the target will be enabled or disabled before the animation starts playing.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Whether the target will be disabled after the animation completes in the specified direction.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values match Direction, so a disable condition can be compared with the play direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Direction to play the animation in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle plays opposite to the last direction played.
		/// </summary>
		Reverse = -1,
		Toggle  = 0,
		Forward = 1,
	}
}
