/*
 * Lets a renderer's materials sample the shared screen texture. On Start it registers with
 * ScreenTextureCameraHandler, which turns that handler's camera on, and binds the handler's
 * RenderTex to each material with _PreRenderTex. OnDestroy unregisters. RemoveSpecialMaterial and
 * ResetMaterial switch the renderer between its materials without and with those texture users.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex {
    public class RenderScreenTexture : MonoBehaviour {
        Material[] mMats=null;
        Material[] mNewMatArray = null;
        List<Material> mNewMatlist = null;
        // The handler this object registered with; OnDestroy leaves it alone once it is gone and
        // does not build a new one.
        ScreenTextureCameraHandler mHandler = null;

        void Start () {
            mHandler = ScreenTextureCameraHandler.Instance;
            if (mHandler != null)
            {
                mHandler.RegistHandleGameObject (ScreenTextureCameraHandler.EHandlerType.EHT_DISTORTION, this);
            }
            Renderer r = GetComponent<Renderer> ();
            if (r != null)
            {
                // The original shared materials are kept so ResetMaterial can restore them.
                mMats = r.sharedMaterials;
            }
            if(mMats != null)
            {
                for (int i = 0; i < mMats.Length; ++i) 
                {
                    // Binding needs a handler; when Instance returned null during shutdown, no
                    // texture is bound.
                    if(mHandler != null && mMats[i].HasProperty("_PreRenderTex"))
                    {
                        mMats [i].SetTexture ("_PreRenderTex", mHandler.RenderTex);
                    }
                }
            }
        }
    
        void OnDestroy()
        {
            if(mHandler)
            {
                mHandler.RemoveHandleGameObject (ScreenTextureCameraHandler.EHandlerType.EHT_DISTORTION, this);
            }
        }

        public void RemoveSpecialMaterial() {
            if (mMats != null)
            {
                // The filtered array is built on the first call and reused on every later call.
                if (mNewMatlist == null)
                {
				    mNewMatlist = new List<Material>();
                    for (int i = 0; i < mMats.Length; ++i) 
                    {
                        if(!mMats[i].HasProperty("_PreRenderTex"))
                        {
                            mNewMatlist.Add(mMats[i]);
                        }
                    }
                    mNewMatArray = mNewMatlist.ToArray ();
                }
                Renderer r = GetComponent<Renderer> ();
                if(r != null)
                {
                    r.sharedMaterials = mNewMatArray;
                }
            }
        }

        public void ResetMaterial()
        {
            Renderer r = GetComponent<Renderer> ();
            if(r != null)
            {
                r.sharedMaterials = mMats;
            }
        }
    }
}
