using System;
using System.Collections.Generic;
using UnityEngine;

// Stand-in for PoolManager's SpawnPool (the PoolManager plug-in is not here): it registers under its
// object's name; the scene adds each prefab as a name and a function that builds one instance.
namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        private Dictionary<string, Func<Transform>> prefabs = new Dictionary<string, Func<Transform>>();
        private Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();
        private List<KeyValuePair<string, Transform>> despawned = new List<KeyValuePair<string, Transform>>();

        private void Awake()
        {
            PoolManager.Pools[gameObject.name] = this;
        }

        public void AddPrefab(string prefabName, Func<Transform> build)
        {
            prefabs[prefabName] = build;
        }

        /// <summary>
        /// Reuses a despawned instance of the prefab, or builds one under the pool; it comes back active.
        /// </summary>
        public Transform Spawn(string prefabName)
        {
            Transform instance = null;
            int index = despawned.FindIndex(item => item.Key == prefabName);
            if (index >= 0)
            {
                instance = despawned[index].Value;
                despawned.RemoveAt(index);
            }
            else if (prefabs.ContainsKey(prefabName))
            {
                instance = prefabs[prefabName]();
                instance.gameObject.name = prefabName;
                instance.SetParent(transform);
            }
            else
            {
                Debug.Log("SpawnPool " + gameObject.name + " has no prefab " + prefabName);
                return null;
            }
            spawned[instance] = prefabName;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            string prefabName;
            if (!spawned.TryGetValue(instance, out prefabName))
            {
                return;
            }
            spawned.Remove(instance);
            instance.gameObject.SetActive(false);
            despawned.Add(new KeyValuePair<string, Transform>(prefabName, instance));
        }

        public void Despawn(Transform instance, Transform parent)
        {
            instance.SetParent(parent);
            Despawn(instance);
        }
    }
}
