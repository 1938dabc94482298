using UnityEngine;

namespace PrefabCache
{
    /// <summary>
    /// Base of every object handed out by the PrefabCache. Instead of being destroyed it
    /// deactivates itself and waits in the pool until the cache restarts it.
    /// </summary>
    public class ReusablePrefab : MonoBehaviour
    {
        /// <summary>
        /// The prefab this instance was cloned from; null for objects not made by the cache.
        /// </summary>
        internal ReusablePrefab Prefab;

        /// <summary>
        /// Called by the cache on every instance it hands out, new or reused.
        /// </summary>
        public virtual void Restart()
        {
            gameObject.active = true;
        }

        /// <summary>
        /// Raises PrefabDeactivated while the object is still active, then deactivates it and
        /// frees it in the pool.
        /// </summary>
        protected virtual void DeactivatePrefab()
        {
            if (PrefabDeactivated != null)
                PrefabDeactivated(this);

            gameObject.active = false;
            PrefabCache.Instance.Free(this);
        }

        public event PrefabDeactivatedEventHandler PrefabDeactivated;

        public delegate void PrefabDeactivatedEventHandler(ReusablePrefab deactivatedPrefab);
    }
}
