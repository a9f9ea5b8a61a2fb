/*
 * Keeps a GfxShadowRenderData for a target registered with the processor for as long as this
 * component is enabled. InitTarget rebuilds the data, removing it from the processor first and
 * adding it back only while enabled. OnEnable and OnDisable add and remove it, and Reset (also run
 * on destroy) removes and disposes it.
 */
using UnityEngine;

namespace EvteVex
{
    public class PlayerShadowRender : MonoBehaviour
    {
        GfxShadowRenderData mRenderData;
        GameObject mTarget;
        public void InitTarget(GameObject target)
        {
            mTarget = target;

            // The data is taken out of the processor before it is re-initialised, so it is never
            // drawn half-rebuilt.
            if (mRenderData != null && GfxDecalsProcessor.Instance)
            {
                GfxDecalsProcessor.Instance.RemoveShadowObject(mRenderData);
            }

            if(mRenderData == null)
            {
                mRenderData = new GfxShadowRenderData();
            }
            mRenderData.Init(target);

            // A disabled component does not register; OnEnable does so later.
            if (enabled && GfxDecalsProcessor.Instance)
            {
                GfxDecalsProcessor.Instance.AddShadowObject(mRenderData);
            }
        }

        void OnEnable()
        {
            // Before InitTarget, or after Reset, the data is null and nothing is registered.
            if(mRenderData != null && GfxDecalsProcessor.Instance)
            {
                GfxDecalsProcessor.Instance.AddShadowObject(mRenderData);
            }
        }

        void OnDisable()
        {
            if (mRenderData != null && GfxDecalsProcessor.Instance)
            {
                GfxDecalsProcessor.Instance.RemoveShadowObject(mRenderData);
            }
        }

        void OnDestroy()
        {
            Reset();
        }

        /// <summary>
        /// Public so an owner can release the data early; afterwards, enabling the component
        /// registers nothing until InitTarget runs again.
        /// </summary>
        public void Reset()
        {
            if(mRenderData != null)
            {
                // During shutdown Instance returns null, so removal is skipped but the meshes are
                // still disposed.
                if(GfxDecalsProcessor.Instance != null)
                {
                    GfxDecalsProcessor.Instance.RemoveShadowObject(mRenderData);
                }
                mRenderData.Dispose();
                mRenderData = null;
            }
            mTarget = null;
        }
    }
}
