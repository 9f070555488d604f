// Stand-in for the PoolManager plug-in (PathologicalGames): pools by name; Spawn reuses a despawned
// instance of the prefab or instantiates one under the pool, and activates it.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        readonly List<(GameObject prefab, Transform instance)> instances = new List<(GameObject, Transform)>();

        void Awake()
        {
            // Registered under poolName exactly as set, with no fallback to the object's name as
            // PoolManager's SpawnPool has.
            PoolManager.Pools[poolName] = this;
        }

        public Transform Spawn(GameObject prefab)
        {
            foreach (var (p, instance) in instances)
            {
                if (p == prefab && instance && !instance.gameObject.activeSelf)
                {
                    instance.gameObject.SetActive(true);
                    return instance;
                }
            }
            Transform t = Instantiate(prefab).transform;
            t.parent = transform;
            t.gameObject.SetActive(true);
            instances.Add((prefab, t));
            return t;
        }

        public void DespawnAll()
        {
            foreach (var (_, instance) in instances)
            {
                if (instance) instance.gameObject.SetActive(false);
            }
        }
    }
}
