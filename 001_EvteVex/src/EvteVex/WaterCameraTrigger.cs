using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Sits on a sea surface of the scene ("Sea0" to "Sea4"); tells whether the main camera is
    /// below that surface.
    /// </summary>
    public class WaterCameraTrigger : MonoBehaviour
    {
        public bool IsCameraUnderWater { get; private set; }

        void Update()
        {
            Camera cam = Camera.main;
            IsCameraUnderWater = cam != null && cam.transform.position.y < transform.position.y;
        }
    }
}
