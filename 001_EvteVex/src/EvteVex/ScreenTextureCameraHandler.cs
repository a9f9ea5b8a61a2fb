/*
 * Owns one persistent camera, created on first use, that follows the main camera and renders
 * selected layers into a half-resolution RenderTexture for materials to sample.
 * RenderScreenTexture components register and unregister themselves by type. Each registration
 * turns the camera on, and it goes off once no component is left. The texture is rebuilt after
 * rendering if it was lost. Everything is released on application quit, after which Instance
 * returns null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex {
    public class ScreenTextureCameraHandler : MonoBehaviour {
        public enum EHandlerType
        {
            EHT_NONE = 0,
            EHT_DISTORTION = 1,
            EHT_MAX = 2,
        }

        private Camera mRenderCamera = null;
        public Camera RenderCamera{
            get { return mRenderCamera; }
        }
        private RenderTexture mRenderTex = null;
        public RenderTexture RenderTex{
            get { return mRenderTex; }
        }
        /// <summary>
        /// Registered components per handler type, keyed by the enum's int value; a list is created
        /// on the first registration for its type.
        /// </summary>
        private Dictionary<int, List<RenderScreenTexture> > mGameObjectToHandle = new Dictionary<int, List<RenderScreenTexture>> ();

        private static ScreenTextureCameraHandler pInst = null;
        private static bool applicationIsQuitting = false;        

        public static ScreenTextureCameraHandler Instance
        {
            get
            {
                // Once the application is quitting, Instance returns null instead of building
                // a new one during shutdown. Callers must handle null.
                if(applicationIsQuitting)
                {
                    return null;
                }
                // The first access builds a GameObject kept across scene loads and runs Init.
                // Later accesses return the same object until it is destroyed.
                if (pInst == null)
                {
                    GameObject go = new GameObject("ScreenTextureCamera");
                    DontDestroyOnLoad(go);
                    pInst = go.AddComponent<ScreenTextureCameraHandler>();
                    pInst.Init();
				}
                return pInst;
            }
        }
        
        protected virtual void OnDestroy()
        {
            // Releases the texture; a later access to Instance builds a new handler unless quitting.
            if (mRenderTex != null) {
                GameObject.Destroy (mRenderTex);
                mRenderTex = null;
            }
            // Only the current instance clears the static reference, so a destroyed duplicate does
            // not erase it.
            if (pInst == this) {
                pInst = null;
            }
        }

        void Init()
        {
            Camera renderCam = null;
            // Without a main camera at Init time nothing is set up here, so RenderCamera stays
            // null and no texture is created.
            renderCam = Camera.main;
            if (renderCam != null)
            {
                mRenderCamera = gameObject.AddComponent<Camera>();
                // Parenting to the main camera at zero local offset and rotation keeps the two
                // views aligned. CopyFrom takes over the main camera's other settings before the
                // overrides below.
                gameObject.transform.parent = renderCam.transform;
                gameObject.transform.localPosition = Vector3.zero;
                gameObject.transform.localRotation = Quaternion.identity;
                mRenderCamera.CopyFrom(renderCam);
                mRenderCamera.fieldOfView = 60;
                // Culls everything except layers 23, 25 and the layer named Water.
                mRenderCamera.cullingMask = (1 << 23) | (1 << 25) | (1 << LayerMask.NameToLayer("Water")); 
                mRenderCamera.depth = 1;
                // Half screen size with a 16-bit depth buffer; a 1920x1080 screen gives a 960x540
                // texture.
                mRenderTex = new RenderTexture(Screen.width/2, Screen.height/2, 16, GetRightFormat());
                mRenderTex.name = "ScreenTextrue";
                mRenderTex.Create();
                mRenderCamera.targetTexture = mRenderTex;
                // Kept off until a component registers.
                mRenderCamera.enabled=false; 
            }
        }

        public void RemoveHandleGameObject(EHandlerType eType, RenderScreenTexture obj)
        {
            if (mGameObjectToHandle.ContainsKey ((int)eType)) 
            {
                List<RenderScreenTexture> gos = mGameObjectToHandle [(int)eType];
                // Removing a component that was never registered changes nothing; the camera is
                // turned off once every list is empty.
                if(gos.Contains(obj))
                {
                    gos.Remove (obj);
                }
            }
            if (IsHandledObjectsEmpty () && RenderCamera != null) 
            {
                RenderCamera.enabled = false;
            }
        }

        public void RegistHandleGameObject(EHandlerType eType, RenderScreenTexture obj)
        {
            if (!mGameObjectToHandle.ContainsKey ((int)eType)) 
            {
                List<RenderScreenTexture> gos = new List<RenderScreenTexture>();
                gos.Add (obj);
                mGameObjectToHandle.Add ((int)eType, gos);
            }else
            {
                List<RenderScreenTexture> gos = mGameObjectToHandle [(int)eType];
                // Duplicates are ignored, but every registration turns the camera on, even for a
                // component already listed.
                if(gos != null && !gos.Contains(obj))
                {
                    gos.Add (obj);
                }
            }
            if (RenderCamera != null) 
            {
                RenderCamera.enabled = true;
            }
        }

        void OnApplicationQuit()
        {
            // Setting this first makes Instance return null from now on, so components
            // unregistering during shutdown do not build a new handler.
            applicationIsQuitting = true;
            if (mRenderTex != null) {
                GameObject.Destroy (mRenderTex);
                mRenderTex = null;
            }
            if (mRenderCamera != null) {
                GameObject.Destroy(mRenderCamera);
                mRenderCamera = null;
            }
            foreach(List<RenderScreenTexture> lst in mGameObjectToHandle.Values)
            {
                lst.Clear();
            }
            mGameObjectToHandle.Clear ();
        }

        void Update () {
        }

        bool IsHandledObjectsEmpty()
        {
            if (mGameObjectToHandle.Count == 0)
                return true;
            foreach(List<RenderScreenTexture> lst in mGameObjectToHandle.Values)
            {
                if(lst.Count>0)
                {
                    return false;
                }
            }
            return true;
        }

        void OnPostRender()
        {
            // Runs after this object's camera renders. If the texture is missing or its contents
            // were lost, it is released, rebuilt at half the current screen size and bound to the
            // camera again.
            if (mRenderTex == null||(!mRenderTex.IsCreated()))
            {
                if(mRenderTex)
                {
                    if(mRenderCamera)
                    {                    
                        mRenderCamera.targetTexture = null;
                    }
                    mRenderTex.DiscardContents();
                    mRenderTex.Release();
                    GameObject.Destroy(mRenderTex);
                }

                mRenderTex =new RenderTexture(Screen.width/2, Screen.height/2, 16, GetRightFormat());
                mRenderTex.name = "ScreenTextrue";
                mRenderTex.Create();

                if(mRenderCamera)
                {
                    mRenderCamera.targetTexture=mRenderTex;
                }
            }
        }

        RenderTextureFormat GetRightFormat()
        {
            // RGB565 uses 16 bits per pixel and has no alpha; it is chosen when the device
            // supports it, otherwise the default format is used.
            if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565))
            {
                return RenderTextureFormat.RGB565;
            }
            return RenderTextureFormat.Default;
        }

        void OnPreRender()
        {
        }
    }
}
