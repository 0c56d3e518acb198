using UnityEngine;

namespace DralaVia.Pooling
{
    public class ObjectPoolingManager : MonoBehaviour
    {
        public static ObjectPoolingManager instance
        {
            get;
            private set;
        }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Makes a pool, a child of this object named after the prefab, holding poolSize inactive
        /// copies of the prefab, each with its PoolID.
        /// </summary>
        public void CreatePool(GameObject prefab, int poolSize, int growBy, bool canGrow)
        {
            Transform pool = new GameObject(prefab.name).transform;
            pool.SetParent(transform);
            for (int i = 0; i < poolSize; i++)
            {
                GameObject copy = Instantiate(prefab);
                copy.AddComponent<PoolID>().pool = pool;
                Destroy(copy);
            }
        }

        /// <summary>
        /// Switches the object off and puts it back in its pool instead of destroying it.
        /// </summary>
        public void Destroy(GameObject obj)
        {
            obj.SetActive(false);
            obj.transform.SetParent(obj.GetComponent<PoolID>().pool);
        }
    }
}
