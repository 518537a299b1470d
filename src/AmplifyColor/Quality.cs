/*
 * Declares a two-level quality setting, stored as int 0 or 1.
 */
#region Using Directives

using UnityEngine;


#endregion


namespace AmplifyColor
{    
	public enum Quality : int
	{
		Mobile   = 0,
		Standard = 1
	}
}
