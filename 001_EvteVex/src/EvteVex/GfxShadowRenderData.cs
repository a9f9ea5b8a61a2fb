/*
 * Draws one object's skinned and static meshes with a shadow material on layer 17 for a given
 * camera. Init collects the renderers of all children, inactive ones included. It allocates a bake
 * mesh for each skinned renderer that has a material and remembers the MeshFilter of each mesh
 * renderer that has one. AddToCommandBuffer tilts the root 45 degrees about an axis derived from
 * the processor's shadow light, bakes and queues every mesh, then restores the rotation.
 * GfxDecalsProcessor calls it every LateUpdate for each registered instance, and Dispose destroys
 * the baked meshes.
 */
using UnityEngine;

namespace EvteVex
{
    public class GfxShadowRenderData : System.IDisposable
    {
        SkinnedMeshRenderer[] mSkins;
        /// <summary>
        /// Parallel to mSkins by index; a slot stays null when its skin had no shared material, and
        /// null slots are skipped when drawing.
        /// </summary>
        Mesh[] mBakedMeshs;
        MeshRenderer[] mMeshRenderers;
        /// <summary>
        /// Parallel to mMeshRenderers by index, with null slots where a renderer had no material or
        /// no filter.
        /// </summary>
        MeshFilter[] mMeshFilters;

        GameObject mGameObj; 
        public void Init(GameObject target)
        {
            mGameObj = target;
            mSkins = target.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            if (mSkins != null && mSkins.Length > 0)
            {
                // On a repeated Init, the meshes baked for the previous target are destroyed
                // before new ones are allocated.
                if (mBakedMeshs != null)
                {
                    for (int i = 0; i < mBakedMeshs.Length; i++)
                    {
                        if (mBakedMeshs[i])
                        {
                            Object.Destroy(mBakedMeshs[i]);
                        }
                    }
                }
                mBakedMeshs = new Mesh[mSkins.Length];

                for (int i = 0; i < mSkins.Length; i++)
                {
                    if (mSkins[i] && mSkins[i].sharedMaterial != null)
                        mBakedMeshs[i] = new Mesh();
                }
            }

            mMeshRenderers = target.GetComponentsInChildren<MeshRenderer>(true);
            if (mMeshRenderers != null && mMeshRenderers.Length > 0)
            {
                mMeshFilters = new MeshFilter[mMeshRenderers.Length];
                for (int i = 0; i < mMeshRenderers.Length; ++i)
                {
                    if (mMeshRenderers[i] && mMeshRenderers[i].sharedMaterial != null)
                        mMeshFilters[i] = mMeshRenderers[i].gameObject.GetComponent<MeshFilter>();
                    else
                        mMeshFilters[i] = null;
                }
            }
        }

        public void AddToCommandBuffer(Material shadowMat, Camera rdCam)
        {
            var oriRot = mGameObj.transform.rotation;
            // The axis stays zero when the processor has no shadow light.
            var axis = Vector3.zero;
            if (GfxDecalsProcessor.Instance != null && GfxDecalsProcessor.Instance.CastShadowLight)
            {
                CalculateReflectVectorAndScale(GfxDecalsProcessor.Instance.CastShadowLight.transform.rotation, out axis);
            }

            // The tilt must happen before baking and reading the child transforms, because both
            // the baked pose and the draw matrices are taken from the current hierarchy.
            mGameObj.transform.Rotate(axis, 45.0f);

            if (mSkins != null && mBakedMeshs != null)
            {
                Transform skinT = null;
                for (int i = 0; i < mBakedMeshs.Length; i++)
                {
                    if (i < mSkins.Length && mSkins[i] != null)
                    {
                        if (mBakedMeshs[i] != null)
                        {
                            mSkins[i].BakeMesh(mBakedMeshs[i]);
                            skinT = mSkins[i].transform;
                            if (shadowMat != null)
                            {
                                // Layer 17 matches the processor's shadow camera culling mask, and
                                // passing rdCam limits the draw to that camera.
                                Graphics.DrawMesh(mBakedMeshs[i], Matrix4x4.TRS(skinT.position, skinT.rotation, Vector3.one),
                                    shadowMat, 17, rdCam);
                            }
                        }
                    }
                }
            }

            if (mMeshRenderers != null && mMeshFilters != null)
            {
                Transform rendT = null;
                for (int i = 0; i < mMeshRenderers.Length; ++i)
                {
                    if (i < mMeshFilters.Length && mMeshRenderers[i] != null && mMeshFilters[i] != null)
                    {
                        rendT = mMeshRenderers[i].transform;
                        if (shadowMat)
                        {
                            // Static meshes use the full local-to-world matrix, scale included.
                            Graphics.DrawMesh(mMeshFilters[i].sharedMesh, rendT.localToWorldMatrix,
                                    shadowMat, 17, rdCam);
                        }
                    }
                }
            }

            // DrawMesh records the matrix at call time, so restoring the rotation here leaves the
            // visible object untouched while the queued draws keep the tilt.
            mGameObj.transform.rotation = oriRot;
        }

        /// <summary>
        /// Only the baked meshes are destroyed; the renderer and filter arrays are just dropped.
        /// </summary>
        public void Dispose()
        {
            if (mBakedMeshs != null)
            {
                for (int i = 0; i < mBakedMeshs.Length; i++)
                {
                    if (mBakedMeshs[i])
                    {
                        Object.Destroy(mBakedMeshs[i]);
                    }
                }
            }
            mBakedMeshs = null;

            mMeshRenderers = null;
            mMeshFilters = null;
        }

        /// <summary>
        /// Treats the light's Euler angles as a vector. Euler (50, 30, 0) normalises to (0.857,
        /// 0.514, 0), its horizontal projection normalises to (1, 0, 0), and the cross product
        /// gives the unnormalised axis (0, 0, -0.514).
        /// </summary>
        static void CalculateReflectVectorAndScale(Quaternion lightR, out Vector3 axis)
        {
            var forwardAxis = lightR.eulerAngles;
            forwardAxis.Normalize();

            var rightAxis = Vector3.ProjectOnPlane(forwardAxis, Vector3.up);
            rightAxis.Normalize();

            axis = Vector3.Cross(forwardAxis, rightAxis);
        }
    }
}
