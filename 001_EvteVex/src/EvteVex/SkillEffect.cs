/*
 * Runs a skill effect that emits one or more projectiles at a target and flies them with a
 * calculator picked from the fly type. On arrival it plays hit and ground effects, audio and
 * camera shake, and shows queued damage. Settings come from an AnimEventParam or a string map and
 * can be exported back. Status goes from NONE to START when emission ends, to HIT while hit
 * effects stay, and to END. Finished projectiles and hit effects can linger in a countdown list
 * until they are recycled.
 */
namespace EvteVex
{
    using GardaTra;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using EvteVex.Unity;

    public class SkillEffect : GeneralEffect
    {
        protected int m_iMaxFlyDistance = 100;
        protected string m_uEffectOnHitPrefabPath;
        protected string m_uEffectOnGroundPrefabPath;
        /// <summary>
        /// Seconds that the HIT status and the hit and ground effects last; parsing replaces a
        /// non-positive value with DEFAULT_DESTROY_TIME.
        /// </summary>
        protected float mCfgHitEffectStayTime;
        /// <summary>
        /// When above zero, a projectile that ends its flight stays visible this many seconds
        /// before recycling; the default -1 recycles it at once.
        /// </summary>
        protected float mCfgFlyEndStayTime = -1;
        protected bool m_bFollowUp = true;
        /// <summary>
        /// Number of projectiles the coroutine emits, 0.1 seconds apart when there is more than
        /// one.
        /// </summary>
        protected int m_iEmitCount = 1;
        protected string mHitAudio;
        protected string mGroundAudio;
        protected float mHitAudioDelay;
        protected float mGroundAudioDelay;
        protected int m_iSkillFlyType;
        protected float m_fSpeed = 5f;
        /// <summary>
        /// When set, each projectile starts m_fHeadHeight units above the target instead of at the
        /// normal spawn placement.
        /// </summary>
        protected bool m_bStartFromTargetHead = false;
        protected float m_fHeadHeight = 10;
        /// <summary>
        /// These three go only to the curve calculator. Two-sided flips the bow at random,
        /// horizontal bows sideways instead of up, and the last value is the starting sideways
        /// deceleration.
        /// </summary>
        protected bool m_bFlyFromTwoSide = true;
        protected bool m_bFlyHorizen = true;
        protected float m_fFlyStartAccerlation = 120;

        /// <summary>
        /// Effects waiting out a countdown, optionally kept on a target; Update recycles each one
        /// when its time runs out.
        /// </summary>
        private List<GFXGameObjItem> mGameObjItems = new List<GFXGameObjItem>();

        /// <summary>
        /// Projectiles still in flight, one entry per emit.
        /// </summary>
        protected List<UpdateParameter> m_ListParams = new List<UpdateParameter>();

        private ulong mTargetID;
        /// <summary>
        /// Matched against the animation behaviour's stamp, so only the attack that started this
        /// effect is marked finished.
        /// </summary>
        [HideInInspector]
        private byte mAttackStamp;
        /// <summary>
        /// Damage entries queued by AddTargetData until FlushDamageInfo shows and clears them.
        /// </summary>
        private List<TARGET_DATA> mTargetInfo;

        protected SkillFlyCalculater m_pSkillFlyCalculater;
        /// <summary>
        /// Destination shared by every projectile, captured in CreateEffectInstance.
        /// </summary>
        protected Vector3 m_vTargetPos;
        private EffectStatus mEffectStatus;
        /// <summary>
        /// Seconds spent in the HIT status, compared against mCfgHitEffectStayTime.
        /// </summary>
        private float mHitSpan = 0;

        public float MovingSpeed
        {
            get
            {
                return m_fSpeed;
            }
            set
            {
                m_fSpeed = value;
            }
        }

        public ulong TargetID
        {
            get
            {
                return mTargetID;
            }
            set
            {
                mTargetID = value;
            }
        }

        public byte AttackStamp
        {
            get
            {
                return mAttackStamp;
            }
            set
            {
                mAttackStamp = value;
            }
        }

        /// <summary>
        /// Marks the animation behaviour as working; FlushDamageInfo later sets it to finished.
        /// </summary>
        public SkillEffect(GameObject hostGameObject, CustomAnimationEvent animBehav)
            : base(hostGameObject, animBehav)
        {
            mTargetInfo = new List<TARGET_DATA>();
            m_iType = GameEffectType.EFFECTTYPE_SKILL;
            if (AnimBehav)
                AnimBehav.AttStatus = ATT_STATUS.WORKING;
        }

        /// <summary>
        /// Reinitialisation for reuse: the damage list is kept and cleared rather than reallocated,
        /// and the constructor's setup is repeated.
        /// </summary>
        public override void Reset(GameObject hostGameObject, CustomAnimationEvent animBehav)
        {
            base.Reset(hostGameObject, animBehav);
            if (null != mTargetInfo)
            {
                mTargetInfo.Clear();
            }
            else
            {
                mTargetInfo = new List<TARGET_DATA>();
            }
            m_iType = GameEffectType.EFFECTTYPE_SKILL;
            if (AnimBehav)
                AnimBehav.AttStatus = ATT_STATUS.WORKING;
        }

        /// <summary>
        /// Returns every in-flight projectile and every lingering effect to the resource pool, then
        /// empties both lists.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            for (int defaultParams = 0; defaultParams < m_ListParams.Count; defaultParams++)
            {
                if (m_ListParams[defaultParams] != null && m_ListParams[defaultParams].m_uGameObject)
                    Bean<ResourceMan>.Instance.RecycleObject(m_ListParams[defaultParams].m_strResName, m_ListParams[defaultParams].m_uGameObject, true);
            }
            m_ListParams.Clear();
            for (int defaultParams = mGameObjItems.Count - 1; defaultParams >= 0; defaultParams--)
            {
                if (mGameObjItems[defaultParams] != null && mGameObjItems[defaultParams].mainGameObj)
                    Bean<ResourceMan>.Instance.RecycleObject(mGameObjItems[defaultParams].resName, mGameObjItems[defaultParams].mainGameObj, true);
            }
            mGameObjItems.Clear();
        }

        /// <summary>
        /// Reports a match only when the base fields and every skill setting equal the event
        /// parameter exactly.
        /// </summary>
        public override bool EqualEventParam(AnimEventParam ep)
        {
            if (!base.EqualEventParam(ep))
            {
                return false;
            }
            else
            {
                if (m_fSpeed != ep.mSpeed || m_uEffectOnHitPrefabPath != ep.mEffectOnHitPrefabPath || m_iSkillFlyType != ep.mSkillFlyType || m_iMaxFlyDistance != ep.mMaxFlyDistance || mCfgHitEffectStayTime != ep.mHitEffectStayTime || m_uEffectOnGroundPrefabPath != ep.mEffectOnGroundPrefabPath || m_bFollowUp != ep.mFollowUp
                    || m_iEmitCount != ep.mEmitCount || mHitAudio != ep.mHitAudioPath || mHitAudioDelay != ep.mHitAudioDelay || mGroundAudio != ep.mGroundAudioPath || mGroundAudioDelay != ep.mGroundAudioDelay || mCfgFlyEndStayTime != ep.mFlyEndStayTime || m_bStartFromTargetHead != ep.mStartFromTargetHead || m_fHeadHeight != ep.mHeadHeight || m_bFlyHorizen != ep.mFlyHorizen
                    || m_bFlyFromTwoSide != ep.mFlyFromTwoSide || m_fFlyStartAccerlation != ep.mFlyStartAccerlation)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// String paths go through GetEffectiveStringParameter, unlike MapStringToMembers, which
        /// stores the raw strings.
        /// </summary>
        public override bool ParseParameterData(AnimEventParam ep)
        {
            if (!base.ParseParameterData(ep))
            {
                return false;
            }
            m_fSpeed = ep.mSpeed;
            string temp = ep.mEffectOnHitPrefabPath;
            m_uEffectOnHitPrefabPath = GetEffectiveStringParameter(temp);
            m_iSkillFlyType = ep.mSkillFlyType;
            m_iMaxFlyDistance = ep.mMaxFlyDistance;
            mCfgHitEffectStayTime = ep.mHitEffectStayTime;
            temp = ep.mEffectOnGroundPrefabPath;
            m_uEffectOnGroundPrefabPath = GetEffectiveStringParameter(temp);
            m_bFollowUp = ep.mFollowUp;
            m_iEmitCount = ep.mEmitCount;
            temp = ep.mHitAudioPath;
            mHitAudio = GetEffectiveStringParameter(temp);
            mHitAudioDelay = ep.mHitAudioDelay;
            temp = ep.mGroundAudioPath;
            mGroundAudio = GetEffectiveStringParameter(temp);
            mGroundAudioDelay = ep.mGroundAudioDelay;

            // A stay time of zero would end the HIT status on its first frame, because the span
            // already exceeds it, so the default lifetime is used instead.
            if (0 >= mCfgHitEffectStayTime)
            {
                mCfgHitEffectStayTime = DEFAULT_DESTROY_TIME;
            }
            mCfgFlyEndStayTime = ep.mFlyEndStayTime;
            m_bStartFromTargetHead = ep.mStartFromTargetHead;
            m_fHeadHeight = ep.mHeadHeight;
            m_bFlyFromTwoSide = ep.mFlyFromTwoSide;
            m_bFlyHorizen = ep.mFlyHorizen;
            m_fFlyStartAccerlation = ep.mFlyStartAccerlation;

            return true;
        }

        /// <summary>
        /// Writes the current settings back; a hit stay time that was replaced by the default is
        /// exported as the default.
        /// </summary>
        public override void ExportToEventParam(AnimEventParam ep)
        {
            base.ExportToEventParam(ep);

            ep.mSpeed = m_fSpeed;
            ep.mEffectOnHitPrefabPath = m_uEffectOnHitPrefabPath;
            ep.mSkillFlyType = m_iSkillFlyType;
            ep.mMaxFlyDistance = m_iMaxFlyDistance;
            ep.mHitEffectStayTime = mCfgHitEffectStayTime;
            ep.mEffectOnGroundPrefabPath = m_uEffectOnGroundPrefabPath;
            ep.mFollowUp = m_bFollowUp;
            ep.mEmitCount = m_iEmitCount;
            ep.mHitAudioPath = mHitAudio;
            ep.mHitAudioDelay = mHitAudioDelay;
            ep.mGroundAudioPath = mGroundAudio;
            ep.mGroundAudioDelay = mGroundAudioDelay;
            ep.mFlyEndStayTime = mCfgFlyEndStayTime;
            ep.mStartFromTargetHead = m_bStartFromTargetHead;
            ep.mHeadHeight = m_fHeadHeight;
            ep.mFlyStartAccerlation = m_fFlyStartAccerlation;
            ep.mFlyHorizen = m_bFlyHorizen;
            ep.mFlyFromTwoSide = m_bFlyFromTwoSide;
        }

        /// <summary>
        /// Reads the same settings from key-value pairs and applies the same default to the hit
        /// stay time.
        /// </summary>
        public override void MapStringToMembers(Dictionary<string, string> map)
        {
            base.MapStringToMembers(map);

            m_fSpeed = AnimationEventHandler.GetFloat(map, "speed");

            m_uEffectOnHitPrefabPath = AnimationEventHandler.GetString(map, "hit");

            m_iSkillFlyType = AnimationEventHandler.GetInt(map, "fly");

            m_iMaxFlyDistance = AnimationEventHandler.GetInt(map, "maxDis");

            mCfgHitEffectStayTime = AnimationEventHandler.GetFloat(map, "hitStay");

            m_uEffectOnGroundPrefabPath = AnimationEventHandler.GetString(map, "groundHit");

            m_bFollowUp = AnimationEventHandler.GetBool(map, "bFollow");

            m_iEmitCount = AnimationEventHandler.GetInt(map, "emitCount");

            mHitAudio = AnimationEventHandler.GetString(map, "hitAudio");
            mGroundAudio = AnimationEventHandler.GetString(map, "gndAudio");
            mHitAudioDelay = AnimationEventHandler.GetFloat(map, "hitAudioDelay");
            mGroundAudioDelay = AnimationEventHandler.GetFloat(map, "gndAudioDelay");
            mCfgFlyEndStayTime = AnimationEventHandler.GetFloat(map, "flyEndStay");

            if (0 >= mCfgHitEffectStayTime)
            {
                mCfgHitEffectStayTime = DEFAULT_DESTROY_TIME;
            }
            m_bStartFromTargetHead = AnimationEventHandler.GetBool(map, "birthAtTargetHead");
            m_fHeadHeight = AnimationEventHandler.GetFloat(map, "headHeight");
            m_bFlyFromTwoSide = AnimationEventHandler.GetBool(map, "flyTwoside");
            m_bFlyHorizen = AnimationEventHandler.GetBool(map, "flyHorizen");

            m_fFlyStartAccerlation =AnimationEventHandler.GetFloat(map, "startAccer");
        }

        /// <summary>
        /// Tries the actor lookup first and the faded client object second.
        /// </summary>
        private GameObject GetTarget(ulong targetId)
        {
            GameObject obj = Util.GetActorGameObject(targetId);
            if (obj != null)
                return obj;
            return ClientIDManager.GetFadeClientObject(targetId); 
        }

        /// <summary>
        /// Uses the reverse priority of GetTarget: a faded client object wins over the position
        /// looked up by id.
        /// </summary>
        private Vector3 GetTargetPos(ulong targetId)
        {
            GameObject obj = ClientIDManager.GetFadeClientObject(targetId);
            if (obj != null)
                return obj.transform.position;

            return Util.GetTargetPosById(targetId);
        }

        /// <summary>
        /// The destination is refreshed only when a target is set and is not the caster. Otherwise
        /// m_vTargetPos keeps its earlier value, which OnRecycle resets to zero.
        /// </summary>
        public override void CreateEffectInstance()
        {
            if (mTargetID != 0 && mTargetID != mCasterID)
            {
                m_vTargetPos = GetTargetPos(mTargetID);
            }
            CreateAttackPrefab();
        }

        /// <summary>
        /// Unknown fly types fall back to the plain SkillFlyCalculater, and only the curve receives
        /// the side, direction and acceleration settings. The host is set before base.Prepare runs.
        /// </summary>
        public override void Prepare()
        {
            SkillFlyCalculater calculater = null;
            switch ((SkillFlyType)(m_iSkillFlyType))
            {
                case SkillFlyType.SFT_NONE:
                    calculater = new NoneFlyCalculater();
                    break;
                case SkillFlyType.SFT_LINE:
                    calculater = new LinearFlyCalculater();
                    break;
                case SkillFlyType.SFT_PARABOLA:
                    calculater = new ParaFlyCalculater();
                    break;
                case SkillFlyType.SFT_CURVE:
                    calculater = new CurveFlyCalculater(m_bFlyFromTwoSide, m_bFlyHorizen, m_fFlyStartAccerlation);
                    break;
                case SkillFlyType.SFT_MISSILE:
                    calculater = new MissileFlyCalculater();
                    break;
                default:
                    calculater = new SkillFlyCalculater();
                    break;
            }
            m_pSkillFlyCalculater = calculater;
            calculater.SetHost(this);
            base.Prepare();
        }

        /// <summary>
        /// Ends every projectile at once with the same release rule that Update applies when a
        /// flight ends, but triggers no hits.
        /// </summary>
        public void StopAllGfx()
        {
            for (int i = m_ListParams.Count - 1; i >= 0; --i)
            {
                UpdateParameter param = m_ListParams[i];
                if (param != null)
                {
                    if (param.m_uGameObject)
                    {
                        // A positive fly-end stay hands the object to the countdown list;
                        // otherwise it goes straight back to the pool.
                        if (mCfgFlyEndStayTime > 0)
                        {
                            AddGameObjItem(param.m_strResName, param.m_uGameObject, mCfgFlyEndStayTime);
                        }
                        else
                        {
                            Bean<ResourceMan>.Instance.RecycleObject(param.m_strResName, param.m_uGameObject, true);
                        }
                        // Clearing the reference stops later Dispose or OnRecycle passes from
                        // recycling the same object again.
                        param.m_uGameObject = null;
                    }
                    m_ListParams.Remove(param);
                }
            }
        }

        /// <summary>
        /// Lingering effects are ticked before the status checks, so they keep counting down and
        /// following their targets even in END. Next the HIT timer advances, and last each
        /// projectile is stepped through the calculator.
        /// </summary>
        public override void Update()
        {
            base.Update();
            Transform gobjTransform = null;
            Transform attachTransform = null;
            for (int i = mGameObjItems.Count - 1; i >= 0; --i)
            {
                if (null != mGameObjItems[i])
                {
                    if (mGameObjItems[i].mainGameObj)
                    {
                        // For example, an item added with 2 seconds is recycled on the first frame
                        // its count reaches zero or below.
                        mGameObjItems[i].countDown -= Time.deltaTime;
                        if (mGameObjItems[i].countDown <= 0)
                        {
                            Bean<ResourceMan>.Instance.RecycleObject(mGameObjItems[i].resName, mGameObjItems[i].mainGameObj, true);
                            mGameObjItems.RemoveAt(i);
                        }
                        else
                        {
                            // Attached items are snapped each frame to the attach object's
                            // position plus attachHeight and to its rotation.
                            if (mGameObjItems[i].attachTarget)
                            {
                                gobjTransform = mGameObjItems[i].mainGameObj.transform;
                                attachTransform = mGameObjItems[i].attachTarget.transform;
                                Vector3 GOPos =  attachTransform.position;
                                GOPos.y += mGameObjItems[i].attachHeight;
                                gobjTransform.position = GOPos;
                                gobjTransform.rotation = attachTransform.rotation;
                            }
                        }
                    }
                }
            }

            if (mEffectStatus == EffectStatus.ESTATUS_END)
            {
                return;
            }
            else if (mEffectStatus == EffectStatus.ESTATUS_HIT)
            {
                // While in HIT, damage queued late is flushed every frame. Once the span passes
                // the stay time the status ends and projectiles are no longer stepped.
                mHitSpan += Time.deltaTime;
                FlushDamageInfo();
                if (mHitSpan > mCfgHitEffectStayTime)
                {
                    mEffectStatus = EffectStatus.ESTATUS_END;
                    return;
                }
            }

            // Iterating backwards means removing the current entry does not skip the next one.
            for (int i = m_ListParams.Count - 1; i >= 0; --i)
            {
                UpdateParameter param = m_ListParams[i];
                if (param == null)
                {
                    m_ListParams.Remove(param);
                    continue;
                }

                bool ret = true;
                // Without a calculator ret stays true, and an entry leaves the list only if its
                // flags are already set.
                if (m_pSkillFlyCalculater != null)
                {
                    ret = m_pSkillFlyCalculater.Update(param);
                }
                // A false return counts as both a hit and an end, so the projectile is hit and
                // released in the same frame.
                if (!ret || param.m_bReachTarget)
                {
                    OnHit(param);
                }
                if (!ret || param.m_bEnd)
                {
                    if (param.m_uGameObject)
                    {
                        if (mCfgFlyEndStayTime > 0)
                        {
                            AddGameObjItem(param.m_strResName, param.m_uGameObject, mCfgFlyEndStayTime);
                        }
                        else
                        {
                            Bean<ResourceMan>.Instance.RecycleObject(param.m_strResName, param.m_uGameObject, true);
                        }
                        param.m_uGameObject = null;
                    }
                    m_ListParams.Remove(param);
                }
            }
            // An empty list ends the effect only from START. In HIT the stay timer decides, and in
            // NONE the emit coroutine may still be loading.
            if (0 == m_ListParams.Count)
            {
                if (mEffectStatus == EffectStatus.ESTATUS_START)
                    mEffectStatus = EffectStatus.ESTATUS_END;
            }
        }

        /// <summary>
        /// Queues an object for timed recycling. An attached item is snapped to its anchor right
        /// away, so it does not show at its old spot for a frame.
        /// </summary>
        private void AddGameObjItem(string resName
            , GameObject target
            , float countDown
            , GameObject attach = null
            , float attachHeight = 0)
        {
            if (!target)
            {
                return;
            }

            GFXGameObjItem item = new GFXGameObjItem();
            item.mainGameObj = target;
			item.resName = resName;
            item.countDown = countDown;
            item.attachTarget = attach;
            item.attachHeight = attachHeight;
            mGameObjItems.Add(item);

            if (target && attach)
            {
                Vector3 pos = attach.transform.position;
                pos.y += attachHeight;
                target.transform.position = pos;
                target.transform.rotation = attach.transform.rotation;
            }
        }

        /// <summary>
        /// With no animation behaviour the effect ends at once and nothing is emitted; otherwise
        /// the emit coroutine runs under mBreaker. The launch sound comes from the host object and,
        /// with m_AudioOnlyHost, plays only when the host player is the caster.
        /// </summary>
        private void CreateAttackPrefab()
        {
            EvteVex.Unity.PlaySound ps = m_hostGameObject.GetComponentInChildren<EvteVex.Unity.PlaySound>(true);
            if (AnimBehav == null)
            {
                mEffectStatus = EffectStatus.ESTATUS_END;
            }
            else
            {
                LoadingCoroutine.PushCoroutine(CreateAttackPrefabRoutine(), mBreaker);
            }


            if (ps != null)
            {
                if (m_AudioOnlyHost)
                {
                    HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
                    if (host != null && host.CID == mCasterID)
                        ps.Play(mEffectAudioPath, mEffectAudioDelay);
                }
                else
                {
                    ps.Play(mEffectAudioPath, mEffectAudioDelay);
                }

            }
            
        }

        /// <summary>
        /// Places the object m_fHeadHeight units above the target with no rotation and the
        /// configured scale; if no target is found the transform stays as loaded.
        /// </summary>
        private void IntializeEffectInstanceAtTargetHead(GameObject GO)
        {
            if (GO == null)
                return;

            GameObject targetObject = GetTarget(mTargetID);
            if (targetObject != null)
            {
                var SFXTransform = GO.transform;
                Vector3 inPosition = targetObject.transform.position + new Vector3(0, m_fHeadHeight, 0);
                SFXTransform.position = inPosition;
                SFXTransform.rotation = Quaternion.identity;
                SFXTransform.localScale = m_vScale;
            }
        }

        /// <summary>
        /// Emission stops early if the target disappears. If it is gone before the first emit,
        /// nothing is queued, the status still becomes START, and the next Update ends it because
        /// the list is empty.
        /// </summary>
        private IEnumerator CreateAttackPrefabRoutine()
        {
            for (int idx = 0; idx < m_iEmitCount; ++idx)
            {
                GameObject targetObject = GetTarget(mTargetID);
                if (!targetObject)
                {
                    break;
                }
                GameObject effectGameObj = null;
                // Each load is awaited before the next starts, so emits happen one after another.
                yield return Bean<GFXEffectManager>.Instance.LoadEffectAsync(m_uEffectPrefabPath, CasterID, m_hostGameObject.layer, (obj, st) =>
                {
                    effectGameObj = obj;
                });
                if (effectGameObj)
                {
                    if (m_bStartFromTargetHead)
                        IntializeEffectInstanceAtTargetHead(effectGameObj);
                    else
                        IntializeEffectInstance(effectGameObj);

                    if (effectGameObj.activeSelf)
                        effectGameObj.SetActive(false);

                    CameraShakeController controller = effectGameObj.GetComponent<CameraShakeController>();
                    if (controller != null)
                    {
                        var host = Singleton<Game>.Instance.GetHostPlayer();
                        // && binds tighter than ||, so the shake runs when the host player is the
                        // caster or when the controller forces it.
                        if (null != host && host.CID == CasterID || controller.mForce)
                        {
                            Bean<CameraShakeHandler>.Instance.Shake(
                                controller.mDelayShakeTime
                                , controller.mAmplitude
                                , controller.mDecay
                                , controller.mRot
                                , controller.mRotScale
                                , controller.mType
                                , controller.mRandom
                                , controller.mInterval);
                        }
                    }
                }

                // The entry is queued even when loading returned nothing; m_iIdx is the emit index
                // that the curve calculator uses as its state key.
                UpdateParameter param = new UpdateParameter();
                param.m_uGameObject = effectGameObj;
                param.m_strResName = m_uEffectPrefabPath;
                param.mLiveTime = mCfgDestroyTime;
                param.m_vDes = m_vTargetPos;
                param.m_uTargetObject = targetObject;
                param.m_bFirstFrame = true;
                param.m_iTarget = mTargetID;
                param.m_iIdx = idx;
                param.m_bReachTarget = false;
                param.m_bOnHit = false;
                param.m_bEnd = false;
                m_ListParams.Add(param);

                if (1 < m_iEmitCount)
                {
                    yield return new WaitForSeconds(0.1f); //waiting...
                }
            }
            // Only NONE moves to START, so a HIT reached by an earlier projectile during emission
            // is kept.
            if (mEffectStatus == EffectStatus.ESTATUS_NONE)
                mEffectStatus = EffectStatus.ESTATUS_START;
        }

        public void AddTargetData(TARGET_DATA target)
        {
            if (null != mTargetInfo)
            {
                mTargetInfo.Add(target);
            }
        }

        public List<TARGET_DATA> GetTargetData()
        {
            return mTargetInfo;
        }

        public void ClearTargetData()
        {
            if (null != mTargetInfo)
            {
                mTargetInfo.Clear();
            }
        }

        /// <summary>
        /// The queue is copied and cleared before showing, so each entry is shown once and anything
        /// queued during the calls waits for the next flush. The attack is marked finished only
        /// when something was flushed and the behaviour matches this caster and attack stamp.
        /// </summary>
        public void FlushDamageInfo()
        {
            if (null != mTargetInfo && mTargetInfo.Count > 0)
            {
                List<TARGET_DATA> targetInfos = new List<TARGET_DATA>();
                targetInfos.AddRange(mTargetInfo);
                mTargetInfo.Clear();

                for (int i = 0; i < targetInfos.Count; ++i)
                {
                    TARGET_DATA target = targetInfos[i];
                    Bean<GFXEffectManager>.Instance.SkillEffectShowDamageInfo(mCasterID
                        , target.idTarget
                        , target.modifier
                        , target.damage
                        , target.reboundDamage
                        , target.absorbDamage);
                }

                if (AnimBehav && AnimBehav.CasterID == mCasterID && AnimBehav.AttackStamp == mAttackStamp)
                    AnimBehav.AttStatus = ATT_STATUS.FINISHED;                
            }
        }

        /// <summary>
        /// Plays hit and ground audio on the target, enters HIT when either hit prefab path is set,
        /// and loads the hit effect on the target. The ground effect loads only when isAddGround is
        /// true, but the ground audio plays either way.
        /// </summary>
        protected void ShowHitGfx(ulong idTarget, bool isAddGround = true)
        {
            GameObject targetObject = GetTarget(idTarget);
            if (!targetObject)
            {
                return;
            }

            PlaySound ps = targetObject.GetComponentInChildren<PlaySound>(true);
            // Without an animation behaviour there is no audio, no effect and no status change.
            if (null == AnimBehav)
                return;

            if (ps != null)
            {
                if (m_AudioOnlyHost)
                {
                    HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
                    if (host != null && host.CID == mCasterID)
                    {
                        ps.Play(mHitAudio, mHitAudioDelay);
                        ps.Play(mGroundAudio, mGroundAudioDelay);
                    }
                }
                else
                {
                    ps.Play(mHitAudio, mHitAudioDelay);
                    ps.Play(mGroundAudio, mGroundAudioDelay);
                }
            }

            if (!string.IsNullOrEmpty(m_uEffectOnHitPrefabPath) || !string.IsNullOrEmpty(m_uEffectOnGroundPrefabPath))
                mEffectStatus = EffectStatus.ESTATUS_HIT; 


            Bean<GFXEffectManager>.Instance.LoadEffect(m_uEffectOnHitPrefabPath, CasterID, m_hostGameObject.layer,
                (hitPrefab, bSuccess) =>
                {
                    if (hitPrefab != null)
                    {
                        // The target is looked up again because it may have gone while the effect
                        // loaded; if it has, the effect is recycled.
                        targetObject = GetTarget(idTarget);
                        if (targetObject != null)
                        {
                            if (!hitPrefab.activeSelf)
                            {
                                hitPrefab.SetActive(true);
                            }
                            // An "HH_hit" child is the preferred anchor; otherwise the target
                            // itself is used, raised by half its height.
                            GameObject attachTarget = Util.FindChild(targetObject, "HH_hit");
                            float attachHeight = 0;
                            if (!attachTarget)
                            {
                                attachTarget = targetObject;
                                attachHeight = GUIHudHelper.GetGameObjectHeight(targetObject) / 2;
                            }

                            AddGameObjItem(m_uEffectOnHitPrefabPath, hitPrefab, mCfgHitEffectStayTime, attachTarget, attachHeight);

                            hitPrefab.transform.localScale = Vector3.one;

                            CameraShakeController controller = hitPrefab.GetComponent<CameraShakeController>();
                            if (controller != null)
                            {
                                var host = Singleton<Game>.Instance.GetHostPlayer();
                                if (null != host && host.CID == CasterID || controller.mForce)
                                {
                                    Bean<CameraShakeHandler>.Instance.Shake(
                                        controller.mDelayShakeTime
                                        , controller.mAmplitude
                                        , controller.mDecay
                                        , controller.mRot
                                        , controller.mRotScale
                                        , controller.mType
                                        , controller.mRandom
                                        , controller.mInterval);
                                }
                            }
                        }
                        else
                        {
                            Bean<ResourceMan>.Instance.RecycleObject(m_uEffectOnHitPrefabPath, hitPrefab, true);
                        }
                    }
                }
                , mBreaker);

            if (!isAddGround)
            {
                return;
            }

            Bean<GFXEffectManager>.Instance.LoadEffect(m_uEffectOnGroundPrefabPath, CasterID, m_hostGameObject.layer,
                (groundHitPrefab, bSuccess) =>
                {
                    if (groundHitPrefab != null)
                    {
                        targetObject = GetTarget(idTarget);
                        if (targetObject != null)
                        {
                            if (!groundHitPrefab.activeSelf)
                            {
                                groundHitPrefab.SetActive(true);
                            }
                            Vector3 okPos, okNormal;
                            // The ground effect sits on the ground under the target and is queued
                            // without an anchor, so it stays put while the target moves.
                            Util.GetGroundPosNormal(targetObject.transform.position, out okPos, out okNormal, false);
                            Transform traneform = groundHitPrefab.transform;
                            traneform.localPosition = okPos;
                            traneform.localScale = Vector3.one;
                            traneform.rotation = Quaternion.identity;

                            CameraShakeController controller = groundHitPrefab.GetComponent<CameraShakeController>();
                            if (controller != null)
                            {
                                var host = Singleton<Game>.Instance.GetHostPlayer();
                                if (null != host && host.CID == CasterID || controller.mForce)
                                {
                                    Bean<CameraShakeHandler>.Instance.Shake(
                                        controller.mDelayShakeTime
                                        , controller.mAmplitude
                                        , controller.mDecay
                                        , controller.mRot
                                        , controller.mRotScale
                                        , controller.mType
                                        , controller.mRandom
                                        , controller.mInterval);
                                }                                
                            }

                            AddGameObjItem(m_uEffectOnGroundPrefabPath, groundHitPrefab, mCfgHitEffectStayTime);
                        }
                        else
                        {
                            Bean<ResourceMan>.Instance.RecycleObject(m_uEffectOnGroundPrefabPath, groundHitPrefab, true);
                        }
                    }
                }
                , mBreaker);
        }

        /// <summary>
        /// Hit effects run once per projectile, guarded by m_bOnHit. They come before the flush
        /// because FlushDamageInfo clears the list that ShowHitGfxOnAllTarget reads. Damage is
        /// flushed on every call.
        /// </summary>
        public void OnHit(UpdateParameter param)
        {
            if (param == null)
            {
                return;
            }

            if (!param.m_bOnHit)
            {
                param.m_bOnHit = true;
                ShowHitGfx(param.m_iTarget, true);
                ShowHitGfxOnAllTarget();
            }

            FlushDamageInfo();
        }

        /// <summary>
        /// Shows hit effects without ground effects on each queued target whose modifier lacks the
        /// missed bit, so the ground effect stays with the primary target.
        /// </summary>
        protected void ShowHitGfxOnAllTarget()
        {
            if (null == mTargetInfo)
            {
                return;
            }

            for (int i = 0; i < mTargetInfo.Count; ++i)
            {
                TARGET_DATA target = mTargetInfo[i];
                if ((target.modifier & (uint)CombatDamageModifier.CDM_BIT_MISSED) != 0)
                {
                    continue;
                }
                ShowHitGfxOnTarget(target.idTarget);
            }
        }

        protected void ShowHitGfxOnTarget(ulong idTarget)
        {
            ShowHitGfx(idTarget, false);
        }

        public override bool IsFinished()
        {
            if (EffectStatus.ESTATUS_END == mEffectStatus)
            {
                return true;
            }
            return false;
        }

        public bool IsFollow()
        {
            return m_bFollowUp;
        }

        /// <summary>
        /// Returns all live objects to the pool and resets the skill settings to their field
        /// initializer values, so a reused instance starts like a new one. The calculator is
        /// dropped and has to be picked again by Prepare.
        /// </summary>
        public override void OnRecycle()
        {
            base.OnRecycle();
            for (int defaultParams = 0; defaultParams < m_ListParams.Count; defaultParams++)
            {
                if (null != m_ListParams[defaultParams] && m_ListParams[defaultParams].m_uGameObject)
                    Bean<ResourceMan>.Instance.RecycleObject(m_ListParams[defaultParams].m_strResName, m_ListParams[defaultParams].m_uGameObject, true);
            }

            for (int defaultParams = mGameObjItems.Count - 1; defaultParams >= 0; defaultParams--)
            {
                if (mGameObjItems[defaultParams] != null && mGameObjItems[defaultParams].mainGameObj)
                    Bean<ResourceMan>.Instance.RecycleObject(mGameObjItems[defaultParams].resName, mGameObjItems[defaultParams].mainGameObj, true);
            }


            m_uEffectOnHitPrefabPath = null;
            m_uEffectOnGroundPrefabPath = null;
            mGameObjItems.Clear();
            m_ListParams.Clear();
            mCfgHitEffectStayTime = 0f;
            mHitAudio = null;
            mGroundAudio = null;
            mHitAudioDelay = 0;
            mGroundAudioDelay = 0;
            m_iSkillFlyType = 0;
            m_iMaxFlyDistance = 100;
            mCfgFlyEndStayTime = -1;
            m_bFollowUp = true;
            m_iEmitCount = 1;
            m_fSpeed = 5;
            mTargetID = 0;
            mAttackStamp = 0;
            m_bStartFromTargetHead = false;
            m_fHeadHeight = 10;
            m_bFlyFromTwoSide = true;
            m_bFlyHorizen = true;
            m_fFlyStartAccerlation = 120;

            if (null != mTargetInfo)
            {
                mTargetInfo.Clear();
            }

            m_pSkillFlyCalculater = null;
            m_vTargetPos = Vector3.zero;
            mEffectStatus = EffectStatus.ESTATUS_NONE;
            mHitSpan = 0;
        }        
    }

}
