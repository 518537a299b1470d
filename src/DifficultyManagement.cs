/*
 * Static tuning multipliers shared across all scripts; nothing shown here changes them.
 */
using UnityEngine;

public class DifficultyManagement : MonoBehaviour {
	
	public static float AiSpeedMultiplier = 0.8f;
	public static float ProjectileSpeedMultiplier = 0.8f;
	public static float PlayerDamageMultiplier = 0.9f;
}
