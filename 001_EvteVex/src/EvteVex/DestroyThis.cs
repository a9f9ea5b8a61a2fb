using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Marks an object that must not stay in a scene: it is destroyed as soon as it wakes.
    /// </summary>
    public class DestroyThis : MonoBehaviour
    {
        private void Awake()
        {
            Destroy(gameObject);
        }
    }
}
