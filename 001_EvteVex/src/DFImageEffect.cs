/*
 * Runs a camera's full-screen post-processing chain: black fade, blood overlay, QTE sprite, flash,
 * gray, water ripple, and at most one of depth of field, motion blur or bloom, plus a scene
 * darkening done through fog colour and a global shader float. The public Set methods turn a flag
 * on, store a start tick or time in a nested parameter object and enable the component. Update
 * then advances each effect's timeline, writes the factors, clears flags when fades end and
 * disables the component once nothing is active. OnRenderImage reads those flags and factors and
 * ping-pongs the image between the camera source and one cached intermediate texture. Materials
 * are built lazily from shaders found by the resource manager, two textures arrive from bundles
 * after Start, and quality settings set the level of the three heavier effects.
 */
using System;
using System.Collections;
using EvteVex;
using UnityEngine;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;

/// <summary>
/// MonoBehaviour 必须基于Camera，添加图片效果
/// </summary>
public class DFImageEffect : MonoBehaviour
{

    /// <summary>
    /// Asset name used both as the bundle key and as the asset to load from that bundle.
    /// LoadQTETextureCallBack puts it on the QTE material.
    /// </summary>
    private const string QTETexName = "Texture_QTE";
    /// <summary>
    /// Same double use as QTETexName. The spelling must match the bundle exactly, because both the
    /// bundle lookup and LoadAsset use this string.
    /// </summary>
    private const string BadHurtTexName = "Texutrue_BadHurt";

    /// <summary>
    /// Cached in Start and used by Update for the depth-of-field maths. Other camera calls in the
    /// class fetch the Camera again with GetComponent.
    /// </summary>
    private Camera mCamera;

    #region protected property
    /// <summary>
    /// Each material property below follows one pattern. On first access it looks up the shader by
    /// name, builds a material and caches it. If the shader is not found it returns null and tries
    /// again on the next access. Release destroys the cached materials and sets them back to null,
    /// so a later access builds them again.
    /// </summary>
    protected Material badHurtMaterial
    {
        get
        {
            if (mBadHurtMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/BadHurt");
                if (shader != null)
                {
                    mBadHurtMaterial = new Material(shader);
                    // HideAndDontSave keeps the runtime material out of the hierarchy and out of
                    // saved scenes, so Release must destroy it explicitly.
                    mBadHurtMaterial.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return mBadHurtMaterial;
        }
    }

    protected Material blackFadeMaterial
    {
        get
        {
            if (mBlackFadeMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/BlackFade");
                if (shader != null)
                {
                    mBlackFadeMaterial = new Material(shader);
                    mBlackFadeMaterial.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return mBlackFadeMaterial;
        }
    }

    protected Material deadMaterial
    {
        get
        {
            if (mDeadMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/DeadGrayEffect");
                if (shader != null)
                {
                    mDeadMaterial = new Material(shader);
                    mDeadMaterial.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return mDeadMaterial;
        }
    }

    protected Material flashLightingMaterial
    {
        get
        {
            if (mFlashLightingMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/FlashLightingEffect");
                if (shader != null)
                {
                    mFlashLightingMaterial = new Material(shader);
                    mFlashLightingMaterial.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return mFlashLightingMaterial;
        }
    }

    protected Material qteMaterial
    {
        get
        {
            if (mQTEMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/QTE");
                if (shader != null)
                {
                    mQTEMaterial = new Material(shader);
                    mQTEMaterial.hideFlags = HideFlags.HideAndDontSave;
                    // The scale 0.25 x 0.5 makes the shader sample one cell of a 4 x 2 sprite
                    // sheet. OnRenderImage then picks the cell each frame with the offsets built
                    // in QTEParam.
                    mQTEMaterial.SetTextureScale("_ControlTex", new Vector2(0.25f, 0.5f));
                }
            }
            return mQTEMaterial;
        }
    }

    protected Material dofMaterial
    {
        get
        {
            if (mDOFMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/DFDepthOfField");
                if (shader != null)
                {
                    mDOFMaterial = new Material(shader);
                    mDOFMaterial.hideFlags = HideFlags.HideAndDontSave;
                    // The keyword starts off on every new material. Nothing else in this class
                    // turns it on.
                    mDOFMaterial.DisableKeyword("USE_METAL_API");
                }
            }
            return mDOFMaterial;
        }
    }

    protected Material motionBlurMaterial
    {
        get
        {
            if (mMotionBlurMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/MotionBlur");
                if (shader != null)
                {
                    mMotionBlurMaterial = new Material(shader);
                    mMotionBlurMaterial.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return mMotionBlurMaterial;
        }
    }

    protected Material renderMaskMaterial
    {
        get
        {
            if (mRenderMaskMaterial == null)
            {
                // Used by SetMotionBlurEffect to draw the ignored objects into the motion-blur
                // mask through the command buffer.
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/MotionBlurLayerMask");
                if (shader != null)
                {
                    mRenderMaskMaterial = new Material(shader);
                }
            }
            return mRenderMaskMaterial;
        }
    }

    protected Material bloomMaterial
    {
        get
        {
            if (mBloomMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/DFBloom");
                if (shader != null)
                {
                    mBloomMaterial = new Material(shader);
                }
            }
            return mBloomMaterial;
        }
    }

    protected Material waterRippleMaterial
    {
        get
        {
            if (mWaterRippleMaterial == null)
            {
                Shader shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Hidden/WaterRipperEffect");
                if (shader != null)
                {
                    mWaterRippleMaterial = new Material(shader);
                }
            }
            return mWaterRippleMaterial;
        }
    }
    #endregion


    /// <summary>
    /// One flag per effect. OnRenderImage runs a pass only while its flag is set, and NeedDisable
    /// reads all of them to decide whether the component can switch itself off.
    /// </summary>
    private bool mIsBadHurt;
    private bool mIsQTE;
    private bool mIsBlackFade;
    private bool mIsDeadGray;
    private bool mIsGlobalDark;
    private bool mIsFlashLighting;
    private bool mIsDOF;
    private bool mIsMotionBlur;
    private bool mIsBloom;
    private bool mIsWatterRipple;

    private Material mBadHurtMaterial;
    private Material mBlackFadeMaterial;
    private Material mDeadMaterial;
    private Material mFlashLightingMaterial;
    private Material mQTEMaterial;
    private Material mDOFMaterial;
    private Material mMotionBlurMaterial;
    private Material mRenderMaskMaterial;
    private Material mBloomMaterial;
    private Material mWaterRippleMaterial;

    /// <summary>
    /// Intermediate target for the ping-pong between passes. It stays null when exactly one pass
    /// runs, and it is created at source size in OnRenderImage otherwise.
    /// </summary>
    private RenderTexture mMiddleTex;

    //提供给外部查询的属性，暂时提供此属性防止过多结构逻辑改动
    public bool IsBadHurt { get { return mIsBadHurt; } }
    public bool IsQTE { get { return mIsQTE; } }
    public bool IsBlackFade { get { return mIsBlackFade; } }
    public bool IsDeadGray { get { return mIsDeadGray; } }
    public bool IsGlobalDark { get { return mIsGlobalDark; } }
    public bool IsFlashLighting { get { return mIsFlashLighting; } }
    public bool IsDOF { get { return mIsDOF; } }
    public bool IsMotionBlur { get { return mIsMotionBlur; } }
    public bool IsBloom { get { return mIsBloom; } }
    public bool IsWatterRipple { get { return mIsWatterRipple; } }

    /// <summary>
    /// These parameter objects are created once and reused. Set methods write start values into
    /// them, Update writes the current factors, and OnRenderImage reads those factors.
    /// </summary>
    BlackFadeParam mBlackFadeParam = new BlackFadeParam();
    DeadParam mDeadParam = new DeadParam();
    FlashLightingParam mFlashLightingParam = new FlashLightingParam();
    GlobalDark mGlobalDarkParam = new GlobalDark();
    QTEParam mQTEParam = new QTEParam();
    DOFParam mDOFParam = new DOFParam();
    MotionBlurParam mMBParam = new MotionBlurParam();
    BloomParam mBloomParam = new BloomParam();
    WaterRippleParam mWaterRippleParam = new WaterRippleParam();

    #region MonoBehaviour
    /// <summary>
    /// If the device cannot run image effects, the component destroys itself right away and never
    /// subscribes to setting changes. The level fields keep their defaults until OnSettingChanged
    /// first runs.
    /// </summary>
    void Start()
    {
        if (!EvteVex.DFSystemInfo.SupportsImageEffects)
        {
            Release();
            Object.Destroy(this);
            return;
        }
        mCamera = GetComponent<Camera>();
        // Loading runs as a coroutine, so the blood and QTE textures reach their materials some
        // frames later. Passes that run before then use the material without that texture.
        StartCoroutine(LoadResources());
        // OnDestroy removes this handler. Without that, the config would keep calling into a
        // destroyed component.
        Bean<Config>.Instance.GameSetting.OnSettingChanged += OnSettingChanged;
    }

    /// <summary>
    /// The camera renders a depth texture only while depth of field is on and allowed by quality.
    /// That extra pass is not paid for otherwise.
    /// </summary>
    void OnEnable()
    {
        if (mDOFParam != null && mDOFParam.level > 0 && mIsDOF)
        {
            GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
        }
        else
        {
            GetComponent<Camera>().depthTextureMode &= ~DepthTextureMode.Depth;
        }
    }




    //-------------------------------------------

    IEnumerator LoadResources()
    {
        // The two loads run one after the other. The QTE texture load starts only after the blood
        // texture has finished loading.
        yield return LoadRoutine(BadHurtTexName, LoadBadHurtTextureCallBack);
        yield return LoadRoutine(QTETexName, LoadQTETextureCallBack);
    }

    /// <summary>
    /// Registers the file with the resource manager as a prefab-directory load, waits until the
    /// manager reports it ready, and then runs the callback with no arguments.
    /// </summary>
    IEnumerator LoadRoutine(string file, Action onComplete)
    {
        EvteVex.Bean<EvteVex.ResourceMan>.Instance.MarkAlloc(file, EvteVex.BundleLoader.LOAD_DIR.PREFAB, EvteVex.BundleLoader.LOAD_TYPE.WWWW);
        yield return EvteVex.Bean<EvteVex.ResourceMan>.Instance.WaitRes(file, false);

        if (onComplete != null)
            onComplete();
    }


    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY_BloodTex
    {
        get
        {
            // -1 marks a property ID that has not been looked up yet. The lookup happens once, and
            // later calls return the stored value.
            if (-1 == _ID_PROPERTY_BloodTex)
            {
                _ID_PROPERTY_BloodTex = Shader.PropertyToID("_BloodTex");
            }
            return _ID_PROPERTY_BloodTex;
        }
    }
    private int _ID_PROPERTY_BloodTex = -1;

    /// <summary>
    /// Gets the already loaded bundle and takes from it the texture named like the bundle. It sets
    /// that texture as _BloodTex on the blood material, building the material if needed. A missing
    /// bundle or asset leaves the material as it was.
    /// </summary>
    void LoadBadHurtTextureCallBack()
    {
        AssetBundle bundle = EvteVex.Bean<EvteVex.BundleLoader>.Instance.Get(BadHurtTexName);
        if (bundle != null)
        {
            Texture tex = bundle.LoadAsset(BadHurtTexName, typeof(Texture)) as Texture;
            if (tex != null)
                badHurtMaterial.SetTexture(ID_PROPERTY_BloodTex, tex);
        }
    }

    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY_ControlTex
    {
        get
        {
            if (-1 == _ID_PROPERTY_ControlTex)
            {
                _ID_PROPERTY_ControlTex = Shader.PropertyToID("_ControlTex");
            }
            return _ID_PROPERTY_ControlTex;
        }
    }
    private int _ID_PROPERTY_ControlTex = -1;

    /// <summary>
    /// Same flow as the blood texture callback, but the result goes into the QTE material's
    /// _ControlTex, the sheet whose cells are chosen by the QTE offsets.
    /// </summary>
    void LoadQTETextureCallBack()
    {
        AssetBundle bundle = EvteVex.Bean<EvteVex.BundleLoader>.Instance.Get(QTETexName);
        if (bundle != null)
        {
            Texture tex = bundle.LoadAsset(QTETexName, typeof(Texture)) as Texture;
            if (tex != null)
                qteMaterial.SetTexture(ID_PROPERTY_ControlTex, tex);
        }
    }

    /// <summary>
    /// Picks the format for the intermediate texture: RGB565, a 16-bit format with no alpha, when
    /// the device supports it, and the platform default otherwise.
    /// </summary>
    RenderTextureFormat  GetRightFormat()
    {
        if (EvteVex.DFSystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565))
        {
            return RenderTextureFormat.RGB565;
        }
        return RenderTextureFormat.Default;
    }


    /// <summary>
    /// 判断各种参数对应的功能支持情况
    /// </summary>
    public bool IsBadHurtSupported() { if (!badHurtMaterial) return false; return badHurtMaterial.shader.isSupported; }

    public bool IsBlackFadeSupported() { if (!blackFadeMaterial) return false; return blackFadeMaterial.shader.isSupported; }

    public bool IsDeadSupported() { if (!deadMaterial) return false; return deadMaterial.shader.isSupported; }

    public bool IsFlashLightingSupported() { if (!flashLightingMaterial) return false; return flashLightingMaterial.shader.isSupported; }

    public bool IsQTESupported() { if (!qteMaterial) return false; return qteMaterial.shader.isSupported; }

    public bool IsDOFSupported() { if (!dofMaterial) return false; return dofMaterial.shader.isSupported; }

    public bool IsMotionBlurSupported() { if (!motionBlurMaterial) return false; return motionBlurMaterial.shader.isSupported; }

    public bool IsBloomSupported() { if (!bloomMaterial) return false; return bloomMaterial.shader.isSupported; }

    public bool IsWaterRippleSupported() { if (!waterRippleMaterial) return false; return mWaterRippleMaterial.shader.isSupported; }

    /// <summary>
    /// 判断是否只有一个特效
    /// </summary>
    bool IsOnlyOneEffect()
    {
        int effectCount = 0;
        if (mIsQTE) effectCount++;
        if (mIsDeadGray) effectCount++;
        if (mIsBadHurt) effectCount++;
        if (mIsBlackFade) effectCount++;
        if (mIsFlashLighting) effectCount++;
        if (mIsDOF && mDOFParam.level > 0) effectCount++;
        if (mIsMotionBlur && mMBParam.level > 0) effectCount++;
        if (mIsBloom && mBloomParam.level > 0) effectCount++;
        if (mIsWatterRipple) effectCount++;
        return (1 == effectCount);
    }

    /// <summary>
    /// True when no effect is active, global dark included. Update then disables the component, and
    /// OnRenderImage copies the image through unchanged.
    /// </summary>
    bool NeedDisable()
    {
        return (!mIsQTE && !mIsBadHurt && !mIsDeadGray && !mIsBlackFade && !mIsGlobalDark && !mIsFlashLighting && !(mIsDOF && mDOFParam.level > 0) && !(mIsMotionBlur && mMBParam.level > 0) && !(mIsBloom && mBloomParam.level > 0) && !mIsWatterRipple);
    }

    /// <summary>
    /// Release destroys every cached material and the motion-blur accumulation texture. Then the
    /// settings handler added in Start is removed.
    /// </summary>
    void OnDestroy()
    {
        Release();
        Bean<Config>.Instance.GameSetting.OnSettingChanged -= OnSettingChanged;
    }

    /// <summary>
    /// Frees the intermediate texture while the component is off. It also stops the camera from
    /// rendering depth, which OnEnable or OnSettingChanged turn back on when depth of field needs
    /// it.
    /// </summary>
    void OnDisable()
    {
        ReleaseMiddleTex();
        GetComponent<Camera>().depthTextureMode &= ~DepthTextureMode.Depth;
    }

    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY_blackFactor
    {
        get
        {
            if (-1 == _ID_PROPERTY_blackFactor)
            {
                _ID_PROPERTY_blackFactor = Shader.PropertyToID("_blackFactor");
            }
            return _ID_PROPERTY_blackFactor;
        }
    }
    private int _ID_PROPERTY_blackFactor = -1;

    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY_GrayFactor
    {
        get
        {
            if (-1 == _ID_PROPERTY_GrayFactor)
            {
                _ID_PROPERTY_GrayFactor = Shader.PropertyToID("_GrayFactor");
            }
            return _ID_PROPERTY_GrayFactor;
        }
    }
    private int _ID_PROPERTY_GrayFactor = -1;

    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY_LightFactor
    {
        get
        {
            if (-1 == _ID_PROPERTY_LightFactor)
            {
                _ID_PROPERTY_LightFactor = Shader.PropertyToID("_LightFactor");
            }
            return _ID_PROPERTY_LightFactor;
        }
    }
    private int _ID_PROPERTY_LightFactor = -1;

    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY_LightColor
    {
        get
        {
            if (-1 == _ID_PROPERTY_LightColor)
            {
                _ID_PROPERTY_LightColor = Shader.PropertyToID("_LightColor");
            }
            return _ID_PROPERTY_LightColor;
        }
    }
    private int _ID_PROPERTY_LightColor = -1;


    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY__CurWaveDis
    {
        get
        {
            if (-1 == _ID_PROPERTY__CurWaveDis)
            {
                _ID_PROPERTY__CurWaveDis = Shader.PropertyToID("_curWaveDis");
            }
            return _ID_PROPERTY__CurWaveDis;
        }
    }
    private int _ID_PROPERTY__CurWaveDis = -1;

    /// <summary>
    /// Ping-pong order: isSwap true means the current image is in source and the next pass writes
    /// mMiddleTex, while false means the image is in mMiddleTex and the next pass writes back into
    /// source. For example, black fade, blood and QTE run source to mid, mid to source, then source
    /// to mid. isSwap ends false, so mid is copied to destination.
    /// </summary>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        bool isSwap = true;
        if (NeedDisable())//禁用主要是为了减少通用的实时模糊影响效率
        {
            Graphics.Blit(source, destination);
            return;
        }

        // With exactly one pass the intermediate texture is dropped. That pass then blits with a
        // null target, and the final copy to destination is skipped because mMiddleTex is null.
        if (IsOnlyOneEffect())
        {
            ReleaseMiddleTex();
        }
        else
        {
            // The texture is rebuilt when it was never made, when its contents were lost
            // (IsCreated false), or when its width no longer matches the source.
            if (null == mMiddleTex || !mMiddleTex.IsCreated() || mMiddleTex.width != source.width)
            {
                ReleaseMiddleTex();
                mMiddleTex = new RenderTexture(source.width, source.height, 0, GetRightFormat());
                mMiddleTex.name = "DFImageEffect_Mid";
                mMiddleTex.Create();
            }
        }


        // Passes run in a fixed order: black fade, blood, QTE, flash, gray, ripple, and then one
        // of depth of field, motion blur or bloom. Each pass flips isSwap so the next one reads
        // what this one wrote.
        if (mIsBlackFade && IsBlackFadeSupported())
        {
            blackFadeMaterial.SetFloat(ID_PROPERTY_blackFactor, mBlackFadeParam.destBlackFactor);
            if (isSwap)
            {
                Graphics.Blit(source, mMiddleTex, blackFadeMaterial);
            }
            else
            {
                Graphics.Blit(mMiddleTex, source, blackFadeMaterial);
            }
            isSwap = !isSwap;
        }

        if (mIsBadHurt && IsBadHurtSupported())
        {
            if (isSwap)
            {
                Graphics.Blit(source, mMiddleTex, badHurtMaterial);
            }
            else
            {
                Graphics.Blit(mMiddleTex, source, badHurtMaterial);
            }
            isSwap = !isSwap;
        }

        if (mIsQTE && IsQTESupported())//渲染QTE成功
        {
            // aniIndex is moved forward or back by Update. It stays within 0 to 7, the range of
            // the eight offsets.
            qteMaterial.SetTextureOffset("_ControlTex", mQTEParam.offsetArray[mQTEParam.aniIndex]);
            if (isSwap)
            {
                Graphics.Blit(source, mMiddleTex, qteMaterial);
            }
            else
            {
                Graphics.Blit(mMiddleTex, source, qteMaterial);
            }
            isSwap = !isSwap;
        }

        //查克拉闪光渲染
        if (mIsFlashLighting && IsFlashLightingSupported())
        {
            flashLightingMaterial.SetFloat(ID_PROPERTY_LightFactor, mFlashLightingParam.curLightFactor);
            flashLightingMaterial.SetColor(ID_PROPERTY_LightColor, mFlashLightingParam.lighingColor);
            if (isSwap)
            {
                Graphics.Blit(source, mMiddleTex, flashLightingMaterial);
            }
            else
            {
                Graphics.Blit(mMiddleTex, source, flashLightingMaterial);
            }
            isSwap = !isSwap;
        }

        if (mIsDeadGray && IsDeadSupported())
        {
            deadMaterial.SetFloat(ID_PROPERTY_GrayFactor, mDeadParam.destGrayFactor);
            if (isSwap)
            {
                Graphics.Blit(source, mMiddleTex, deadMaterial);
            }
            else
            {
                Graphics.Blit(mMiddleTex, source, deadMaterial);
            }
            isSwap = !isSwap;
        }

        if (mIsWatterRipple && IsWaterRippleSupported())
        {
            // Ripple radius grows linearly with time. With the default speed of 0.3, the value
            // is 1.5 after 5 seconds. It is written to the material before either branch.
            float dis = (Time.time - mWaterRippleParam.waveStartTime) * (mWaterRippleParam.waveSpeed);
            waterRippleMaterial.SetFloat(ID_PROPERTY__CurWaveDis, dis);
            if (isSwap)
            {
                Graphics.Blit(source, mMiddleTex, waterRippleMaterial);
            }
            else
            {
                Graphics.Blit(mMiddleTex, source, waterRippleMaterial);
            }
            isSwap = !isSwap;
        }

        // Depth of field, motion blur and bloom form an else-if chain, so only the first active
        // one of them runs in a frame.
        if (mIsDOF && IsDOFSupported() && mDOFParam.level > 0)
        {
            // Blur buffer at quarter size made with integer division, for example 1920 x 1080
            // becomes 480 x 270. Pass 0 fills it, and pass 2 blends it with the full image through
            // _BlurTex. The buffer goes back to the pool in the same frame.
            RenderTexture blurTexture = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, source.format);
            blurTexture.name = "DFImageEffect_Blur";
            if (isSwap)
            {
                Graphics.Blit(source, blurTexture, dofMaterial, 0);
                dofMaterial.SetTexture("_BlurTex", blurTexture);
                Graphics.Blit(source, mMiddleTex, dofMaterial, 2);
                RenderTexture.ReleaseTemporary(blurTexture);
            }
            else
            {
                Graphics.Blit(mMiddleTex, blurTexture, dofMaterial, 0);
                dofMaterial.SetTexture("_BlurTex", blurTexture);
                Graphics.Blit(mMiddleTex, source, dofMaterial, 2);
                RenderTexture.ReleaseTemporary(blurTexture);
            }
            isSwap = !isSwap;
        }
        else if (mIsMotionBlur && IsMotionBlurSupported() && mMBParam.level > 0)
        {
            // accumTexture keeps the previous output between frames, which is where the trail
            // comes from. It is rebuilt at the new size when missing, lost or resized, and it is
            // seeded with the current frame so the first blend does not mix with empty data.
            if (mMBParam.accumTexture == null || !mMBParam.accumTexture.IsCreated() || mMBParam.accumTexture.width != source.width || mMBParam.accumTexture.height != source.height)
            {
                if (mMBParam.accumTexture)
                {
                    mMBParam.accumTexture.DiscardContents();
                    mMBParam.accumTexture.Release();
                    DestroyImmediate(mMBParam.accumTexture);
                }

                // Create render texture without any mipmaps etc so we won't be running out of memory on lower-end PCs and OpenGL ES devices.

                mMBParam.accumTexture = new RenderTexture(source.width, source.height, 0);
                mMBParam.accumTexture.name = "DFMotionBlur";
                mMBParam.accumTexture.Create();
                mMBParam.accumTexture.hideFlags = HideFlags.HideAndDontSave;
                // The texture is expected to be reused without a clear. This call tells Unity that
                // keeping its contents across frames is intended.
                mMBParam.accumTexture.MarkRestoreExpected();

                Graphics.Blit(source, mMBParam.accumTexture);
            }

            // Mask target at full size. The command buffer clears it to black and draws the
            // ignored objects into it with the mask material, so the blur shader can leave those
            // pixels out.
            RenderTexture maskTexture = RenderTexture.GetTemporary(source.width, source.height, source.depth, source.format);
            maskTexture.name = "DFImageEffect_MotionBlur";
            maskTexture.MarkRestoreExpected();

            Graphics.SetRenderTarget(maskTexture);
            Graphics.ExecuteCommandBuffer(mMBParam.commandBuffer);
            // Resets the active render target after running the command buffer. The following
            // blits then do not inherit the mask target.
            Graphics.SetRenderTarget(null);

            motionBlurMaterial.SetTexture("_Mask", maskTexture);

            if (isSwap)
            {
                // The blur material blends the new frame into the accumulation texture using
                // _AccumOrig and _Mask. The result is then copied out to the ping-pong target, so
                // the next frame blends with this one.
                Graphics.Blit(source, mMBParam.accumTexture, motionBlurMaterial);
                Graphics.Blit(mMBParam.accumTexture, mMiddleTex);
            }
            else
            {
                Graphics.Blit(mMiddleTex, mMBParam.accumTexture, motionBlurMaterial);
                Graphics.Blit(mMBParam.accumTexture, source);
            }

            RenderTexture.ReleaseTemporary(maskTexture);
            isSwap = !isSwap;
        }
        else if (mIsBloom && IsBloomSupported() && mBloomParam.level > 0)
        {
            if (isSwap)
            {
                // Bilinear filtering on the input smooths the quarter-size sampling. Pass 1 writes
                // the downsampled image, pass 2 blurs it into a second buffer, and pass 0 adds
                // that buffer, set as _Bloom, over the full image.
                source.filterMode = FilterMode.Bilinear;
                RenderTexture blurTexture = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, source.format);
                blurTexture.name = "DFImageEffect_Bloom1";
                blurTexture.filterMode = FilterMode.Bilinear;
                Graphics.Blit(source, blurTexture, bloomMaterial, 1);


                RenderTexture blurTexture2 = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0, source.format);
                blurTexture2.name = "DFImageEffect_Bloom2";
                blurTexture2.filterMode = FilterMode.Bilinear;
                Graphics.Blit(blurTexture, blurTexture2, bloomMaterial, 2);
                RenderTexture.ReleaseTemporary(blurTexture);

                bloomMaterial.SetTexture("_Bloom", blurTexture2);
                Graphics.Blit(source, mMiddleTex, bloomMaterial, 0);

                RenderTexture.ReleaseTemporary(blurTexture2);
            }
            else
            {
                // Same three bloom passes as the other branch, but reading from the intermediate
                // texture and writing back into source.
                mMiddleTex.filterMode = FilterMode.Bilinear;
                RenderTexture blurTexture = RenderTexture.GetTemporary(mMiddleTex.width / 4, mMiddleTex.height / 4, 0, mMiddleTex.format);
                blurTexture.name = "DFImageEffect_Bloom1";
                blurTexture.filterMode = FilterMode.Bilinear;
                Graphics.Blit(mMiddleTex, blurTexture, bloomMaterial, 1);


                RenderTexture blurTexture2 = RenderTexture.GetTemporary(mMiddleTex.width / 4, mMiddleTex.height / 4, 0, mMiddleTex.format);
                blurTexture2.name = "DFImageEffect_Bloom2";
                blurTexture2.filterMode = FilterMode.Bilinear;
                Graphics.Blit(blurTexture, blurTexture2, bloomMaterial, 2);
                RenderTexture.ReleaseTemporary(blurTexture);

                bloomMaterial.SetTexture("_Bloom", blurTexture2);
                Graphics.Blit(mMiddleTex, source, bloomMaterial, 0);

                RenderTexture.ReleaseTemporary(blurTexture2);
            }
            isSwap = !isSwap;
        }
        
        // With no intermediate texture, the single pass has already produced the output. Otherwise
        // isSwap shows which texture holds the last result to copy out.
        if (mMiddleTex != null)
        {
            if (isSwap)
            {
                Graphics.Blit(source, destination);
            }
            else
            {
                Graphics.Blit(mMiddleTex, destination);
            }
        }
    }
    #endregion//MonoBehaviour

    /// @brief 释放资源
    void Release()
    {
        ReleaseMiddleTex();
        if (mBlackFadeMaterial != null)
        {
            Destroy(mBlackFadeMaterial);
            mBlackFadeMaterial = null;
        }
        if (mBadHurtMaterial != null)
        {
            Destroy(mBadHurtMaterial);
            mBadHurtMaterial = null;
        }
        if (mDeadMaterial != null)
        {
            Destroy(mDeadMaterial);
            mDeadMaterial = null;
        }

        if (mFlashLightingMaterial != null)
        {
            Destroy(mFlashLightingMaterial);
            mFlashLightingMaterial = null;
        }

        if (mQTEMaterial != null)
        {
            Destroy(mQTEMaterial);
            mQTEMaterial = null;
        }

        if (mDOFMaterial != null)
        {
            Destroy(mDOFMaterial);
            mDOFMaterial = null;
        }

        if (mMotionBlurMaterial != null)
        {
            Destroy(mMotionBlurMaterial);
            mMotionBlurMaterial = null;
        }

        if (mRenderMaskMaterial != null)
        {
            Destroy(mRenderMaskMaterial);
            mRenderMaskMaterial = null;
        }

        if (mBloomMaterial != null)
        {
            Destroy(mBloomMaterial);
            mBloomMaterial = null;
        }

        if (mWaterRippleMaterial != null)
        {
            Destroy(mWaterRippleMaterial);
            mWaterRippleMaterial = null;
        }
        mMBParam.Reset();
    }

    /// <summary>
    /// Discards and releases the GPU memory before destroying the object, then clears the field so
    /// the next OnRenderImage makes a new one when needed.
    /// </summary>
    void ReleaseMiddleTex()
    {
        if (mMiddleTex != null)
        {
            mMiddleTex.DiscardContents();
            mMiddleTex.Release();
            Destroy(mMiddleTex);
            mMiddleTex = null;
        }
    }

    /// @brief 重置滤镜状态
    public void ResetAllEffect()
    {
        mIsDeadGray = false;
        mIsQTE = false;
        if (mIsGlobalDark)
        {
            RestoreGlobalDark();
        }
        mIsGlobalDark = false;
        mIsFlashLighting = false;
        mIsBlackFade = false;
        mIsBadHurt = false;
        mIsDOF = false;
        mIsMotionBlur = false;
        mIsBloom = false;
        mIsWatterRipple = false;
        mDeadParam.Reset();
        mQTEParam.Reset();
        mGlobalDarkParam.Reset();
        mFlashLightingParam.Reset();
        mBlackFadeParam.Reset();
        mDOFParam.Reset();
        mMBParam.Reset();
        mBloomParam.Reset();
        mWaterRippleParam.Reset();
    }

    /// @brief 设置是否启动血的效果
    public bool SetBadHurt(bool isTrue)
    {
        // Returns false when the state would not change or the shader is unsupported. Turning the
        // effect off only clears the flag, and Update disables the component once nothing else is
        // active.
        if (mIsBadHurt == isTrue)
            return false;
        if (!IsBadHurtSupported())
            return false;
        mIsBadHurt = isTrue;
        if (isTrue)
            enabled = true;
        return true;
    }

    /// @brief 设置渐变到黑色/从黑色恢复正常
    public bool SetBlackFade(bool isFadeInBlack, int changeTick = -1)
    {
        if (!IsBlackFadeSupported())
        {
            return false;
        }
        mIsBlackFade = true;
        enabled = true;
        mBlackFadeParam.isIncrease = isFadeInBlack;
        mBlackFadeParam.startTick = EvteVex.TimeMan.CurrentTick;
        // A negative changeTick, the default, means a one-second fade of 1000 ticks.
        if (changeTick < 0)
        {
            mBlackFadeParam.changeTick = 1000;
        }
        else
        {
            mBlackFadeParam.changeTick = changeTick;
        }
        return true;
    }

    /// @brief 设置是否以灰色/正常形式出现
    public bool SetDeadEffect(bool isDead, int changeTick = -1)
    {
        if (!IsDeadSupported())
            return false;

        // Turning gray on clears the blood overlay, so the two effects do not stack.
        if (isDead)
        {
            mIsBadHurt = false;
        }

        // Asking to leave gray while it is not active does nothing and returns false. Otherwise a
        // fade-out starts at factor 1 and counts down from there.
        if (!isDead && !mIsDeadGray)
        {
            mIsDeadGray = false;
            return false;
        }
        mIsDeadGray = true;
        enabled = true;
        mDeadParam.startTick = EvteVex.TimeMan.CurrentTick;
        mDeadParam.isIncrease = isDead;
        if (changeTick < 0)
        {
            mDeadParam.changeTick = 1000;
        }
        else
        {
            mDeadParam.changeTick = changeTick;
        }
        return true;
    }

    /// @brief 设置是否播放水波效果
    public bool SetWaterRipple(bool isWaterRipple)
    {
        if (!IsWaterRippleSupported())
            return false;

        if (isWaterRipple)
        {
            mWaterRippleParam.waveStartTime = Time.time;
            enabled = true;
        }
        else {
            mWaterRippleParam.Reset();
        }

        mIsWatterRipple = isWaterRipple;
        return true;
    }

    /// <summary>
    /// Puts back the fog colour saved in SetGlobalDark and sets the global dark shader value to 0.
    /// </summary>
    void RestoreGlobalDark()
    {
        RenderSettings.fogColor = mGlobalDarkParam.lastFogColor;
        Shader.SetGlobalFloat(ID_PROPERTY_globalDarkFactor, 0f);
    }

    /// <summary>
    /// 设置全局变暗效果
    /// </summary>
    public void SetGlobalDark(bool isTrue, float destDarkFactor = 0.7f, int stayTick = 1)
    {
        if (!isTrue && mIsGlobalDark)
        {
            RestoreGlobalDark();
        }
        mIsGlobalDark = isTrue;
        mGlobalDarkParam.destDarkFactor = destDarkFactor;
        mGlobalDarkParam.stayTick = stayTick;
        mGlobalDarkParam.isIncrease = true;
        mGlobalDarkParam.startTick = EvteVex.TimeMan.CurrentTick;
        mGlobalDarkParam.lastFogColor = RenderSettings.fogColor;
    }

    /// <summary>
    /// 设置蓝色闪光
    /// </summary>
    public bool SetFlashLighting(bool isTrue, float destLightFactor = 0.7f, int changeTick = 200, int stayTick = 100)
    {
        // Returns false when the state would not change or the shader is unsupported. When turned
        // on, the flash rises over changeTick, holds for stayTick and falls over changeTick. The
        // defaults give 200 + 100 + 200 = 500 ticks, after which Update clears the flag.
        if (mIsFlashLighting == isTrue)
        {
            return false;
        }
        if (!IsFlashLightingSupported())
            return false;

        if (isTrue)
            enabled = true;

        mIsFlashLighting = isTrue;
        mFlashLightingParam.changeTick = changeTick;
        mFlashLightingParam.destLightFactor = destLightFactor;
        mFlashLightingParam.stayTick = stayTick;

        mFlashLightingParam.isIncrease = true;
        mFlashLightingParam.startTick = EvteVex.TimeMan.CurrentTick;
        return true;
    }


    /// <summary>
    /// 设置QTEShader是否播放
    /// </summary>
    public bool SetQTEEffect(bool isStart)
    {
        if (!IsQTESupported())
            return false;

        if (isStart)//是否要播放QTE
        {
            mIsQTE = true;
            mQTEParam.aniIndex = 0;
            mQTEParam.isPlayBack = false;
            mQTEParam.startTick = EvteVex.TimeMan.CurrentTick;
            enabled = true;
        }
        else
        {
            if (!mIsQTE)//没有播放QTE
                return false;

            mQTEParam.isPlayBack = true;
            mQTEParam.startTick = EvteVex.TimeMan.CurrentTick;
        }
        return true;
    }

    /// <summary>
    /// 设置是否使用景深模糊效果
    /// target 有值：是对焦的目标
    /// weight：模糊的权重
    /// </summary>
    public bool SetDOFEffect(bool isTrue, GameObject target = null, float weight = 1.0f)
    {
        // The weight is stored before the support and state checks, so it is applied even when the
        // call returns false.
        if (mDOFParam != null)
            mDOFParam.weight = weight;
        if (!IsDOFSupported())
            return false;

        if (mIsDOF == isTrue)
            return false;

        if (isTrue)
        {
            // A null target keeps any previously set focus transform. Update uses the transform's
            // depth when one is set and the fixed focusDistance when none is.
            if (target != null)
            {
                mDOFParam.focusTransform = target.transform;
            }
            mIsDOF = true;
            enabled = true;
            // Depth rendering is requested only when quality allows depth of field.
            // OnSettingChanged adds or removes it later if the level changes.
            if (mDOFParam.level > 0)
                GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
            // Calls the game setting's ClientHideTitle with true when depth of field starts and
            // with false when it stops.
            Bean<Config>.Instance.GameSetting.ClientHideTitle(true);
        }
        else
        {
            mIsDOF = false;
            Bean<Config>.Instance.GameSetting.ClientHideTitle(false);
        }
        return true;
    }

    /// <summary>
    /// 设置是否使用运动模糊效果
    /// ignoreTarget 有值：是不参与模糊的目标
    /// </summary>
    public bool SetMotionBlurEffect(bool isTrue, float weight, GameObject ignoreTarget = null)
    {
        // Returns false when the state would not change. On enable, the mask command buffer is
        // rebuilt: clear to black, then draw every SkinnedMeshRenderer and MeshRenderer under
        // ignoreTarget with the mask material, inactive children included.
        if (!IsMotionBlurSupported())
            return false;

        if (mIsMotionBlur == isTrue)
            return false;

        if (isTrue)
        {
            mMBParam.blurAmount = weight;
            mIsMotionBlur = true;
            enabled = true;
            mMBParam.commandBuffer.Clear();
            mMBParam.commandBuffer.ClearRenderTarget(true, true, Color.black);
            if (ignoreTarget != null)
            {
                SkinnedMeshRenderer[] skinned = ignoreTarget.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                if (skinned != null && skinned.Length > 0)
                {
                    for (int i = 0; i < skinned.Length; i++)
                    {
                        mMBParam.commandBuffer.DrawRenderer(skinned[i], renderMaskMaterial);
                    }
                }

                MeshRenderer[] mesh = ignoreTarget.GetComponentsInChildren<MeshRenderer>(true);
                if (mesh != null && mesh.Length > 0)
                {
                    for (int i = 0; i < mesh.Length; i++)
                    {
                        mMBParam.commandBuffer.DrawRenderer(mesh[i], renderMaskMaterial);
                    }
                }
            }
        }
        else
        {
            // Reset clears the command buffer and destroys the accumulation texture, so the next
            // enable starts a fresh trail.
            if (mMBParam != null)
                mMBParam.Reset();
            mIsMotionBlur = false;
        }

        return true;
    }

    /// <summary>
    /// 设置是否使用泛光效果
    /// </summary>
    public bool SetBloomEffect(bool isTrue, Color color, float threshold, float scalar)
    {
        // Colour, threshold and scalar are stored before the support and state checks. A call that
        // only changes these values returns false but still updates what Update sends to the
        // shader.
        if (mBloomParam != null)
        {
            mBloomParam.thresHold = threshold;
            mBloomParam.bloomColor = color;
            mBloomParam.scalar = scalar;
        }

        if (!IsBloomSupported())
            return false;

        if (mIsBloom == isTrue)
            return false;

        if (isTrue)
        {
            mIsBloom = true;
            enabled = true;
        }
        else
        {
            mIsBloom = false;
        }

        return true;
    }



    /// <summary>
    /// 获取shader属性的ID号，避免跨线程时因为UnityEngine接口被调用多次带来的效率和副作用
    /// </summary>
    int ID_PROPERTY_globalDarkFactor
    {
        get
        {
            if (-1 == _ID_PROPERTY_globalDarkFactor)
            {
                _ID_PROPERTY_globalDarkFactor = UnityEngine.Shader.PropertyToID("_globalDarkFactor");
            }
            return _ID_PROPERTY_globalDarkFactor;
        }
    }
    private int _ID_PROPERTY_globalDarkFactor = -1;

    /// <summary>
    /// Runs before rendering each frame. It first disables the component when no effect is active,
    /// which also stops OnRenderImage. Then it advances each active effect's timeline from its
    /// start tick. The elapsed ticks are held as a float, so the divisions below give fractions.
    /// </summary>
    void Update()
    {
        if (NeedDisable())
        {
            enabled = false;
            return;
        }

        if (mIsGlobalDark)
        {
            float tick = EvteVex.TimeMan.CurrentTick - mGlobalDarkParam.startTick;
            // Example with changeTick 300, stayTick 1 and destDarkFactor 0.7: at tick 150 the
            // factor is 150/300*0.7 = 0.35. It holds at 0.7 until tick 301, falls back to 0 by
            // tick 601, and after that the fog is restored and the flag cleared.
            if (tick <= mGlobalDarkParam.changeTick)
            {
                float fogFactor = tick / mGlobalDarkParam.changeTick * mGlobalDarkParam.destDarkFactor;
                RenderSettings.fogColor = Color.Lerp(mGlobalDarkParam.lastFogColor, Color.black, fogFactor);
                Shader.SetGlobalFloat(ID_PROPERTY_globalDarkFactor, fogFactor);
            }
            else if (tick <= mGlobalDarkParam.changeTick + mGlobalDarkParam.stayTick)
            {
                Shader.SetGlobalFloat(ID_PROPERTY_globalDarkFactor, mGlobalDarkParam.destDarkFactor);
            }
            else if (tick <= mGlobalDarkParam.changeTick * 2 + mGlobalDarkParam.stayTick)
            {
                tick = tick - (mGlobalDarkParam.changeTick + mGlobalDarkParam.stayTick);
                float fogFactor = (1 - tick / mGlobalDarkParam.changeTick) * mGlobalDarkParam.destDarkFactor;
                RenderSettings.fogColor = Color.Lerp(mGlobalDarkParam.lastFogColor, Color.black, fogFactor);
                Shader.SetGlobalFloat(ID_PROPERTY_globalDarkFactor, fogFactor);
            }
            else if (tick > mGlobalDarkParam.changeTick * 2 + mGlobalDarkParam.stayTick)
            {
                RestoreGlobalDark();
                mIsGlobalDark = false;
            }
        }

        if (mIsFlashLighting)
        {
            float tick = EvteVex.TimeMan.CurrentTick - mFlashLightingParam.startTick;
            // Same rise, hold and fall as global dark, but the result only goes into
            // curLightFactor, which OnRenderImage writes to the material. With changeTick 200 and
            // destLightFactor 0.7, tick 100 gives 0.35.
            if (tick <= mFlashLightingParam.changeTick)
            {
                mFlashLightingParam.curLightFactor = tick / mFlashLightingParam.changeTick * mFlashLightingParam.destLightFactor;
            }
            else if (tick <= mFlashLightingParam.changeTick + mFlashLightingParam.stayTick)
            {
                mFlashLightingParam.curLightFactor = mFlashLightingParam.destLightFactor;
            }
            else if (tick <= mFlashLightingParam.changeTick * 2 + mFlashLightingParam.stayTick)
            {
                tick = tick - (mFlashLightingParam.changeTick + mFlashLightingParam.stayTick);
                mFlashLightingParam.curLightFactor = (1 - tick / mFlashLightingParam.changeTick) * mFlashLightingParam.destLightFactor;
            }
            else if (tick > mFlashLightingParam.changeTick * 2 + mFlashLightingParam.stayTick)
            {
                mFlashLightingParam.curLightFactor = 0f;
                mIsFlashLighting = false;
            }
        }

        if (mIsQTE)
        {
            float tick = EvteVex.TimeMan.CurrentTick - mQTEParam.startTick;
            if (!mQTEParam.isPlayBack)
            {
                // Moves at most one cell per changeTick, 25 ticks by default, and restarts the
                // count after each step. With eight cells, the forward run reaches index 7 after
                // seven steps, about 175 ticks.
                if (mQTEParam.aniIndex < mQTEParam.offsetArray.Length - 1 && tick >= mQTEParam.changeTick)
                {
                    mQTEParam.aniIndex++;
                    mQTEParam.startTick = EvteVex.TimeMan.CurrentTick;
                }
            }
            else
            {
                if (mQTEParam.aniIndex > 0 && tick >= mQTEParam.changeTick)
                {
                    mQTEParam.aniIndex--;
                    mQTEParam.startTick = EvteVex.TimeMan.CurrentTick;
                }

                // The flag is checked after the step, so the frame that reaches index 0 is the
                // last one with the QTE pass.
                if (mQTEParam.aniIndex == 0)//特效播放完成后关闭QTE功能
                {
                    mIsQTE = false;
                }
            }
        }


        if (mIsDeadGray)
        {
            float tick = EvteVex.TimeMan.CurrentTick - mDeadParam.startTick;
            if (mDeadParam.isIncrease)
            {
                // Fading in rises linearly and then holds at 1 while the flag stays set. Fading
                // out drops from 1 and clears the flag once changeTick has passed, which ends the
                // gray pass.
                if (tick <= mDeadParam.changeTick)
                {
                    mDeadParam.destGrayFactor = tick / mDeadParam.changeTick;
                }
                else
                {
                    mDeadParam.destGrayFactor = 1.0f;
                }
            }
            else
            {
                if (tick <= mDeadParam.changeTick)
                {
                    mDeadParam.destGrayFactor = 1.0f - (tick / mDeadParam.changeTick);
                }
                else
                {
                    mIsDeadGray = false;
                }
            }
        }

        if (mIsBlackFade)
        {
            float tick = EvteVex.TimeMan.CurrentTick - mBlackFadeParam.startTick;
            if (mBlackFadeParam.isIncrease)
            {
                if (tick <= mBlackFadeParam.changeTick)
                {
                    mBlackFadeParam.destBlackFactor = tick / mBlackFadeParam.changeTick;
                }
                else
                {
                    mBlackFadeParam.destBlackFactor = 1.0f;
                }
            }
            else
            {
                if (tick <= mBlackFadeParam.changeTick)
                {
                    mBlackFadeParam.destBlackFactor = 1.0f - (tick / mBlackFadeParam.changeTick);
                }
                else
                {
                    mIsBlackFade = false;
                }
            }
        }


        if (mIsDOF && mDOFParam.level > 0)
        {
            // Keeps focalSize within 0 to 2 before it goes into the curve parameters.
            mDOFParam.focalSize = Mathf.Clamp(mDOFParam.focalSize, 0.0f, 2.0f);

            float focalDistance01 ;

            if (mDOFParam.focusTransform)
            {
                // Viewport z is distance along the view direction, so dividing by the far plane
                // gives the focus depth as a 0 to 1 fraction.
                focalDistance01 = mCamera.WorldToViewportPoint(mDOFParam.focusTransform.position).z / mCamera.farClipPlane;

            }
            else
            {
                focalDistance01 = FocalDistance01(mDOFParam.focusDistance * 1.0f);
            }

            // _CurveParams carries 1, focalSize over far, far over 5, and the focus fraction. For
            // example, focalSize 1.2 with a far plane of 1000 gives 0.0012 and 200.
            dofMaterial.SetVector("_CurveParams", new Vector4(1.0f, (mDOFParam.focalSize * 1.0f) / mCamera.farClipPlane, mCamera.farClipPlane / 5, focalDistance01));
            dofMaterial.SetVector("_Offsets", new Vector4(0.0f, mDOFParam.blurWidth, 0.025f, mDOFParam.blurWidth));
            dofMaterial.SetFloat("_Weight", mDOFParam.weight);
        }

        if (mIsMotionBlur && mMBParam.level > 0)
        {
            motionBlurMaterial.SetFloat("_AccumOrig", mMBParam.blurAmount);
        }

        if (mIsBloom && mBloomParam.level > 0)
        {
            bloomMaterial.SetVector("_Offsets", new Vector4(mBloomParam.scalar, mBloomParam.thresHold, 0.025f, mBloomParam.blurWidth));
            bloomMaterial.SetColor("_BloomColor", mBloomParam.bloomColor);
        }

        // A start time of 0 means the ripple is not running, so only a started ripple can time out
        // here.
        if (mIsWatterRipple && mWaterRippleParam.waveStartTime != 0)
        {
            if (Time.time - mWaterRippleParam.waveStartTime >= mWaterRippleParam.waveTotalTime)
            {
                SetWaterRipple(false);
            }
        }
    }


    /// <summary>
    /// Takes the point worldDist minus the near plane along the camera's forward direction and
    /// divides its viewport depth by the near-to-far span. The result is the focus distance as a
    /// fraction used by the depth-of-field curve.
    /// </summary>
    float FocalDistance01(float worldDist)
    {
        return mCamera.WorldToViewportPoint((worldDist - mCamera.nearClipPlane) * mCamera.transform.forward + mCamera.transform.position).z / (mCamera.farClipPlane - mCamera.nearClipPlane);
    }

    /// <summary>
    /// Maps game settings to effect levels: 2 when image effects are on, quality is HIGH and memory
    /// is not low; 1 when effects are on otherwise; 0 when effects are off. Level 0 keeps depth of
    /// field, motion blur and bloom from running even while their flags are set.
    /// </summary>
    void OnSettingChanged()
    {
        bool enableImageEffect = Bean<Config>.Instance.GameSetting.EnableImageEffect;
        bool isNewGenQuality = (EvteVex.QUALITY.HIGH == Bean<Config>.Instance.GameSetting.Quality) && !DFSystemInfo.IsLowMemory;

        if (enableImageEffect)
        {
            if (isNewGenQuality)
            {
                if (mDOFParam != null)
                    mDOFParam.level = 2;
                if (mMBParam != null)
                    mMBParam.level = 2;
                if (mBloomParam != null)
                    mBloomParam.level = 2;
            }
            else
            {
                if (mDOFParam != null)
                    mDOFParam.level = 1;
                if (mMBParam != null)
                    mMBParam.level = 1;
                if (mBloomParam != null)
                    mBloomParam.level = 1;
            }
        }
        else
        {
            if (mDOFParam != null)
                mDOFParam.level = 0;
            if (mMBParam != null)
                mMBParam.level = 0;
            if (mBloomParam != null)
                mBloomParam.level = 0;
        }

        // Re-enables the component when some effect is still active, since Update may have
        // disabled it earlier.
        if (!NeedDisable())
            enabled = true;

        // Depth rendering is added only while the component is enabled, quality allows depth of
        // field and depth of field is on. In every other case it is removed.
        if (enabled && mDOFParam != null && mDOFParam.level > 0 && mIsDOF)
        {
            GetComponent<Camera>().depthTextureMode |= DepthTextureMode.Depth;
        }
        else
        {
            GetComponent<Camera>().depthTextureMode &= ~DepthTextureMode.Depth;
        }
    }

    /// <summary>
    /// Starts the image effect for a scene-change type. Only the water-ripple type starts an effect
    /// here, and true is returned without checking SetWaterRipple's result. Other types return
    /// false.
    /// </summary>
    public  bool SetChangeScenceImagEff(CHANGESCENCEEFF type)
    {
        switch (type)
        {
            case CHANGESCENCEEFF.EFF_NONE:
                return false;
            case CHANGESCENCEEFF.EFF_WATERRIPPLE:
                this.SetWaterRipple(true);
                return true;
            default:
                break;
        }
        return false;
    }


    /// <summary>
    /// Fade-to-black timeline. Set by SetBlackFade. Update writes destBlackFactor each frame, and
    /// OnRenderImage sends it to the shader as _blackFactor.
    /// </summary>
    public class BlackFadeParam
    {
        public void Reset()
        {
            changeTick = 1000;
            destBlackFactor = 0;
            startTick = 0;
            isIncrease = true;
        }

        /// 滤镜变化所用时间，默认1秒
        public int changeTick = 1000;

        /// 目标变黑系数
        public float destBlackFactor;

        /// 系数是否递增（正常到黑色）
        public bool isIncrease = true;

        /// 开始变化的时间
        public long startTick;
    }

    /// <summary>
    /// Gray-screen timeline with the same layout as the black fade. destGrayFactor goes to the
    /// shader as _GrayFactor.
    /// </summary>
    public class DeadParam
    {
        public void Reset()
        {
            changeTick = 1000;
            destGrayFactor = 0;
            startTick = 0;
            isIncrease = true;
        }

        /// 滤镜变化所用时间，默认1秒
        public int changeTick = 1000;

        /// 目标黑白系数
        public float destGrayFactor;

        /// 系数是否递增（正常到灰色）
        public bool isIncrease = true;

        /// 开始变化的时间
        public long startTick;
    }

    /// <summary>
    /// Timeline for the scene darkening. lastFogColor is the fog colour saved when the effect
    /// starts, and RestoreGlobalDark writes it back. Reset leaves it as it is.
    /// </summary>
    public class GlobalDark
    {
        public void Reset()
        {
            changeTick = 300;
            destDarkFactor = 0;
            stayTick = 0;
            startTick = 0;
            isIncrease = true;
        }

        /// 滤镜变化所用时间，默认0.3秒
        public int changeTick = 300;

        /// 目标变暗系数
        public float destDarkFactor;

        /// 增加系数后的停留时间
        public int stayTick;

        /// 系数是否递增
        public bool isIncrease = true;

        /// 开始变化的时间
        public long startTick;

        /// <summary>
        /// Starting colour for the Lerp toward black in Update, and the colour restored when the
        /// effect ends.
        /// </summary>
        public Color lastFogColor;
    }


    /// <summary>
    /// Flash timeline. curLightFactor is the only value read at render time, and Update sets it
    /// back to 0 when the flash ends.
    /// </summary>
    public class FlashLightingParam
    {
        public void Reset()
        {
            changeTick = 300;
            destLightFactor = 0;
            lighingColor = new Color32(139, 164, 255, 255);
            stayTick = 0;
            startTick = 0;
            isIncrease = true;
        }

        /// 滤镜变化所用时间，默认0.3秒
        public int changeTick = 300;

        /// 目标光亮系数
        public float destLightFactor;

        /// 滤镜变化当前光亮系数
        public float curLightFactor;

        /// 增加系数后的停留时间
        public int stayTick;

        /// 光亮颜色,此处给的是默认值
        public Color lighingColor = new Color32(139, 164, 255, 255);

        /// 系数是否递增
        public bool isIncrease = true;

        /// 开始变化的时间
        public long startTick;
    }

    public class QTEParam
    {
        /// 默认构造函数
        public QTEParam()
        {
            // Builds the offsets for a 4 x 2 sheet. Cells 0 to 3 lie in the upper row (y 0.5) and
            // cells 4 to 7 in the lower row (y 0). For example, cell 5 gives x = 1/4 = 0.25 and y
            // = 1 - 2/2 = 0.
            int i = 0;
            const int countX = 4;
            const int countY = 2;
            for (i = 0; i < offsetArray.Length; i++)
            {
                float offsetX = (1.0f * (i % countX)) / (1.0f * countX);
                float offsetY = 1.0f - (1.0f * (i / countX + 1)) / (1.0f * countY);
                offsetArray[i] = new Vector2(offsetX, offsetY);
            }
        }


        /// <summary>
        /// The offset table and the sheet layout are not touched, so a reset QTE can play again
        /// right away.
        /// </summary>
        public void Reset()
        {
            aniIndex = 0;
            changeTick = 25;
            isPlayBack = false;
            startTick = 0;
        }

        /// 每帧动画的间隔时间
        public int changeTick = 25;

        /// 当前动画序列
        public int aniIndex;

        /// 开始变化的时间
        public long startTick;

        /// 动画在4*2的材质中的偏移数据
        public Vector2[] offsetArray = new Vector2[8];

        /// 动画在4*2的材质中的横向数量
        public const int countX = 4;

        /// 动画在4*2的材质中的纵向数量
        public const int countY = 2;

        /// 是否倒播
        public bool isPlayBack = false;
    }

    /// <summary>
    /// Reset is empty, so level, blur width, focus distance, focal size, weight and focus target
    /// all keep their current values through ResetAllEffect.
    /// </summary>
    public class DOFParam
    {
        public DOFParam()
        {

        }

        public void Reset()
        {

        }

        /// 是否有效 0无效 1一般 2很好
        public int level = 2;

        /// 模糊范围
        public float blurWidth = 1.5f;

        /// 焦距
        public float focusDistance = 10f;

        /// 调整焦距长度
        public float focalSize = 1.2f;

        /// 调整模糊权重
        public float weight = 1.0f;

        /// 当前跟随变化的目标
        public Transform focusTransform;
    }

    /// <summary>
    /// State that lasts across frames for motion blur. Reset clears the mask commands and destroys
    /// the accumulation texture. Destroy here resolves to the static UnityEngine.Object method,
    /// which the nested class can reach.
    /// </summary>
    public class MotionBlurParam
    {
        public void Reset()
        {
            if (commandBuffer != null)
            {
                commandBuffer.Clear();
            }
            if (accumTexture != null)
            {
                accumTexture.DiscardContents();
                accumTexture.Release();
                Destroy(accumTexture);
                accumTexture = null;
            }

        }

        /// 是否有效 0无效 1一般 2很好
        public int level = 2;

        /// 移动残留值
        public float blurAmount = 0.2f;

        /// 在Update时不需要渲染的物体,将他们渲染到一张纹理上
        public CommandBuffer commandBuffer = new CommandBuffer();

        //用来存储上一次渲染完成的纹理
        public RenderTexture accumTexture;
    }


    /// <summary>
    /// The level is set by OnSettingChanged, and the other values by SetBloomEffect. Update packs
    /// scalar, threshold and blurWidth into _Offsets, with a fixed 0.025 in the third slot.
    /// </summary>
    public class BloomParam
    {
        public void Reset()
        {

        }

        /// 是否有效 0无效 1一般 2很好
        public int level = 2;

        /// 泛光亮度阈值
        public float thresHold = 0.6f;

        /// 泛光叠加颜色
        public Color bloomColor = Color.blue;

        /// 模糊范围
        public float blurWidth = 1.5f;

        /// 亮部的增成系数
        public float scalar = 1.0f;
    }


    /// <summary>
    /// Times in seconds from Time.time. A start time of 0 means no ripple is running.
    /// </summary>
    public class WaterRippleParam
    {
        public void Reset()
        {
            waveStartTime = 0f;
        }

        /// 水波的播放持续时间
        public float waveTotalTime = 5f;

        /// 水波的播放速度
        public float waveSpeed = 0.3f;

        /// 初始波动开始的时间
        public float waveStartTime = 0f;
    }
}
