// Layer numbers and names of the level scenes, and which layers meet (the project's physics settings).
using System.Linq;
using UnityEngine;

public static class LevelLayers
{
	// 14 is the ground (ShieldBot's ray, PlayerProjectile's grace frames); Bomb hits 9/16/17/20; Zapper's ray skips 8 and 21.
	public const int Default = 0, PlayerProjectile = 8, Enemy = 9, Player = 10, EnemyProjectile = 11, Pickup = 12, PlayerCore = 13,
		Structure = 14, Obstacle = 15, Boss = 16, EnemyPart = 17, Mine = 20, Trigger = 21;

	static readonly int[] enemies = { Enemy, Boss, EnemyPart, Mine };
	static readonly int[] ground = { Structure, Obstacle };

	static readonly (int layer, string name)[] named =
	{
		(PlayerProjectile, "Player Projectile"), (Enemy, "Enemy"), (Player, "Player"), (EnemyProjectile, "Enemy Projectile"), (Pickup, "Pickup"),
		(PlayerCore, "Player Core"), (Structure, "Structure"), (Obstacle, "Obstacle"), (Boss, "Boss"), (EnemyPart, "Enemy Part"), (Mine, "Mine"),
		(Trigger, "Trigger"),
	};

	public static void Apply()
	{
		foreach (var n in named) LayerMask.SetLayerName(n.layer, n.name);
		int[] all = named.Select(n => n.layer).Append(Default).ToArray();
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
