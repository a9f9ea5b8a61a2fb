/*
 * Keeps a per-instance material for one box-shaped decal and feeds it the matrices it needs. Init
 * places the box, takes the renderer's material, optionally sets its texture, and stores a
 * world-to-box clip matrix as "_BoxVP". After that, GfxDecalsProcessor calls
 * SetMainCameraParameter and then UpdateSelfParameter on every registered box each LateUpdate, so
 * the material follows both the main camera and the box's current transform. On destruction the
 * box deregisters itself and destroys its material.
 */
using UnityEngine;

namespace EvteVex
{
    public class DecalBox : MonoBehaviour
    {
        /// <summary>
        /// Default extents of 1 last only until Init or UpdateSelfParameter copies them from the
        /// transform's local scale.
        /// </summary>
        private float mWidth = 1f;
        private float mHeight = 1f;
        private float mDepth = 1f;
        /// <summary>
        /// Null until Init finds a renderer with a material; both update methods do nothing while
        /// it is null.
        /// </summary>
        private Material mMat;

        /// <summary>
        /// The processor computes these two inverses once per frame and hands the same pair to
        /// every box, before UpdateSelfParameter runs.
        /// </summary>
        public void SetMainCameraParameter(Matrix4x4 projectionMatInv, Matrix4x4 viewMatInv)
        {
            if (mMat != null)
            {
                mMat.SetMatrix("_CameraInverseProjectionMatrix", projectionMatInv);
                mMat.SetMatrix("_CameraInverseViewMatrix", viewMatInv);
            }
        }

        /// <summary>
        /// Rebuilds "_BoxVP" from the live transform with the same math as Init, so a box that is
        /// moved, rotated or rescaled after Init stays matched.
        /// </summary>
        public void UpdateSelfParameter()
        {
            if(mMat != null)
            {
                mWidth = transform.localScale.x;
                mHeight = transform.localScale.y;
                mDepth = transform.localScale.z;

                // The orthographic volume is centred on the box origin and spans its scale; scale
                // (2, 1, 4) gives x from -1 to 1, y from -0.5 to 0.5 and z from -2 to 2.
                var projMat = Matrix4x4.Ortho(-mWidth / 2.0f, mWidth / 2.0f, -mHeight / 2.0f, mHeight / 2.0f, -mDepth / 2.0f, mDepth / 2.0f);
                // Unit scale is used here because the size already enters through the Ortho
                // bounds; including the scale in the TRS as well would shrink the box twice.
                var viewMatInv = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
                // Negating the third row flips the z axis of box space, matching the sign Unity
                // uses for camera view matrices, which look down negative z.
                for(int i = 0; i < 4; ++i)
                {
                    viewMatInv[2, i] = -viewMatInv[2, i];
                }

                // Projection times inverse transform maps a world point straight into the box's
                // clip space.
                mMat.SetMatrix("_BoxVP", projMat * viewMatInv);
            }
        }

        /// <summary>
        /// Writes the chosen texture into this box's own instance of the renderer's material.
        /// </summary>
        public void Init(Texture tex, Vector3 pos, Quaternion rot, Vector3 sz)
        {
            transform.position = pos;
            transform.rotation = rot;
            transform.localScale = sz;

            var renderer = GetComponent<Renderer>();
            if(renderer != null)
            {
                // renderer.material gives this renderer its own material copy, which is why
                // OnDestroy destroys it.
                var mat = renderer.material;
                if(mat != null)
                {
                    mMat = mat;
                    // A null texture keeps whatever main texture the copied material already had.
                    if (tex != null)
                    {
                        mMat.mainTexture = tex;
                    }

                    // Same matrix construction as UpdateSelfParameter, but it uses the given pos
                    // and rot directly instead of reading the transform.
                    mWidth = sz.x;
                    mHeight = sz.y;
                    mDepth = sz.z;

                    var projMat = Matrix4x4.Ortho(-mWidth / 2.0f, mWidth / 2.0f, -mHeight / 2.0f, mHeight / 2.0f, -mDepth / 2.0f, mDepth / 2.0f);
                    var viewMatInv = Matrix4x4.TRS(pos, rot, Vector3.one).inverse;
                    for (int i = 0; i < 4; ++i)
                    {
                        viewMatInv[2, i] = -viewMatInv[2, i];
                    }

                    mMat.SetMatrix("_BoxVP", projMat * viewMatInv);
                }
            }
        }

        void OnDestroy()
        {
            // Reading Instance creates the processor if none exists and quitting has not been
            // flagged; after the processor's OnDestroy it returns null and removal is skipped.
            if(GfxDecalsProcessor.Instance)
            {
                GfxDecalsProcessor.Instance.RemoveDecal(this);
            }
            if (mMat != null)
            {
                // Frees the instanced material taken in Init.
                Destroy(mMat);
            }
        }
    }
}
