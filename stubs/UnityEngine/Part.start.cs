// Unity engine stand-in: members the start part's files use (device facts, a capsule cast).
namespace UnityEngine
{
    public enum NPOTSupport { None = 0, Restricted = 1, Full = 2 }

    public sealed partial class SystemInfo
    {
        public static NPOTSupport npotSupport => NPOTSupport.Full;
        public static bool supports3DTextures => true;
        public static bool supportsRenderToCubemap => true;
        public static bool supportsSparseTextures => false;
        public static int supportsStencil => 1;
    }

    public static partial class Physics
    {
        // Like SphereCast here, the capsule is cast as a ray from its first end.
        public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
            => Raycast(point1, direction, out hitInfo, maxDistance, layerMask);
    }
}
