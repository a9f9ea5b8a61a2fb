/*
 * Builds and runs the client-side view of one server-controlled non-player actor. Init reads a
 * monster config record and a network show-info packet, then creates a root GameObject with
 * movement, selection, material, scale, ghost, death and shadow components. It also creates a work
 * manager and a Character, and starts a model load whose callback finishes setup. After that,
 * Update and LateUpdate are pumped every frame, and server messages (moves, casts, damage, kills,
 * forbids) either change the state bitmasks or ask the NPCWorkManager to move to a new work. Two
 * bitmasks drive most properties: mState holds AO_STATE flags and mForbidMask holds forbid flags.
 * Dispose tears everything down, destroying some objects and handing others back to ResourceMan
 * pools.
 */
namespace EvteVex
{
    using EvteVex.Unity;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    public class NPC : IDisposable
    {
        /// <summary>
        /// Copied from the config's click_fly_pram2 in Init and exposed read-only through FlyParam;
        /// nothing else in this class reads it.
        /// </summary>
        protected float mFlyParam;
        protected int mLevel;
        protected static bool mForceAllHide = false; // mForceAllHide 是个全局开关 mForceHide 只针对单个Npc对象有效
        /// <summary>
        /// Read only through ForceHide, which ORs it with the static flag, so clearing this field
        /// alone does not show the NPC while ForceAllHide is set.
        /// </summary>
        protected bool mForceHide;
        /// <summary>
        /// Bitmask of NPC_FORBID_FLAG bits. Notify messages OR bits in and dispel messages clear
        /// them with AND-NOT. IsForbidMove, IsRooting and the related properties test individual
        /// bits of it.
        /// </summary>
        protected int mForbidMask;
        /// <summary>
        /// Skill id taken from the config's default_skills; a value of 0 makes
        /// OnMsg_Object_Normal_Attack return without doing anything.
        /// </summary>
        protected int mIDNormalAttack;
        protected bool mIsCanCaptured;
        /// <summary>
        /// True when DataContainer holds a CatchMonster record for this config id; GetCaptureFar
        /// only shortens the distance when this is set.
        /// </summary>
        protected bool mIsCaptured;
        protected bool mIsDestoryHpg;
        protected bool mIsFighting;
        /// <summary>
        /// Recomputed from the distance to the host on every Update, so writes through IsHideModel
        /// only last until the next frame.
        /// </summary>
        protected bool mIsHideModel;
        /// <summary>
        /// Mirrors the AO_STATE_SNEAK bit through OnNpcSneakStateChange and is one of the three
        /// inputs to IsModelHide.
        /// </summary>
        protected bool mIsSneakHide;
        protected bool mIsWeaponReady;
        /// <summary>
        /// Together with mKilledSkill, recorded by Killed so that a later Damaged call carrying the
        /// killed flag can pass them to the dead work.
        /// </summary>
        protected int mKilledSection;
        protected int mKilledSkill;
        /// <summary>
        /// Created in Init. Many message handlers call it without a null check, so they rely on
        /// Init having got this far.
        /// </summary>
        protected NPCWorkManager mWorkMan;
        /// <summary>
        /// Locale keys resolved through Locale.GetBaseString. Damaged indexes this table with the
        /// fixed values 2 and 4 and with MathUtil.LogInt results, so every index must fall in 0..5
        /// or the array access throws.
        /// </summary>
        private static string[] DAMAGE_TYPE_STRING = new string[] { "SKILL_DAMAGE_TYPE_1", "SKILL_DAMAGE_TYPE_2", "SKILL_DAMAGE_TYPE_3", "SKILL_DAMAGE_TYPE_4", "SKILL_DAMAGE_TYPE_5", "SKILL_DAMAGE_TYPE_8" };
        protected ChangeMatEffect mMatEffect;
        protected CharacterMotorController mMotor;
        protected string mName;
        /// <summary>
        /// Config record looked up by template id in Init. Most accessors fall back to permissive
        /// defaults when it is null.
        /// </summary>
        protected sys_monster mNPCCfg;
        protected NPC_TYPE mNPCType;
        protected PlayerShadowRender mShadowRender;
        public UnityEngine.CapsuleCollider mSelectionCollider;
        /// <summary>
        /// Floating combat texts attached to this NPC. Update pumps them and drops finished ones;
        /// Dispose hands any that remain back to the pool.
        /// </summary>
        protected List<GUIHudObject> m_HudObjects = new List<GUIHudObject>();
        public UnityEngine.CharacterController mController;
        protected Character mCharacter;
        /// <summary>
        /// Distance from the host player to mServerPos, not to the current transform position, so
        /// it reflects the last server position even while a move is still being interpolated.
        /// </summary>
        protected float mDistToHost;
        protected GhostEffectRenderer mGhostEffectRenderer;
        protected NpcDeathRenderer mDeathEffectRender;
        protected ulong mHP;
        protected ulong mID;
        protected ScalarEffect mScalarRender;
        /// <summary>
        /// Last position reported by the server. MoveTo, the forbid messages and
        /// OnMsg_Object_CastPosSkill overwrite it; distance and model-hide checks measure from it.
        /// </summary>
        protected Vector3 mServerPos = Vector3.zero;
        protected int mTID;
        protected float mTouchRadius;
        protected ulong mMaxHP;
        protected ulong mMP;
        protected ulong mMaxMP;
        protected ulong mExp;
        protected ulong mState;
        /// <summary>
        /// TimeMan timer id for leaving fight stance; 0 means no timer is running.
        /// </summary>
        protected ulong mWeaponReadyTimer;
        protected int mProfession;
        protected int mRetention_time;
        /// <summary>
        /// Holds at most one ground warning shape; TryTriggerAttackWarning disposes the previous
        /// shape before storing a new one.
        /// </summary>
        protected WarningRenderBase mWarningRender;
        protected GameObject mRootGameObject;
        /// <summary>
        /// Cached transform of mRootGameObject, read through the mRootTran property and cleared
        /// together with the root in Dispose.
        /// </summary>
        protected UnityEngine.Transform _mRootTran;
        /// <summary>
        /// 64-bit mask where bit i stands for EffectGfxCfg id i + 1; SetBuffGfxState diffs new
        /// masks against it bit by bit.
        /// </summary>
        protected ulong mBuffGfxState;
        protected PlayerHeadPanel mHeaderPanel;
        /// <summary>
        /// TimeMan id for the timer that closes the speech bubble; 0 means no bubble timer is
        /// pending.
        /// </summary>
        protected ulong mSpeachTimer;

        /// <summary>
        /// Camp bitmasks. CheckIsMyCampe ANDs the enemy mask with the host's camp, and GetNameColor
        /// tests single camp bits of mCamp.
        /// </summary>
        protected ulong mCamp;
        protected ulong mEnemyCamp;
        protected int mCountry;
        protected HeadPanelGuide mHeaderPanelGuide;
        protected string mTalkSoundName;
        protected string mAppellationName;
        protected bool mIsBoss;
        protected string mModelName;
        /// <summary>
        /// Shared builder for floating-text strings. Each use sets Length to 0 first so that text
        /// from an earlier hit does not leak into the next one.
        /// </summary>
        private StringBuilder sb = new StringBuilder();
        protected int mCastingSkillID;



        /// <summary>
        /// Runs the teardown in a fixed order. Buff effects are cleared while the character and
        /// effect components still exist. Components are then destroyed, the character and HUD
        /// objects go back to their pools, the root is scheduled for delayed destruction, and the
        /// timer and cull registration are removed.
        /// </summary>
        public virtual void Dispose()
        {
            // Uses Unity's bool conversion, so a component that is already destroyed but still
            // referenced counts as false and is skipped.
            if (mShadowRender)
            {
                UnityEngine.Object.Destroy(mShadowRender);
                mShadowRender = null;
            }

            // Must come before the effect components and the character are released: clearing the
            // mask sends removal calls through ProcessBuf and _RemoveBindGfx, which need
            // mScalarRender, mGhostEffectRenderer, mMatEffect and mCharacter to still be set.
            SetBuffGfxState(0);

            // ScalarRender
            if (mScalarRender != null)
            {
                // Calls the component's own Destroy first so it can undo its effect, then removes
                // the component object itself.
                mScalarRender.Destroy();
                UnityEngine.Object.Destroy(mScalarRender);
                mScalarRender = null;
            }

            // MatEffect
            if (mMatEffect != null)
            {
                mMatEffect.Destroy();
                UnityEngine.Object.Destroy(mMatEffect);
                mMatEffect = null;
            }

            // GhostEffect
            if (mGhostEffectRenderer != null)
            {
                UnityEngine.Object.Destroy(mGhostEffectRenderer);
                mGhostEffectRenderer = null;
            }

            if (mDeathEffectRender != null)
            {
                mDeathEffectRender.Destroy();
                UnityEngine.Object.Destroy(mDeathEffectRender);
                mDeathEffectRender = null;
            }

            // Character Class
            if (mCharacter != null)
            {
                // The character goes back to a pool under the key "Character_Class" rather than
                // being destroyed, so the field is nulled to keep later calls away from a pooled
                // instance.
                Bean<ResourceMan>.Instance.RecycleDisposable("Character_Class", mCharacter);
                mCharacter = null;
            }

            if (mSelectionCollider != null)
            {
                Bean<ResourceMan>.Instance.DelayDestroy(mSelectionCollider.gameObject);
                mSelectionCollider = null;
            }

            // Root Object 把最外面这个Object Destroy掉自然就把挂在上面的Component都Destroy掉了
            if (mRootGameObject)
            {
                // _mRootTran is cleared along with the root so the mRootTran property cannot hand
                // out the transform of an object scheduled for destruction.
                Bean<ResourceMan>.Instance.DelayDestroy(mRootGameObject);
                mRootGameObject = null;
                _mRootTran = null;
            }

            // Each HUD object is recycled under its own TYPE_NAME key; the list is emptied
            // afterwards so Update does not touch recycled objects.
            for (int i = 0; i < m_HudObjects.Count; ++i)
            {
                GUIHudObject obj = m_HudObjects[i];
                Bean<ResourceMan>.Instance.RecycleDisposable(obj.TYPE_NAME, obj);
            }

            m_HudObjects.Clear();

            if (mWarningRender != null)
            {
                mWarningRender.Dispose();
                mWarningRender = null;
            }

            if (mHeaderPanel != null)
            {
                // The head panel goes back to the "pate_top" pool, while the guide panel below
                // uses the prefab name it reports.
                Bean<ResourceMan>.Instance.RecycleObject("pate_top", mHeaderPanel.gameObject);
                mHeaderPanel = null;
            }

            if (mHeaderPanelGuide != null)
            {
                Bean<ResourceMan>.Instance.RecycleObject(mHeaderPanelGuide.GetPrefabName(), mHeaderPanelGuide.gameObject);
                mHeaderPanelGuide = null;
            }

            // Removing the timer stops CloseHudSpeach from running against a disposed NPC.
            if (mSpeachTimer > 0)
            {
                TimeMan.RemoveTimer(mSpeachTimer);
                mSpeachTimer = 0;
            }

            // Only non-boss NPCs are registered with CullManager in Init, so this check must match
            // the one used there.
            if (!IsBoss)
            {
                CullManager.Instance.RemoveBound(NpcID);
            }
        }

        /// <summary>
        /// Death only removes the ground warning shape; all other visuals stay until Dispose.
        /// </summary>
        public virtual void OnDead()
        {
            if (mWarningRender != null)
            {
                mWarningRender.Dispose();
                mWarningRender = null;
            }
        }
        /// <summary>
        /// Returns false at the first missing prerequisite, such as a config record, the root
        /// object, a controller or a motor. Components are created in a set order because
        /// SetNPCInfo needs the root transform and the distance calculation needs mServerPos. The
        /// model itself loads later through LoadSkeleton, so a true result does not mean the model
        /// is visible yet.
        /// </summary>
        public virtual bool Init(ref GNET.NpcShowInfo info)
        {
            // The Assert flags a missing config; the explicit check afterwards still returns false
            // when the Assert does not stop execution.
            mNPCCfg = DataContainer.Instance.getsys_monsterById(info.base_info.templid);
            Global.Assert(mNPCCfg != null);
            if (mNPCCfg == null)
            {
                return false;
            }

            SetModelName();

            // Reciprocals are stored so SetMoveActionSpeed can multiply instead of divide. For
            // example, a model_speed of 4 stores 0.25. A configured speed of 0 gives float
            // infinity rather than an exception.
            ModelSpeedRecip = 1f / mNPCCfg.model_speed;
            ModelSpeedFightRecip = 1f / mNPCCfg.model_speed_fight;

            // Root Object
            mRootGameObject = Util.CreateGameObject("npc_" + info.base_info.npcid, info.base_info.npcid, 12, true);
            _mRootTran = mRootGameObject.transform;

            if (mRootGameObject == null)
            {
                return false;
            }

            // Selection ， 不管有没有 模型都先创建
            {
                // The selection object is created whether or not a model ever loads. Its trigger
                // capsule is sized later in InitGameObjectState to 1.5 times the controller.
                var go = Util.CreateGameObject("Selection", 0, 15, true);
                Transform selectionTrans = go.transform;
                // 做相对位置调整
                selectionTrans.parent = mRootTran;
                selectionTrans.localPosition = Vector3.zero;
                selectionTrans.localScale = Vector3.one;
                selectionTrans.localRotation = Quaternion.identity;

                // 个人杀手把Selection单独拿出来作为单独物件
                mSelectionCollider = go.AddComponent<CapsuleCollider>();
                mSelectionCollider.isTrigger = true;
            }

            // Every NPC root is parented under the container supplied by NPCMan.
            mRootTran.parent = Singleton<Game>.Instance.NPCMan.GetNpcContainer().transform;

            // data info //
            Name = mNPCCfg.monster_name;
            mFlyParam = mNPCCfg.click_fly_pram2;
            mTalkSoundName = mNPCCfg.talk_sound;
            // This is overwritten by the server level when SetNPCInfo runs a few steps later, so
            // the packet value wins.
            Level = mNPCCfg.monster_level;
            AppellationName = mNPCCfg.appellation;
            mIsBoss = (mNPCCfg.if_boss == 1) ? true : false;
            mIsCaptured = DataContainer.Instance.getCatchMonsterById(mNPCCfg.id) == null ? false : true;

            // Retention time comes from the primary AI config when that record exists; otherwise
            // it stays 0.
            PrimaryAi _mPrimaryAi = DataContainer.Instance.getPrimaryAiById(mNPCCfg.basic_strategy);
            if (_mPrimaryAi != null)
            {
                mRetention_time = _mPrimaryAi.retention_time;
            }

            // CharacterController
            mController = mRootGameObject.GetComponent<CharacterController>();
            if (mController == null)
            {
                mController = mRootGameObject.AddComponent<CharacterController>();
                if (mController == null)
                {
                    return false;
                }

                mController.skinWidth = 0.01f;
            }
            mController.enabled = false;

            // Motor
            mMotor = mRootGameObject.AddComponent<CharacterMotorController>();
            if (mMotor == null)
            {
                return false;
            }

            // MatEffect
            mMatEffect = mRootGameObject.AddComponent<ChangeMatEffect>();

            // Scalar Effect
            mScalarRender = mRootGameObject.AddComponent<ScalarEffect>();

            mGhostEffectRenderer = mRootGameObject.AddComponent<GhostEffectRenderer>();
            mDeathEffectRender = mRootGameObject.AddComponent<NpcDeathRenderer>();

            // Runs after the root and components exist, because it calls SetPos and SetDirection
            // on the root transform and fills mServerPos, which the host distance below reads.
            SetNPCInfo(info);

            mTouchRadius = mNPCCfg.model_radius;

            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), mServerPos);
            }

            // Every NPC starts in the STAND work at the lowest priority, so any PRIORITY_1
            // transfer from a message can replace it.
            mWorkMan = new NPCWorkManager(this);
            mWorkMan.TryTransferTo(NPC_WORK.STAND, NPC_WORK_PRI.PRIORITY_0);

            mIDNormalAttack = mNPCCfg.default_skills;

            // Character
            mCharacter = Character.CreateCharacterClass(mRootGameObject);
            mCharacter.Show(false);

            // The header is created before the model load starts so the load callback can correct
            // its TargetHeight to the sized controller.
            CreateDefaultNpcHeader();

            // The load may finish after Init returns; InitGameObjectState, OnAllResourceReady and
            // OnCharacterChanged run from its callback.
            LoadSkeleton();

            if (!mRootGameObject.activeSelf)
            {
                mRootGameObject.SetActive(true);
            }

            // Non-boss NPCs get a culling bound of radius 1.5 around their position; Update moves
            // it every frame and Dispose removes it.
            if (!IsBoss)
            {
                CullManager.Instance.RegisterBound(NpcID, GetPos(), 1.5f);
            }

            // 人物 阴影
            if (!Bean<Config>.Instance.GameSetting.HideOtherShadow)
            {
                mShadowRender = mRootGameObject.GetComponent<PlayerShadowRender>();
                if (mShadowRender == null)
                {
                    mShadowRender = mRootGameObject.AddComponent<PlayerShadowRender>();
                }
            }

            return true;
        }

        /// <summary>
        /// Virtual hook that picks which model LoadSkeleton loads. It must run after mNPCCfg is
        /// set, and the base version leaves mModelName unchanged when there is no config.
        /// </summary>
        protected virtual void SetModelName()
        {
            if (mNPCCfg != null)
            {
                mModelName = mNPCCfg.models;
            }
        }

        public void OnEnterGameWorld()
        {
        }

        /// <summary>
        /// Does nothing without a character or config. Otherwise it loads mModelName and, when
        /// loading finishes, runs the three setup steps in order.
        /// </summary>
        protected void LoadSkeleton()
        {
            if (mCharacter == null || mNPCCfg == null)
            {
                return;
            }

            // The order matters: InitGameObjectState sizes colliders and replays buff effects on
            // the new model, OnAllResourceReady plays the birth action, and OnCharacterChanged
            // rebinds material and shadow effects to the loaded renderers.
            mCharacter.LoadSingleModel(mModelName, delegate(Character obj)
            {
                InitGameObjectState();
                OnAllResourceReady();
                OnCharacterChanged();
            });
        }

        /// <summary>
        /// Plays the birth action only when the death bit is clear, then hides the character. The
        /// next Update shows it again according to IsModelHide.
        /// </summary>
        protected virtual void OnAllResourceReady()
        {
            if (!IsDead())
            {
                PlaySimpleAction(SIMPLE_ACTION.ACT_BORN);
            }

            if (mCharacter != null)
            {
                mCharacter.Show(false);
            }
        }

        /// <summary>
        /// SetBuffGfxState returns early when the mask does not change, so the mask is first
        /// cleared to 0 and then restored. This forces every set bit to be removed and re-added on
        /// the current model. For example, a mask of 0b101 removes configs 1 and 3 and then adds
        /// them back, provided effects are not hidden.
        /// </summary>
        protected void ResetBuffGfxState()
        {
            ulong tmp = mBuffGfxState;
            SetBuffGfxState(0UL);
            SetBuffGfxState(tmp);
        }

        /// <summary>
        /// Copies the show-info packet into fields and places the root at the server position with
        /// the decompressed heading. The buff mask is assigned directly rather than through
        /// SetBuffGfxState, so no effects are attached here; ResetBuffGfxState applies them after
        /// the model loads.
        /// </summary>
        protected void SetNPCInfo(GNET.NpcShowInfo info)
        {
            mServerPos.x = info.base_info.posX;
            mServerPos.y = info.base_info.posY;
            mServerPos.z = info.base_info.posZ;
            SetPos(mServerPos);
            SetDirection(MathUtil.DecompressDirH(info.base_info.dir));

            mID = info.base_info.npcid;

            if (null != mNPCCfg)
            {
                Profession = mNPCCfg.profession; // npc基础数据中的 职业是从模型里匹配的 跟动作有直接关系
            }

            mTID = info.base_info.templid;
            mLevel = info.base_info.level;
            mState = info.base_info.state;
            mCountry = info.base_info.country;
            mCamp = info.base_info.camp;
            mEnemyCamp = info.base_info.enemy_camp;

            mBuffGfxState = info.ext_info.gfx_state;
        }

        /// <summary>
        /// Pushes the NPC's current profession, death, animation-forbid, rooting, grounded and
        /// weapon state into the animator controller that came with the newly loaded model. Returns
        /// false when there is no character or animator yet.
        /// </summary>
        public bool InitAnimatorState()
        {
            if (mCharacter == null || mCharacter.Animator == null)
            {
                return false;
            }

            // Animator 禁用culling
            mCharacter.Animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;

            CharacterAnimatorController ctrl = mCharacter.AnimatorCtrl;

            if (ctrl != null)
            {
                ctrl.Profession = mProfession;
                ctrl.IsDead = IsDead();
                ctrl.EnableAnim(!IsForbidAnim);
                ctrl.IsRooting = IsRooting;
                // Uses Unity's bool conversion on the motor and treats the NPC as grounded when
                // there is no motor.
                ctrl.IsOnGround = Motor ? Motor.grounded : true;
                ctrl.IsWeaponReady = mIsWeaponReady;
            }

            return true;
        }

        /// <summary>
        /// Creates the overhead panel from a pool, attaches it to the root at a relative height of
        /// 0.2, and fills in the name, a green title and country-war state. TargetHeight uses the
        /// controller's height before the model has sized it; InitGameObjectState corrects this
        /// later.
        /// </summary>
        protected void CreateDefaultNpcHeader()
        {
            float cur_percent = 0.2f;

            // Npc跟Npc的Title 是不同的 有些不要有称号 有些要显示血条
            mHeaderPanel = PlayerHeadPanel.CreateNpcHeaderPanel();
            if (mHeaderPanel)
            {
                mHeaderPanel.TargetActor = mRootGameObject;
                mHeaderPanel.TargetHeight = mController.height;
                mHeaderPanel.RelativeHeight = cur_percent;

                // 名字的颜色，头顶上的称号颜色部分 ------------------------------------------------------------文字颜色逻辑
                mHeaderPanel.SetNameColor(GetNameColor());
                mHeaderPanel.SetName(Name);
                if (!string.IsNullOrEmpty(AppellationName))
                {   // 头顶上的称号颜色部分
                    mHeaderPanel.SetAppellationColor(Color.green);
                    mHeaderPanel.SetAppellation(AppellationName);
                }

                mHeaderPanel.Show(IsPlayerHeaderVisiable());

                // The condition is true when the panel is active while force-hidden or inactive
                // while not force-hidden. SetActive(!ForceHide) corrects either case and leaves
                // the panel alone when it already matches.
                if (mHeaderPanel.gameObject && mHeaderPanel.gameObject.activeSelf == ForceHide)
                {
                    mHeaderPanel.gameObject.SetActive(!ForceHide);
                }

                // 侦查和随从怪的头顶状态
                if (Singleton<Game>.Instance.GetHostPlayer() != null && Singleton<Game>.Instance.GetHostPlayer().IsFBCountryWar())
                {
                    sys_monster monster = DataContainer.Instance.getsys_monsterById(TID);
                    if (monster.client_country_war_monster_type == 1)
                    {
                        mHeaderPanel.SetCountryWar(1, true);
                        mHeaderPanel.SetState(Singleton<Game>.Instance.GetHostPlayer().Country);
                    }
                    else if (monster.client_country_war_monster_type == 2)
                    {
                        mHeaderPanel.SetCountryWar(0, true);
                        mHeaderPanel.SetState(Singleton<Game>.Instance.GetHostPlayer().Country % 6 + 1);
                    }
                }
                var mon = DataContainer.Instance.getsys_monsterById(TID);// 用模板数据的原因是NPC没有固定的怪物头顶内容 所以在模板数据读取读有的时候额外读取下
                // The template title is shown only when CheckIsMyCampe finds no overlap between
                // this NPC's enemy camps and the host's camp.
                if (null != mon && CheckIsMyCampe()) // 头顶显示自己阵营的
                {
                    mHeaderPanel.SetNpcTitle(mon.monster_pate_top_title_name);
                }
            }
        }

        /// <summary>
        /// Returns false without a host player. Otherwise it returns true when no bit is shared by
        /// mEnemyCamp and the host's camp. For example, enemy 0b0100 and host 0b0010 AND to 0,
        /// which gives true.
        /// </summary>
        public bool CheckIsMyCampe()
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null) return false;
            return ((mEnemyCamp & Singleton<Game>.Instance.GetHostPlayer().Camp) == 0);
        }
        // 引导对话
        public void CreateNpcHeaderGuide(string uiName, int showTime, string desc1, string desc2, string desc3)
        {
            float cur_percent = 0.2f;

            mHeaderPanelGuide = HeadPanelGuide.CreateHeaderPanelGuide(uiName, showTime, this, desc1, desc2, desc3);
            if (mHeaderPanelGuide)
            {
                mHeaderPanelGuide.TargetActor = mRootGameObject;
                mHeaderPanelGuide.TargetHeight = mController.height;
                mHeaderPanelGuide.RelativeHeight = cur_percent;
                
                mHeaderPanelGuide.Show(IsPlayerHeaderVisiable());

                if (mHeaderPanelGuide.TargetObject && mHeaderPanelGuide.TargetObject.transform.FindChild("Target1").FindChild("Label").GetComponent<UILabel>())
                {
                    mHeaderPanelGuide.TargetObject.transform.FindChild("Target1").FindChild("Label").GetComponent<UILabel>().text = desc1;
                }

                if (mHeaderPanelGuide.TargetObject && mHeaderPanelGuide.TargetObject.transform.FindChild("Target2").FindChild("Label").GetComponent<UILabel>())
                {
                    mHeaderPanelGuide.TargetObject.transform.FindChild("Target2").FindChild("Label").GetComponent<UILabel>().text = desc2;
                }

                if (mHeaderPanelGuide.TargetObject && mHeaderPanelGuide.TargetObject.transform.FindChild("Target3").FindChild("Label").GetComponent<UILabel>())
                {
                    mHeaderPanelGuide.TargetObject.transform.FindChild("Target3").FindChild("Label").GetComponent<UILabel>().text = desc3;
                }

                // Applies the same force-hide correction as the head panel, so a guide created
                // while hidden starts inactive.
                if (mHeaderPanelGuide.gameObject && mHeaderPanelGuide.gameObject.activeSelf == ForceHide)
                {
                    mHeaderPanelGuide.gameObject.SetActive(!ForceHide);
                }
            }
        }

        /// <summary>
        /// Attaches and shows a guide panel that was built elsewhere. It does not set the three
        /// label texts; the caller's panel keeps whatever text it already has.
        /// </summary>
        public void AsyncCreateNpcHeaderGuide(HeadPanelGuide headPanelGuide)
        {
            float cur_percent = 0.2f;

            mHeaderPanelGuide = headPanelGuide;
            mHeaderPanelGuide.TargetActor = mRootGameObject;
            mHeaderPanelGuide.TargetHeight = mController.height;
            mHeaderPanelGuide.RelativeHeight = cur_percent;

            mHeaderPanelGuide.Show(IsPlayerHeaderVisiable());

            if (mHeaderPanelGuide.gameObject && mHeaderPanelGuide.gameObject.activeSelf == ForceHide)
            {
                mHeaderPanelGuide.gameObject.SetActive(!ForceHide);
            }
        }

        /// <summary>
        /// Calls the guide directly, so it may only be called while a guide panel exists.
        /// </summary>
        public void DestoryNpcHeaderGuide()
        {
            mHeaderPanelGuide.DestoryHeaderPanelGuide();
            mHeaderPanelGuide = null;
            mIsDestoryHpg = false;
        }

        /// <summary>
        /// Runs when the model has loaded. It decides visibility from distance and hide flags,
        /// syncs the animator, applies scale and material, and sizes the movement and selection
        /// capsules from the model's own capsule. It then fixes panel heights and replays buff
        /// effects and the birth particles.
        /// </summary>
        protected virtual void InitGameObjectState()
        {
            if (mCharacter == null || mRootGameObject == null)
            {
                return;
            }

            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), mServerPos);
            }

            if (mNPCCfg != null)
            {
                // The model is hidden when the last server position is farther from the host than
                // the config's hide_model_dist.
                mIsHideModel = mDistToHost > mNPCCfg.hide_model_dist;
            }
            // 万一乱了 模型显示规则这部分
            if (mCharacter != null)
            {
                mCharacter.Show(!ForceHide && !IsModelHide);
            }


            InitAnimatorState();

            GameObject curModelObj = mCharacter.gameObject;
            if (curModelObj == null)
            {
                return;
            }

            // Scale is applied before the collider sizes are read; those sizes are multiplied by
            // model_scalar again below.
            mCharacter.Scale(mNPCCfg.model_scalar);
            mCharacter.SetMatMutex(mNPCCfg.mat_index);

            mRootGameObject.layer = (int)Const.Layer.npc;

            CapsuleCollider ctllr = curModelObj.GetComponent<CapsuleCollider>();

            // The model's own capsule is only a size template. It is scaled into the controller
            // and then disabled so it does not collide itself. For example, height 2 with
            // model_scalar 1.2 gives a controller height of 2.4 and a selection height of 3.6.
            if (ctllr && mController)
            {
                mController.center = ctllr.center * mNPCCfg.model_scalar;
                mController.height = ctllr.height * mNPCCfg.model_scalar;
                mController.radius = ctllr.radius * mNPCCfg.model_scalar;

                ctllr.enabled = false;

                mSelectionCollider.center = mController.center * 1.5f;
                mSelectionCollider.height = mController.height * 1.5f;
                mSelectionCollider.radius = mController.radius * 1.5f;
            }

            // The panels were created before the controller had its final size, so their heights
            // are refreshed here.
            if (mHeaderPanel != null)
            {
                mHeaderPanel.TargetHeight = mController.height;
            }

            if (mHeaderPanelGuide != null)
            {
                mHeaderPanelGuide.TargetHeight = mController.height;
            }

            UpdateHudQuest();

            // Replays the buff mask on the freshly loaded model; bits stored earlier by SetNPCInfo
            // get their effects at this point.
            ResetBuffGfxState();

            PlayBornEffect();
        }

        // 出生表现
        private bool PlayBornEffect()
        {
            const string FX_FLAG = "FX_PlayOnAwake";
            GameObject fxPlayOnAwake = null;
            if (mCharacter != null && mCharacter.gameObject != null)
            {
                fxPlayOnAwake = Util.FindChildBreadth(mCharacter.gameObject, FX_FLAG);
            }

            // 如果有这样的东西就找到他
            if (fxPlayOnAwake != null)
            {
                ParticleSystem[] InsideParticleSystem = fxPlayOnAwake.GetComponentsInChildren<ParticleSystem>(true);
                if (InsideParticleSystem != null && InsideParticleSystem.Length > 0)
                {
                    for (int idxPS = 0; idxPS < InsideParticleSystem.Length; ++idxPS)
                    {
                        // Play(false) starts only this system and not its children, because each
                        // child system is already an entry in the array.
                        InsideParticleSystem[idxPS].Play(false);
                    }

                    return true;
                }
            }

            return false;
        }


        public void UpdateHudQuest()
        {

        }

        /// <summary>
        /// Shows a bubble over the head panel and restarts a 5000 ms close timer, so a new line
        /// extends the display instead of letting the old timer close it early. Does nothing
        /// without a head panel.
        /// </summary>
        public void SetSpeachText(string txt)
        {
            if (mHeaderPanel != null)
            {
                mHeaderPanel.SetSpeechText(txt);
                if (mSpeachTimer > 0)
                {
                    TimeMan.RemoveTimer(mSpeachTimer);
                }
                mSpeachTimer = TimeMan.StartTimer(5000, CloseHudSpeach);
            }
        }

        /// <summary>
        /// Timer callback. It removes the timer, clears the id so Dispose and SetSpeachText do not
        /// remove it again, and closes the bubble.
        /// </summary>
        private void CloseHudSpeach(ulong id)
        {
            Global.Assert(id == mSpeachTimer);
            TimeMan.RemoveTimer(id);
            mSpeachTimer = 0;
            if (mHeaderPanel != null)
            {
                mHeaderPanel.CloseSpeech();
            }
        }

        /// <summary>
        /// Per-frame step. It refreshes the host distance and model visibility, updates the
        /// character and shadow, and advances or ends the current work. It then syncs panel
        /// activity, pumps HUD texts, expires or moves the warning shape, updates the title and
        /// moves the cull bound.
        /// </summary>
        public virtual void Update(float deltaTime)
        {
            // 距离
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
            {
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), mServerPos);
            }

            // 模型控制    
            if (mNPCCfg != null)
            {
                mIsHideModel = mDistToHost > mNPCCfg.hide_model_dist;
            }
            else
            {
                mIsHideModel = false;
            }

            // IsModelHide combines ForceHide, distance hiding and sneak hiding, so any one of them
            // hides the model, the panels and the shadow.
            bool isShowModel = !IsModelHide;

            if (mCharacter != null)
            {
                mCharacter.Show(isShowModel);
                mCharacter.Update();
            }

            UpdateShadow();

            if (mWorkMan != null)
            {
                NPCWork curWork = mWorkMan.GetCurWork();
                if (curWork != null)
                {
                    // Finishing is checked before updating, so a work that reports finished during
                    // its own Update is ended on the following frame.
                    if (curWork.IsFinished())
                    {
                        mWorkMan.FinishCurWork(curWork.GetWorkID());
                    }
                    else
                    {
                        curWork.Update(deltaTime);
                    }
                }
            }
            if (mHeaderPanelGuide != null)
            {
                // The guide panel is active only while the model is visible and the NPC is alive;
                // the head panel below also requires IsPlayerHeaderVisiable.
                bool isShow = isShowModel && !IsDead();
                if (mHeaderPanelGuide.gameObject && mHeaderPanelGuide.gameObject.activeSelf != isShow)
                {
                    mHeaderPanelGuide.gameObject.SetActive(isShow);
                }
            }
            if (mHeaderPanel != null)
            {
                bool isShow = isShowModel && !IsDead() && IsPlayerHeaderVisiable();
                if (mHeaderPanel.gameObject && mHeaderPanel.gameObject.activeSelf != isShow)
                {
                    mHeaderPanel.gameObject.SetActive(isShow);
                }
            }

            // HudObject太长了 自动裁减一下就好了
            for (int i = m_HudObjects.Count - 1; i >= 0; --i)
            {
                GUIHudObject obj = m_HudObjects[i];
                obj.Update();
                if (obj.IsFinished())
                {
                    m_HudObjects.RemoveAt(i);
                }
            }

            if (mWarningRender != null)
            {
                // A DisappearTime of 0 or less never expires. Otherwise the shape is disposed once
                // real time passes it. Shapes that follow the NPC are kept 0.3 above its position
                // and given its rotation.
                if (mWarningRender.DisappearTime > 0 && mWarningRender.DisappearTime < Time.realtimeSinceStartup)
                {
                    mWarningRender.Dispose();
                    mWarningRender = null;
                }
                else if (mWarningRender.FollowPlayer)
                {
                    mWarningRender.SetPosition(GetPos() + Vector3.up * 0.3f);
                    mWarningRender.SetRotation(mRootTran.rotation);
                }
            }

            UpdateRender();

            if (!IsBoss)
            {
                CullManager.Instance.UpdateBound(NpcID, GetPos());
            }
        }

        public virtual void LateUpdate()
        {
            if (mCharacter != null)
            {
                mCharacter.LateUpdate();
            }
        }

        /// <summary>
        /// When movement is forbidden, a running MOVETOPOS work is ended; other works are left
        /// alone. The animator then receives the current animation-forbid and rooting flags.
        /// </summary>
        private void UpdateForbidState()
        {
            if (IsForbidMove)
            {
                NPC_WORK workID = mWorkMan.GetCurWorkID();
                if (workID == NPC_WORK.MOVETOPOS)
                {
                    mWorkMan.FinishCurWork(workID);
                }
            }

            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.EnableAnim(!IsForbidAnim);
                AnimatorCtrl.IsRooting = IsRooting;
            }
        }

        public NPC()
        {
            mID = 0;
            mCastingSkillID = 0;
        }

        /// <summary>
        /// Disables the shadow while the NPC is sneaking, force-hidden or distance-hidden, and only
        /// writes enabled when the value actually changes.
        /// </summary>
        private void UpdateShadow()
        {
            if (mShadowRender != null)
            {
                if (IsSneak || ForceHide || IsHideModel)
                {
                    if (mShadowRender.enabled)
                    {
                        mShadowRender.enabled = false;
                    }
                }
                else
                {
                    if (!mShadowRender.enabled)
                    {
                        mShadowRender.enabled = true;
                    }
                }
            }
        }

        protected void UpdateRender()
        {
            UpdateTitle();
        }

        // 设置位置，转向
        public virtual void SetPos(Vector3 pos)
        {
            if (mRootGameObject)
            {
                mRootTran.position = pos;
            }
        }

        public void SetRotate(Quaternion rot)
        {
            if (mRootGameObject)
            {
                mRootTran.rotation = rot;
            }
        }

        /// <summary>
        /// Snaps a point to the ground, using the controller radius when one is set and a plain
        /// ground query otherwise.
        /// </summary>
        public Vector3 CalculatePositionAt(Vector3 pos)
        {
            Vector3 targetPos;
            if (mController != null && mController.radius > 0)
            {
                targetPos = Util.GetActorGroundPos(pos, mController.radius, false);
            }
            else
            {
                targetPos = Util.GetGroundPos(pos);
            }
            return targetPos;
        }

        // 得到位置
        public virtual Vector3 GetPos()
        {
            if (mRootGameObject == false)
            {
                return Vector3.zero;
            }
            return mRootTran.position;
        }

        public virtual Vector3 GetDirection()
        {
            if (mRootGameObject == false)
            {
                return Vector3.zero;
            }
            return mRootTran.rotation * Vector3.forward;
        }

        /// <summary>
        /// Ignores vectors with squared length up to 0.01, that is length 0.1 or less, so a zero or
        /// tiny direction leaves the heading unchanged instead of being assigned as forward.
        /// </summary>
        public virtual void SetDirection(Vector3 dir)
        {
            if (dir.sqrMagnitude > 0.01f && mRootTran)
            {
                mRootTran.forward = dir;
            }
        }

        /// <summary>
        /// Does nothing when the config locks rotation or the target position cannot be found. The
        /// y component is dropped so the NPC only yaws. For example, a target offset of (3,5,4)
        /// becomes (0.6,0,0.8).
        /// </summary>
        public virtual void TurnFaceTo(ulong idTarget)
        {
            if (!CanRotation())
            {
                return;
            }

            Vector3 targetPos;
            if (!Util.GetTargetPos(idTarget, out targetPos))
            {
                return;
            }

            Vector3 dir = targetPos - GetPos();

            dir.y = 0;

            SetDirection(dir.normalized);
        }

        /// <summary>
        /// Tests the death bit of mState, which Killed sets and the show-info packet may already
        /// carry.
        /// </summary>
        public virtual bool IsDead()
        {
            return ((mState & (ulong)GNET.AO_STATE.AO_STATE_DEATH) != 0);
        }

        public bool IsSneak
        {
            get
            {
                return (mState & (ulong)GNET.AO_STATE.AO_STATE_SNEAK) != 0;
            }
        }

        public bool IsForbidBeChosen
        {
            get
            {
                return (mState & (ulong)GNET.AO_STATE.AO_STATE_FORBID_BE_CHOSEN) != 0;
            }
        }

        /// <summary>
        /// ORs the flag in, so setting a flag that is already set changes nothing. ClearState
        /// removes it with AND-NOT.
        /// </summary>
        public void SetState(GNET.AO_STATE state)
        {
            mState |= (ulong)state;
        }

        public void ClearState(GNET.AO_STATE state)
        {
            mState &= ~(ulong)state;
        }

        /// <summary>
        /// This and the next two checks return true when there is no config, and otherwise read a
        /// nonzero config flag as true.
        /// </summary>
        public virtual bool CanSelect()
        {
            if (null == mNPCCfg)
            {
                return true;
            }

            return mNPCCfg.can_be_selected != 0;
        }

        public virtual bool CanShowHp()
        {
            if (null == mNPCCfg)
            {
                return true;
            }

            return mNPCCfg.if_show_hp != 0;
        }

        public virtual bool CanShowHeader()
        {
            if (null == mNPCCfg)
            {
                return true;
            }
            return mNPCCfg.if_show_head_message != 0;
        }

        /// <summary>
        /// The logic is inverted relative to the others: a nonzero if_rotation_oriented locks
        /// facing, so TurnFaceTo does nothing.
        /// </summary>
        public virtual bool CanRotation()
        {
            if (null == mNPCCfg)
            {
                return true;
            }

            return mNPCCfg.if_rotation_oriented == 0;
        }

        public void StopMoveAction()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.MoveSpeed = 0f;
            }
        }

        /// <summary>
        /// Sets the animation playback rate to the movement speed divided by the model's authored
        /// speed, using the fight speed while the weapon is ready. The rate never drops below 0.4.
        /// For example, speed 2 with model_speed 4 gives 0.5, and speed 1 gives 0.25, which is
        /// raised to 0.4.
        /// </summary>
        public void SetMoveActionSpeed(float speed)
        {
            if (mCharacter != null && AnimatorCtrl != null)
            {
                float scalarSpeed = 1f;
                if (IsWeaponReady)
                {
                    scalarSpeed = speed * ModelSpeedFightRecip;
                }
                else
                {
                    scalarSpeed = speed * ModelSpeedRecip;
                }

                if (scalarSpeed < 0.4f)
                {
                    scalarSpeed = 0.4f;
                }

                AnimatorCtrl.MoveSpeed = scalarSpeed;
            }
        }

        protected CharacterAnimatorController AnimatorCtrl
        {
            get
            {
                if (mCharacter == null)
                {
                    return null;
                }

                return mCharacter.AnimatorCtrl;
            }
        }

        protected float ModelSpeedRecip { get; set; }
        protected float ModelSpeedFightRecip { get; set; }

        public void ResetAction()
        {
            if (mCharacter != null && AnimatorCtrl != null)
            {
                AnimatorCtrl.Reset();
            }
        }

        public void PlaySimpleAction(SIMPLE_ACTION action)
        {
            Character body = ActiveCharacter;
            if (body == null)
            {
                return;
            }

            if (body != null)
            {
                body.PlaySimpleAction(action);
            }
        }

        /// <summary>
        /// Looks up the skill section and plays its motion on the character. Mixable sections use
        /// the mixable skill layer and the others use the plain skill layer, each offset by the
        /// profession; for example, profession 2 uses SKILL_0 + 2.
        /// </summary>
        public void PlayAttackEffect(List<ulong> idTargets, int idSkill, int sectionIdx, byte attackStamp)
        {
            Character body = ActiveCharacter;
            if (body == null)
            {
                return;
            }

            DFSkill.SkillTempl skillTempl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
            if (skillTempl == null)
            {
                return;
            }

            DFSkill.SkillSection section = skillTempl.GetSection(sectionIdx);
            if (section == null)
            {
                return;
            }

            // 根据section.isMixable 判断动作是否是一个模型层次叠加使用的
            // 把动作播放权限给主身体
            ANIMATOR_LAYER atkLayer = section.isMixable ? ANIMATOR_LAYER.MIXABLE_SKILL_0 + mProfession : ANIMATOR_LAYER.SKILL_0 + mProfession;
            body.PlayAttackEffect(atkLayer, section.motion, mID, idTargets, attackStamp);
        }

        /// <summary>
        /// Enters fight stance and starts a 5000 ms timer, or resets the running one. The NPC
        /// therefore stays in stance until 5 s pass without another cast or hit, and then
        /// QuitFromFight runs as the timer callback.
        /// </summary>
        public virtual void PrepareToFight()
        {
            IsWeaponReady = true;

            if (mWeaponReadyTimer == 0)
            {
                mWeaponReadyTimer = TimeMan.StartTimer(5000, QuitFromFight);
            }
            else
            {
                TimeMan.ResetTimer(mWeaponReadyTimer);
            }
        }

        /// <summary>
        /// The id parameter has a default so the method can serve both as the timer callback and as
        /// a direct call; either way the timer is removed and the id cleared.
        /// </summary>
        public void QuitFromFight(ulong id = 0)
        {
            IsWeaponReady = false;
            TimeMan.RemoveTimer(mWeaponReadyTimer);
            mWeaponReadyTimer = 0;
        }

        public void HitDown()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.HitDown();
            }
        }

        public void EndHitDown()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.EndHitDown();
            }
        }

        public void HitFly()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.HitFly();
            }
        }

        public void EndHitFly()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.EndHitFly();
            }
        }

        /// <summary>
        /// Compares the new buff mask with the stored one bit by bit. Each changed bit i maps to
        /// EffectGfxCfg id i + 1. Removals always run. Additions are skipped while effects are
        /// hidden, which includes every call made outside the game world. The new mask is stored
        /// even when additions were skipped, so ResetBuffGfxState can replay them later. For
        /// example, going from 0b0011 to 0b0110 removes config 1, adds config 3 and leaves config 2
        /// alone.
        /// </summary>
        public virtual void SetBuffGfxState(ulong state)
        {
            if (mBuffGfxState == state)
            {
                return;
            }

            // 因为ForceHide也会做一些表现逻辑，所以Force导致的表现变化不会反应到实现根本，在恢复后要重新同步状态
            bool hideGFX = true;
            if (Singleton<Game>.Instance.IsInWorld)
            {
                hideGFX = IsModelHide || Bean<Config>.Instance.GameSetting.HideNPCGFX;
            }

            // Covers all 64 bits of the ulong mask; a byte counter is wide enough because the loop
            // stops at 64.
            for (byte i = 0; i < 64; ++i)
            {
                // The shift uses 1UL so bits 32 to 63 work; with an int, C# masks the shift count
                // to five bits and the mask would wrap around.
                ulong mask = 1UL << i;

                bool curOn = (mBuffGfxState & mask) != 0;
                bool newOn = (state & mask) != 0;

                if (curOn != newOn)
                {
                    EffectGfxCfg cfg = DataContainer.Instance.getEffectGfxCfgById(i + 1);
                    if (cfg != null)
                    {
                        string gfx = cfg.gfx;
                        string hh = cfg.hang_point;

                        // Configs with effects_type 0 or less attach or remove a bound effect at
                        // the hang point; positive types go through ProcessBuf.
                        if (curOn)
                        {
                            //tell animator close buff effect
                            if (cfg.effects_type <= 0)
                            {
                                _RemoveBindGfx(hh, gfx);
                            }
                            else
                            {
                                ProcessBuf(cfg.effects_type, cfg.effects_parameter1, cfg.effects_parameter2, false);
                            }
                        }
                        else
                        {
                            //tell animator add buff effect
                            if (!hideGFX)
                            {
                                if (cfg.effects_type <= 0)
                                {
                                    _AddBindGfx(hh, gfx);
                                }
                                else
                                {
                                    ProcessBuf(cfg.effects_type, cfg.effects_parameter1, cfg.effects_parameter2, true);
                                }
                            }
                        }
                    }
                }
            }

            mBuffGfxState = state;
        }

        private void _RemoveBindGfx(string hh, string gfx)
        {
            if (mCharacter != null)
            {
                mCharacter.RemoveGfx(hh, gfx);
            }
        }

        private void _AddBindGfx(string hh, string gfx)
        {
            if (mCharacter != null)
            {
                mCharacter.AddGfx(hh, gfx);
            }
        }

        /// <summary>
        /// Applies or reverts one typed buff effect. HUGE scales the model by param1 and raises the
        /// head panel to match. INVISIBLE plays or stops the ghost effect with both params.
        /// SKIN_HARD has no visual. Any other positive type enters or leaves material layer
        /// effectType - 1. Types of 0 or less are ignored.
        /// </summary>
        public void ProcessBuf(int effectType, float effectParam1, float effectParam2, bool bAdd)
        {
            if (effectType <= 0)
                return;

            if (effectType == (int)GNET.GFX_EFFECT_TYPE.GFX_EFFECT_HUGE)
            {
                if (mScalarRender != null)
                {
                    if (bAdd)
                    {
                        mScalarRender.Scale(effectParam1);

                        if (mHeaderPanel != null && mController != null)
                        {
                            // The panel height follows the enlarged model. For example, a
                            // controller height of 2 with param1 of 1.5 gives 3; reverting
                            // restores the controller height.
                            mHeaderPanel.TargetHeight = mController.height * effectParam1;
                        }
                    }
                    else
                    {
                        mScalarRender.Scale(1);

                        if (mHeaderPanel != null && mController != null)
                        {
                            mHeaderPanel.TargetHeight = mController.height;
                        }
                    }
                }
            }
            else if (effectType == (int)GNET.GFX_EFFECT_TYPE.GFX_EFFECT_INVISIBLE)
            {
                if (mGhostEffectRenderer != null)
                {
                    if (bAdd)
                    {
                        mGhostEffectRenderer.Play(effectParam1, effectParam2);
                    }
                    else
                    {
                        mGhostEffectRenderer.Stop();
                    }
                }
            }
            else if (effectType != (int)GNET.GFX_EFFECT_TYPE.GFX_EFFECT_SKIN_HARD)
            {
                if (mMatEffect != null)
                {
                    if (bAdd)
                    {
                        // 一级Buff
                        mMatEffect.TriggerInLayer(effectType - 1);
                    }
                    else
                    {
                        // 一级Debuff
                        mMatEffect.TriggerOutLayer(effectType - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Handles one damage report. It informs Lua when this NPC is the host's selected target,
        /// enters fight stance, and starts death handling when the killed flag is set. Floating
        /// text and the hit flash only appear when the host dealt the hit outside a gold-mine
        /// instance. Does nothing without a host player.
        /// </summary>
        public virtual void Damaged(ulong idFrom, int damage, int reboundDamage = 0, int absorbDamage = 0, uint modifier = 0)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
            {
                return;
            }

            // 处理选中角色掉血的事件
            if ((damage != 0) && (Singleton<Game>.Instance.GetHostPlayer().SelTargetID == mID))
            {
                int hpDeltaVal = damage;
                if ((modifier & (uint)DAMAGE_TYPE.DAMAGE_TYPE_CURE) != 0) //modifier == 8
                {
                    // Heals are passed to Lua as negative values, so 50 with the cure flag is sent
                    // as -50.
                    hpDeltaVal *= -1;
                }
                Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdDamage", mID, hpDeltaVal);
            }

            // Runs for every report, including misses and heals, so any interaction keeps the NPC
            // in fight stance for another 5 s.
            PrepareToFight();

            // 死亡浮动文字比较特殊
            if ((modifier & (uint)DAMAGE_TYPE.DAMAGE_TYPE_KILLED) != 0)
            {
                // Uses the skill and section stored by an earlier Killed call, so the dead work
                // receives them even though this report does not carry them.
                TurnFaceTo(idFrom);

                NPCWorkDead work = mWorkMan.TryTransferTo(NPC_WORK.DEAD, NPC_WORK_PRI.PRIORITY_1) as NPCWorkDead;
                if (work != null)
                {
                    work.SetKiller(idFrom, mKilledSkill, mKilledSection, modifier);
                }

                if (AnimatorCtrl != null)
                {
                    AnimatorCtrl.Killed();
                }
            }

            if (idFrom != Singleton<Game>.Instance.GetHostPlayer().CID)
            {
                return;
            }

            if (Bean<DFSceneManager>.Instance.CurSceneCfg.instType == (int)INSTANCE_TYPE.INSTANCE_TYPE_PVE_GOLDMINE)
            {
                return;
            }

            // 伤害表现
            if (mMatEffect != null)
            {
                mMatEffect.TriggerInLayer((int)MAT_EFFECT_LAYER.MAT_EFFECT_LAYER_BEATTACKED);
            }

            // Rebound and absorb amounts each add their own effect text using fixed entries of the
            // key table, on top of the main damage text.
            if (reboundDamage > 0)
            {
                sb.Length = 0;
                var hudEffect = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_EFFECT, mRootGameObject, mController.height, false) as GUIHudNormalEffect;
                sb.Append(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[2]));
                sb.Append(reboundDamage);
                hudEffect.SetString(sb.ToString());
                m_HudObjects.Add(hudEffect);
            }

            if (absorbDamage > 0)
            {
                sb.Length = 0;
                var hudEffect = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_EFFECT, mRootGameObject, mController.height, false) as GUIHudNormalEffect;
                sb.Append(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[4]));
                sb.Append(absorbDamage);
                hudEffect.SetString(sb.ToString());
                m_HudObjects.Add(hudEffect);
            }


            // Heals only produce text when the amount is positive, shown with a "+" prefix, and
            // the hurt action is not played.
            if ((modifier & (uint)DAMAGE_TYPE.DAMAGE_TYPE_CURE) != 0)
            {
                if (damage <= 0)
                {
                    return;
                }

                sb.Length = 0;
                MathUtil.LogInt((uint)DAMAGE_TYPE.DAMAGE_TYPE_CURE_MASK, (uint)DAMAGE_TYPE.DAMAGE_TYPE_CURE);
                GUIHudCure hudCure = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_CURE, mRootGameObject, mController.height, true) as GUIHudCure;
                sb.Append("+");
                sb.Append(damage);
                hudCure.SetString(sb.ToString());
                m_HudObjects.Add(hudCure);
            }
            else
            {
                if (damage > 0)
                {
                    sb.Length = 0;

                    // Critical hits prefix the amount with a localized label chosen through
                    // MathUtil.LogInt; normal hits show only "-" and the amount.
                    if ((modifier & (uint)DAMAGE_TYPE.DAMAGE_TYPE_CRIT) != 0)
                    {
                        int flag = MathUtil.LogInt((uint)DAMAGE_COUNT_MASK.DAMAGE_COUNT_0, (uint)DAMAGE_TYPE.DAMAGE_TYPE_CRIT);
                        sb.Append(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[flag]));

                        GUIHudCrit hudCrit = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_CRIT, mRootGameObject, mController.height, true) as GUIHudCrit;
                        sb.Append("-");
                        sb.Append(damage);
                        hudCrit.SetString(sb.ToString());
                        m_HudObjects.Add(hudCrit);
                    }
                    else
                    {
                        GUIHudAttack hudAttack = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_ATTACK, mRootGameObject, mController.height, true) as GUIHudAttack;
                        sb.Append("-");
                        sb.Append(damage);
                        hudAttack.SetString(sb.ToString());
                        m_HudObjects.Add(hudAttack);
                    }
                    if (!IsDead())
                    {
                        PlaySimpleAction(SIMPLE_ACTION.ACT_BEHURTED);
                    }
                }
                else
                {
                    // Reports with zero damage show a miss or dodge label. Miss is checked first,
                    // so a report with both flags shows miss.
                    if ((modifier & (uint)DAMAGE_TYPE.DAMAGE_TYPE_MISS) != 0)
                    {
                        GUIHudNormalEffect effect = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_EFFECT, mRootGameObject, mController.height, true) as GUIHudNormalEffect;
                        int flag = MathUtil.LogInt((uint)DAMAGE_COUNT_MASK.DAMAGE_COUNT_0, (uint)DAMAGE_TYPE.DAMAGE_TYPE_MISS);
                        effect.SetString(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[flag]));
                        m_HudObjects.Add(effect);
                    }
                    else if ((modifier & (uint)DAMAGE_TYPE.DAMAGE_TYPE_DODGE) != 0)
                    {
                        GUIHudNormalEffect effect = GUIHudObject.CreateGUIHudObject(GUIHudObject.EHudType.EHT_EFFECT, mRootGameObject, mController.height, true) as GUIHudNormalEffect;
                        int flag = MathUtil.LogInt((uint)DAMAGE_COUNT_MASK.DAMAGE_COUNT_0, (uint)DAMAGE_TYPE.DAMAGE_TYPE_DODGE);
                        effect.SetString(Bean<Locale>.Instance.GetBaseString(DAMAGE_TYPE_STRING[flag]));
                        m_HudObjects.Add(effect);
                    }
                }
            }
        }

        /// <summary>
        /// Per-frame panel refresh. When Config.ShowPos is on, the head panel also receives the
        /// root's position and forward vector to display.
        /// </summary>
        protected virtual void UpdateTitle()
        {
            if (mHeaderPanel != null)
            {
                mHeaderPanel.Show(IsPlayerHeaderVisiable());
                mHeaderPanel.UpdateRotationAndScale();

                mHeaderPanel.EnablePosition(Bean<Config>.Instance.ShowPos);
                if (Bean<Config>.Instance.ShowPos)
                {
                    mHeaderPanel.SetPosition(mRootTran.position, mRootTran.forward);
                }
            }

            if (mHeaderPanelGuide != null)
            {
                bool isShow = IsPlayerHeaderVisiable();
                mHeaderPanelGuide.Show(isShow);
                mHeaderPanelGuide.UpdateRotation(this);
            }
        }

        /// <summary>
        /// Moves toward a new server position. If the squared distance exceeds MaxLagDist, the NPC
        /// snaps straight there; for example, a MaxLagDist of 25 snaps beyond 5 units. Otherwise a
        /// PRIORITY_1 move work gets a speed derived from the distance, the duration in ms and the
        /// 8.8 fixed-point server speed.
        /// </summary>
        public virtual void MoveTo(Vector3 destPos, ushort duration, ushort speed, Vector3 dir, ushort mode = 0)
        {
            mServerPos = destPos;
            bool bDontFollow = ((mode & (ushort)GNET.NPC_MOVE_MODE.NPC_NO_CHASE_MOVE) != 0);

            Vector3 disVec = destPos - GetPos();
            if (disVec.sqrMagnitude > DataContainer.Instance.getConstCfg().MaxLagDist)
            {
                SetPos(destPos);
                SetDirection(dir);
                return;
            }
            else
            {
                NPCWorkMove work = mWorkMan.TryTransferTo(NPC_WORK.MOVETOPOS, NPC_WORK_PRI.PRIORITY_1) as NPCWorkMove;
                if (work != null)
                {
                    Vector3 dest2Sourc = (destPos - GetPos());
                    float dest2SourcMag = dest2Sourc.magnitude;
                    float destDefSpeed = 1000.0f;
                    if (duration != 0)
                    {
                        // Example: 3 units over 500 ms gives 6 units per second. With a server
                        // speed of 1024 (4.0), chase mode uses min(6, 4.8) = 4.8 and no-chase mode
                        // uses max(6, 4) = 6. With a duration of 0, the default of 1000 applies.
                        destDefSpeed = dest2SourcMag / (duration / 1000.0f);
                    }

                    float fSpeed = (float)speed / 256.0f;
                    if (bDontFollow)
                    {
                        destDefSpeed = Math.Max(destDefSpeed, fSpeed);
                    }
                    else
                    {
                        destDefSpeed = Math.Min(destDefSpeed, (fSpeed * 1.2f));
                    }
                    work.SetDestination(destPos, dir, destDefSpeed, bDontFollow, mode);
                }
            }
        }

        public virtual void OnMsg_Object_Normal_Attack(List<ulong> idTargets, int sectionIdx, byte attackStamp)
        {
            if (mIDNormalAttack == 0)
            {
                return;
            }

            OnMsg_Object_Cast_Skill(idTargets, mIDNormalAttack, sectionIdx, attackStamp);
        }

        /// <summary>
        /// Plays a skill section that does not move the caster. It turns toward the first target
        /// when needed, enters fight stance, plays the attack, and shows a warning shape. Unless
        /// the section is instant or movable, it also locks the NPC in a CASTSKILL work for
        /// act_lock_time ms. idTargets[0] is read unconditionally, so the list must have at least
        /// one entry.
        /// </summary>
        public virtual void OnMsg_Object_Cast_Skill(List<ulong> idTargets, int idSkill, int sectIdx, byte attackStamp)
        {
            DFSkill.SkillTempl skillTempl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
            if (skillTempl == null)
            {
                return;
            }

            DFSkill.SkillSection section = skillTempl.GetSection(sectIdx);
            if (section == null)
            {
                return;
            }

            mCastingSkillID = idSkill;

            if (!DFSkill.Skill.IsSectNeedMove((DFSkill.SKILL_MOVE_TYPE)section.move_type))
            {
                // && binds tighter than ||, so the check that the target is not empty and not this
                // NPC only applies to hope-target sections; required-target sections always turn.
                if (DFSkill.Skill.IsSkillRequireTarget(section.target_type) ||
                    DFSkill.Skill.IsSkillHopeTarget(section.target_type) &&
                    (idTargets[0] != ulong.MinValue && idTargets[0] != mID))
                {
                    TurnFaceTo(idTargets[0]);
                }

                PrepareToFight();
                PlayAttackEffect(idTargets, idSkill, sectIdx, attackStamp);

                TryTriggerAttackWarning(section, idTargets[0]);

                // 瞬发施法不会锁动作
                if (!(section.time_type == 1 || section.isMovable))
                {
                    NPCWorkCastSkill work = mWorkMan.TryTransferTo(NPC_WORK.CASTSKILL, NPC_WORK_PRI.PRIORITY_1) as NPCWorkCastSkill;
                    if (work != null)
                    {
                        work.SetSkill(idSkill, sectIdx, idTargets[0], section.act_lock_time * 0.001f);
                    }
                }
            }
            else
            {
                // Sections that move the caster are not handled here; they only produce a warning
                // log and no visuals.
                LogMan.Logout(LogMan.Tag.Warning, "NPC OnMsg_Object_Cast_Skill move_type Error : {0} {1} {2}", idSkill, sectIdx, section.move_type);
            }
        }


        /// <summary>
        /// Handles skills aimed at a ground position. It stores the position as the server
        /// position, faces required targets, plays the attack and warning, and then picks movement
        /// by the section's move type. Flash starts a path-move work, both blink types end all work
        /// and teleport, and frontwalk starts a scroll-ahead work.
        /// </summary>
        public virtual void OnMsg_Object_CastPosSkill(List<ulong> idTargets, int idSkill, int sectionIdx, byte attackStamp,
            Vector3 pos)
        {
            // 场景范围技能，仅先做方向判断
            ServerPos = pos;

            DFSkill.SkillTempl skillTempl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
            if (skillTempl == null)
            {
                return;
            }

            DFSkill.SkillSection section = skillTempl.GetSection(sectionIdx);
            if (section == null)
            {
                return;
            }

            if (DFSkill.Skill.IsSkillRequireTarget(section.target_type))
            {
                TurnFaceTo(idTargets[0]);
            }

            PlayAttackEffect(idTargets, idSkill, sectionIdx, attackStamp);

            TryTriggerAttackWarning(section, idTargets[0]);

            //跟角色流程一样
            if (section.move_type == (sbyte)DFSkill.SKILL_MOVE_TYPE.MOVETYPE_FLASH)
            {
                NPCWorkFlashPathMove work =
                    mWorkMan.TryTransferTo(NPC_WORK.FLASHPATHMOVE, NPC_WORK_PRI.PRIORITY_1) as NPCWorkFlashPathMove;
                if (work != null)
                {
                    work.SetMoveParam(idSkill, sectionIdx, idTargets[0], pos, section.act_lock_time * 0.001f,
                        GNET.MOVE_MODE.MOVE_MODE_NONE);
                }
            }
            else if (section.move_type == (sbyte)DFSkill.SKILL_MOVE_TYPE.MOVETYPE_BLINK)
            {
                mWorkMan.FinishAllWork();
                SetPos(pos);
            }
            else if (section.move_type == (sbyte)DFSkill.SKILL_MOVE_TYPE.MOVETYPE_BLINK_KEEPTM)
            {
                mWorkMan.FinishAllWork();
                SetPos(pos);
            }
            else if (section.move_type == (sbyte)DFSkill.SKILL_MOVE_TYPE.MOVETYPE_FRONTWALK)
            {
                NPCWorkScrollAhead work =
                    mWorkMan.TryTransferTo(NPC_WORK.SCROLLAHEAD, NPC_WORK_PRI.PRIORITY_1) as NPCWorkScrollAhead;

                if (work != null)
                {
                    work.SetMoveParam(idSkill, sectionIdx, pos, (section.act_lock_time * 0.001f));
                }
            }
        }

        // 清空CastSkill和元素的工作优先级
        public virtual void OnMsg_Skill_Stop(bool interrupt = false)
        {
            if (mWorkMan.GetCurWorkID() == NPC_WORK.CASTSKILL)
            {
                mWorkMan.FinishCurWork(NPC_WORK.CASTSKILL);
            }

            if (interrupt && AnimatorCtrl != null)
            {
                AnimatorCtrl.InterruptCurSkill();
            }
        }


        /// <summary>
        /// Sets the death bit first so IsDead is already true for the steps that follow. If the
        /// killer is a known player or NPC with a character, the kill is recorded in that
        /// character's attack data and the local dead-work transition is skipped. Otherwise the NPC
        /// faces the killer and enters the dead work directly. Afterwards it may start the boss
        /// slow-motion and update country-war counters.
        /// </summary>
        public virtual void Killed(ulong idKiller, int idSkill, int sectionIdx, byte attackStamp, uint modifier)
        {
            SetState(GNET.AO_STATE.AO_STATE_DEATH);

            mKilledSkill = idSkill;
            mKilledSection = sectionIdx;


            bool dealKillLogics = false;
            if (Global.ISPLAYERID(idKiller))
            {
                Player killer = Singleton<Game>.Instance.PlayerMan.GetPlayer(idKiller);
                if (killer != null)
                {
                    Character ko = killer.ActiveCharacter;
                    if (ko != null)
                    {
                        ko.AddOneAttackDamageData(idKiller, mID, attackStamp, (uint)DAMAGE_TYPE.DAMAGE_TYPE_KILLED, 0, 0, 0);
                        dealKillLogics = true;
                    }
                }
            }
            else if (Global.ISNPCID(idKiller))
            {
                NPC killer = Singleton<Game>.Instance.NPCMan.GetNPC(idKiller);
                if (killer != null)
                {
                    Character ko = killer.ActiveCharacter;
                    if (ko != null)
                    {
                        ko.AddOneAttackDamageData(idKiller, mID, attackStamp, (uint)DAMAGE_TYPE.DAMAGE_TYPE_KILLED, 0, 0, 0);
                        dealKillLogics = true;
                    }
                }
            }

            if (!dealKillLogics)
            {
                TurnFaceTo(idKiller);

                NPCWorkDead work = mWorkMan.TryTransferTo(NPC_WORK.DEAD, NPC_WORK_PRI.PRIORITY_1) as NPCWorkDead;
                if (work != null)
                {
                    work.SetKiller(idKiller, idSkill, sectionIdx, modifier);
                }

                if (AnimatorCtrl != null)
                {
                    AnimatorCtrl.Killed();
                }
            }

            var inst = DataContainer.Instance.GetInstanceBySceneId(Bean<DFSceneManager>.Instance.CurrentSceneId);
            if (inst != null && inst.inst_slow_motion_boss == TID)
            {
                // Slow motion runs only when the current scene's instance names this NPC's
                // template as its slow-motion boss.
                Co.Start(LastHitSlowDown(), null, Co.Reason.LastHitSlowDown, "");
            }
            if (Singleton<Game>.Instance.GetHostPlayer() != null && mNPCCfg != null)
            {
                if (mNPCCfg.client_country_war_monster_type != 0)
                {
                    // A kill by the host counts as the host's kill; a kill by anyone else counts
                    // toward the host's assist number.
                    if (Singleton<Game>.Instance.GetHostPlayer().CID == idKiller)
                        Singleton<Game>.Instance.GetHostPlayer().AddFBCountryWarKillNum(NpcID);
                    else
                        Singleton<Game>.Instance.GetHostPlayer().AddFBCountryWarAssetNum(NpcID);

                    if (mNPCCfg.client_country_war_monster_type == 3)
                    {
                        Singleton<Game>.Instance.GetHostPlayer().FBCountryWarBroadcast(TID);
                    }
                    else if (mNPCCfg.client_country_war_monster_type == 2)
                    {
                        Singleton<Game>.Instance.GetHostPlayer().CountryWarConnectKillBroadcast(idKiller, NpcID);

                        if (Singleton<Game>.Instance.GetHostPlayer().CID == idKiller)
                        {
                            Singleton<Game>.Instance.GetHostPlayer().CountryPlayerDeadBroadcast(1, NpcID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks TimeScaleMan to scale time to 0.2 under the name "LastHitSlowDown", waits 0.4 s,
        /// and scales back to 1.0. The finally block removes the named controller even when the
        /// coroutine is stopped early, because disposing the enumerator runs it.
        /// </summary>
        protected IEnumerator LastHitSlowDown()
        {
            try
            {
                yield return Bean<TimeScaleMan>.Instance.Scale("LastHitSlowDown", 0.2f, 0.3f);
                yield return Co.WaitForSeconds(0.4f);
                yield return Bean<TimeScaleMan>.Instance.Scale("LastHitSlowDown", 1.0f, 0.3f);
            }
            finally
            {
                Bean<TimeScaleMan>.Instance.RemoveController("LastHitSlowDown");//清下过期列表
            }
        }

        /// <summary>
        /// 限制行动（强制瞬移到某点）不是有持续时间的Buf
        /// </summary>
        public virtual void OnMsg_Notify_Forbid(Vector3 pos, int forbid)
        {
            // Forbid bits accumulate. All work is ended and the NPC is placed at the given
            // position before the animator is synced.
            mForbidMask |= forbid;

            mServerPos = pos;
            mWorkMan.FinishAllWork();
            SetPos(mServerPos);

            UpdateForbidState();
        }

        /// <summary>
        /// 接触限制行动（强制瞬移到某点）服务器并没有做解除判断，这里客户端也只需要做Mask操作，
        /// 所以不会有Mask为0的情况发生
        /// </summary>
        /// <param name="forbid"></param>
        public virtual void OnMsg_Dispel_Forbid(int forbid)
        {
            mForbidMask &= ~forbid;

            // Hit-fly is checked before hit-down, so when both bits are dispelled together only
            // the HIT_EFFECT work is ended.
            if ((forbid & (int)GNET.NPC_FORBID_FLAG.NPCFF_HIT_FLY) != 0)
            {
                mWorkMan.FinishCurWork(NPC_WORK.HIT_EFFECT);
            }
            else if ((forbid & (int)GNET.NPC_FORBID_FLAG.NPCFF_HIT_DOWN) != 0)
            {
                mWorkMan.FinishCurWork(NPC_WORK.KNOCKDOWN);
            }

            UpdateForbidState();
        }

        /// <summary>
        /// 限制行动（强制瞬移到某点）有持续时间的Buf
        /// </summary>
        public virtual void OnMsg_Notify_TimeForbid(Vector3 pos, int forbid, int dur)
        {
            // Tests the accumulated mask, not only the new bits, so a hit-fly still active from
            // before wins over a new hit-down. The duration arrives in ms and is passed on in
            // seconds.
            mServerPos = pos;
            mForbidMask |= forbid;
            if ((mForbidMask & (int)GNET.NPC_FORBID_FLAG.NPCFF_HIT_FLY) != 0)
            {
                NPCWorkHitEffect work =
                    mWorkMan.TryTransferTo(NPC_WORK.HIT_EFFECT, NPC_WORK_PRI.PRIORITY_1) as NPCWorkHitEffect;
                if (work != null)
                {
                    work.SetMoveParam(pos, dur * 0.001f, true);
                }
            }
            else if ((mForbidMask & (int)GNET.NPC_FORBID_FLAG.NPCFF_HIT_DOWN) != 0)
            {
                NPCWorkKnockDown work =
                    mWorkMan.TryTransferTo(NPC_WORK.KNOCKDOWN, NPC_WORK_PRI.PRIORITY_1) as NPCWorkKnockDown;
                if (work != null)
                {
                    work.SetKnockParam(pos, dur * 0.001f);
                }
            }

            UpdateForbidState();
        }

        // 当前实现IFF的颜色单例也就随之修改
        public Color GetNameColor()
        {
            // In camp PVP and guild domain scenes, color depends on camp bits: masks 0 or 8 use
            // entry 1, masks 1 or 9 use entry 3, and anything else uses entry 2. Elsewhere,
            // country-war types 2 and 3 use entry 1, bosses use entry 8, and server NPCs of a
            // foreign, non-allied country use entry 1. All other cases use entry 2.
            INSTANCE_TYPE instType = (INSTANCE_TYPE)Bean<DFSceneManager>.Instance.CurSceneCfg.instType;
            if (instType == INSTANCE_TYPE.INSTANCE_TYPE_PVP_CAMP
                || instType == INSTANCE_TYPE.INSTANCE_TYPE_PVP_GUILD_DOMAIN
                || instType == INSTANCE_TYPE.INSTANCE_TYPE_PVP_GUILD_KING_DOMAIN)
            {
                if (((Camp & (ulong)GNET.PLAYER_CAMP_MASK.CAMP_MASK_0) != 0)
                    || ((Camp & (ulong)GNET.PLAYER_CAMP_MASK.CAMP_MASK_8) != 0))
                {
                    return PlayerUtil.NAMECOLS[1];
                }
                else if (((Camp & (ulong)GNET.PLAYER_CAMP_MASK.CAMP_MASK_1) != 0)
                    || ((Camp & (ulong)GNET.PLAYER_CAMP_MASK.CAMP_MASK_9) != 0))
                {
                    return PlayerUtil.NAMECOLS[3];
                }
                else
                {
                    return PlayerUtil.NAMECOLS[2];
                }
            }
            else
            {
                if (Singleton<Game>.Instance.GetHostPlayer() != null)
                {
                    if (Singleton<Game>.Instance.GetHostPlayer().IsFBCountryWar())
                    {
                        if (mNPCCfg != null)
                        {
                            if (mNPCCfg.client_country_war_monster_type == 2 || mNPCCfg.client_country_war_monster_type == 3)
                            {
                                return PlayerUtil.NAMECOLS[1];
                            }
                            else
                            {
                                return PlayerUtil.NAMECOLS[2];
                            }
                        }
                    }
                    else
                    {
                        if (mNPCCfg != null && mNPCCfg.if_boss > 0)
                        {
                            return PlayerUtil.NAMECOLS[8];
                        }

                        if (mNPCType == NPC_TYPE.SERVER)
                        {
                            if (mCountry != 0)
                            {
                                if (mCountry == Singleton<Game>.Instance.GetHostPlayer().Country)
                                {
                                    return PlayerUtil.NAMECOLS[2];
                                }
                                else if (mCountry == Singleton<Game>.Instance.GetHostPlayer().AllyCountry)
                                {
                                    return PlayerUtil.NAMECOLS[2];
                                }
                                else
                                {
                                    return PlayerUtil.NAMECOLS[1];
                                }
                            }
                            else
                            {
                                return PlayerUtil.NAMECOLS[2];
                            }
                        }
                        else
                        {
                            return PlayerUtil.NAMECOLS[2];
                        }
                    }
                }
                else
                {
                    return PlayerUtil.NAMECOLS[2];
                }

                // Reached when there is a host in a country-war instance but this NPC has no
                // config.
                return PlayerUtil.NAMECOLS[2];
            }
        }

        public void SetNPCCamp(ulong camp)
        {
            mCamp = camp;
        }

        public void PlayTalkSound()
        {
            if (!string.IsNullOrEmpty(mTalkSoundName))
            {
                Bean<SoundPlayer>.Instance.Play2DSoundFile(mTalkSoundName);
            }
        }

        public NPC_TYPE NPCType
        {
            get
            {
                return mNPCType;
            }
        }

        public ulong NpcID
        {
            get
            {
                return mID;
            }
        }

        public int TID
        {
            get
            {
                return mTID;
            }
        }

        public virtual string Name
        {
            get
            {
                return mName;
            }
            // Also updates the head panel when it exists, so renaming after Init shows at once.
            set
            {
                mName = value;
                if (mHeaderPanel != null)
                {
                    mHeaderPanel.SetName(mName);
                }
            }
        }

        public float FlyParam
        {
            get
            {
                return mFlyParam;
            }
        }

        /// <summary>
        /// Creates a ground warning shape for a section flagged haveWarning and replaces any
        /// current shape. It lives for attack_time ms of real time. A target circle is placed once
        /// at the target and stays there. Sector, rectangle and self-circle shapes follow the NPC
        /// through Update. When the target cannot be found, the shape starts at (0,1000,0).
        /// </summary>
        public void TryTriggerAttackWarning(DFSkill.SkillSection sect, ulong targetId)
        {
            if (sect != null)
            {
                if (!sect.haveWarning) return;

                GameObject target = Util.GetActorGameObject(targetId);
                Vector3 pos = new Vector3(0f, 1000f, 0f);

                if (target != null)
                {
                    pos = target.transform.position + Vector3.up * 0.3f;
                }

                float param1 = sect.parameter;
                float param2 = sect.parameter2;
                switch (sect.target_type)
                {
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_TARGET_POS_CIRCLE:
                        {
                            WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_CIRCLE);
                            if (render != null)
                            {
                                render.SetParams(360, param1);
                                render.SetPosition(pos);

                                render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time * 0.001f;
                                render.FollowPlayer = false;
                                if (mWarningRender != null)
                                {
                                    mWarningRender.Dispose();
                                    mWarningRender = render;
                                }
                                else
                                {
                                    mWarningRender = render;
                                }
                            }
                        }
                        break;
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_TARGET_SECTOR:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_TARGET_POS_SECTOR:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_HOPE_TARGET_SECTOR:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_HOPE_TARGET_POS_SECTOR:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_SELF_SECTOR:
                        {
                            WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_SECTOR);
                            if (render != null)
                            {
                                // Sectors receive parameter2 first and parameter then, while
                                // rectangles below receive them in the opposite order.
                                render.SetParams(param2, param1);

                                render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time * 0.001f;
                                render.FollowPlayer = true;
                                if (mWarningRender != null)
                                {
                                    mWarningRender.Dispose();
                                    mWarningRender = render;
                                }
                                else
                                {
                                    mWarningRender = render;
                                }
                            }
                        }
                        break;
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_TARGET_RECT:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_TARGET_POS_RECT:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_HOPE_TARGET_RECT:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_HOPE_TARGET_POS_RECT:
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_SELF_RECT:
                        {
                            WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_RECT);
                            if (render != null)
                            {
                                render.SetParams(param1, param2);

                                render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time * 0.001f;
                                render.FollowPlayer = true;
                                if (mWarningRender != null)
                                {
                                    mWarningRender.Dispose();
                                    mWarningRender = render;
                                }
                                else
                                {
                                    mWarningRender = render;
                                }
                            }
                        }
                        break;
                    case (sbyte)DFSkill.SKILL_TARGET_TYPE.TARGET_TYPE_SELF_CIRCLE:
                        {
                            // A circle around the NPC is drawn as a sector with a 360 angle so
                            // that it follows the NPC, unlike the target circle.
                            WarningRenderBase render = WarningRenderBase.CreateWarningRender(WarningRenderBase.EWarningType.EWT_SECTOR);
                            if (render != null)
                            {
                                render.SetParams(360, param1);

                                render.DisappearTime = Time.realtimeSinceStartup + sect.attack_time * 0.001f;
                                render.FollowPlayer = true;
                                if (mWarningRender != null)
                                {
                                    mWarningRender.Dispose();
                                    mWarningRender = render;
                                }
                                else
                                {
                                    mWarningRender = render;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public virtual float TouchRadius
        {
            get
            {
                return mTouchRadius;
            }
            set
            {
                mTouchRadius = value;
            }
        }

        public virtual Vector3 ServerPos
        {
            get
            {
                return mServerPos;
            }
            set
            {
                mServerPos = value;
            }
        }

        public virtual float DistToHost
        {
            get
            {
                return mDistToHost;
            }
        }

        /// <summary>
        /// Runs after a model is loaded so material, sneak and shadow effects are rebound to the
        /// new renderers; it does nothing without a root.
        /// </summary>
        protected virtual void OnCharacterChanged()
        {
            if (mRootGameObject == null)
            {
                return;
            }

            // 改Material的回调
            if (mMatEffect != null)
            {
                mMatEffect.InitTarget();
            }

            if (IsSneak)
            {
                OnNpcSneakStateChange();
            }

            if (mShadowRender != null)
            {
                mShadowRender.InitTarget(mRootGameObject);
            }
        }

        /// <summary>
        /// Adds or destroys the shadow to match the current setting. A newly added shadow is bound
        /// at once because the model-load callback will not run again.
        /// </summary>
        public virtual void OnSettingsChange()
        {
            if (mRootGameObject == null)
            {
                return;
            }

            // Shadow
            if (!Bean<Config>.Instance.GameSetting.HideOtherShadow)
            {
                if (!mShadowRender)
                {
                    mShadowRender = mRootGameObject.AddComponent<PlayerShadowRender>();
                    mShadowRender.InitTarget(mRootGameObject);
                }
            }
            else
            {
                if (mShadowRender)
                {
                    UnityEngine.Object.Destroy(mShadowRender);
                    mShadowRender = null;
                }
            }
        }

        public void OnNpcSneakStateChange()
        {
            if (IsSneak)
            {
                IsSneakHide = true;
            }
            else
            {
                IsSneakHide = false;
            }
        }

        /// <summary>
        /// Header visibility requires the global title setting to be off, no force hide, and a
        /// config that allows head messages.
        /// </summary>
        public virtual bool IsPlayerHeaderVisiable()
        {
            return !Bean<Config>.Instance.GameSetting.HideTitle && !ForceHide && CanShowHeader();
        }

        public virtual UnityEngine.GameObject RootObject
        {
            get
            {
                return mRootGameObject;
            }
            private set
            {
            }
        }

        public virtual Character ActiveCharacter
        {
            get
            {
                return mCharacter;
            }
            private set
            {
            }
        }

        public EvteVex.Unity.PlaySound GetPlaySound()
        {
            if (ActiveCharacter != null)
            {
                return ActiveCharacter.GetPlaySound();
            }

            return null;
        }

        protected UnityEngine.Transform mRootTran
        {
            get
            {
                return _mRootTran;
            }
        }

        public virtual CharacterMotorController Motor
        {
            get
            {
                return mMotor;
            }
            private set
            {
            }
        }

        public virtual CharacterController Controller
        {
            get
            {
                return mController;
            }
            private set
            {
            }
        }

        // 选择目标碰撞盒
        public UnityEngine.CapsuleCollider SelectionCollider
        {
            get
            {
                return mSelectionCollider;
            }
            protected set
            {
            }
        }

        public GhostEffectRenderer GhostEffectRenderer
        {
            get
            {
                return mGhostEffectRenderer;
            }
        }

        public bool IsHideModel { get { return mIsHideModel; } set { mIsHideModel = value; } }
        public bool IsSneakHide { get { return mIsSneakHide; } set { mIsSneakHide = value; } }
        // 第一个：CG资源加载完毕之前 SceneMan强制隐藏NPC 第二个：FPS摄像机移动距离太远(不同场景的生成器会处理所有目标)

        public static bool ForceAllHide { get { return mForceAllHide; } set { mForceAllHide = value; } }


        /// <summary>
        /// True when either the global static flag or this NPC's own flag is set.
        /// </summary>
        public bool ForceHide { get { return mForceAllHide || mForceHide; } set { mForceHide = value; } }
        public bool IsModelHide { get { return ForceHide || IsHideModel || IsSneakHide; } }
        public bool IsCaptured { get { return mIsCaptured; } }
        public bool IsCanCaptured { get { return mIsCanCaptured; } }

        public virtual NPCWorkManager NPCWorkMan
        {
            get
            {
                return mWorkMan;
            }
            private set
            {
            }
        }

        public virtual int IDNormalAttackSkill { get { return mIDNormalAttack; } }

        public virtual ulong Camp { get { return mCamp; } }
        public virtual ulong EnemyCamp { get { return mEnemyCamp; } }

        public int Country { get { return mCountry; } set { mCountry = value; } }


        /// <summary>
        /// Acts only on a real change, and then plays the peace-to-fight or fight-to-peace
        /// transition; repeated PrepareToFight calls therefore do not replay it.
        /// </summary>
        public bool IsWeaponReady
        {
            get
            {
                return mIsWeaponReady;
            }
            set
            {
                if (mIsWeaponReady != value)
                {
                    mIsWeaponReady = value;
                    if (AnimatorCtrl != null)
                    {
                        AnimatorCtrl.IsWeaponReady = mIsWeaponReady;
                        AnimatorCtrl.PlaySimpleAction(mIsWeaponReady ? SIMPLE_ACTION.ACT_PEACE_TO_FIGHT : SIMPLE_ACTION.ACT_FIGHT_TO_PEACE);
                    }
                }
            }
        }

        public virtual int Level
        {
            get
            {
                return mLevel;
            }
            set
            {
                mLevel = value;
            }
        }

        /// <summary>
        /// Also pushes the value to the animator when one exists; InitAnimatorState covers the case
        /// where the model loads afterwards.
        /// </summary>
        public int Profession
        {
            get
            {
                return mProfession;
            }
            set
            {
                mProfession = value;
                if (AnimatorCtrl != null)
                {
                    AnimatorCtrl.Profession = mProfession;
                }
            }
        }

        public int RetentionTime { get { return mRetention_time; } }
        public virtual bool IsBoss { get { return mIsBoss; } }
        public virtual int CastingSkillID { get { return mCastingSkillID; } }

        public virtual ulong HP
        {
            get
            {
                return mHP;
            }
            set
            {
                mHP = value;
            }
        }

        public virtual ulong MaxHP
        {
            get
            {
                return mMaxHP;
            }
            set
            {
                mMaxHP = value;
            }
        }

        public virtual ulong MP
        {
            get
            {
                return mMP;
            }
            set
            {
                mMP = value;
            }
        }

        public virtual ulong MaxMP
        {
            get
            {
                return mMaxMP;
            }
            set
            {
                mMaxMP = value;
            }
        }

        public virtual ulong EXP
        {
            get
            {
                return mExp;
            }
            set
            {
                mExp = value;
            }
        }

        public virtual bool IsFighting
        {
            get
            {
                return mIsFighting;
            }
            set
            {
                mIsFighting = value;
            }
        }

        public string TalkSoundName { get { return mTalkSoundName; } }

        public PlayerHeadPanel HeaderPanel { get { return mHeaderPanel; } }
        public HeadPanelGuide HeaderPanelGuide {get { return mHeaderPanelGuide; } }
        public WarningRenderBase WarningRender { get { return mWarningRender; } }

        public string AppellationName
        {
            get
            {
                return mAppellationName;
            }
            set
            {
                mAppellationName = value;
                if (mHeaderPanel != null)
                {
                    mHeaderPanel.SetAppellation(mAppellationName);
                }
            }
        }

        /// <summary>
        /// True only when a config exists and its client_is_show_monster is nonzero.
        /// </summary>
        public bool ForceShowGFX { get { return (mNPCCfg != null && mNPCCfg.client_is_show_monster != 0) ? (true) : (false); } }

        /// <summary>
        /// Each of the three forbid checks combines its own flag with rooting, hit-fly, black-hole
        /// and animation-forbid, so any of those blocks moving, attacking and casting alike.
        /// </summary>
        public bool IsForbidMove
        {
            get
            {
                return ((mForbidMask & ((int)GNET.NPC_FORBID_FLAG.NPCFF_MOVE)) != 0) ||
                       IsRooting || IsHitFlying || IsBeBlackHoling || IsForbidAnim;
            }
        }

        public bool IsForbidAttack
        {
            get
            {
                return ((mForbidMask & ((int)GNET.NPC_FORBID_FLAG.NPCFF_ATTACK)) != 0) ||
                       IsRooting || IsHitFlying || IsBeBlackHoling || IsForbidAnim;
            }
        }

        public bool IsForbidSkill
        {
            get
            {
                return ((mForbidMask & ((int)GNET.NPC_FORBID_FLAG.NPCFF_CAST_SKILL)) != 0) ||
                       IsRooting || IsHitFlying || IsBeBlackHoling || IsForbidAnim;
            }
        }

        public bool IsForbidAnim
        {
            get
            {
                return ((mForbidMask & ((int)GNET.NPC_FORBID_FLAG.NPCFF_ANIMATE)) != 0);
            }
        }

        public bool IsRooting
        {
            get
            {
                return ((mForbidMask & ((int)GNET.NPC_FORBID_FLAG.NPCFF_ROOTING)) != 0);
            }
        }

        public bool IsBeBlackHoling
        {
            get
            {
                return ((mForbidMask & ((int)GNET.NPC_FORBID_FLAG.NPCFF_BE_BLACKHOLE)) != 0);
            }
        }

        public bool IsHitFlying
        {
            get
            {
                return ((mForbidMask & ((int)GNET.NPC_FORBID_FLAG.NPCFF_HIT_FLY)) != 0);
            }
        }

        public int ForbidMask
        {
            get
            {
                return mForbidMask;
            }
            set
            {
                mForbidMask = value;
            }
        }

        /// <summary>
        /// For gather traces on an NPC with a CatchMonster record, returns the host distance minus
        /// collectFar plus 2. For example, a distance of 10 with collectFar 5 gives 7. Without that
        /// config, or for other reasons, it returns the plain distance.
        /// </summary>
        public float GetCaptureFar(TRACE_REASON reason)
        {
            if ((reason == TRACE_REASON.GATHER) && (IsCaptured))
            {
                CatchMonster cfg = DataContainer.Instance.getCatchMonsterById(mTID);
                if (cfg != null)
                {
                    return DistToHost - cfg.collectFar + 2f;
                }

                return DistToHost;
            }

            return DistToHost;
        }

        #region 为消失效果扩充的接口

        /// <summary>
        /// Turns off the shadow and starts the death renderer on the root; nothing here reverts
        /// either change.
        /// </summary>
        public void BeginDisappear()
        {
            // 关掉阴影
            if (mShadowRender != null)
            {
                mShadowRender.enabled = false;
            }
            // 效果
            if (mDeathEffectRender != null)
            {
                mDeathEffectRender.StartRender(RootObject);
            }
        }

        #endregion
    }
}
