/*
 * Scales a link object and tiles its main texture by the same amounts, so a stretched link repeats
 * its texture rather than stretching it. It destroys its material copy when the object is
 * destroyed.
 */
using UnityEngine;

namespace EvteVex
{
    public class StretchLinkEffect : UnityEngine.MonoBehaviour
    {
        private Material mMat;

        public void SetScale(UnityEngine.Vector3 scale)
        {
            this.transform.localScale = scale;
            UnityEngine.Renderer renderer = this.GetComponent<UnityEngine.Renderer>();
            if (renderer == null)
            {
                renderer = this.GetComponent<UnityEngine.SkinnedMeshRenderer>();
            }
            // material is this object's own copy, so each link tiles by its own scale.
            mMat = renderer.material;
            // The tiling takes x and z of the scale, so a scale of (1, 1, 5) repeats the texture
            // five times along v.
            mMat.SetTextureScale("_MainTex", new Vector2(scale.x, scale.z));
        }

        void OnDestroy()
        {
            if (mMat != null)
            {
                Destroy(mMat);
            }
        }
    }
}
