/*
 * Singleton component that drives the decal and projector-shadow rendering. Init puts two
 * orthographic cameras on it: one draws layer 17 into a normal texture over a white clear, and the
 * other draws layer 18 into an additive texture over a transparent clear. Divisor, taken from the
 * game settings, selects full, half or no resolution. Reset and TryRecreateRenderTexture (run from
 * Update while mSettingChanged is set) create, resize or free both textures and push them to every
 * GfxDecalsTarget in GfxDecalContainer. LateUpdate places the cameras above the follow target,
 * gives targets the view-projection matrix, queues shadow meshes and refreshes each DecalBox. Init
 * must run first; textures appear only on a later Update.
 */
using System.Collections.Generic;
using UnityEngine;
using GardaTra;

namespace EvteVex
{
    public class GfxDecalsProcessor : MonoBehaviour
    {
        /// <summary>
        /// Set by Init. Reset returns immediately until then, so nothing is allocated before the
        /// cameras exist.
        /// </summary>
        private bool mInitialized = false;
        /// <summary>
        /// Starts true. Reset sets it again when rendering is enabled and targets exist, and Update
        /// clears it after rebuilding the textures.
        /// </summary>
        private bool mSettingChanged = true;

        private Camera mCamera;
        private RenderTexture mRenderTexture;
        /// <summary>
        /// Object that the cameras hover over, repositioned every LateUpdate.
        /// </summary>
        private GameObject mFollowTarget;

        private Camera mAddCamera;
        private RenderTexture mAdditiveTexture;

        /// <summary>
        /// Screen-size divisor for both textures: 1 is full resolution, 2 is half, and 0 disables
        /// them. With a 1920x1080 screen and 2, the textures are 960x540. TryRecreateRenderTexture
        /// is reached only from Update when this is above 0, so it never divides by zero.
        /// </summary>
        private int Divisor = 0;
        private Material mBlackMaterial;
        private Light mCastShadowLight;
        private List<GfxShadowRenderData> mShadowTargets = new List<GfxShadowRenderData>();//manage objs that need render its color and normal map

        public Material ShadowMaterial
        {
            get
            {
                // Created lazily on first read. If the shader is not found it stays null, and the
                // next read tries again.
                if (mBlackMaterial == null)
                {
                    var shader = Bean<ResourceMan>.Instance.FindShader("ProjectorShadow/BlackObject");
                    if (shader != null)
                    {
                        mBlackMaterial = new Material(shader);
                    }
                }
                return mBlackMaterial;
            }
        }

        /// <summary>
        /// Light whose rotation GfxShadowRenderData reads to tilt shadow casters; while it is null
        /// the tilt axis stays zero.
        /// </summary>
        public Light CastShadowLight
        {
            get
            {
                return mCastShadowLight;
            }

            set
            {
                mCastShadowLight = value;
            }
        }

        private Material mDecalMat;
        public Material DecalMaterial
        {
            get
            {
                // AddDecal tests the backing field rather than this getter, so no decal is spawned
                // until this property has been read once and found the shader.
                if (mDecalMat == null)
                {
                    var shader = Bean<ResourceMan>.Instance.FindShader("Unlit / DecalShader");
                    if (shader != null)
                    {
                        mDecalMat = new Material(shader);
                    }
                }
                return mDecalMat;
            }
        }

        /// <summary>
        /// Template found by name in Init and then deactivated; AddDecal clones it.
        /// </summary>
        private GameObject mDecalCube;

        private Camera mMainCamera;
        public Camera MainCamera
        {
            get
            {
                // The Unity null check also catches a destroyed camera, so Camera.main is looked
                // up again after a scene change.
                if(!mMainCamera)
                {
                    mMainCamera = Camera.main;
                }
                return mMainCamera;
            }
        }

        private static GfxDecalsProcessor mInst;
        public static GfxDecalsProcessor Instance
        {
            get
            {
                // Once OnDestroy has set the flag, callers during teardown get null instead of
                // spawning a new processor.
                if (applicationIsQuitting)
                    return null;

                if (mInst == null)
                {
                    var obj = new GameObject();
                    mInst = obj.AddComponent<GfxDecalsProcessor>();
                    obj.name = "(singleton)GfxDecalsProcessor";
                    // Keeps the singleton and its cameras across scene loads.
                    DontDestroyOnLoad(obj);
                }
                return mInst;
            }
        }
        private static bool applicationIsQuitting = false;

        /// <summary>
        /// Sets the static quitting flag, which makes Instance return null from then on, and undoes
        /// the subscriptions made in Start.
        /// </summary>
        protected virtual void OnDestroy()
        {
            applicationIsQuitting = true;
            Bean<Config>.Instance.GameSetting.OnSettingChanged -= OnSettingChanged;
            GardaTra.GfxDecalContainer.UnBindRegisterCallback();
            GardaTra.GfxDecalContainer.UnBindUnRegisterCallback();
        }

        void Start()
        {
            // Container callbacks let targets that register later receive the current textures
            // through RegisterTarget and UnRegisterTarget.
            Bean<Config>.Instance.GameSetting.OnSettingChanged += OnSettingChanged;
            GardaTra.GfxDecalContainer.BindRegisterCallback(RegisterTarget);
            GardaTra.GfxDecalContainer.BindUnRegisterCallback(UnRegisterTarget);

            // Same Divisor rule as Init and OnSettingChanged: decals enabled with HIGH quality and
            // no low-memory flag gives 1, decals enabled otherwise gives 2, and decals disabled
            // gives 0.
            var enabledDecal = Bean<Config>.Instance.GameSetting.EnableDecal;
            var bHighQuality = (Bean<Config>.Instance.GameSetting.Quality == QUALITY.HIGH && !DFSystemInfo.IsLowMemory);
            if(enabledDecal)
            {
                if(bHighQuality && !DFSystemInfo.IsLowMemory)
                    Divisor = 1;
                else
                    Divisor = 2;
            }
            else
            {
                Divisor = 0;
            }
        }

        /// <summary>
        /// Recomputes Divisor, lets Reset schedule or free the textures, then turns every target's
        /// projector on or off. For example, decals enabled at a quality below HIGH gives Divisor
        /// 2, so textures are flagged for rebuild and projectors are enabled.
        /// </summary>
        public void OnSettingChanged()
        {
            var enabledDecal = Bean<Config>.Instance.GameSetting.EnableDecal;
            var bHighQuality = (Bean<Config>.Instance.GameSetting.Quality == QUALITY.HIGH && !DFSystemInfo.IsLowMemory);
            if (enabledDecal)
            {
                if (bHighQuality)
                    Divisor = 1;
                else
                    Divisor = 2;
            }
            else
            {
                Divisor = 0;
            }

            Reset();
            var listTargets = GardaTra.GfxDecalContainer.GetTargets();
            for (int i = 0; i < listTargets.Count; ++i)
            {
                listTargets[i].EnableProjector(Divisor > 0);
            }
        }

        /// <summary>
        /// When rendering is enabled and targets exist, this only flags a rebuild for the next
        /// Update. Otherwise it detaches and disables both cameras, frees both textures, and, if
        /// anything was freed, hands targets the now-null textures. Finally it keeps layers 17 and
        /// 18 out of the main camera while enabled and lets the main camera draw them again when
        /// disabled.
        /// </summary>
        void Reset()
        {
            if (!mInitialized) return;

            var listTargets = GardaTra.GfxDecalContainer.GetTargets();
            var bDirty = false;
            if (Divisor > 0 && listTargets.Count > 0)
            {
                //仅在RenderTexture Create成功时设置为false
                mSettingChanged = true;
            }
            else
            {
                if (mCamera != null)
                {
                    mCamera.targetTexture = null;
                    mCamera.enabled = false;
                }

                if (mAddCamera != null)
                {
                    mAddCamera.targetTexture = null;
                    mAddCamera.enabled = false;
                }

                if (mRenderTexture != null)
                {
                    mRenderTexture.DiscardContents();
                    mRenderTexture.Release();
                    Destroy(mRenderTexture);

                    mRenderTexture = null;
                    bDirty = true;
                }

                if (mAdditiveTexture != null)
                {
                    mAdditiveTexture.DiscardContents();
                    mAdditiveTexture.Release();
                    Destroy(mAdditiveTexture);
                    mAdditiveTexture = null;
                    bDirty = true;
                }
            }

            // Runs only when a texture was actually freed, so targets are told to stop sampling
            // it.
            if (bDirty && listTargets.Count > 0)
            {
                for (int i = 0; i < listTargets.Count; ++i)
                {
                    listTargets[i].SetAdditiveDecal(mAdditiveTexture);
                    listTargets[i].SetMaterialDecal(mRenderTexture);
                    listTargets[i].EnableProjector(Divisor > 0);
                }
            }

            // Bits 17 and 18 are 0x20000 and 0x40000. Clearing them turns a full mask 0xFFFFFFFF
            // into 0xFFF9FFFF, and the else branch ORs them back in.
            if(Divisor > 0 && listTargets.Count > 0)
            {
                if(Singleton<Game>.Instance.GameCamera != null && Singleton<Game>.Instance.GameCamera.MainCamera != null)
                {
                    //logic层设置cullingMask后，unity层同样需要设置，且player创建以后必须先设置flag，player参与RenderShadowProjectEvent计算，以免SetMatrix invalid
                    Singleton<Game>.Instance.GameCamera.MainCamera.cullingMask &= ~(1 << 17 | 1 << 18);
                }
            }
            else
            {
                if (Singleton<Game>.Instance != null && Singleton<Game>.Instance.GameCamera != null && Singleton<Game>.Instance.GameCamera.MainCamera != null)
                {
                    Singleton<Game>.Instance.GameCamera.MainCamera.cullingMask |= (1 << 17 | 1 << 18);
                }
            }
        }

        /// <summary>
        /// Rebuilds either texture when it is missing, lost (IsCreated false) or has a height
        /// different from Screen.height / Divisor. A change in width alone with the same height
        /// does not trigger a rebuild here.
        /// </summary>
        void TryRecreateRenderTexture()
        {
            var listTargets = GardaTra.GfxDecalContainer.GetTargets();
            var bDirty = false;

            if (mCamera != null)
            {
                //先暂时把相机设置为False，避免当前帧释放RenderTexture时渲染默认Target，然后create后会重新renderTarget
                mCamera.enabled = false;
            }

            if (mAddCamera != null)
            {
                //先暂时把相机设置为False，避免当前帧释放RenderTexture时渲染默认Target，然后create后会重新renderTarget
                mAddCamera.enabled = false;
            }

            var height = Screen.height / Divisor;
            if (mRenderTexture == null || !mRenderTexture.IsCreated() || mRenderTexture.height != height)
            {
                // Uses a 16-bit depth buffer and the format chosen by GetRightFormat.
                RenderTexture rt = new RenderTexture(Screen.width / Divisor, height, 16, GetRightFormat());
                rt.wrapMode = TextureWrapMode.Repeat;
                rt.name = "GfxDecalsNormal";
                rt.Create();

                // The camera is pointed at the new texture before the old one is destroyed, so it
                // never holds a destroyed target.
                if (mCamera != null)
                {
                    mCamera.targetTexture = rt;
                }
                if (mRenderTexture != null)
                {
                    mRenderTexture.DiscardContents();
                    mRenderTexture.Release();
                    Destroy(mRenderTexture);
                }
                mRenderTexture = rt;
                bDirty = true;
            }
            if (mAdditiveTexture == null || !mAdditiveTexture.IsCreated() || mAdditiveTexture.height != height)
            {
                RenderTexture rt = new RenderTexture(Screen.width / Divisor, height, 16, GetRightFormat());
                rt.name = "GfxDecalsAdd";
                rt.Create();
                rt.wrapMode = TextureWrapMode.Repeat;
                if (mAddCamera != null)
                {
                    mAddCamera.targetTexture = rt;
                }
                if (mAdditiveTexture != null)
                {
                    mAdditiveTexture.DiscardContents();
                    mAdditiveTexture.Release();
                    Destroy(mAdditiveTexture);
                }
                mAdditiveTexture = rt;
                bDirty = true;
            }

            if (mCamera != null)
            {
                //在RenderTexture创建完毕时再允许相机重渲染
                mCamera.enabled = true;
            }
            //在RenderTexture创建完毕时再允许相机重渲染
            if (mAddCamera != null)
            {
                mAddCamera.enabled = true;
            }

            // Targets are only updated when at least one texture was replaced.
            if (bDirty && listTargets.Count > 0)
            {
                for (int i = 0; i < listTargets.Count; ++i)
                {
                    listTargets[i].SetAdditiveDecal(mAdditiveTexture);
                    listTargets[i].SetMaterialDecal(mRenderTexture);
                    listTargets[i].EnableProjector(Divisor > 0);
                }
            }
        }

        /// <summary>
        /// Divisor is recomputed here as well, since Init can run before or after Start. The
        /// cameras are built only on the first call, and later calls reuse them.
        /// </summary>
        public void Init(GameObject target)
        {
            var enabledDecal = Bean<Config>.Instance.GameSetting.EnableDecal;
            var bHighQuality = (Bean<Config>.Instance.GameSetting.Quality == QUALITY.HIGH && !DFSystemInfo.IsLowMemory);
            if (enabledDecal)
            {
                if (bHighQuality)
                    Divisor = 1;
                else
                    Divisor = 2;
            }
            else
            {
                Divisor = 0;
            }

            mInitialized = true;
			mFollowTarget = target;

			if (mCamera == null)
			{
                // A 90-degree pitch makes the camera look straight down. Orthographic size 15
                // covers 30 world units vertically.
                gameObject.transform.localRotation = Quaternion.Euler(90.0f, 0.0f, 0.0f);
                mCamera = gameObject.AddComponent<Camera>();
				mCamera.orthographic = true;
				mCamera.orthographicSize = 15.0f;
				// Draws only layer 17 over opaque white. Depth 5 makes it render before the
				// additive camera at depth 6. Both cameras start disabled and are enabled by
				// TryRecreateRenderTexture once their textures exist.
				mCamera.cullingMask = 1 << 17;
				mCamera.depth = 5.0f;
				mCamera.backgroundColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				mCamera.clearFlags = CameraClearFlags.SolidColor;
				mCamera.enabled = false;
            }

            if (mAddCamera == null)
            {
                var addObj = new GameObject("GfxDecalsAddCamera");
                // As a child with identity local pose it shares the parent's position and downward
                // view, and the same orthographic size makes both textures cover the same ground
                // area.
                addObj.transform.parent = transform;
                addObj.transform.localPosition = Vector3.zero;
                addObj.transform.localRotation = Quaternion.identity;
                mAddCamera = addObj.AddComponent<Camera>();
                mAddCamera.orthographic = true;
                mAddCamera.orthographicSize = 15.0f;
                mAddCamera.cullingMask = 1 << 18;
                mAddCamera.depth = 6.0f;
                mAddCamera.backgroundColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
                mAddCamera.clearFlags = CameraClearFlags.SolidColor;
                mAddCamera.enabled = false;
            }

            // Must come after mInitialized is set, otherwise Reset does nothing.
            Reset();

            // GameObject.Find returns only active objects, so the template must be active in the
            // scene when Init runs.
            mDecalCube = GameObject.Find("DecalCubePrefab");
            if (mDecalCube != null)
                mDecalCube.SetActive(false);
        }

        /// <summary>
        /// Clones the template, attaches a DecalBox, registers it and initialises it. It silently
        /// returns when the decal material or the template is missing.
        /// </summary>
        public void AddDecal(Texture tex, Vector3 pos, Quaternion rot, Vector3 sz)
        {
            if (mDecalMat == null || mDecalCube == null)
                return;
            var obj = GameObject.Instantiate(mDecalCube);
            obj.SetActive(true);
            var dbox = obj.AddComponent<DecalBox>();
            mListDecals.Add(dbox);
            dbox.Init(tex, pos, rot, sz);
        }

        /// <summary>
        /// Boxes are refreshed every LateUpdate and removed by DecalBox.OnDestroy through
        /// RemoveDecal.
        /// </summary>
        private List<DecalBox> mListDecals = new List<DecalBox>();
        // Update is called once per frame
        void Update()
        {
            // The rebuild happens here rather than inside Reset, so several Reset calls in one
            // frame lead to one rebuild.
            if(mSettingChanged && mInitialized && Divisor > 0)
            {
                TryRecreateRenderTexture();
                mSettingChanged = false;
            }
        }

        void LateUpdate()
        {
            if(MainCamera != null)
            {
                if(mFollowTarget != null)
                {
                    // The camera sits 10 units above the target, pushed 2 units along the main
                    // camera's forward (including its vertical part).
                    gameObject.transform.position = mFollowTarget.transform.position + new Vector3(0, 10, 0) + MainCamera.transform.forward * 2;
                }

                //先render角色阴影
                var mListTargets = GardaTra.GfxDecalContainer.GetTargets();
                if (mCamera != null && mCamera.enabled)
                {
                    var worldToCameraMatrix = mCamera.worldToCameraMatrix;
                    // Projection times view, in that order, maps world points to this camera's
                    // clip space, which targets use to project the shadow texture.
                    var viewProjMatrix = mCamera.projectionMatrix * worldToCameraMatrix;
                    for (int i = 0; i < mListTargets.Count; ++i)
                    {
                        mListTargets[i].SetMatrix(viewProjMatrix);
                    }

                    for (int i = 0; i < mShadowTargets.Count; i++)
                    {
                        // Graphics.DrawMesh submissions last one frame, so the shadow meshes are
                        // queued again every LateUpdate.
                        mShadowTargets[i].AddToCommandBuffer(ShadowMaterial, mCamera);
                    }
                }

                //再render BOX
                var projMatInv = MainCamera.projectionMatrix.inverse;
                var viewMatInv = MainCamera.worldToCameraMatrix.inverse;
                for (int i = 0; i < mListDecals.Count; ++i)
                {
                    var db = mListDecals[i];
                    // The Unity null check skips boxes that were destroyed but are still listed.
                    if(db != null)
                    {
                        db.SetMainCameraParameter(projMatInv, viewMatInv);
                        db.UpdateSelfParameter();
                    }
                }
            }
        }

        public void RemoveDecal(DecalBox db)
        {
            // Does nothing for a box that is not listed.
            if(mListDecals.Contains(db))
            {
                mListDecals.Remove(db);
            }
        }

        public void RegisterTarget(GardaTra.GfxDecalsTarget target)
        {
            // Targets registered before Init built the cameras are ignored here; OnSettingChanged
            // still reaches them through the container.
            if(mCamera == null || mAddCamera == null)
            {
                return;
            }

            // Reset only flags the rebuild, so the textures passed below may be null or stale
            // until the next Update pushes the new ones through its dirty loop.
            Reset();
            target.EnableProjector(Divisor > 0);
            target.SetMaterialDecal(mRenderTexture);
            target.SetAdditiveDecal(mAdditiveTexture);
        }

        public void UnRegisterTarget(GardaTra.GfxDecalsTarget target)
        {
            var targetCount = GardaTra.GfxDecalContainer.GetTargets().Count;
            // When the container reports no targets left, Reset frees the textures and gives
            // layers 17 and 18 back to the main camera.
            if (targetCount == 0)
            {
                Reset();
            }
        }

        public bool AddShadowObject(GfxShadowRenderData tData)
        {
            if (mShadowTargets != null)
            {
                // Returns true only for a newly added entry; a duplicate returns false and is not
                // added twice.
                if (!mShadowTargets.Contains(tData))
                {
                    mShadowTargets.Add(tData);
                    return true;
                }
            }
            return false;
        }

        public bool RemoveShadowObject(GfxShadowRenderData tData)
        {
            if (mShadowTargets != null)
            {
                // True only when the entry was present and removed.
                return mShadowTargets.Remove(tData);
            }
            return false;
        }

        RenderTextureFormat GetRightFormat()
        {
            // Prefers ARGB32 and otherwise falls back to ARGBHalf.
            if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32))
                return RenderTextureFormat.ARGB32;
            else
                return RenderTextureFormat.ARGBHalf;
        }

        private void OnApplicationQuit()
        {
            // Targets are detached from both cameras before the textures are released, then the
            // lazily made materials are destroyed and both lists cleared.
            if (mCamera != null)
            {
                mCamera.targetTexture = null;
                mCamera.enabled = false;
            }

            if (mAddCamera != null)
            {
                mAddCamera.targetTexture = null;
                mAddCamera.enabled = false;
            }

            if (mBlackMaterial != null)
            {
                Destroy(mBlackMaterial);
                mBlackMaterial = null;
            }

            if (mDecalMat != null)
            {
                Destroy(mDecalMat);
                mDecalMat = null;
            }

            if (mRenderTexture != null)
            {
                mRenderTexture.DiscardContents();
                mRenderTexture.Release();
                Destroy(mRenderTexture);

                mRenderTexture = null;
            }

            if (mAdditiveTexture != null)
            {
                mAdditiveTexture.DiscardContents();
                mAdditiveTexture.Release();
                Destroy(mAdditiveTexture);

                mAdditiveTexture = null;
            }

            mShadowTargets.Clear();
            mListDecals.Clear();
        }

        /// <summary>
        /// Unity calls this before cameras on this GameObject render. If either texture is missing
        /// or lost, Reset flags a rebuild for the next Update.
        /// </summary>
        void OnPreRender()
        {
            if (!mCamera.enabled && !mAddCamera.enabled)
                return;

            if (mRenderTexture == null || !mRenderTexture.IsCreated() || mAdditiveTexture == null || !mAdditiveTexture.IsCreated())
            {
                Reset();
            }
        }
    }
}
