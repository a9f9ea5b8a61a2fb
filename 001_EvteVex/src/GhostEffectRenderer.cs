/*
 * Draws fading after-images of the skinned meshes under this object. Play starts a coroutine, tied
 * to mBreaker, that snapshots every child SkinnedMeshRenderer once per interval. Each snapshot is
 * one combined world-space mesh, queued with a material copy that uses the ghost shader.
 * LateUpdate draws each queued snapshot with Graphics.DrawMesh, fades its alpha linearly over the
 * fade time, and then destroys its mesh and material. Stop breaks the coroutine and lets existing
 * images fade out, while Reset also destroys them at once.
 */
using System.Collections.Generic;

using UnityEngine;

public class GhostEffectRenderer : MonoBehaviour
{
    public bool IsPlaying { get { return !mStop; } }

    private const string CoverShaderName = "ProgramUse/Effect/GhostEffect";
    /// <summary>
    /// Its alpha (81 out of 255, about 0.32) is the peak opacity. LateUpdate multiplies it by each
    /// image's fade factor.
    /// </summary>
    public Color GhostColor = new Color32(238, 238, 238, 81);

    public float mInterval = 0;
    public float mFadeTime = 0;

    protected EvteVex.Co.Breaker mBreaker = new EvteVex.Co.Breaker();
    private bool mStop = false;


    private List<GhostImage> mLstGhost = new List<GhostImage>();

    private Shader mGhostShader = null;
    /// <summary>
    /// The shader is looked up on first use and cached for later snapshots.
    /// </summary>
    private Shader GhostShader
    {
        get
        {
            if (null == mGhostShader)
            {                
                mGhostShader = EvteVex.Bean<EvteVex.ResourceMan>.Instance.FindShader(CoverShaderName);
            }
            return mGhostShader;
        }
    }
    public void OnDestroy()
    {
        if (mBreaker != null)
        {
            mBreaker.Break();
            mBreaker = null;
        }
    }

    public void Play(float interval, float fadeout)
    {
        mInterval = interval;
        mFadeTime = fadeout;
        mStop = false;
        // Each call starts a new coroutine on the shared breaker, and the first image is created
        // immediately.
        EvteVex.Co.Start(DoAddImage(), mBreaker, EvteVex.Co.Reason.GhostEffect);
    }

    public void Stop()
    {
        mStop = true;
        if (mBreaker != null)
        {
            mBreaker.Break();
        }
    }

    System.Collections.IEnumerator DoAddImage()
    {
        while (true)
        {
            CreateImage();
            yield return new WaitForSeconds(mInterval);
            // mStop is checked after the wait, so a stop during the wait ends the loop without
            // taking another snapshot.
            if (mStop)
                break;
        }
    }

    void CreateImage()
    {
        // With no skinned renderers the arrays are empty and material stays null. The snapshot is
        // then never drawn, only removed once its duration passes.
        SkinnedMeshRenderer[] smrs = this.GetComponentsInChildren<SkinnedMeshRenderer>();

        CombineInstance[] combine = new CombineInstance[smrs.Length];
        Material material = null;

        for (int i = 0; i < smrs.Length; i++)
        {
            var smr = smrs[i];

            Transform t = smr.transform;
            // Only the last renderer's material copy survives, because each iteration destroys the
            // previous one. The merged mesh is drawn with that single material.
            if (material != null)
                Destroy(material);
            material = new Material(smr.sharedMaterial);
            material.shader = GhostShader;

            Mesh mesh = new Mesh();
            smr.BakeMesh(mesh);

            combine[i].mesh = mesh;
            combine[i].subMeshIndex = 0;
            // A baked mesh already carries the renderer's scale, so only position and rotation
            // place it in world space.
            combine[i].transform = Matrix4x4.TRS(t.position, t.rotation, Vector3.one);
        }        

        Mesh m = new Mesh();
        // All parts are merged into a single mesh, and the per-part baked meshes are destroyed
        // after merging. Each part is placed in world space, so the stored matrix is identity.
        m.CombineMeshes(combine, true, true);
        for (int i = 0; i < combine.Length; i++)
        {
            Destroy(combine[i].mesh);
        }
        mLstGhost.Add(new GhostImage()
        {
            mesh = m,
            material = material,
            matrix = Matrix4x4.identity,
            showStartTime = Time.realtimeSinceStartup,
            duration = mFadeTime,
        });
    }

    /// <summary>
    /// -1 marks the _Color property ID as not yet looked up.
    /// </summary>
    const int INVALID_ID_PROPERTY = -1;

    private int _ID_PROPERTY_Color = INVALID_ID_PROPERTY;
    private int ID_PROPERTY_Color
    {
        get
        {
            if (INVALID_ID_PROPERTY == _ID_PROPERTY_Color)
            {                
                _ID_PROPERTY_Color = Shader.PropertyToID("_Color");
            }
            return _ID_PROPERTY_Color;
        }
    }

    void LateUpdate()
    {
        if (null == mLstGhost)
            return;

        bool hadDie = false;

        for (int i = 0; i < mLstGhost.Count; ++i)
        {
            GhostImage gi = mLstGhost[i];
            // Real time is used, so fading ignores Time.timeScale.
            float delta = Time.realtimeSinceStartup - gi.showStartTime;

            // Expired images are only flagged here, so the list is not changed during the forward
            // loop.
            if (delta > gi.duration)
            {
                gi.needRemove = true;
                hadDie = true;
            }
            else
            {
                if (gi.material != null)
                {
                    if (gi.material.HasProperty(ID_PROPERTY_Color))
                    {
                        // Example: a duration of 0.5 and a delta of 0.2 give alpha 0.6, so the
                        // drawn opacity is 0.6 * 81 / 255, about 0.19.
                        gi.alpha = Mathf.Max(0, 1 - delta / (float)gi.duration);
                        var nowColor = GhostColor;
                        nowColor.a = gi.alpha * GhostColor.a;
                        gi.material.SetColor(ID_PROPERTY_Color, nowColor);
                    }

                    // DrawMesh renders for the current frame only, so each live image is submitted
                    // again on every LateUpdate.
                    Graphics.DrawMesh(gi.mesh, gi.matrix, gi.material, gameObject.layer);
                }
            }
        }

        if (hadDie)
        {
            // Walking backwards keeps RemoveAt from shifting entries that have not been visited
            // yet.
            for (int i = mLstGhost.Count - 1; i >= 0; --i)
            {
                if (mLstGhost[i].needRemove)
                {
                    if (mLstGhost[i].material != null)
                    {
                        Destroy(mLstGhost[i].material);
                    }

                    if (mLstGhost[i].mesh != null)
                    {
                        Destroy(mLstGhost[i].mesh);
                    }

                    mLstGhost.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Stops spawning, then destroys every queued mesh and material at once instead of letting them
    /// fade.
    /// </summary>
    public void Reset()
    {
        Stop();
        mInterval = 0;
        mFadeTime = 0;
        for (int i = mLstGhost.Count - 1; i >= 0; --i)
        {
            if (mLstGhost[i].material != null)
            {
                Destroy(mLstGhost[i].material);
            }

            if (mLstGhost[i].mesh != null)
            {
                Destroy(mLstGhost[i].mesh);
            }

            mLstGhost.RemoveAt(i);
        }
    }

    class GhostImage
    {
        public float alpha;
        public Mesh mesh;
        public Material material;
        public Matrix4x4 matrix;
        public float showStartTime;
        public float duration;
        public bool needRemove;
    };

   
}
