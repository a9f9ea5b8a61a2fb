/*
 * Wraps a pooled character model: it loads either a skeleton root plus per-slot skinned meshes or
 * one prebuilt model, parents it under a container object, and drives its animator, buff effects
 * and attack-damage display. Skeleton loads run LoadModel, LoadRoutine, SetSkeletonLoadResult and
 * Generate; equipment changes run ShowEquip or SetEquip, then LoadSkins, LoadSkinRoutine,
 * SetEquipsLoadResult and Generate, where Generate binds each skin's bones to the root's
 * transforms by name. Slots are picked by bit masks in which bit i means CHARACTER_SKIN slot i,
 * and mArrEquip, mSkins and mSkinGfxs share that index. The field mBreaker cancels pending model
 * and skin loads, and ReleaseModel is the shared teardown run before a new model is applied and on
 * recycle or dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvteVex;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Implements IRecycleable so ResourceMan can pool instances under CHARACTER_CLASS_NAME;
    /// OnRecycle tears the model down and OnReuse clears per-use state.
    /// </summary>
    public class Character : IDisposable, IRecycleable
    {
        /// <summary>
        /// For a single model this is set to the model file once loading finishes, and OnRecycle
        /// and Dispose pass it to RecycleObject as the pool key, so it must still hold that value
        /// when those calls run.
        /// </summary>
        public string Name = "--#==";
        /// <summary>
        /// Set by LoadSingleModel; when true, OnRecycle and Dispose return the root to the
        /// ResourceMan pool instead of leaving ReleaseModel to DelayDestroy it.
        /// </summary>
        private bool mIsSingleModel = false;
        /// <summary>
        /// Pool cache duration is read live from ResourceMan rather than stored per instance.
        /// </summary>
        public float CacheTime
        {
            get
            {
                return Bean<ResourceMan>.Instance.CacheTime;
            }
        }

        public float RecycleTime { get; set; }

        /// <summary>
        /// Pool key under which CreateCharacterClass looks for a recycled Character.
        /// </summary>
        public const string CHARACTER_CLASS_NAME = "Character_Class";

        /// <summary>
        /// Root of the loaded model; it is null until a load result is applied and after
        /// ReleaseModel.
        /// </summary>
        private GameObject mGameObject;
        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        /// <summary>
        /// Parent that every newly applied model root is attached to, and the object
        /// ChangeContainer re-parents onto.
        /// </summary>
        private GameObject mContainer;
        /// <summary>
        /// Equipment name currently requested for each slot; ShowEquip and SetEquip compare against
        /// it to skip reloading an unchanged item, and Generate uses it in missing-bone warnings.
        /// </summary>
        private string[] mArrEquip;
        private CharacterAnimatorController mAnimatorCtrl;
        /// <summary>
        /// Length of the current attack animation, as returned by GetActionTime when DoSkill
        /// accepts the attack.
        /// </summary>
        private float mAttackActTime;
        /// <summary>
        /// Time.time at which the current attack started; Update compares the elapsed time against
        /// mAttackActTime.
        /// </summary>
        private float mAttackActBeginTime;

        /// <summary>
        /// One entry per attached buff effect: the loaded object, or null while loading, and the
        /// breaker that cancels its pending load.
        /// </summary>
        class BufGfxData
        {
            public GameObject mBufObject;
            public Co.Breaker mBreak = new Co.Breaker();
        }

        /// <summary>
        /// Per-slot skin records holding the skin object, its renderer, bone names and pool name.
        /// </summary>
        private SkinCoreData[] mSkins;
        private GameObject[] mSkinGfxs;
        /// <summary>
        /// Buff effects keyed by the attach-point name concatenated with the effect name.
        /// </summary>
        private Dictionary<string, BufGfxData> mBufGfxDictionary;

        /// <summary>
        /// Record for one loaded skin; it is pooled through ResourceMan under its Name, so
        /// OnRecycle detaches it and OnReuse reactivates it.
        /// </summary>
        public class SkinCoreData : IDisposable, IRecycleable
        {
            private string mName = null;
            private GameObject mSkinObj = null;

            private SkinnedMeshRenderer mSkinSMR = null;
            /// <summary>
            /// Bone names read with the skin, which Generate uses to look up the matching
            /// transforms in the skeleton.
            /// </summary>
            private string[] mStringHolder = null;

            public string Name { get { return mName; } set { mName = value; } }
            public GameObject SkinObj { get { return mSkinObj; } set { mSkinObj = value; } }
            public SkinnedMeshRenderer SkinSMR { get { return mSkinSMR; } set { mSkinSMR = value; } }
            public string[] BoneNames { get { return mStringHolder; } set { mStringHolder = value; } }

            public float CacheTime { get { return Bean<ResourceMan>.Instance.CacheTime; } }
            public float RecycleTime { get; set; }

            /// <summary>
            /// Hands the skin object to ResourceMan.DelayDestroy instead of destroying it right
            /// away, then clears every reference.
            /// </summary>
            public void Dispose()
            {
                if (mSkinObj != null)
                {
                    Bean<ResourceMan>.Instance.DelayDestroy(mSkinObj);
                    mSkinObj = null;
                }
                Name = string.Empty;
                mStringHolder = null;
                mSkinSMR = null;
            }
            /// <summary>
            /// Destroys the object during this call, unlike Dispose, which defers destruction to
            /// ResourceMan.
            /// </summary>
            public void DestroyImediately()
            {
                mStringHolder = null;
                mSkinSMR = null;

                if (mSkinObj != null)
                {
                    UnityEngine.Object.Destroy(mSkinObj);
                    mSkinObj = null;
                }
                mName = string.Empty;
            }
            /// <summary>
            /// Skins without a SkinnedMeshRenderer are destroyed. Otherwise the renderer is
            /// detached from the skeleton and its bone array cleared, so the pooled object keeps no
            /// references to the old skeleton's transforms, and it is then deactivated.
            /// </summary>
            public void OnRecycle()
            {
                if (mSkinObj != null)
                {
                    if (mSkinSMR == null)
                    {
                        UnityEngine.Object.Destroy(mSkinObj);
                    }
                    else
                    {
                        mSkinSMR.transform.parent = null;
                        mSkinSMR.bones = null;
                        if (true == mSkinObj.activeSelf)
                            mSkinObj.SetActive(false);
                    }
                }
            }
            /// <summary>
            /// Reactivates a pooled skin that OnRecycle deactivated.
            /// </summary>
            public void OnReuse()
            {
                if (mSkinObj != null && false == mSkinObj.activeSelf)
                {
                    mSkinObj.SetActive(true);
                }
            }
        }

        public SkinCoreData[] Skins {  get { return mSkins; } }
        public GameObject[] SkinGfxs { get { return mSkinGfxs; } }
        public CharacterAnimatorController AnimatorCtrl {  get { return mAnimatorCtrl; } }
        /// <summary>
        /// Null until a model with an Animator component has been applied.
        /// </summary>
        public Animator Animator
        {
            get { return null != mAnimatorCtrl ? mAnimatorCtrl.Animator : null; }
        }

        public bool IsAttackAct
        {
            get { return mIsAttackAct; }
        }

        public SkinnedMeshRenderer MeshRender
        {
            get { return mSingleModelSMR; }
        }

        /// <summary>
        /// Returns null before a model is loaded; once a model is applied, both load-result methods
        /// add the component if it is missing.
        /// </summary>
        public Unity.PlaySound GetPlaySound()
        {
            if (mGameObject == null)
            {
                return null;
            }
            Unity.PlaySound playSound = mGameObject.GetComponent<Unity.PlaySound>();
            return playSound;
        }


        /// <summary>
        /// Component on the model root that buffers per-target damage during an attack and shows it
        /// when flushed.
        /// </summary>
        private CustomAnimationEvent mAnimBehivour = null;

        private bool mIsAttackAct = false;

        /// <summary>
        /// Cancels the pending model or skin-load coroutine. Each new model load breaks it and
        /// replaces it, and LoadSkins reuses it, so one Break stops both kinds of load.
        /// </summary>
        private Co.Breaker mBreaker;

        /// <summary>
        /// 工厂方法
        /// </summary>
        public static Character CreateCharacterClass(GameObject parent)
        {
            // 需要创建新的 Character_Class 对象
            Character cacheCharacter = Bean<ResourceMan>.Instance.GetDisposable<Character>(CHARACTER_CLASS_NAME);
            // A pooled instance keeps its previous container unless a new parent is given; a fresh
            // instance starts with the given parent as its container and no model.
            if (cacheCharacter != null)
            {
                // 更换父对象
                if (parent != null)
                {
                    cacheCharacter.ChangeContainer(parent);
                }
            }
            else
            {
                cacheCharacter = new Character(parent);
            }

            return cacheCharacter;
        }

        /// <summary>
        /// Leaves every array and the dictionary null, so the slot and effect methods need the
        /// GameObject constructor.
        /// </summary>
        protected Character() { }

        protected Character(GameObject parent)
        {
            // All per-slot arrays are sized by CHARACTER_SKIN.NUM, and every slot loop and bit
            // mask below indexes them by the same slot number.
            mArrEquip = new string[(int)CHARACTER_SKIN.NUM];
            // No model exists yet; the container is only used once a load result is applied.
            mGameObject = null;
            mContainer = parent;
            mSkins = new SkinCoreData[(int)CHARACTER_SKIN.NUM];
            mSkinGfxs = new GameObject[(int)CHARACTER_SKIN.NUM];
            mIsAttackAct = false;
            mBufGfxDictionary = new Dictionary<string, BufGfxData>();
            mBreaker = new Co.Breaker();
        }


        /// <summary>
        /// Re-parents the current model under the new container and keeps it as the parent for
        /// later loads.
        /// </summary>
        public void ChangeContainer(GameObject parent)
        {
            mContainer = parent;
            Util.AddChild(mContainer, mGameObject, false);
        }

        /// <summary>
        /// 复用
        /// </summary>
        public void OnReuse()
        {
            // OnRecycle breaks and nulls the breaker, so a reused instance needs a fresh one
            // before LoadSkins can queue work with it.
            mBreaker = new Co.Breaker();
            mIsAttackAct = false;
            for (int i = 0; i < (int)CHARACTER_SKIN.NUM; i++)
            {
                mArrEquip[i] = null;
            }
        }

        /// <summary>
        /// 缓存
        /// </summary>
        public void OnRecycle()
        {

            // Breaking first stops pending loads, so their callbacks cannot apply a model to an
            // instance that is being recycled.
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }


            if (mAnimatorCtrl != null)
            {
                mAnimatorCtrl.Dispose();
                mAnimatorCtrl = null;
            }
            if (mAnimBehivour != null)
            {
                UnityEngine.Object.Destroy(mAnimBehivour);
                mAnimBehivour = null;
            }
            // A single model goes back to the pool under Name, and mGameObject is nulled so the
            // ReleaseModel call below does not also DelayDestroy it.
            if (true == mIsSingleModel && mGameObject)
            {
                Bean<ResourceMan>.Instance.RecycleObject(Name, mGameObject, true);
                mGameObject = null;
            }
            // Cleared only after RecycleObject has used Name as the pool key.
            Name = string.Empty;
            mIsSingleModel = false;
            // Releases effects, skins and any remaining skeleton root; the container link is
            // dropped afterwards so the next user must supply one.
            ReleaseModel();
            mSingleModelSMR = null;
            mContainer = null;
        }

        /// <summary>
        /// Same teardown as OnRecycle, but Name, the single-model flag, the container and the
        /// cached renderer are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }
            if (mAnimatorCtrl != null)
            {
                mAnimatorCtrl.Dispose();
                mAnimatorCtrl = null;
            }
            if (mAnimBehivour != null)
            {
                UnityEngine.Object.Destroy(mAnimBehivour);
                mAnimBehivour = null;
            }
            if (true == mIsSingleModel && mGameObject)
            {
                Bean<ResourceMan>.Instance.RecycleObject(Name, mGameObject, true);
                mGameObject = null;
            }
            ReleaseModel();
        }

        //回收对象释放资源（清除对象后回调）
        private void ReleaseModel()
        {
            // Every buff effect has its load cancelled and its object handed to DelayDestroy, then
            // the dictionary is emptied.
            var enumerator = mBufGfxDictionary.GetEnumerator();
            while (enumerator.MoveNext())
            {
                BufGfxData bufGfxData = enumerator.Current.Value;
                if (bufGfxData != null)
                {
                    if (bufGfxData.mBreak != null)
                        bufGfxData.mBreak.Break();
                    if (bufGfxData.mBufObject != null)
                    {
                        Bean<ResourceMan>.Instance.DelayDestroy(bufGfxData.mBufObject);
                    }
                }
            }
            enumerator.Dispose();
            mBufGfxDictionary.Clear();
            // Skins holding an object go back to the SkinCoreData pool under their Name; every
            // slot ends null.
            for (int i = 0; i < (int)CHARACTER_SKIN.NUM; i++)
            {
                if (mSkins[i] != null)
                {
                    if (mSkins[i].SkinObj != null)
                    {
                        Bean<ResourceMan>.Instance.RecycleDisposable<SkinCoreData>(mSkins[i].Name, mSkins[i]);
                    }
                    mSkins[i] = null;
                }
                if (mSkinGfxs[i] != null)
                {
                    Bean<ResourceMan>.Instance.DelayDestroy(mSkinGfxs[i]);
                    mSkinGfxs[i] = null;
                }
            }

            // A skeleton root is not pooled, so it is destroyed through ResourceMan.DelayDestroy.
            if (mGameObject)
            {
                Bean<ResourceMan>.Instance.DelayDestroy(mGameObject);
                mGameObject = null;
            }
        }

        /// <summary>
        /// 设置角色比例
        /// </summary>
        /// <param name="scalar"></param>
        public void Scale(float scalar) {
            // Does nothing before a model is loaded.
            if (!mGameObject) {
                return;
            }

            // Uniform scale: for example, 1.5 gives a local scale of (1.5, 1.5, 1.5).
            mGameObject.transform.localScale = Vector3.one * scalar;
        }

        /// <summary>
        /// Selects a material index on the model's MatMutex and asks it to refresh its material LOD
        /// level; models without that component are left unchanged.
        /// </summary>
        public void SetMatMutex(int matIdx) {
            if (!mGameObject)
                return;
            MatMutex mutex = mGameObject.GetComponent<MatMutex>();
            if (mutex) {
                mutex.WorkingIndex = matIdx;
                mutex.UpdateMatLodLevel();
            }
        }

        /// <summary>
        /// 设置角色显示与否
        /// </summary>
        /// <param name="isShow"></param>
        public void Show(bool isShow) {
            // Acts only when the active state actually changes, so repeated calls with the same
            // value cost nothing.
            if (mGameObject && mGameObject.activeSelf != isShow) {
                mGameObject.SetActive(isShow);
                // The animator controller state is reset each time the model is shown again.
                if (true == isShow)
                {
                    if (mAnimatorCtrl != null)
                        mAnimatorCtrl.ResetState();
                }
                         
            }
        }
        
        /// <summary>
        /// Call once per frame.
        /// </summary>
        public void Update() {
            // Times out an attack whose damage was not flushed: with a 1.2 s action started at
            // 10.0, the first frame after 11.2 flushes it.
            if (mIsAttackAct && Time.time - mAttackActBeginTime > mAttackActTime) {
                FlushDamageInfo("OutOfTime");
            }

            if (null != mAnimatorCtrl) {
                mAnimatorCtrl.Update();
            }
        }

        /// <summary>
        /// Forwards the frame's late update to the animator controller when one exists.
        /// </summary>
        public void LateUpdate()
        {
            if (null != mAnimatorCtrl)
            {
                mAnimatorCtrl.LateUpdate();
            }
        }

        /// <summary>
        /// Returns 0 when no animator controller exists, which happens before load or when the
        /// model has no Animator.
        /// </summary>
        public float GetActionTime(string animName) {
            if (null == AnimatorCtrl) {
                return 0.0f;
            }

            return AnimatorCtrl.GetActionTime(animName);
        }

        /// <summary>
        /// Has no effect until a model with an Animator has been applied.
        /// </summary>
        public void PlaySimpleAction(SIMPLE_ACTION action) {
            if (null != mAnimatorCtrl) {
                mAnimatorCtrl.PlaySimpleAction(action);
            }
        }

        /// <summary>
        /// Plays an attack animation and records the caster, targets and attack stamp, so later
        /// damage reports can be matched to this attack.
        /// </summary>
        public void PlayAttackEffect(ANIMATOR_LAYER layer, string animName, ulong idCaster, List<ulong> idTargets, byte attackStamp) {
            // HasAnimatorState accepts an empty name, so the only rejections here are a missing
            // Animator or a named state absent from the layer.
            if (!Animator || !HasAnimatorState(layer, animName)) {
                return;
            }
            // Shows whatever damage the previous attack still had buffered before this attack
            // starts.
            FlushDamageInfo(animName);
            mIsAttackAct = true;
            // The timeout window is recorded only when DoSkill accepts the animation.
            if (mAnimatorCtrl.DoSkill(layer, animName)) {
                mAttackActTime = GetActionTime(animName);
                mAttackActBeginTime = Time.time;
            }

            // The target list is replaced rather than extended, so damage from an earlier attack
            // cannot match these targets.
            if (mAnimBehivour != null) {
                mAnimBehivour.CasterID = idCaster;
                mAnimBehivour.TargetIDs.Clear();
                mAnimBehivour.TargetIDs.AddRange(idTargets);
                mAnimBehivour.AttackStamp = attackStamp;
            }
        }

        /// <summary>
        /// 将伤害数据显示出来
        /// </summary>
        private void FlushDamageInfo(string animName) {
            // Shows the buffered damage and resets the target list and stamp; the stamp of 0 no
            // longer matches incoming damage reports.
            if (mAnimBehivour != null) {
                mAnimBehivour.FlushDamageInfo();
                mAnimBehivour.TargetIDs.Clear();
                mAnimBehivour.AttackStamp = 0;
            }
            // Ends the attack window, so AddOneAttackDamageData shows further damage immediately
            // instead of buffering it.
            mIsAttackAct = false;
        }

        /// <summary>
        /// 指定层是否有指定的动作
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool HasAnimatorState(ANIMATOR_LAYER layer, string name) {
            // Returns false without an Animator. An empty name counts as present, so callers can
            // skip the check by passing no animation.
            if (null != Animator) {
                if (string.IsNullOrEmpty(name)) {
                    return true;
                }

                // 将动作字符串转换成状态所需的哈希值
                int iNameHash = Animator.StringToHash(name);

                // 检查是否存在该状态
                if (Animator.HasState((int)layer, iNameHash)) {
                    return true;                    
                }
            }
            return false;
        }
        /// <summary>
        /// Same as the layer overload, except the state may be on any layer below
        /// ANIMATOR_LAYER.NUM.
        /// </summary>
        public bool HasAnimatorState(string name) {
            if (null != Animator) {
                if (string.IsNullOrEmpty(name)) {
                    return true;
                }

                // 将动作字符串转换成状态所需的哈希值
                int iNameHash = Animator.StringToHash(name);

                // Searches every layer below NUM; the first layer holding the state wins.
                for (int i = 0; i < (int)ANIMATOR_LAYER.NUM; ++i)
                {
                    // 检查是否存在该状态
                    if (Animator.HasState((int)i, iNameHash))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Routes one damage report either to a skill effect, into the current attack's buffer, or
        /// straight to the screen.
        /// </summary>
        public void AddOneAttackDamageData(ulong idCaster, ulong idTarget, byte attackStamp, uint modifier, int damage, int reboundDamage, int absorbDamage) {
            // GFXEffectManager gets first claim; when it accepts the data, nothing else happens
            // here.
            if (Bean<GFXEffectManager>.Instance.SkillEffectAddDamageData(idCaster, idTarget, attackStamp, modifier, damage, reboundDamage, absorbDamage)) {
                return;
            }

            // Buffering needs an active attack whose caster and stamp both match the report, and
            // an attack status of E_DODGE; every other case shows the damage immediately.
            if (mIsAttackAct && mAnimBehivour != null && mAnimBehivour.CasterID == idCaster
                 && mAnimBehivour.AttackStamp == attackStamp && E_DodgeStatus.E_DODGE == mAnimBehivour.AttStatus) {
                TARGET_DATA one;
                one.idTarget = idTarget;
                one.damage = damage;
                one.reboundDamage = reboundDamage;
                one.absorbDamage = absorbDamage;
                one.modifier = modifier;
                mAnimBehivour.AddTargetData(one);
            } else {
                Bean<GFXEffectManager>.Instance.SkillEffectShowDamageInfo(idCaster, idTarget, modifier, damage, reboundDamage, absorbDamage);
            }
        }

        #region gfx

        /// <summary>
        /// The key is hh followed by gfx, and a repeated pair is ignored, so each pair is attached
        /// at most once.
        /// </summary>
        public void AddGfx(string hh, string gfx) {
            if (string.IsNullOrEmpty(hh) || string.IsNullOrEmpty(gfx)) {
                return;
            }

            if (mBufGfxDictionary.ContainsKey(hh + gfx)) {
                return;
            }
            // The entry is stored before loading starts, so RemoveGfx or ReleaseModel can break
            // the pending load through its breaker.
            BufGfxData data = new BufGfxData();
            mBufGfxDictionary.Add(hh + gfx, data);

            // hh names the child transform the effect attaches to; when it is not found, the model
            // root is used.
            GameObject parent = Util.FindChild(mGameObject, hh);
            if (parent == null) {
                parent = mGameObject;
            }

            // Without a model both lookups give null, so nothing loads and the entry remains with
            // no object.
            if (parent != null) {
                LoadingCoroutine.PushCoroutine(LoadGfx(gfx, (GameObject gfxObj) => {
                    if (gfxObj != null) {
                        Util.AddChild(parent, gfxObj);
                        //保存加载后的特效信息
                        if (mBufGfxDictionary.ContainsKey(hh + gfx)) {
                            mBufGfxDictionary[hh + gfx].mBufObject = gfxObj;
                        }
                    }
                }), data.mBreak);
            }
        }

        /// <summary>
        /// Cancels a pending load, DelayDestroys a loaded effect and drops the entry; an unknown
        /// pair is ignored.
        /// </summary>
        public void RemoveGfx(string hh, string gfx) {
            if (mBufGfxDictionary.ContainsKey(hh + gfx)) {
                BufGfxData data = mBufGfxDictionary[hh + gfx];
                if (data.mBreak != null) {
                    data.mBreak.Break();
                }
                if (data.mBufObject != null) {
                    Bean<ResourceMan>.Instance.DelayDestroy(data.mBufObject);
                }
                mBufGfxDictionary.Remove(hh + gfx);
            }
        }

        /// <summary>
        /// Adapts ResourceMan.LoadGameObj to the coroutine form that LoadingCoroutine.PushCoroutine
        /// takes.
        /// </summary>
        private IEnumerator LoadGfx(string gfxName, Action<GameObject> onComplete) {
            yield return Bean<ResourceMan>.Instance.LoadGameObj(gfxName, onComplete);
        }
        #endregion

        #region model
        /// <summary>
        /// Loads a skeleton and its skins. With beImmediate the coroutine starts right away through
        /// Co.Start; otherwise it is queued on LoadingCoroutine.
        /// </summary>
        public void LoadModel(string modelFile, string[] skinsName, Action<Character> onComplete, bool beImmediate = false) {
            // An empty model file still invokes the callback, so callers always get a completion.
            if (string.IsNullOrEmpty(modelFile)) {
                if (null != onComplete) {
                    onComplete(this);
                }
                return;
            }

            // SetSkeletonLoadResult runs before the caller's callback, so the callback sees the
            // model already applied.
            Action<string[], GameObject, GameObject[], List<string[]>> onLoaded = delegate (string[] names, GameObject model, GameObject[] skins, List<string[]> bonesHolder) {
                SetSkeletonLoadResult(names, model, skins,  bonesHolder);
                if (null != onComplete) {
                    onComplete(this);
                }
            };

            // Breaking any previous load prevents an older model from being applied after this
            // one.
            if (mBreaker != null) {
                mBreaker.Break();
                mBreaker = null;
            }
            if (beImmediate) {
                Co.Start(LoadRoutine(modelFile, skinsName, onLoaded), out mBreaker, Co.Reason.CharacterLoadRoutine, modelFile);
            } else {
                LoadingCoroutine.PushCoroutine(LoadRoutine(modelFile, skinsName, onLoaded), out mBreaker);
            }
        }

        /// <summary>
        /// Loads the root first and then each named skin in turn; skins and bonesHolder keep the
        /// same indexes as skinsName.
        /// </summary>
        private IEnumerator LoadRoutine(string modelFile, string[] skinsName, Action<string[], GameObject, GameObject[], List<string[]>> onComplete) {
            GameObject root = null;
            GameObject[] skins = null;
            List<string[]> bonesHolder = new List<string[]>();

            // bonesHolder gets one null entry per skin name so that later loads can assign by
            // index.
            if (null != skinsName) {
                skins = new GameObject[skinsName.Length];
                for (int j = 0; j < skinsName.Length; j++) {
                    bonesHolder.Add(null);
                }
            }
            // The root may still be null after this when the load fails; the callback is invoked
            // anyway, and SetSkeletonLoadResult ignores a null root.
            yield return Bean<ResourceMan>.Instance.LoadGameObj(modelFile, delegate (GameObject obj) {
                root = obj;
            });

            if (null != skinsName)
            {
                // A null entry leaves that slot empty. A skin loaded without bone names is
                // destroyed, because Generate cannot bind it.
                for (int i = 0; i < skinsName.Length; i++)
                {
                    GameObject gameObj = null;
                    string[] content = null;

                    if (skinsName[i] != null)
                    {
                        yield return Bean<ResourceMan>.Instance.LoadSkin(skinsName[i], delegate (GameObject obj, string[] bones)
                        {
                            gameObj = obj;
                            content = bones;
                        });

                        if (gameObj && content != null)
                        {
                            skins[i] = gameObj;
                            bonesHolder[i] = content;
                        }
                        else if (gameObj)
                        {
                            UnityEngine.Object.Destroy(gameObj);
                        }
                    }
                }
            }
            // Runs even when some or all loads failed, so LoadModel's callback always fires unless
            // the breaker stopped the coroutine.
            if (null != onComplete) {
                onComplete(skinsName, root, skins, bonesHolder);
            }
        }
        

        /// <summary>
        /// Queues a skin load for the slots in maskSkin on the current breaker, so loading a new
        /// model also cancels it.
        /// </summary>
        private void LoadSkins(int maskSkin, string[] equips, Action<GameObject[], int> onComplete) {
            Action<int, string[], GameObject[], List<string[]>> onLoaded = delegate (int mask, string[] names, GameObject[] skins, List<string[]> bonesHolder) {
                SetEquipsLoadResult(mask, names, skins, bonesHolder);
                if (null != onComplete) {
                    onComplete(skins, mask);
                }
            };
            // Uses the existing mBreaker rather than replacing it.
            LoadingCoroutine.PushCoroutine(LoadSkinRoutine(maskSkin, equips, onLoaded), mBreaker);
        }

        /// <summary>
        /// Reloads the masked slots, loading only slots 0 and 1. For example, a mask of 2 loads
        /// just skinNames[1], and skins[0] stays null.
        /// </summary>
        private IEnumerator LoadSkinRoutine(int maskSkin, string[] skinNames, Action<int, string[], GameObject[], List<string[]>> onComplete) {
            bool debug = false;
            if (debug) {
                LogMan.Logout(LogMan.Tag.Log, "Character.LoadSkinRoutine begin, Name {0}", Name);
            }
            // A two-entry result array, the size SetEquipsLoadResult checks for.
            GameObject[] skins = new GameObject[2];
            List<string[]> bonesHolder = new List<string[]>();
            for (int j = 0; j < skinNames.Length; j++) {
                bonesHolder.Add(null);
            }

            for (int i = 0; i < 2; i++) {
                if ((maskSkin & (1 << i)) == 0) {
                    continue;
                }
                GameObject gameObj = null;
                string[] content = null;
                // The slot's old effect object is destroyed before the new skin is loaded.
                if (null != mSkinGfxs[i])
                {
                    GameObject.Destroy(mSkinGfxs[i]);
                    mSkinGfxs[i] = null;
                }

                // Skin loads run one at a time because each yield waits for the previous load to
                // finish.
                yield return Bean<ResourceMan>.Instance.LoadSkin(skinNames[i], delegate (GameObject obj, string[] bones) {
                    gameObj = obj;
                    content = bones;
                });

                // Only a skin that comes with bone names is kept; one without them is destroyed
                // immediately.
                if (gameObj && content != null) {
                    skins[i] = gameObj;
                    bonesHolder[i] = content;
                } else if (gameObj) {
                    UnityEngine.Object.Destroy(gameObj);
                    if (debug) {
                        LogMan.Logout(LogMan.Tag.Log, "Character.LoadSkinRoutine {0} skinName : {1} content is null, Name {2}", i, skinNames[i], Name);
                    }
                }
            }

            // The mask is passed along so the applier knows which entries were requested.
            if (null != onComplete) {
                onComplete(maskSkin, skinNames, skins, bonesHolder);
            }
            if (debug) {
                LogMan.Logout(LogMan.Tag.Log, "Character.LoadSkinRoutine end, Name {0}", Name);
            }
        }

        /// <summary>
        /// Binds each masked, loaded skin to the root's skeleton and returns the same root; with a
        /// null root or skins array the root is returned untouched.
        /// </summary>
        private GameObject Generate(int maskSkin, GameObject root, GameObject[] skins, List<string[]> bonesHolder) {
            bool debug = false;
            if (debug) {
                LogMan.Logout(LogMan.Tag.Log, "Generate begin, Name {0}", Name);
            }
            if (null == root || null == skins) {
                return root;
            }

            // Collects the bone transforms for one skin and is cleared after each skin, so skins
            // do not share entries.
            List<Transform> tfHolder = new List<Transform>();
            // Includes inactive children, so bones on disabled transforms are still found.
            Transform[] tfArr = root.GetComponentsInChildren<Transform>(true);
            // Each skin is placed half a unit above the root, at local position (0, 0.5, 0).
            Vector3 pos = Vector3.up * 0.5f;

            GameObject subObj = null;
            SkinnedMeshRenderer smr = null;
            Transform trParent = root.transform;
            for (int i = 0; i < skins.Length; i++) {
                if (0 == (maskSkin & (1 << i))) {
                    continue;
                }
                if (null == skins[i]) {
                    continue;
                }

                subObj = skins[i];
                if (subObj == null) {
                    continue;
                }
                
                // A skin without a SkinnedMeshRenderer cannot be bound, so it is destroyed and
                // skipped.
                smr = subObj.GetComponent<Renderer>() as SkinnedMeshRenderer;
                if (null == smr) {
                    UnityEngine.Object.Destroy(subObj);
                    continue;
                }

                if (debug) {
                    LogMan.Logout(LogMan.Tag.Log, "Generate skin : {0}/{1}, Name {2}", i, skins.Length, Name);
                }
                // Turns off shadows, light probes, reflection probes and offscreen updates for
                // every bound skin.
                smr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                smr.receiveShadows = false;
                smr.updateWhenOffscreen = false;
                smr.useLightProbes = false;
                smr.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

                // Parenting under the root and copying its layer makes the skin move and render
                // with the skeleton.
                Transform tf = smr.transform;
                tf.parent = trParent;
                tf.localPosition = pos;
                smr.gameObject.layer = root.layer;

                // Each name takes the first transform with that name; a missing bone is skipped
                // with a warning, so the array can hold fewer bones than there are names.
                if (bonesHolder[i] != null) {
                    string[] bones = bonesHolder[i];
                    for (int k = 0, len = bones.Length; k < len; k++) {
                        string boneName = bones[k];
                        bool getBone = false;
                        // Linear scan: the cost is the number of bone names times the number of
                        // transforms in the root.
                        for (int j = 0; j < tfArr.Length; j++) {
                            if (tfArr[j].name == boneName) {
                                getBone = true;
                                tfHolder.Add(tfArr[j]);
                                break;
                            }
                        }
                        if (false == getBone) {
                            LogMan.Logout(LogMan.Tag.Warning, "[character load fail----" + mArrEquip[i] + " bone not found : " + boneName);
                        }
                    }
                } else {
                    LogMan.Logout(LogMan.Tag.Warning, "[character bonesHolder is null---- : {0}/{1}", i, skins.Length);
                }

                // Replaces the renderer's bone array with the matches found, in bone-name order.
                smr.bones = tfHolder.ToArray();
                tfHolder.Clear();
            }

            if (debug) {
                LogMan.Logout(LogMan.Tag.Log, "Generate end : Name {0}", Name);
            }
            return root;
        }

        /// <summary>
        /// Loads one self-contained model with no separate skins or bone binding; the completion
        /// callback runs whether the load succeeds or fails.
        /// </summary>
        public void LoadSingleModel(string modelFile, Action<Character> onComplete)
        {
            if (string.IsNullOrEmpty(modelFile)) {
                if (null != onComplete) {
                    onComplete(this);
                }
                return;
            }
            // Set before the load starts, which tells OnRecycle and Dispose to return the root to
            // the pool.
            mIsSingleModel = true;
            
            // Name takes the file name even when loading failed and nothing was applied.
            Action<GameObject> onLoadComplete = delegate (GameObject model) {
                if (null == model) {
                    LogMan.Logout(LogMan.Tag.Warning, "Character.LoadSingleModel Failed : " + modelFile);
                }

                // Returns without changing anything when model is null.
                SetSingleModelLoadResult(model);
                Name = modelFile;
                if (null != onComplete) {
                    onComplete(this);
                }
            };

            // Breaking any previous load prevents an older model from being applied after this
            // one.
            if (mBreaker != null) {
                mBreaker.Break();
                mBreaker = null;
            }
            // Single models are always queued on LoadingCoroutine; there is no immediate option.
            LoadingCoroutine.PushCoroutine(LoadSingleModelRoutine(modelFile, onLoadComplete), out mBreaker);
        }

        /// <summary>
        /// Forwards the loaded object, which may be null, straight to the completion delegate.
        /// </summary>
        private IEnumerator LoadSingleModelRoutine(string modelFile, Action<GameObject> onComplete) {
            yield return Bean<ResourceMan>.Instance.LoadGameObj(modelFile, onComplete);

        }
        #endregion

        /// <summary>
        /// Replaces the current model with the loaded skeleton, fills the slot records, binds the
        /// skins and sets up the animator, the damage component and the sound component.
        /// </summary>
        protected void SetSkeletonLoadResult(string[] names, GameObject root, GameObject[] skins, List<string[]> bonesHolder) {
            if (null == root) {
                return;
            }

            // Records whether the old model was visible so the new one takes the same state; with
            // no old model it defaults to visible.
            bool wasActive = mGameObject ? mGameObject.activeSelf : true;

            // 释放现在的model对象
            ReleaseModel();

            // From here on, the loaded root owns every later skin, effect and animator.
            mGameObject = root;

            // 加载模型完成之后，将容器指向的对象作为模型的父亲
            Util.AddChild(mContainer, mGameObject, false);


            // Every slot is masked whenever skins is non-null, and each slot reads skins,
            // bonesHolder and names at its own index, so those need at least CHARACTER_SKIN.NUM
            // entries.
            int maskSkin = 0;
            for (int i = 0; i < (int)CHARACTER_SKIN.NUM; i++)
            {
                if (mSkins[i] != null)
                {
                    if (mSkins[i].SkinObj != null && Bean<ResourceMan>.Instance.RecycleDisposable<SkinCoreData>(mSkins[i].Name, mSkins[i]))
                    {
                        mSkins[i] = null;
                    }
                }

                // Slots stay out of the mask when no skin list was loaded, so Generate binds
                // nothing.
                if (null != skins)
                {
                    maskSkin |= 1 << i;

                    if (null == mSkins[i])
                    {
                        mSkins[i] = new SkinCoreData();
                    }

                    mSkins[i].SkinObj = skins[i];
                    mSkins[i].SkinSMR = null != skins[i] ? skins[i].GetComponent<SkinnedMeshRenderer>() : null;
                    mSkins[i].BoneNames = bonesHolder[i];
                    mSkins[i].Name = names[i];
                }

            }

            // Generate returns the same root it is given, so this keeps mGameObject pointing at
            // that root.
            mGameObject = Generate(maskSkin, mGameObject, skins, bonesHolder);


            // A controller is built only when the model has an Animator, so every animation method
            // does nothing on models without one.
            Animator animator = mGameObject.GetComponent<Animator>();

            if (null != animator) {
                mAnimatorCtrl = new CharacterAnimatorController(animator);
                if (null != mAnimatorCtrl) {
                    mAnimatorCtrl.Init();
                }
            }

            // An existing CustomAnimationEvent is reused, and one is added when missing.
            mAnimBehivour = mGameObject.GetComponent<CustomAnimationEvent>();
            if (null == mAnimBehivour) {
                mAnimBehivour = mGameObject.AddComponent<CustomAnimationEvent>();
            }

            // When an ObjectIdentifier exists above the model, its ID becomes the default caster
            // ID for damage matching.
            ObjectIdentifier player = NGUITools.FindInParents<ObjectIdentifier>(gameObject);
            if (null != player) {
                mAnimBehivour.CasterID = player.m_iID;
            }

            if (null == mGameObject.GetComponent<Unity.PlaySound>()) {
                mGameObject.AddComponent<Unity.PlaySound>();
            }
            // Ensures the model is active, then restores the visibility recorded before the swap.
            if (!mGameObject.activeSelf) {
                mGameObject.SetActive(true);
            }

            if (mGameObject.activeSelf != wasActive) {
                mGameObject.SetActive(wasActive);
            }
        }

        /// <summary>
        /// Applies a LoadSkinRoutine result to the masked slots of the current model and binds the
        /// new skins.
        /// </summary>
        protected void SetEquipsLoadResult(int maskSkin, string[] names, GameObject[] skins, List<string[]> bonesHolder) {
            bool debug = false;
            if (debug) {
                LogMan.Logout(LogMan.Tag.Log, "SetEquipsLoadResult begin, Name {0}", Name);
            }
            // An empty mask or a result that is not two entries long is rejected, and any loaded
            // skins are destroyed.
            if (0 == maskSkin || null == skins || skins.Length != 2) {
                for (int i = 0; i < skins.Length; i++) {
                    if (skins[i]) {
                        if (debug) {
                            LogMan.Logout(LogMan.Tag.Log, "SetEquipsLoadResult Destroy skin : maskSkin {0}, skins.len {1}, Name {2}", maskSkin, skins != null ? skins.Length : 0, Name);
                        }
                        UnityEngine.Object.Destroy(skins[i]);
                    }
                }
                return;
            }

            // Only the two slots LoadSkinRoutine produces are handled; unmasked entries are
            // destroyed and nulled.
            for (int i = 0; i < 2; i++) {
                if (0 == (maskSkin & (1 << i))) {
                    if (skins[i]) {
                        if (debug) {
                            LogMan.Logout(LogMan.Tag.Log, "SetEquipsLoadResult Destroy skin : maskSkin {0}, destroy {1}, Name {2}",maskSkin, i, Name);
                        }
                        UnityEngine.Object.Destroy(skins[i]);
                        skins[i] = null;
                    }
                    continue;
                }
                
                // The old record goes back to the pool when it holds an object and the pool
                // accepts it, and a new record takes its slot; otherwise the existing record is
                // overwritten.
                if (mSkins[i] != null)
                {
                    if (mSkins[i].SkinObj != null && Bean<ResourceMan>.Instance.RecycleDisposable<SkinCoreData>(mSkins[i].Name, mSkins[i])) {
                        mSkins[i] = new SkinCoreData();
                    }
                }
                else
                {
                    mSkins[i] = new SkinCoreData();
                }
                // Fills the slot record from the new result; a failed load stores a null object
                // and renderer.
                mSkins[i].SkinObj = skins[i];
                mSkins[i].SkinSMR = null != skins[i] ? skins[i].GetComponent<SkinnedMeshRenderer>() : null;
                mSkins[i].Name = names[i];
                mSkins[i].BoneNames = bonesHolder[i];
            }

            // Binds the new skins to the existing skeleton; mGameObject itself does not change.
            mGameObject = Generate(maskSkin, mGameObject, skins, bonesHolder);
            if (debug) {
                LogMan.Logout(LogMan.Tag.Log, "SetEquipsLoadResult end, Name {0}", Name);
            }
        }

        /// <summary>
        /// Renderer of a single model, exposed through MeshRender; it is cleared on recycle.
        /// </summary>
        private SkinnedMeshRenderer mSingleModelSMR = null;
        /// <summary>
        /// Same setup as SetSkeletonLoadResult, but no skins or bone binding; the renderer gets its
        /// settings directly.
        /// </summary>
        private void SetSingleModelLoadResult(GameObject root) {
            if (null == root) {
                return;
            }

            // Records whether the old model was visible so the new one takes the same state; with
            // no old model it defaults to visible.
            bool wasActive = mGameObject ? mGameObject.activeSelf : true;

            // Releases the previous model and any effects attached to it before the new root is
            // attached.
            ReleaseModel();

            mGameObject = root;

            // Attaches the new root under the container, the same way SetSkeletonLoadResult does.
            Util.AddChild(mContainer, mGameObject, false);

            Animator animator = mGameObject.GetComponent<Animator>();
            if (null != animator) {
                mAnimatorCtrl = new CharacterAnimatorController(animator);
                if (null != mAnimatorCtrl) {
                    mAnimatorCtrl.Init();
                }
            }

            mAnimBehivour = mGameObject.GetComponent<CustomAnimationEvent>();
            if (null == mAnimBehivour) {
                mAnimBehivour = mGameObject.AddComponent<CustomAnimationEvent>();
            }

            ObjectIdentifier player = NGUITools.FindInParents<ObjectIdentifier>(gameObject);
            if (null != player) {
                mAnimBehivour.CasterID = player.m_iID;
            }

            if (null == mGameObject.GetComponent<Unity.PlaySound>()) {
                mGameObject.AddComponent<Unity.PlaySound>();
            }

            // Takes the first SkinnedMeshRenderer under the model and turns off shadows and probes
            // on it.
            mSingleModelSMR = mGameObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (mSingleModelSMR) {
                mSingleModelSMR.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                mSingleModelSMR.receiveShadows = false;
                mSingleModelSMR.updateWhenOffscreen = false;
                mSingleModelSMR.useLightProbes = false;
                mSingleModelSMR.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            }

            // Ensures the model is active, then restores the visibility recorded before the swap.
            if (!mGameObject.activeSelf) {
                mGameObject.SetActive(true);
            }
            if (mGameObject.activeSelf != wasActive) {
                mGameObject.SetActive(wasActive);
            }
        }

        /// <summary>
        /// 一次性加载整套皮肤
        /// </summary>
        public bool ShowEquip(int maskSkin, string[] arrEquip, Action<GameObject[], int> onComplete) {
            // arrEquip must have one entry per slot; otherwise the callback receives null and
            // false is returned.
            if (arrEquip == null || arrEquip.Length != mArrEquip.Length) {
                if (null != onComplete) {
                    onComplete(null, maskSkin);
                }
                return false;
            }

            // Collects the slots that need a load. Example: a mask of 3 with slot 0 changed to a
            // new item and slot 1 empty gives a load mask of 1, and slot 1 is unloaded here.
            int maskSkinLoad = 0;
            // Bits of maskSkin outside the slot range are ignored, and slots outside the mask keep
            // their current equipment.
            for (int i = 0; i < mArrEquip.Length; i++) {
                if (0 == (maskSkin & (1 << i))) {
                    continue;
                }

                string equip = null;
                if (arrEquip[i] != null) {
                    equip = arrEquip[i];
                }

                // An empty name unloads the slot at once: its record goes back to the pool and its
                // effect object is destroyed.
                if (string.IsNullOrEmpty(equip)) {
                    // Unload skin
                    if (mSkins[i] != null)
                    {
                        if (mSkins[i].SkinObj != null)
                        {
                            Bean<ResourceMan>.Instance.RecycleDisposable<SkinCoreData>(mSkins[i].Name, mSkins[i]);
                        }
                    }

                    mSkins[i] = null;
                    if (mSkinGfxs[i]) {
                        UnityEngine.Object.Destroy(mSkinGfxs[i]);
                        mSkinGfxs[i] = null;
                    }
                    mArrEquip[i] = null;
                } else {
                    
                    // Load skin
                    if (mArrEquip[i] == null || mArrEquip[i] != equip) {
                        // Unchanged equipment is not reloaded.
                        maskSkinLoad |= (1 << i);
                        mArrEquip[i] = equip;
                    }
                }
            }

            // With nothing to load the callback runs at once with null skins and the original
            // mask, and the call still counts as success.
            if (0 == maskSkinLoad) {
                if (null != onComplete) {
                    onComplete(null, maskSkin);
                }
                return true;
            }

            // The whole equipment array is passed, and LoadSkinRoutine reads only the masked
            // entries.
            LoadSkins(maskSkinLoad, mArrEquip, onComplete);
            return true;
        }

        /// <summary>
        /// Single-slot form of ShowEquip; it returns false only for an out-of-range slot.
        /// </summary>
        public bool SetEquip(CHARACTER_SKIN skinIdx, string itemEquip, Action<GameObject[], int> onComplete) {
            // Only valid slot indexes from BODY up to but not including NUM are accepted.
            if (skinIdx < CHARACTER_SKIN.BODY || skinIdx >= CHARACTER_SKIN.NUM) {
                return false;
            }

            // Stays 0 when the item is empty or already equipped, so nothing is loaded.
            int maskSkinLoad = 0;
            string equip = itemEquip;

            // An empty item unloads the slot at once: its record goes back to the pool and its
            // effect object is destroyed.
            if (string.IsNullOrEmpty(equip)) {
                // Unload skin
                if (mSkins[(int)skinIdx] != null)
                {
                    if (mSkins[(int)skinIdx].SkinObj != null)
                    {
                        Bean<ResourceMan>.Instance.RecycleDisposable<SkinCoreData>(mSkins[(int)skinIdx].Name, mSkins[(int)skinIdx]);
                    }
                }
                mSkins[(int)skinIdx] = null;
                if (mSkinGfxs[(int)skinIdx]) {
                    UnityEngine.Object.Destroy(mSkinGfxs[(int)skinIdx]);
                    mSkinGfxs[(int)skinIdx] = null;
                }
                mArrEquip[(int)skinIdx] = null;
            } else {
                // Load skin
                if (mArrEquip[(int)skinIdx] == null || mArrEquip[(int)skinIdx] != equip) {
                    // For example, slot 1 gives a load mask of 2.
                    maskSkinLoad = 1 << (int)skinIdx;
                    mArrEquip[(int)skinIdx] = equip;
                }
            }

            // With nothing to load the callback runs at once with null skins and the slot's own
            // bit as the mask.
            if (0 == maskSkinLoad) {
                if (null != onComplete) {
                    onComplete(null, 1 << (int)skinIdx);
                }
                return true;
            }

            // The whole equipment array is passed, and LoadSkinRoutine reads only this slot's
            // entry.
            LoadSkins(maskSkinLoad, mArrEquip, onComplete);
            return true;
        }
    }
}
