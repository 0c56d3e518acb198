using UnityEngine;

namespace DralaVia.Pooling
{
    /// <summary>
    /// Marks an object as one of a pool's; pool is the pool that it goes back to.
    /// </summary>
    public class PoolID : MonoBehaviour
    {
        public Transform pool;
    }
}
