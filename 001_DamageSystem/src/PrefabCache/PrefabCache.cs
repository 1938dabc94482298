using System.Collections.Generic;
using UnityEngine;

namespace PrefabCache
{
    /// <summary>
    /// Keeps one pool per prefab. An instance goes back into its pool when it deactivates itself
    /// through ReusablePrefab.DeactivatePrefab; every instance handed out is restarted.
    /// </summary>
    public class PrefabCache : IPrefabCache
    {
        private static readonly PrefabCache _instance = new PrefabCache();

        private readonly Dictionary<ReusablePrefab, List<ReusablePrefab>> _freeInstances = new Dictionary<ReusablePrefab, List<ReusablePrefab>>();

        public static PrefabCache Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Keeps the prefab's own position and rotation.
        /// </summary>
        public ReusablePrefab Instantiate(ReusablePrefab prefab)
        {
            if (!prefab)
                return null;

            return Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
        }

        /// <summary>
        /// Keeps the prefab's own rotation.
        /// </summary>
        public ReusablePrefab Instantiate(ReusablePrefab prefab, Vector3 position)
        {
            if (!prefab)
                return null;

            return Instantiate(prefab, position, prefab.transform.rotation);
        }

        /// <summary>
        /// A missing prefab gives null. Instances destroyed meanwhile (e.g. by a level load) are
        /// dropped from the pool.
        /// </summary>
        public ReusablePrefab Instantiate(ReusablePrefab prefab, Vector3 position, Quaternion rotation)
        {
            if (!prefab)
                return null;

            ReusablePrefab instance = null;
            List<ReusablePrefab> freeInstances;

            if (_freeInstances.TryGetValue(prefab, out freeInstances))
            {
                while (!instance && freeInstances.Count > 0)
                {
                    instance = freeInstances[freeInstances.Count - 1];
                    freeInstances.RemoveAt(freeInstances.Count - 1);
                }
            }

            if (instance)
            {
                instance.transform.position = position;
                instance.transform.rotation = rotation;
            }
            else
            {
                instance = Object.Instantiate(prefab, position, rotation) as ReusablePrefab;
                instance.Prefab = prefab;
            }

            instance.Restart();

            return instance;
        }

        /// <summary>
        /// Called by the instance once it is deactivated. Freeing twice keeps one entry, and an
        /// instance that did not come from the cache has no pool.
        /// </summary>
        internal void Free(ReusablePrefab instance)
        {
            if (!instance.Prefab)
                return;

            List<ReusablePrefab> freeInstances;
            if (!_freeInstances.TryGetValue(instance.Prefab, out freeInstances))
            {
                freeInstances = new List<ReusablePrefab>();
                _freeInstances[instance.Prefab] = freeInstances;
            }

            if (!freeInstances.Contains(instance))
                freeInstances.Add(instance);
        }
    }
}
