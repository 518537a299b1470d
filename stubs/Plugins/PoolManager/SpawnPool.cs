// Stand-in for PathologicalGames' SpawnPool: spawns pooled instances of prefabs under its own transform and takes them back.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace PathologicalGames
{
	/// <summary>
	/// Spawn reuses a despawned instance of the prefab (or instantiates one), parents it under this pool, places and
	/// activates it, then broadcasts OnSpawned to it and its children before returning. Despawn broadcasts
	/// OnDespawned, then deactivates the instance where it is. Destroyed instances simply drop out of the pool.
	/// </summary>
	public class SpawnPool : MonoBehaviour
	{
		/// <summary>Name the pool is registered under; when empty at Awake, the object's name without a trailing "Pool".</summary>
		public string poolName = "";

		readonly List<Transform> spawned = new List<Transform>();
		readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>(ReferenceEqualityComparer.Instance);
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>(ReferenceEqualityComparer.Instance);
		readonly Dictionary<Transform, int> madeOf = new Dictionary<Transform, int>(ReferenceEqualityComparer.Instance);

		void Awake()
		{
			if (string.IsNullOrEmpty(poolName))
			{
				string n = gameObject.name;
				poolName = n.EndsWith("Pool", StringComparison.Ordinal) ? n.Substring(0, n.Length - 4) : n;
			}
			PoolManager.Pools.Add(this);
		}

		void OnDestroy()
		{
			PoolManager.Pools.Remove(this);
		}

		/// <summary>Number of instances spawned now (not despawned, not destroyed).</summary>
		public int Count
		{
			get
			{
				foreach (Transform gone in spawned.FindAll(t => t == null)) prefabOf.Remove(gone);
				spawned.RemoveAll(t => t == null);
				return spawned.Count;
			}
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			if (prefab == null) throw new ArgumentNullException("prefab", "SpawnPool " + poolName + ": the prefab to spawn is null.");

			Transform inst = TakeDespawned(prefab);
			if (inst == null)
			{
				inst = (Transform)Object.Instantiate(prefab, pos, rot);
				int made;
				madeOf.TryGetValue(prefab, out made);
				madeOf[prefab] = ++made;
				inst.name += made.ToString("#000");
				prefabOf[inst] = prefab;
			}

			if (!ReferenceEquals(inst.parent, transform)) inst.parent = transform;
			inst.position = pos;
			inst.rotation = rot;
			spawned.Add(inst);
			inst.gameObject.SetActive(true);
			inst.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			return inst;
		}

		public void Despawn(Transform instance)
		{
			int i = IndexOf(instance);
			if (i < 0)
			{
				Debug.LogError(string.Format("SpawnPool {0}: {1} not found in SpawnPool", poolName, ReferenceEquals(instance, null) ? "null" : instance.name));
				return;
			}
			spawned.RemoveAt(i);

			Transform prefab;
			if (prefabOf.TryGetValue(instance, out prefab))
			{
				List<Transform> list;
				if (!despawned.TryGetValue(prefab, out list)) despawned[prefab] = list = new List<Transform>();
				list.Add(instance);
			}

			instance.gameObject.BroadcastMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
			instance.gameObject.SetActive(false);
		}

		int IndexOf(Transform instance)
		{
			if (instance == null) return -1;
			for (int i = 0; i < spawned.Count; i++) if (ReferenceEquals(spawned[i], instance)) return i;
			return -1;
		}

		Transform TakeDespawned(Transform prefab)
		{
			List<Transform> list;
			if (!despawned.TryGetValue(prefab, out list)) return null;
			while (list.Count > 0)
			{
				Transform inst = list[0];
				list.RemoveAt(0);
				if (inst != null) return inst;
				prefabOf.Remove(inst);
			}
			return null;
		}
	}
}
