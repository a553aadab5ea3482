// Small working replacement for PathologicalGames' PoolManager (not served by any registry):
// only the members this game calls, written from its callers.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public class PrefabPool {
		public GameObject prefabGO;
		public Transform prefab;
		public int preloadAmount;
		public bool limitInstances;
		public bool limitFIFO;
		public int limitAmount;
		// Culling is not done here; the game sets these and they stay plain fields.
		public bool cullDespawned;
		public int cullAbove;
		public int cullDelay;
		public int cullMaxPerPass;

		internal List<Transform> m_spawned = new List<Transform>();
		internal List<Transform> m_despawned = new List<Transform>();
	}

	public class SpawnPool : MonoBehaviour {
		public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

		public void CreatePrefabPool(PrefabPool pool)
		{
			for (int i = 0; i < pool.preloadAmount; i++)
				pool.m_despawned.Add(NewInstance(pool));
		}

		Transform NewInstance(PrefabPool pool)
		{
			GameObject instance = GameObject.Instantiate(pool.prefabGO);
			instance.SetActive(false);
			instance.transform.parent = transform;
			return instance.transform;
		}

		// Gives the last despawned instance, else a new one within limitAmount; with limitFIFO the
		// oldest spawned one is taken back when the limit is reached, else null.
		public Transform Spawn(string prefabName)
		{
			PrefabPool pool = _perPrefabPoolOptions.Find(p => p.prefabGO.name == prefabName);
			if (pool.m_despawned.Count == 0 && pool.limitInstances && pool.m_spawned.Count >= pool.limitAmount)
			{
				if (!pool.limitFIFO)
					return null;
				Despawn(pool.m_spawned[0], transform);
			}
			Transform instance;
			if (pool.m_despawned.Count > 0)
			{
				instance = pool.m_despawned[pool.m_despawned.Count - 1];
				pool.m_despawned.RemoveAt(pool.m_despawned.Count - 1);
			}
			else
			{
				instance = NewInstance(pool);
			}
			pool.m_spawned.Add(instance);
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance, Transform parent)
		{
			foreach (PrefabPool pool in _perPrefabPoolOptions)
			{
				if (pool.m_spawned.Remove(instance))
				{
					instance.gameObject.SetActive(false);
					instance.parent = parent;
					pool.m_despawned.Add(instance);
				}
			}
		}

		public void DespawnAll()
		{
			foreach (PrefabPool pool in _perPrefabPoolOptions)
			{
				foreach (Transform instance in pool.m_spawned.ToArray())
					Despawn(instance, transform);
			}
		}
	}
}
