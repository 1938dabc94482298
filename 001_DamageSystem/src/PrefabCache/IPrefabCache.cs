using UnityEngine;

namespace PrefabCache
{
    /// <summary>
    /// Hands out instances of reusable prefabs, reusing deactivated ones before cloning new ones.
    /// </summary>
    public interface IPrefabCache
    {
        ReusablePrefab Instantiate(ReusablePrefab prefab);

        ReusablePrefab Instantiate(ReusablePrefab prefab, Vector3 position);

        ReusablePrefab Instantiate(ReusablePrefab prefab, Vector3 position, Quaternion rotation);
    }
}
