// Stand-in for PathologicalGames' PoolManager: the static dictionary of live SpawnPools by pool name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		/// <summary>Every live SpawnPool by its poolName.</summary>
		public static SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	/// <summary>
	/// Pools register themselves in Awake and leave in OnDestroy; an entry whose pool object has been destroyed
	/// (a scene change, Destroy of "SplatterPool") counts as absent on every lookup.
	/// </summary>
	public class SpawnPoolsDict : IEnumerable<KeyValuePair<string, SpawnPool>>
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		/// <summary>Makes a GameObject named poolName + "Pool" holding a SpawnPool registered under poolName.</summary>
		public SpawnPool Create(string poolName)
		{
			var owner = new GameObject(poolName + "Pool");
			var pool = owner.AddComponent<SpawnPool>();
			pool.poolName = poolName;
			Add(pool);
			return pool;
		}

		public bool ContainsKey(string poolName)
		{
			SpawnPool pool;
			return TryGetValue(poolName, out pool);
		}

		public bool TryGetValue(string poolName, out SpawnPool spawnPool)
		{
			if (poolName != null && pools.TryGetValue(poolName, out spawnPool))
			{
				if (spawnPool != null) return true;
				pools.Remove(poolName);
			}
			spawnPool = null;
			return false;
		}

		/// <summary>The pool named key; throws KeyNotFoundException when there is none.</summary>
		public SpawnPool this[string key]
		{
			get
			{
				SpawnPool pool;
				if (TryGetValue(key, out pool)) return pool;
				throw new KeyNotFoundException(string.Format("A Pool with the name '{0}' not found. \nPools={1}", key, this));
			}
		}

		internal void Add(SpawnPool spawnPool)
		{
			SpawnPool existing;
			if (TryGetValue(spawnPool.poolName, out existing))
			{
				if (!ReferenceEquals(existing, spawnPool))
					Debug.LogError(string.Format("A pool with the name '{0}' already exists. This should only happen if a SpawnPool with this name is added to a scene twice.", spawnPool.poolName));
				return;
			}
			pools[spawnPool.poolName] = spawnPool;
		}

		internal void Remove(SpawnPool spawnPool)
		{
			SpawnPool existing;
			if (spawnPool.poolName != null && pools.TryGetValue(spawnPool.poolName, out existing) && ReferenceEquals(existing, spawnPool))
				pools.Remove(spawnPool.poolName);
		}

		void Prune()
		{
			foreach (string key in pools.Where(p => p.Value == null).Select(p => p.Key).ToArray()) pools.Remove(key);
		}

		public IEnumerator<KeyValuePair<string, SpawnPool>> GetEnumerator()
		{
			Prune();
			return pools.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			Prune();
			return "[" + string.Join(", ", pools.Keys) + "]";
		}
	}
}
