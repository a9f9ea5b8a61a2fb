/*
 * Builds flat disc markers that show a world event's range. Each marker is a GameObject under a
 * shared root, holding a 41-vertex fan mesh fitted to the ground by downward raycasts and a new
 * material. LoadWroldEventEffect fetches the material's texture from an asset bundle as a
 * coroutine. Dispose destroys the root with every marker under it and releases the texture.
 */
using System;
using System.Collections;
using UnityEngine;

namespace EvteVex
{
public class WorldEventManager : IDisposable
{
        private const string eventEffectTex = "baiquan"; //AssetBundle名字有大写的话，会自动转换成小写的
    	/// <summary>
    	/// //范围指示淡入淡出的效果
    	/// </summary>
        private GameObject WorldEventScopeOfPromptParent;
        private Texture WorldEventEffectTex;
        /// <summary>
        /// Looks up and caches the _MainTex id on first use; -1 means it has not been looked up
        /// yet.
        /// </summary>
        private static int ID_PROPERTY_MainTex
	    {
		    get { if (-1 == _ID_PROPERTY_MainTex) { _ID_PROPERTY_MainTex = Shader.PropertyToID("_MainTex"); } return WorldEventManager._ID_PROPERTY_MainTex; }
	    }
    	private static int _ID_PROPERTY_MainTex = -1;

        public GameObject CreateWorldEventScopeOfPrompt(int eventId, float x, float z, int rang)
        {
            // The load is not awaited, so markers built before it completes get no texture, and
            // each call made while the texture is still null pushes another load.
            if (WorldEventEffectTex == null)
            {
                LoadingCoroutine.PushCoroutine(LoadWroldEventEffect(), null);
            }

            Shader shader = Bean<ResourceMan>.Instance.FindShader("Mobile/Particles/Alpha Blended");
            // Returns null before any object is created.
            if (shader == null)
            {
                return null;
            }

            if (WorldEventScopeOfPromptParent == null)
            {
                WorldEventScopeOfPromptParent = new GameObject("WorldEventScopeOfPromptParent");
            }

            Vector3 pos = new Vector3(x, 0, z);

            GameObject go = new GameObject("WorldEventScopeOfPrompt" + eventId);
            Transform trans = go.transform;
            trans.parent = WorldEventScopeOfPromptParent.transform;
            trans.position = pos;
            MeshRenderer meshRenderer = go.AddComponent<MeshRenderer>();
            MeshFilter meshFilter = go.AddComponent<MeshFilter>();

            //求高度
            Vector3 pos1 = pos;
            // Rays start at y 1000 and go straight down against the collider and static layers;
            // the hit surface is raised by 0.1.
            pos1.y = 1000;
            RaycastHit raycastHit;
            float height = 0.0f;
            int mask = (1 << (int)GameLayer.LM_COLLIDER) | (1 << (int)GameLayer.LM_STATIC);    //SCENEMASK
            if (Physics.Raycast(pos1, Vector3.down, out raycastHit, float.PositiveInfinity, mask))
            {
                height = raycastHit.point.y + 0.1f;
            }

            Mesh mesh = new Mesh();
            //顶点数组
            Vector3[] verts = new Vector3[1 + 40];
            verts[0] = new Vector3(0, height, 0);

            const float degToRad = Mathf.PI / 180.0f;
            Vector2[] uvs = new Vector2[41];
            for (int i = 1; i <= 40; i++)
            {
                // Vertex i sits at i × 9 degrees, measured from +z toward +x: i = 10 gives (rang,
                // 0) and i = 40 gives (0, rang). The uv uses the same circle scaled into 0..1, so
                // i = 10 gets (1, 0.5).
                float x1 = rang * (float)System.Math.Sin(degToRad * (360f * (i / 40f)));
                float z1 = rang * (float)System.Math.Cos(degToRad * (360f * (i / 40f)));

                // A rim ray that misses reuses the last height found, which is 0 if the centre ray
                // also missed.
                if (Physics.Raycast(pos1 + new Vector3(x1, 0, z1), Vector3.down, out raycastHit, float.PositiveInfinity, mask))
                {
                    height = raycastHit.point.y + 0.1f;
                }

                verts[i] = new Vector3(x1, height, z1);
                uvs[i] = new Vector2(0.5f * (float)System.Math.Sin(degToRad * (360.0f * ((float)i / 40.0f))) + 0.5f,
                    0.5f * (float)System.Math.Cos(degToRad * (360.0f * ((float)i / 40.0f))) + 0.5f);
            }
            uvs[0] = new Vector2(0.5f, 0.5f);
            mesh.vertices = verts;
            mesh.uv = uvs;
            //三角面
            int[] tris = new int[3 * 40];
            for (int i = 0; i < 40; i++)
            {
                tris[3 * i] = 0;
                tris[3 * i + 1] = i + 1;
                // The last triangle wraps to vertex 1, giving (0, 40, 1).
                tris[3 * i + 2] = ((i + 2) > 40) ? 1 : (i + 2);
            }
            mesh.triangles = tris;

            meshFilter.mesh = mesh;

            Material mat = new Material(shader);

            if (WorldEventEffectTex != null)
            {
                mat.SetTexture(WorldEventManager.ID_PROPERTY_MainTex, WorldEventEffectTex);
            }

            mat.renderQueue = 2480;
            meshRenderer.sharedMaterial = mat;

            meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            meshRenderer.receiveShadows = false;
            meshRenderer.useLightProbes = false;
            meshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

            return go;
        }

        /// <summary>
        /// 加载场景中事件范围指示的icon
        /// </summary>
        public IEnumerator LoadWroldEventEffect()
        {
            if (WorldEventEffectTex == null)
            {
                // Stays true unless the bundle is found, so finally releases the allocation mark
                // if the bundle is missing or the coroutine stops before fetching it; otherwise
                // Dispose releases it.
                bool bDelloc = true;
                try
                {
                    Bean<ResourceMan>.Instance.MarkAlloc(eventEffectTex, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);

                    yield return Bean<ResourceMan>.Instance.WaitRes(eventEffectTex, false);

                    AssetBundle ab = Bean<BundleLoader>.Instance.Get(eventEffectTex);
                    
                    if (ab != null)
                    {
                        bDelloc = false;
                        AssetBundleRequest loadReq = ab.LoadAssetAsync(eventEffectTex);
                        yield return loadReq;

                        WorldEventEffectTex = loadReq.asset as Texture;
                    }
                }
                finally
                {
                    if (bDelloc)
                    {
                        Bean<ResourceMan>.Instance.MarkDelloc(eventEffectTex);
                    }
                }
                
            }
        }


        /// <summary>
        /// Destroying the root is deferred until after the current frame's update and removes every
        /// marker; the texture is destroyed at once and its mark released.
        /// </summary>
        public void Dispose()
        {
            if (WorldEventScopeOfPromptParent != null)
            {
                UnityEngine.Object.Destroy(WorldEventScopeOfPromptParent);
            }
	    	WorldEventScopeOfPromptParent = null;
            if (WorldEventEffectTex)
            {
                UnityEngine.Object.DestroyImmediate(WorldEventEffectTex);
                Bean<ResourceMan>.Instance.MarkDelloc(eventEffectTex);
            }
	    }

}
}
