using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Tween's play direction: forward or reverse.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Direction and DisableCondition share the values -1, 0 and 1, so an int maps onto the
		/// matching member of either.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Tween's enable condition
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	/// <summary>
	/// Tween's disable condition
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
