// Layer numbers and names of the level scenes, and which layers meet (the project's physics settings).
using UnityEngine;

public static class LevelLayers
{
	// 14 is the ground (ShieldBot's ray, PlayerProjectile's grace frames); Bomb hits 9/16/17/20; Zapper's ray skips 8 and 21.
	public const int Default = 0, PlayerProjectile = 8, Enemy = 9, Player = 10, EnemyProjectile = 11, Pickup = 12, PlayerCore = 13,
		Structure = 14, Obstacle = 15, Boss = 16, EnemyPart = 17, Mine = 20, Trigger = 21;

	static readonly int[] enemies = { Enemy, Boss, EnemyPart, Mine };
	static readonly int[] ground = { Structure, Obstacle };

	public static void Apply()
	{
		LayerMask.SetLayerName(PlayerProjectile, "Player Projectile");
		LayerMask.SetLayerName(Enemy, "Enemy");
		LayerMask.SetLayerName(Player, "Player");
		LayerMask.SetLayerName(EnemyProjectile, "Enemy Projectile");
		LayerMask.SetLayerName(Pickup, "Pickup");
		LayerMask.SetLayerName(PlayerCore, "Player Core");
		LayerMask.SetLayerName(Structure, "Structure");
		LayerMask.SetLayerName(Obstacle, "Obstacle");
		LayerMask.SetLayerName(Boss, "Boss");
		LayerMask.SetLayerName(EnemyPart, "Enemy Part");
		LayerMask.SetLayerName(Mine, "Mine");
		LayerMask.SetLayerName(Trigger, "Trigger");
		int[] all = { Default, PlayerProjectile, Enemy, Player, EnemyProjectile, Pickup, PlayerCore, Structure, Obstacle, Boss, EnemyPart, Mine, Trigger };
		foreach (int a in all)
			foreach (int b in all)
				Physics.IgnoreLayerCollision(a, b, !Meet(a, b) && !Meet(b, a));
	}

	/// <summary>What each layer touches: pickups and triggers only the ship, the ship's core only the ground.</summary>
	static bool Meet(int a, int b)
	{
		bool enemyB = System.Array.IndexOf(enemies, b) >= 0, groundB = System.Array.IndexOf(ground, b) >= 0;
		switch (a)
		{
			case Player: return b != PlayerProjectile && b != PlayerCore && b != Player;
			case PlayerCore: return groundB;
			case Pickup: case Trigger: return b == Player;
			case PlayerProjectile: return enemyB || groundB || b == Default;
			case EnemyProjectile: return b == Player || groundB;
			case Structure: case Obstacle: return b != Pickup && b != Trigger && !groundB;
			case Default: return b != Pickup && b != Trigger && b != PlayerCore && b != EnemyProjectile;
			default: return enemyB || groundB || b == Default; // the enemy layers
		}
	}
}
