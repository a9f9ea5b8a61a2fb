/*
 * Switches the material of each single-material renderer under this object between stacked effect
 * layers. Each layer is a copy of the renderer's own material with another shader. InitTarget puts
 * each renderer's original material in the top layer. TriggerInLayer and TriggerOutLayer turn a
 * layer on or off for all renderers, then assign the highest-ranked active layer. Layer 6 drives a
 * timed blink and layer 7 a fade-in, both animated in Update. Reset and Destroy put the original
 * materials back and destroy the copies.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex {
    public class ChangeMatEffect : MonoBehaviour {
        //--------------------------------------------------------------
        //  Variable
        //--------------------------------------------------------------
        protected const int MAX_LAYER = 9;

        /// <summary>
        /// Per-layer slot holding the layer's material, whether the layer is switched on, and a
        /// rank used to pick the winning layer.
        /// </summary>
        protected class MatState {
            public Material mat;
            public bool active;
            public long triggerTime;			//< the trigger time
        }
        //--------------------------------------------------------------
        // Holding all the material in various levels
        
        protected class RenderMatLayers {
            /// <summary>
            /// One slot per layer, all allocated up front, so indexing by layer never meets a null
            /// slot until Clear drops the array.
            /// </summary>
            public MatState[] mats;
            public RenderMatLayers() {
                mats = new MatState[MAX_LAYER];
                for (int i = 0; i < MAX_LAYER; i++) {
                    mats[i] = new MatState();
                }
            }

            /// <summary>
            /// Colour read from the original material's _Color at setup; it is written back onto
            /// whichever material wins after each switch.
            /// </summary>
            public Color primarycolor = Color.white;

            public void SetPrimaryColor(Color col) {
                primarycolor = col;
            }
            
            public Color GetPrimaryColor() {
                return primarycolor;
            }

            public void SetMatLayer(int layer, Material mat) {
                mats[layer].mat = mat;
            }
            /// <summary>
            /// Fixed ranks make layer 0 outrank everything, layer 6 outrank layers 1 to 5, and
            /// layer 7 outrank only layer 8. Layers 1 to 5 use the current tick, so they beat 7 and
            /// 8 once the tick is above 2, and the latest triggered among them wins.
            /// </summary>
            public void TriggerInLayer(int layer) {
                MatState mat = mats[layer];
                mat.active = true;
                if (layer == 8) {
                    mat.triggerTime = 1;
                }
                else if (layer == 6) {
                    mat.triggerTime = long.MaxValue / 2;
                }
                else if(layer == 0)
                {
                    mat.triggerTime = long.MaxValue;
                }
                else if (layer == 7) 
                {
                    mat.triggerTime = 2;
                }
                else {
                    mat.triggerTime = TimeMan.CurrentTick;
                }
            }
            public void TriggerOutLayer(int layer) {
                MatState mat = mats[layer];
                mat.active = false;
            }
            /// <summary>
            /// Picks the active layer that has a material and the largest rank; ties keep the lower
            /// index because the comparison is strict. The search starts at 0, so a rank of 0 or
            /// less is never chosen and null is returned. Example: layer 8 (rank 1) and layer 3
            /// triggered at tick 5000 are active, so layer 3 wins; turning layer 0 on makes it win
            /// with long.MaxValue.
            /// </summary>
            public Material GetCurrentMaterial() {
                long maxTime = 0;
                Material tar = null;
                for (int iCnt = 0; iCnt < MAX_LAYER; iCnt++) {
                    MatState mat = mats[iCnt];
                    if (mat.mat && mat.active) {
                        if (mat.triggerTime > maxTime) {
                            tar = mat.mat;
                            maxTime = mat.triggerTime;
                        }
                    }
                }
                return tar;
            }

            public Material GetMaterialAtLayer(int layer) {
                return mats[layer].mat;
            }

            /// <summary>
            /// Destroys the generated copies in layers 0 to 7 and leaves layer 8, the original
            /// material, alone. The array is dropped afterwards, so this object cannot be used
            /// again.
            /// </summary>
            public void Clear() {
                for (int i = 0; i < MAX_LAYER - 1; i++)//不需要清除  最后一个材质
                {
                    if (mats[i] != null && mats[i].mat) {
                        GameObject.Destroy(mats[i].mat);
                    }
                }
                mats = null;
            }
        }
        /// <summary>
        /// Layer stacks keyed by renderer; mListRenders holds the same renderers as a list for the
        /// per-frame loops in Update.
        /// </summary>
        protected Dictionary<Renderer, RenderMatLayers> mIntialMatMap = new Dictionary<Renderer, RenderMatLayers>();
        protected List<Renderer> mListRenders = new List<Renderer>();
        
        /// <summary>
        /// Blink length in TimeMan ticks; Update ends the blink once this many ticks have passed.
        /// </summary>
        public long	lastTick = 100;
        /// <summary>
        /// Peak brightness of the blink colour, reached halfway through the blink.
        /// </summary>
        public float factor = 0.3f;
        //--------------------------------------------------------------
        //  Function
        //--------------------------------------------------------------
        

        public void InitTarget() {
            // InitTarget must run before any trigger takes effect. Calling Reset first restores
            // the original materials and destroys earlier copies, so a repeated call rebuilds from
            // scratch.
            Reset();
            hasAlphaTest = false;
            // Inactive children are included. Renderers with no material or with more than one
            // material are skipped, since the layers swap a single sharedMaterial.
            SkinnedMeshRenderer[] p = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            if (p != null)
            {
                for (int iCnt = 0; iCnt < p.Length; ++iCnt) {
                    SkinnedMeshRenderer r = p[iCnt];
                    if (r.sharedMaterial == null || r.sharedMaterials.Length > 1)
                        continue;
                    if (!mIntialMatMap.ContainsKey(r)) {
                        var mat = r.sharedMaterial;
                        RenderMatLayers mats = new RenderMatLayers();
                        // The original material goes into layer 8 and is switched on, so with no
                        // effect active it is what GetCurrentMaterial returns.
                        mats.SetMatLayer(MAX_LAYER - 1, mat);
                        if(mat.HasProperty(ID_MAIN_COLOR)) {
                            mats.SetPrimaryColor(mat.color);
                        }
                        mats.TriggerInLayer(MAX_LAYER - 1);
                        mIntialMatMap.Add(r, mats);
                        // Only skinned renderers are checked for _Cutoff. One match makes layers 1
                        // to 6 use the Cutoff shader variants for every renderer.
                        if( mat != null && mat.HasProperty("_Cutoff"))
                        {
                            hasAlphaTest = true;
                        }
                    }
                    if (!mListRenders.Contains(r)) {
                        mListRenders.Add(r);
                    }
                }
            }
            // Mesh renderers get the same setup but do not change hasAlphaTest.
            MeshRenderer[] pMeshRenders = this.gameObject.GetComponentsInChildren<MeshRenderer>(true);
            if (pMeshRenders != null)
            {
                for (int iCnt = 0; iCnt < pMeshRenders.Length; ++iCnt) {
                    MeshRenderer r = pMeshRenders[iCnt];
                    if (r.sharedMaterial == null || r.sharedMaterials.Length > 1)
                        continue;
                    if (!mIntialMatMap.ContainsKey(r)) {
                        var mat = r.sharedMaterial;
                        RenderMatLayers mats = new RenderMatLayers();
                        mats.SetMatLayer(MAX_LAYER - 1, mat);
                        if(mat.HasProperty(ID_MAIN_COLOR)) {
                            mats.SetPrimaryColor(mat.color);
                        }
                        mats.TriggerInLayer(MAX_LAYER - 1);
                        mIntialMatMap.Add(r, mats);
                    }
                    if (!mListRenders.Contains(r)) {
                        mListRenders.Add(r);
                    }
                }
            }
            // mFadeInAlpha is left as it is here; only Destroy sets it back to 0.
            mIsBlinking = false;
            mIsFadeIn = false;

            // Triggers are ignored until this flag is set.
            initialized = true;
        }
        /// <summary>
        /// Switches a layer on for every tracked renderer and reassigns each renderer's winning
        /// material; it does nothing before InitTarget.
        /// </summary>
        public void TriggerInLayer(int layer) {
            if (!initialized) {
                return;
            }
            // Layer 6 starts the blink timer; a second trigger while blinking is ignored, so the
            // blink is not restarted.
            if (layer == 6) {
                if (mIsBlinking) {
                    return;
                }
                mBlinkBeginTick = TimeMan.CurrentTick;
                mIsBlinking = true;
            }
            // Layer 7 starts the fade-in only when none is running and mFadeInAlpha has not passed
            // 1. After a finished fade the value stays above 1, so layer 7 cannot start again
            // until Destroy resets it.
            if(layer == 7)
            {
                if(mIsFadeIn)
                {
                    return;
                }
                if(mFadeInAlpha > 1)
                {
                    return;
                }
                mIsFadeIn = true;
            }
            Dictionary<Renderer, RenderMatLayers>.Enumerator em = mIntialMatMap.GetEnumerator();
            while (em.MoveNext()) {
                RenderMatLayers layers = em.Current.Value;
                //1. whether the layer had been initiated
                if (layers.GetMaterialAtLayer(layer) == null) {
                    // The layer's material is created on first trigger as a copy of the original
                    // in layer 8, then kept for later triggers.
                    var mat = layers.GetMaterialAtLayer(MAX_LAYER - 1);
                    if (mat != null) {
                        Material newmat = new Material(mat);
                        // With alpha test found, layers 1 to 6 take the Cutoff variant; for
                        // example layer 1 then loads "YYL/P_Fersnel_Stone" + "Cutoff" =
                        // "YYL/P_Fersnel_StoneCutoff".
                        if (layer >= 1 && layer <= 6 && hasAlphaTest)
                        {
                            newmat.shader = Bean<ResourceMan>.Instance.FindShader(ShaderPaths[layer] + alphaTestSuffix);
                        }
                        else
                        {
                            newmat.shader = Bean<ResourceMan>.Instance.FindShader(ShaderPaths[layer]);
                        }
                        // Layer-specific preset values are written onto the new copy.
                        PostSetMatProperties(newmat, layer);
                        layers.SetMatLayer(layer, newmat);
                    }
                }
                // 2. switch
                layers.TriggerInLayer(layer);
                Renderer r = em.Current.Key;
                if (r != null) {
                    // The recorded primary colour is then written onto the winning material if it
                    // has _Color. When layer 6 wins, this replaces the black set by its preset.
                    r.sharedMaterial = layers.GetCurrentMaterial();
                    if (r.sharedMaterial != null && r.sharedMaterial.HasProperty(ID_MAIN_COLOR)) {
                        r.sharedMaterial.color = layers.GetPrimaryColor();
                    }
                }
            }
            em.Dispose();
        }
        /// <summary>
        /// Switches a layer off for every renderer and falls back to the next highest active layer.
        /// The layer's generated material is kept for reuse. Update calls this to end the blink and
        /// the fade.
        /// </summary>
        public void TriggerOutLayer(int layer) {
            if (!initialized) {
                return;
            }
            if (layer == 6) {
                mIsBlinking = false;
            }
            if(layer == 7)
            {
                mIsFadeIn = false;
            }

            Dictionary<Renderer, RenderMatLayers>.Enumerator em = mIntialMatMap.GetEnumerator();
            while (em.MoveNext()) {
                RenderMatLayers layers = em.Current.Value;
                layers.TriggerOutLayer(layer);
                Renderer r = em.Current.Key;
                if (r != null) {
                    r.sharedMaterial = layers.GetCurrentMaterial();
                    if (r.sharedMaterial != null && r.sharedMaterial.HasProperty(ID_MAIN_COLOR)) {
                        r.sharedMaterial.color = layers.GetPrimaryColor();
                    }
                }
            }
            em.Dispose();
        }

        /// <summary>
        /// Full teardown: besides Reset, it marks the component uninitialised and sets the fade
        /// progress back to 0, so layer 7 can fade in again after the next InitTarget.
        /// </summary>
        public void Destroy() {
            Reset();
            initialized = false;
            mFadeInAlpha = 0;
            mIsBlinking = false;
            mIsFadeIn = false;
        }

        public void Reset() {
            // Nothing to undo when no renderer was recorded.
            if (mIntialMatMap.Count <= 0)
                return;
            Dictionary<Renderer, RenderMatLayers>.Enumerator em = mIntialMatMap.GetEnumerator();
            while (em.MoveNext()) {
                RenderMatLayers layers = em.Current.Value;
                if (em.Current.Key != null) {
                    // Each renderer gets its original material back before Clear destroys the
                    // copies, so no renderer is left pointing at a destroyed material.
                    em.Current.Key.sharedMaterial = layers.GetMaterialAtLayer(MAX_LAYER - 1);
                }
                if (layers != null) {
                    layers.Clear();
                }
            }
            em.Dispose();
            mIntialMatMap.Clear();
            mListRenders.Clear();
        }
        
        /// <summary>
        /// Shader property IDs are looked up once on first use and then cached; -1 marks an ID not
        /// yet fetched.
        /// </summary>
        private int _ID_MAIN_COLOR = -1;
        private int ID_MAIN_COLOR
        {
            get
            {
                if(-1 == _ID_MAIN_COLOR) 
                {
                    _ID_MAIN_COLOR = Shader.PropertyToID("_Color");
                }
                return _ID_MAIN_COLOR;
            }
        }
        

        private int _ID_PROPERTY_Alpha = -1;
        private int ID_PROPERTY_Alpha
        {
            get
            {
                if(-1 == _ID_PROPERTY_Alpha) 
                {
                    _ID_PROPERTY_Alpha = Shader.PropertyToID("_Alpha");
                }
                return _ID_PROPERTY_Alpha;
            }
        }

        private int _ID_PROPERTY_Color_01 = -1;
        private int ID_PROPERTY_Color_01
        {
            get
            {
                if(-1 == _ID_PROPERTY_Color_01) 
                {
                    _ID_PROPERTY_Color_01 = Shader.PropertyToID("_Color_01");
                }
                return _ID_PROPERTY_Color_01;
            }
        }

        
        private int _ID_PROPERTY_Color_01xx = -1;
        private int ID_PROPERTY_Color_01xx
        {
            get
            {
                if(-1 == _ID_PROPERTY_Color_01xx) 
                {
                    _ID_PROPERTY_Color_01xx = Shader.PropertyToID("_Color_01xx");
                }
                return _ID_PROPERTY_Color_01xx;
            }
        }
        
        private int _ID_PROPERTY_Color_02 = -1;
        private int ID_PROPERTY__Color_02
        {
            get
            {
                if(-1 == _ID_PROPERTY_Color_02) 
                {
                    _ID_PROPERTY_Color_02 = Shader.PropertyToID("_Color_02");
                }
                return _ID_PROPERTY_Color_02;
            }
        }

        private int _ID_PROPERTY_Fresnel_x = -1;
        private int ID_PROPERTY_Fresnel_x
        {
            get
            {
                if(-1 == _ID_PROPERTY_Fresnel_x) 
                {
                    _ID_PROPERTY_Fresnel_x = Shader.PropertyToID("_Fresnel_x");
                }
                return _ID_PROPERTY_Fresnel_x;
            }
        }

        private int _ID_PROPERTY_Fresnel_xx = -1;
        private int ID_PROPERTY_Fresnel_xx
        {
            get
            {
                if(-1 == _ID_PROPERTY_Fresnel_xx) 
                {
                    _ID_PROPERTY_Fresnel_xx = Shader.PropertyToID("_Fresnel_xx");
                }
                return _ID_PROPERTY_Fresnel_xx;
            }
        }

        private int _ID_PROPERTY_TextureSize = -1;
        private int ID_PROPERTY_TextureSize
        {
            get
            {
                if(-1 == _ID_PROPERTY_TextureSize) 
                {
                    _ID_PROPERTY_TextureSize = Shader.PropertyToID("_TextureSize");
                }
                return _ID_PROPERTY_TextureSize;
            }
        }

        private int _ID_PROPERTY_RimColor = -1;
        private int ID_PROPERTY_RimColor
        {
            get
            {
                if(-1 == _ID_PROPERTY_RimColor) 
                {
                    _ID_PROPERTY_RimColor = Shader.PropertyToID("_RimColor");
                }
                return _ID_PROPERTY_RimColor;
            }
        }

        /// <summary>
        /// Writes fixed values for the given layer's shader. Layer 0 gets _Alpha 0.3, layers 1 to 5
        /// get colour and Fresnel settings, and layer 6 gets a black main colour. Any other layer
        /// is left unchanged.
        /// </summary>
        void PostSetMatProperties(Material mat, int layer)
        {
            if(mat == null)
            {
                return;
            }
            switch(layer) 
            {
            case 0:
                mat.SetFloat(ID_PROPERTY_Alpha, 0.3f);
                break;
            case 1:
                mat.SetColor(ID_PROPERTY_Color_01, new Color32(255, 255, 255, 100));
                mat.SetFloat(ID_PROPERTY_Color_01xx, 1.2f);
                mat.SetColor(ID_PROPERTY__Color_02, new Color32(242, 242, 242, 255));
                mat.SetFloat(ID_PROPERTY_Fresnel_x, 6.85f);
                mat.SetFloat(ID_PROPERTY_Fresnel_xx, 0.7f);
                mat.SetFloat(ID_PROPERTY_TextureSize, 1024f);
                break;
            case 2:
                mat.SetColor(ID_PROPERTY_Color_01, new Color32(6, 61, 80, 255));
                mat.SetFloat(ID_PROPERTY_Color_01xx, 5);
                mat.SetColor(ID_PROPERTY__Color_02, new Color32(105, 105, 105, 255));
                mat.SetFloat(ID_PROPERTY_Fresnel_x, 0.85f);
                mat.SetFloat(ID_PROPERTY_Fresnel_xx, 0.1f);
                break;
            case 4:
                mat.SetColor(ID_PROPERTY_Color_01, new Color32(0, 77, 4, 255));
                mat.SetFloat(ID_PROPERTY_Color_01xx, 5);
                mat.SetColor(ID_PROPERTY__Color_02, new Color32(81, 81, 81, 255));
                mat.SetFloat(ID_PROPERTY_Fresnel_x, 0.68f);
                mat.SetFloat(ID_PROPERTY_Fresnel_xx, 0.1f);
                break;
            case 3:
                mat.SetColor(ID_PROPERTY_Color_01, new Color32(143, 103, 86, 255));
                mat.SetFloat(ID_PROPERTY_Color_01xx, 5);
                mat.SetColor(ID_PROPERTY__Color_02, new Color32(60, 60, 60, 255));
                mat.SetFloat(ID_PROPERTY_Fresnel_x, 0.1f);
                mat.SetFloat(ID_PROPERTY_Fresnel_xx, -0.69f);
                break;
            case 5:
                mat.SetColor(ID_PROPERTY_Color_01, new Color32(150, 0, 0, 255));
                mat.SetFloat(ID_PROPERTY_Color_01xx, 5);
                mat.SetColor(ID_PROPERTY__Color_02, new Color32(98, 98, 98, 255));
                mat.SetFloat(ID_PROPERTY_Fresnel_x, 3.50f);
                mat.SetFloat(ID_PROPERTY_Fresnel_xx, 0.37f);
                break;
            case 6:
                mat.color = new Color(0, 0, 0);
                break;
            default:
                break;
            };
        }
        
        /// <summary>
        /// Shader for each generated layer, indexed by layer number 0 to 7; layer 8 uses the
        /// original material and needs no entry.
        /// </summary>
        private static string[] ShaderPaths = {
            "Character/Transparent",                    //0
            "YYL/P_Fersnel_Stone",                       //1
            "YYL/P_Fersnel_BOSS",                       //2
            "YYL/P_Fersnel_BOSS",                       //3
            "YYL/P_Fersnel_BOSS",                       //4
            "YYL/P_Fersnel_BOSS",                       //5
            "ProgramUse/Effect/RimEffect",              //6
            "Character/TransparentCharacterSkinPBR"                              //7
            };

        /// <summary>
        /// Appended to the shader path for alpha-tested materials on layers 1 to 6.
        /// </summary>
        private static string alphaTestSuffix = "Cutoff";
        private bool mIsBlinking = false;
        /// <summary>
        /// Tick at which the current blink began; Update measures elapsed ticks from it.
        /// </summary>
        private long mBlinkBeginTick = 0;

        private bool hasAlphaTest = false;
        private bool initialized = false;


        /// <summary>
        /// Fade-in progress; Update raises it each frame and writes it to _Alpha.
        /// </summary>
        private float mFadeInAlpha = 0;
        private bool mIsFadeIn = false;
        //--------------------------------------------------------------
        //  Unity monobehaviour
        //--------------------------------------------------------------
        void Update() {
            // Blink: elapsed ticks are mapped to a triangle wave that rises from 0 to 1 at the
            // midpoint and falls back, then scaled by factor.
            if (mIsBlinking) {
                Color col = Color.black;
                long timeCost = TimeMan.CurrentTick - mBlinkBeginTick;
                // A lastTick of 0 or less ends the blink at once, before the division below can
                // run.
                if(timeCost >= lastTick)
                {
                    TriggerOutLayer(6);
                }
                else
                {
                    // Example with lastTick 100 and factor 0.3: at 25 ticks t is -0.5, becomes 0.5
                    // and gives grey 0.15. At 50 ticks t is 0, becomes 1 and gives 0.3. At 75
                    // ticks it is 0.15 again.
                    float t = (timeCost / (float)lastTick - 0.5f) * 2; //Range: -1~0~1
                    if(t<0)
                    {
                        t = 1f + t;
                    }
                    else
                    {
                        t = 1f-t;
                    }

                    t = Mathf.Clamp01(t);
                    t = t * factor;

                    col.b = col.r = col.g = t;
                    //color
                    for (int iCnt = 0; iCnt < mListRenders.Count; ++iCnt)
                    {
                        var r = mListRenders[iCnt];
                        if(r != null && r.sharedMaterial)
                        {
                            // Both _RimColor and the main colour of each renderer's current
                            // material are set. That material is the layer 6 copy unless a
                            // higher-ranked layer such as 0 is active.
                            r.sharedMaterial.SetColor(ID_PROPERTY_RimColor, col);
                            r.sharedMaterial.color = col;
                        }
                    }
                }
            }
            if(mIsFadeIn)
            {
                // Alpha grows by 0.6 per unit of DeltaTime, so it passes 1 after a total DeltaTime
                // of about 1.67.
                mFadeInAlpha += TimeMan.DeltaTime*0.6f;
                if(mFadeInAlpha > 1)
                {
                    // At the end layer 7 is switched off, and the return skips the alpha write for
                    // this frame; the value stays above 1.
                    TriggerOutLayer(7);
                    return;
                }
                for (int iCnt = 0; iCnt < mListRenders.Count; ++iCnt)
                {
                    var r = mListRenders[iCnt];
                    // Only materials with _Alpha are faded; renderers whose current material lacks
                    // it are skipped.
                    if(r != null && r.sharedMaterial && r.sharedMaterial.HasProperty(ID_PROPERTY_Alpha))
                    {
                        r.sharedMaterial.SetFloat(ID_PROPERTY_Alpha, mFadeInAlpha);
                    }
                }
            }
        }
    }
}
