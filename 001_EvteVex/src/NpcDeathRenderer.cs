/*
 * Hides a target's skinned and static mesh renderers and redraws their meshes each frame with one
 * shared dissolve material, so the model can be dissolved away. StartRender records the renderers
 * and disables them, and LateUpdate does nothing until it has run. LateUpdate then raises the
 * dissolve scalar and re-issues one draw per mesh, baking skinned meshes to the current pose
 * first. Reset or Destroy re-enables the renderers and frees the baked meshes and the material,
 * and after Reset, StartRender can run again.
 */
using UnityEngine;

public class NpcDeathRenderer : MonoBehaviour
{
    SkinnedMeshRenderer[] mSkins;
    Mesh[] mBakedMeshs;
    MeshRenderer[] mMeshRenderers;//静态mesh
    MeshFilter[] mMeshFilters;
    GameObject mGameObj;
    Material mTransparentMaterial;
    /// <summary>
    /// Makes StartRender a one-shot until Reset clears it.
    /// </summary>
    bool bStarted = false;
    float mStartAlpha = 1f;
    /// <summary>
    /// Rises by 0.8 per second in LateUpdate, so from -0.5 it reaches 0 after 0.625 seconds and 0.3
    /// after one second.
    /// </summary>
    float mScalar = -0.5f;//处理区域溶解
    bool hasAlphaTest = false;
    MaterialPropertyBlock mPropBlock = new MaterialPropertyBlock();

    // 角色消失噪波图片
    const string NOISE_TEX_NAME = "fx_liuguang02_texture2d";
    // 是否已加载完毕
    static bool bLoaded;
    // 噪波图，应用于溶解效果
    static Texture mNoiseTexture;
    /// <summary>
    /// 获取溶解噪波图，若尚未加载则加载相应资源
    /// </summary>
    /// <value>The noise texture.</value>
    public static Texture NoiseTexture
    {
        get
        {
            // The texture is cached in a static field, so every instance shares one load; while
            // the load yields null, it is retried on each access.
            if (mNoiseTexture == null)
            {
                mNoiseTexture = EvteVex.Bean<EvteVex.ResourceMan>.Instance.LoadObjectFromGlobalRes<Texture>(NOISE_TEX_NAME); 
            }

            return mNoiseTexture;
        }
    }
    
    public Material TransparentMaterial
    {
        get
        {
            // Built on first access, so the shader choice follows hasAlphaTest as StartRender left
            // it. Destroy clears the material so the next run picks again. If neither shader is
            // found this stays null, and LateUpdate skips all drawing.
            if (mTransparentMaterial == null)
            {
                Shader shader = null;
                if (hasAlphaTest)
                {
                    shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Unlit/NpcTransparentCutoff");
                }
                else
                {
                    shader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader("Unlit/NpcTransparent");
                }            
                if (shader != null)
                {                    
                    mTransparentMaterial = new Material(shader);
                    mTransparentMaterial.SetColor("_DissolveColor", new Color(1.0f,200/255.0f,0.0f));

                    mTransparentMaterial.SetTexture("_NoiseTex", NoiseTexture);
                    mTransparentMaterial.SetTextureScale("_NoiseTex", new Vector2(2, 2));
                }
            }
            return mTransparentMaterial;
        }
    }

    void Start()
    {
        if (!bLoaded)
        {
            bLoaded = true;            
        }
    }

    public void StartRender(GameObject target)
    {
        if (bStarted)
        {
            return;
        }
        bStarted = true;

        mGameObj = target;
        mSkins = target.GetComponentsInChildren<SkinnedMeshRenderer>(true);

        if (null != mSkins && 0 < mSkins.Length)
        {
            // Frees any baked meshes still held before a fresh array replaces them.
            if ( null != mBakedMeshs )
            {
                for (int i = 0; i < mBakedMeshs.Length; ++i)
                {
                    if ( mBakedMeshs[i])
                        Destroy(mBakedMeshs[i]);
                }
            }

            mBakedMeshs = new Mesh[mSkins.Length];
            for (int i = 0; i < mSkins.Length; ++i) 
            {
                // Entries without a material get no baked mesh and stay enabled; LateUpdate skips
                // them because the mesh slot is null.
                if (mSkins[i] && mSkins[i].sharedMaterial!=null)
                {
                    // A single skinned material with _Cutoff is enough to switch the whole target
                    // to the cutoff shader; static meshes are not checked.
                    if (mSkins[i].sharedMaterial.HasProperty("_Cutoff"))
                    {
                        hasAlphaTest = true;
                    }
                    mSkins[i].enabled = false;
                    mBakedMeshs[i] = new Mesh();                 
                }
            }
        }

        mMeshRenderers = target.GetComponentsInChildren<MeshRenderer>(true);
        if (null != mMeshRenderers && 0 < mMeshRenderers.Length)
        {
            // Kept parallel to mMeshRenderers, holding null wherever the renderer was left
            // enabled, so LateUpdate can index both with the same i.
            mMeshFilters = new MeshFilter[mMeshRenderers.Length];
            for (int i = 0; i < mMeshRenderers.Length; ++i)
            {
                if (mMeshRenderers[i] && mMeshRenderers[i].sharedMaterial != null)
                {
                    mMeshRenderers[i].enabled = false;
                    mMeshFilters[i] = mMeshRenderers[i].gameObject.GetComponent<MeshFilter>();
                }
                else
                {
                    mMeshFilters[i] = null;
                }
            }
        }
    }

    // 设置当前的噪波图，要拉伸的模型
    public void LateUpdate()
    {        
        if (!mGameObj || !bStarted)
            return;
        // Destroy nulls both arrays, so nothing is drawn after it.
        if (null == mSkins && null == mMeshRenderers)
        {
            return;
        }
                        
        mScalar += 0.8f*Time.deltaTime;
        if (TransparentMaterial!=null)
        {
            TransparentMaterial.SetFloat("_DissolveScalar", mScalar);            
        }
        

        if (null != mSkins && null != mBakedMeshs)
        {
            Transform curTran=null;
            for (int i = 0; i < mBakedMeshs.Length; ++i)
            {
                if (mSkins[i] && mBakedMeshs[i])
                {
                    // Bakes the skin's current pose into the mesh every frame, so the drawn copy
                    // changes pose with the skin even though its renderer is disabled.
                    mSkins[i].BakeMesh(mBakedMeshs[i]);
                    curTran = mSkins[i].transform;
                    if (TransparentMaterial)
                    {
                        // Cleared per mesh so a texture set for the previous mesh is not reused
                        // when this one has no _MainTex.
                        mPropBlock.Clear();
                        if (mSkins[i].sharedMaterial.HasProperty("_MainTex") && mSkins[i].sharedMaterial.mainTexture != null)
                        {
                            // One material serves every mesh, so each mesh's main texture is
                            // passed in a property block with that mesh's draw.
                            mPropBlock.SetTexture("_MainTex", mSkins[i].sharedMaterial.mainTexture);
                        }
                        // Graphics.DrawMesh draws only for the current frame, which is why every
                        // mesh is submitted again on each LateUpdate.
                        DrawMesh(mBakedMeshs[i], TransparentMaterial, curTran.position, curTran.rotation, Vector3.one);
                    }                   
                }
            }
        }

        if (null != mMeshRenderers && null != mMeshFilters)
        {
            Transform curTran = null;
            for (int i = 0; i < mMeshRenderers.Length; ++i)
            {
                if (mMeshRenderers[i] && mMeshFilters[i])
                {
                    curTran = mMeshRenderers[i].transform;
                    if (TransparentMaterial)
                    {
                        mPropBlock.Clear();
                        // The material is non-null here because a filter was stored only for
                        // renderers that had one in StartRender.
                        if (mMeshRenderers[i].sharedMaterial.HasProperty("_MainTex") && mMeshRenderers[i].sharedMaterial.mainTexture != null)
                        {
                            mPropBlock.SetTexture("_MainTex", mMeshRenderers[i].sharedMaterial.mainTexture);
                        }
                        DrawMesh(mMeshFilters[i].sharedMesh, TransparentMaterial, curTran.position, curTran.rotation, curTran.lossyScale);
                    }
                }
            }
        }
    }    

    void DrawMesh(Mesh mesh, Material srcMat, Vector3 pos, Quaternion rotation, Vector3 scale)
    {
        // Draws on layer 12 for every camera (camera argument null), using submesh 0 only, with
        // the shared property block carrying this mesh's texture.
        Graphics.DrawMesh(mesh, Matrix4x4.TRS(pos, rotation, scale), srcMat, 12, null, 0, mPropBlock);
    }

    /// <summary>
    /// 重置渲染器设置
    /// </summary>
    public void Reset()
    {
        // Calls this class's Destroy(); the calls with a mesh or material argument inside it go to
        // UnityEngine.Object.Destroy.
        Destroy();
        bStarted = false;
        mStartAlpha = 1f;
        mScalar = -0.5f;
        hasAlphaTest = false;
    }
    public void Destroy()
    {
        if (null != mBakedMeshs)
        {
            for (int i = 0; i < mBakedMeshs.Length; ++i)
            {
                if (mBakedMeshs[i])
                    Destroy(mBakedMeshs[i]);
            }
        }
        mBakedMeshs = null;

        if (null != mSkins && 0 < mSkins.Length)
        {
            for (int i = 0; i < mSkins.Length; ++i)
            {
                // Uses the same material test as StartRender, so it re-enables the renderers that
                // StartRender disabled, provided their materials are still set.
                if (mSkins[i] && mSkins[i].sharedMaterial != null)
                {
                    mSkins[i].enabled = true;
                }
            }
        }
        mSkins = null;

        if (null != mMeshRenderers && 0 < mMeshRenderers.Length)
        {
            for (int i = 0; i < mMeshRenderers.Length; ++i)
            {
                if (mMeshRenderers[i] && mMeshRenderers[i].sharedMaterial != null)
                {
                    mMeshRenderers[i].enabled = true;
                }
            }
        }
        mMeshRenderers = null;
        mMeshFilters = null;

        if (mTransparentMaterial != null)
        {
            // Destroyed because the material was created here with new Material rather than taken
            // from an asset.
            Destroy(mTransparentMaterial);
            mTransparentMaterial = null;
        }
    }
}
