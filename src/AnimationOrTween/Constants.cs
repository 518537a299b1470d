/*
 * Defines tween play directions and enable/disable rules; disable values mirror Direction, with -1
 * for reverse and 1 for forward.
 */
#region Using Directives

using UnityEngine;

#endregion


namespace AnimationOrTween
{	
	public enum Direction : int
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	public enum DisableCondition
	{
		DoNotDisable = 0,
		DisableAfterReverse = -1,
		DisableAfterForward = 1,
	}
};
