using UnityEngine;

namespace UnityAdapter
{
    /// <summary>
    /// Class to help creating game entities in the game and launching non-Unity objects that need that.
    /// </summary>
    public class MonoHelper : MonoBehaviour
    {
        private static MonoHelper instance;

        public static MonoHelper Instance
        {
            get
            {
                // Unity's bool check treats a destroyed object as false, so a destroyed helper is
                // recreated on next access.
                if (!instance)
                {
                    instance = new GameObject("MonoHelper").AddComponent<MonoHelper>();
                }
                return instance;
            }
        }

        public Transform InstantiateObject(Transform prefab, Vector3 position)
        {
            return InstantiateObject(prefab, position, Quaternion.identity);
        }

        public Transform InstantiateObject(Transform prefab, Vector3 position, Quaternion rotation)
        {
            // Yields null rather than throwing if the clone is not a Transform.
            return Instantiate(prefab, position, rotation) as Transform;
        }
    }
}
