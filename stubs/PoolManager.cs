// Stand-in for the PoolManager plug-in (PathologicalGames): named pools that reuse despawned instances.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool
    {
        public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
        readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();
        readonly List<Transform> despawned = new List<Transform>();

        public Transform Spawn(string prefabName)
        {
            Transform inst = despawned.Find(t => t != null && prefabOf[t] == prefabName);
            if (inst != null)
            {
                despawned.Remove(inst);
                inst.gameObject.SetActive(true);
                return inst;
            }
            inst = ((GameObject)Object.Instantiate(prefabs[prefabName].gameObject)).transform;
            prefabOf[inst] = prefabName;
            return inst;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }
    }
}
