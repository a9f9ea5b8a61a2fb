using UnityEngine;

namespace EvteVex
{
    public class StretchLinkEffect : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// The texture tiling follows the x and z scale, so stretching repeats the texture instead
        /// of smearing it.
        /// </summary>
        public void SetScale(UnityEngine.Vector3 scale)
        {
            this.transform.localScale = scale;
            UnityEngine.Renderer renderer = this.GetComponent<UnityEngine.Renderer>();
            if (renderer == null)
            {
                renderer = this.GetComponent<UnityEngine.SkinnedMeshRenderer>();
            }
            // sharedMaterial changes every object that uses this material.
            renderer.sharedMaterial.SetTextureScale("_MainTex", new Vector2(scale.x, scale.z));
        }
    }
}
