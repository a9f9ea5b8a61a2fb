using UnityEngine;

namespace GardaTra
{
    /// <summary>
    /// Put on ground that shows the shadow and decal textures: while enabled it is registered in
    /// GfxDecalContainer, and the processor hands it the two textures and the matrix that maps
    /// world positions into them, which it passes to its renderer's material.
    /// </summary>
    public class GfxDecalsTarget : MonoBehaviour
    {
        public const string DecalKeyword = "DECAL_PROJECTOR_ON";

        Material TargetMaterial
        {
            get
            {
                Renderer r = GetComponent<Renderer>();
                return r != null ? r.sharedMaterial : null;
            }
        }

        void OnEnable() { GfxDecalContainer.Register(this); }
        void OnDisable() { GfxDecalContainer.UnRegister(this); }

        public void EnableProjector(bool enable)
        {
            Material mat = TargetMaterial;
            if (mat == null) return;
            if (enable) mat.EnableKeyword(DecalKeyword); else mat.DisableKeyword(DecalKeyword);
        }

        public void SetMaterialDecal(Texture tex)
        {
            Material mat = TargetMaterial;
            if (mat != null) mat.SetTexture("_DecalTex", tex);
        }

        public void SetAdditiveDecal(Texture tex)
        {
            Material mat = TargetMaterial;
            if (mat != null) mat.SetTexture("_AdditiveDecalTex", tex);
        }

        public void SetMatrix(Matrix4x4 viewProj)
        {
            Material mat = TargetMaterial;
            if (mat != null) mat.SetMatrix("_DecalViewProj", viewProj);
        }
    }
}
