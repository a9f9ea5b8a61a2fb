/*
 * Runs the locally controlled player on the client. Init builds its Unity objects and managers.
 * Server messages about skill casts, cooldowns, gathering, forbid states, death and revival become
 * fields and flags on the behavior agent. Local clicks, shortcuts and Tab selection become agent
 * requests or commands queued through the session's command cache. Update drives one frame in a
 * fixed order: visibility, target check, selection marker, input, shadow, movement, behavior tree,
 * timers, then the base Player. The selected target ID is the state most paths share: setting it
 * informs Lua, the agent and the lock object, and attack, skill and Tab code all read it. Dispose
 * unhooks the settings event and releases the managers this class created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using proto.S2CPROTO;
using GNET;
using GardaTra;
using DFSkill;
using LuaInterface;

namespace EvteVex
{
    public class HostPlayer: Player, IHostPlayer
    {
        /// <summary>
        /// Cooldown record for one of the low-index slots in mCoolTime. curTime counts down in
        /// milliseconds in UpdateTimer and maxTime keeps the full interval. coolState moves from
        /// START to END only for slots started through OnMsgSetCoolDown.
        /// </summary>
        private struct Cool_Time
        {
            public int curTime;
            public int maxTime;
            public COOL_STATE coolState;
        }

        /// <summary>
        /// One entry of mKingInfo. The constructor clears every entry to no king, gender 0 and an
        /// empty name.
        /// </summary>
        public struct King_Info
        {
            public bool hasKing;
            public int kingGender;
            public string kingName;
        }

        #region FILED
        /// <summary>
        /// Backing object for SelfAttr, MaxHP and Speed. The last two read and write its fields
        /// directly, so assigning a new SelfAttr changes what they return.
        /// </summary>
        private ClientAttr mAttr = new ClientAttr();

        /// <summary>
        /// Read by UpdateVisible for every model and the header, by IsPlayerHeaderVisiable, and by
        /// UpdateShadow, so one flag hides the host's whole presentation.
        /// </summary>
        protected bool mForceHide = false; //排除一切引导强制隐藏

        /// <summary>
        /// Joystick input. A nonzero value makes UpdateMSG flag joystick movement on the agent and
        /// stop camera follow. CastSkill also uses it, rotated by the camera, to aim flash-ahead
        /// moves.
        /// </summary>
        private Vector2 mJoyDirection = Vector2.zero;

        private short mSmeltLvl = 0;

        private ulong mSmeltExp = 0;

        /// <summary>
        /// Compared with CID in UpdateVisible. setSelfGP and setElseGP latch which god-weapon state
        /// was applied last, so the header mark is refreshed once per change and not every frame.
        /// </summary>
        private ulong mGodWeaponId = 0;
        private bool setSelfGP = false;
        private bool setElseGP = false;

        /// <summary>
        /// Created in Init, not in the constructor, so it stays null until Init runs.
        /// OnLeaveGameWorld finishes its work, and EndNPCServ ends its TALKING work.
        /// </summary>
        private HPWorkManager mHPWorkMan = null;

        private GuildInstanceManager mInstanceGuildMng = null;

        /// <summary>
        /// Created in the constructor, but its Init runs inside HostPlayer.Init. GetSkill and the
        /// cooldown handlers return or skip quietly while it is null.
        /// </summary>
        private SkillManager mSkillMan = null;

        private InstGateManager mInstGateMan = null;

        private GuideMoveManager mGuideMoveMan = null;

        private StrongPointManager mStrongPointMan = null;

        private MoveTriggerManager mMoveTriggerMan = null;

        /// <summary>
        /// Added as a component in Init. Most actions in this class are requests written as public
        /// fields on this agent, which its behavior tree acts on when Update calls
        /// UpdateBehaviorTree.
        /// </summary>
        private HPlayerBehaviorAgentNew mBehaviorAgent = null;

        /// <summary>
        /// The selected target; 0 means none. Only the SelTargetID setter assigns it, so Lua, the
        /// agent's hang target and the lock object stay in step with it.
        /// </summary>
        private ulong mIDSelTarget = 0;
        /// <summary>
        /// Selection marker loaded asynchronously in Init and kept across scene loads. UpdateGFX
        /// moves it onto LockTargetObject or hides it, and Dispose destroys it.
        /// </summary>
        private GameObject mSelTargetGFX = null;

        /// <summary>
        /// A nonzero value blocks ApplyShortCut, ApplySkillShortCut and NormalAttackObject.
        /// BeginNPCServ sets it only after the talk-range check passes, and EndNPCServ clears it.
        /// </summary>
        private ulong mIDServNPC = 0; //服务器控制的状态下所服务的NPC ID

        /// <summary>
        /// AttackableJudge treats players and country-bound NPCs of this country the same as those
        /// of the host's own country, so they can never be attacked.
        /// </summary>
        protected int mAllyCountry = 0;

        /// <summary>
        /// Allocated with 80 entries in the constructor. Cooldown indices from the server only
        /// reach it when they fall in 0..79, and GetCoolTime reads it with the same bound.
        /// </summary>
        Cool_Time[] mCoolTime = null;

        /// <summary>
        /// IsHostReady needs both this flag and mIsAllGSDataReady. They are set by
        /// OnAllInitDLDataReady and OnAllInitDataReady, and nothing in this class resets them.
        /// </summary>
        protected bool mIsAllDLDataReady = false;
        protected bool mIsAllGSDataReady = false;

        /// <summary>
        /// True only while inside a safe region of one of the host's own camps. EnterSafeRegion and
        /// LeaveSafeRegion use it to show the enter and leave messages once.
        /// </summary>
        private bool mIsInSafeRegion = false;
        /// <summary>
        /// Bitmask of every camp whose safe region the host is inside. EnterSafeRegion ORs bits in,
        /// LeaveSafeRegion clears them, and OnLeaveGameWorld zeroes it because regions do not carry
        /// over between scenes.
        /// </summary>
        private ulong mSafeRegionCamp = 0;

        /// <summary>
        /// One-shot callback. BeginNPCServ runs it once the NPC service starts and then clears it,
        /// so it never fires twice.
        /// </summary>
        private System.Action mNPCTaskAction;

        /// <summary>
        /// Skill the host is preparing. While it equals a skill's ID, CastSkill refuses that skill
        /// and ApplySkillShortCut returns 31. Server casts of that skill, cast errors, leaving or
        /// entering the world, or 5000 ms on mPrepSkillCounter clear it.
        /// </summary>
        private int mPrepSkillID = 0;

        /// <summary>
        /// Timer for the preparing skill. The constructor gives it a 5000 ms period, every
        /// PrepSkillID assignment resets it, and UpdateTimer advances it while a skill is pending.
        /// </summary>
        private Counter mPrepSkillCounter = new Counter();

        /// <summary>
        /// Setting IsCountryWar only stores this flag. The getter also needs a nonzero
        /// mCountryWarCountryId and a matching scene config before it reports true.
        /// </summary>
        private bool mIsCountryWar = false;
        private int mCountryWarCountryId = 0;

        public King_Info[] mKingInfo;

        private int mShowCountryId = 0;

        /// <summary>
        /// Created in the constructor. It is told through OnHostTransport about every position the
        /// server forces: spawn, position casts, flash moves and forbid snaps.
        /// </summary>
        private HostMove mHostMoveCtrl = null;

        /// <summary>
        /// After a ground click, more ground clicks are ignored until UpdateMoveWaitTime has added
        /// up more than 0.3 s of frame time. At 60 fps that is about 18 to 19 frames.
        /// </summary>
        private const float ClickMoveWaittime = 0.3f;
        private float MoveInverval = 0;
        private bool IsWaitClickMove = false;

        /// <summary>
        /// Passed to Skill.CheckCastSkill in CheckSkillCastCondition; that is the only place this
        /// class uses it.
        /// </summary>
        private SkillImplement mSkillChecker = new SkillImplement(); // 尝试学习、升级技能并掌控检测权限

        /// <summary>
        /// History of Tab-picked targets, capped at MaxTabCandNum from the const config. The Tab
        /// pickers skip IDs in it so each press finds someone new, and when no new target exists
        /// the list is cycled.
        /// </summary>
        private List<ulong> mTabSelTarget = new List<ulong>();
        /// <summary>
        /// Reused list that GetAllTargetsAroundTarget clears, fills and returns. Every caller
        /// receives this same instance, so its contents change on the next call.
        /// </summary>
        private List<ulong> mPossibleTargets = new List<ulong>(16);

        /// <summary>
        /// Treasure hunt records keyed by treasure type. The box's matter ID is derived from the
        /// type, so one type maps to one box.
        /// </summary>
        Dictionary<ulong, TreasHuntInfo> mTreasureDict = new Dictionary<ulong, TreasHuntInfo>();

        /// <summary>
        /// One-element argument array reused for each IsSneakVisiable Lua call, which avoids
        /// allocating an array per check.
        /// </summary>
        private LuaNumArg[] mSneakTellArg = new LuaNumArg[1];

        /// <summary>
        /// IDs the host damaged during a country war. CountryWarConnectKillBroadcast counts another
        /// player's kill toward the combo only if the victim is in this set.
        /// </summary>
        private HashSet<ulong> mCountryDamageSet = new HashSet<ulong>();
        /// <summary>
        /// NPC IDs recorded by AddFBCountryWarAssetSet. AddFBCountryWarAssetNum only counts IDs
        /// found here.
        /// </summary>
        private HashSet<ulong> mCountryAssetSet = new HashSet<ulong>();

        /// <summary>
        /// Three-element argument array that CloseNoWarWarning refills on every call.
        /// </summary>
        private LuaNumArg[] mNowarArgs = new LuaNumArg[3];

        #endregion

        #region PROPERTY

        public bool ForceHide
        {
            get { return mForceHide; }
            set { mForceHide = value; }
        }

        public Vector2 JoyDirection
        {
            get { return mJoyDirection; }
            // A new value first calls Game.PauseHelper and then stores it. Assigning the same
            // value again does nothing, so holding the stick still does not pause the helper every
            // frame.
            set
            {
                if (value != mJoyDirection)
                {
                    Singleton<Game>.Instance.PauseHelper();
                    mJoyDirection = value;
                }
            }
        }

        public ClientAttr SelfAttr
        {
            get { return mAttr; }
            set { mAttr = value; }
        }

        public ulong MaxHP
        {
            get { return mAttr.maxhp; }
            set { mAttr.maxhp = value; }
        }

        public float Speed
        {
            get { return mAttr.speed; }
            set { mAttr.speed = value; }
        }

        public short SmeltLvl
        {
            get { return mSmeltLvl; }
            set { mSmeltLvl = value; }
        }

        public ulong SmeltExp
        {
            get { return mSmeltExp; }
            set { mSmeltExp = value; }
        }

        public ulong GodWeaponId
        {
            get { return mGodWeaponId; }
            set { mGodWeaponId = value; }
        }

        public HPWorkManager HPWorkMan
        {
            get { return mHPWorkMan; }
            private set { }
        }

        public GuildInstanceManager InstanceGuildMng
        {
            get { return mInstanceGuildMng; }
        }

        public SkillManager SkillMan
        {
            get { return mSkillMan; }
        }

        public InstGateManager InstGateMan
        {
            get { return mInstGateMan; }
        }

        public GuideMoveManager GuideMoveMan
        {
            get { return mGuideMoveMan; }
        }

        public StrongPointManager StrongPointMan
        {
            get { return mStrongPointMan; }
        }

        public MoveTriggerManager MoveTriggerMan
        {
            get { return mMoveTriggerMan; }
        }

        public HPlayerBehaviorAgentNew BehaviorAgent
        {
            get { return mBehaviorAgent; }
        }

        public ulong SelTargetID
        {
            get {   return mIDSelTarget;    }
            // Lua is told only when the ID changes, but the agent update and the lock lookup run
            // on every assignment. Each ID kind is looked up in its own manager: a live player or
            // NPC, or any existing dynamic object, becomes LockTargetObject and returns early.
            // Anything else clears the lock and restarts the 1000 ms timer that calls
            // QuitFromLockingTarget. Any pending timer is removed first, so only one is ever
            // queued. Assigning 0 also takes this clearing path.
            set
            {
                if (mIDSelTarget != value)
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.Host_SetSelTargetID", new object[] { value });
                }

                mIDSelTarget = value;

                if (null != BehaviorAgent)
                {
                    // Keeps the agent's hang target equal to the selection, so auto-combat works
                    // on whatever the player selected.
                    BehaviorAgent.mHangTargetId = value;
                }

                // The branches form an else-if chain. A player ID whose player is missing or dead
                // goes straight to the clearing code below and is never checked as an NPC or
                // matter ID.
                if (Global.ISPLAYERID(mIDSelTarget) &&
                    null != Singleton<Game>.Instance.PlayerMan)
                {
                    Player targetObj = Singleton<Game>.Instance.PlayerMan.GetPlayer(mIDSelTarget);
                    if(null != targetObj && !targetObj.IsDead())
                    {
                        LockTargetObject = targetObj.RootObject;
                        return;
                    }
                }
                else if(Global.ISNPCID(mIDSelTarget) &&
                        null != Singleton<Game>.Instance.NPCMan)
                {
                    NPC targetObj = Singleton<Game>.Instance.NPCMan.GetNPC(mIDSelTarget);
                    if (null != targetObj && !targetObj.IsDead())
                    {
                        LockTargetObject = targetObj.RootObject;
                        return;
                    }
                }
                else if(Global.ISMATTERID(mIDSelTarget) &&
                        null != Singleton<Game>.Instance.DyObjectMan)
                {
                    DynamicObject targetObj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mIDSelTarget);
                    if(null != targetObj)
                    {
                        LockTargetObject = targetObj.RootObject;
                        return;
                    }
                }
                // Reached when no branch found a usable object: the ID is 0, unknown, dead, or its
                // manager is missing.
                LockTargetObject = null;
                if (mLockingTargetTimer != 0)
                {
                    TimeMan.RemoveTimer(mLockingTargetTimer);
                }
                mLockingTargetTimer = TimeMan.StartTimer(1000, QuitFromLockingTarget);

            }
        }

        public ulong IDServNPC
        {
            get { return mIDServNPC; }
            set { mIDServNPC = value; }
        }

        public int AllyCountry
        {
            get { return mAllyCountry; }
            set { mAllyCountry = value; }
        }

        public bool IsHostReady
        {
            // Both data flags must be set, plus readiness of the model for the current form. A
            // transformed host needs mTransReady, a mounted host needs the mount and its skin, and
            // otherwise only the skin. Being transformed is checked before being mounted.
            get
            {
                if (IsTransform)
                {
                    return mIsAllDLDataReady && mIsAllGSDataReady && mTransReady;
                }
                else if (IsOnMount)
                {
                    return mIsAllDLDataReady && mIsAllGSDataReady && mMountReady && IsSkinReady;
                }
                else
                {
                    return mIsAllDLDataReady && mIsAllGSDataReady && IsSkinReady;
                }
            }
        }

        public bool IsInSafeRegion
        {
            get { return mIsInSafeRegion; }
            set { mIsInSafeRegion = value; }
        }

        public System.Action NPCTaskAction
        {
            get { return mNPCTaskAction; }
            set { mNPCTaskAction = value; }
        }

        public int PrepSkillID
        {
            get { return mPrepSkillID; }
            // The counter is reset on every assignment, so a new preparing skill always gets a
            // fresh 5000 ms window before UpdateTimer clears it.
            set
            {
                mPrepSkillID = value;
                mPrepSkillCounter.Reset(value == 0);

                // 如果value = 0, 则取消之前预设的技能
                if(value == 0 && null != BehaviorAgent)
                {
                    BehaviorAgent.ManualSkillID = 0;
                }
            }
        }

        public bool IsCountryWar
        {
            // With no scene config this returns false. In an instance of type 15 it returns true
            // whatever the stored flags say. Otherwise all four conditions must hold. Example:
            // flag set, war country 2, scene marked as a war map with map_country 3 gives false;
            // the same scene with map_country 2 gives true.
            get
            {
                if (Bean<DFSceneManager>.Instance.CurSceneCfg == null)
                    return false;

                if (IsFBCountryWar())
                    return true;

                int if_country_war = Bean<DFSceneManager>.Instance.CurSceneCfg.if_country_war_map;
                int map_country = Bean<DFSceneManager>.Instance.CurSceneCfg.map_country;
                return mIsCountryWar && mCountryWarCountryId != 0 && if_country_war == 1 && map_country == mCountryWarCountryId;
            }
            set
            {
                mIsCountryWar = value;
            }
        }

        public int CountryWarCountryId
        {
            get { return mCountryWarCountryId; }
            set { mCountryWarCountryId = value; }
        }

        public int ShowCountryId
        {
            get { return mShowCountryId; }
            set { mShowCountryId = value; }
        }

        public HostMove HostMoveCtrl
        {
            get { return mHostMoveCtrl; }
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Builds only what needs no Unity objects: cooldown slots, king slots, movement control
        /// and the skill, gate, strong point and guide managers. Init must follow to create the
        /// root object, the agent and the work manager.
        /// </summary>
        public HostPlayer()
            :base()
        {
            // 初始化Cooltime
            mCoolTime = new Cool_Time[80];
            for (int i = 0; i < mCoolTime.Length; i++)
            {
                mCoolTime[i].curTime = 0;
                mCoolTime[i].maxTime = 0;
                mCoolTime[i].coolState = COOL_STATE.COOL_STATE_NO;
            }

            // 初始化国王位置
            mKingInfo = new King_Info[6];
            for (int i = 0; i < mKingInfo.Length; i++)
            {
                mKingInfo[i].hasKing = false;
                mKingInfo[i].kingGender = 0;
                mKingInfo[i].kingName = "";
            }

            mHostMoveCtrl = new HostMove(this);

            mSkillMan = new SkillManager(this);

            mInstGateMan = new InstGateManager();

            mStrongPointMan = new StrongPointManager();

            mGuideMoveMan = new GuideMoveManager();

            // Sets the 5000 ms window after which an unconfirmed preparing skill is dropped in
            // UpdateTimer.
            mPrepSkillCounter.Period = 5000;
            mPrepSkillCounter.Reset(true);

            // Dispose removes this handler. Without that, the settings object would keep the
            // player alive and call into it after it is gone.
            Bean<Config>.Instance.GameSetting.OnSettingChanged += OnSettingsChange;
        }

        /// <summary>
        /// Unhooks the settings event, disposes the managers and the selection marker this class
        /// owns, resets the screen effects, clears the country war counters, and only then runs
        /// base.Dispose.
        /// </summary>
        public void Dispose()
        {
            Bean<Config>.Instance.GameSetting.OnSettingChanged -= OnSettingsChange;

            if (null != mStrongPointMan)
            {
                mStrongPointMan.Dispose();
            }

            if (mSelTargetGFX)
            {
                UnityEngine.Object.Destroy(mSelTargetGFX);
            }
            if (null != mInstanceGuildMng)
            {
                mInstanceGuildMng.Dispose();
            }
            if (null != mSkillMan)
            {
                mSkillMan.Dispose();
            }
            if (null != mInstGateMan)
            {
                mInstGateMan.Dispose();
            }

            if (null != Singleton<Game>.Instance.ImageEffect)
            {
                Singleton<Game>.Instance.ImageEffect.ResetAllEffect();
            }

            // Resets the war counters, the damage and asset sets and the combo count, so a later
            // host starts clean.
            DestryCountryDamageSet();
            base.Dispose();
        }

        /// <summary>
        /// Creates the root object named after the player ID, adds controller, motor, effect and
        /// character components, applies the server snapshot, then builds the work manager and
        /// agent and initializes skills. It returns false at the first step that fails and leaves
        /// whatever was already built in place. The name comes from Lua, and the full data request,
        /// equipment and selection marker load are started at the end.
        /// </summary>
        public bool Init(ref SelfShowInfo info)
        {
            mRootGameObject = Util.CreateGameObject("hostPlayer" + info.base_info.playerid, info.base_info.playerid, 11, true);
            _mRootTran = mRootGameObject.transform;

            if (null == mRootGameObject)
            {
                return false;
            }

            // Child object at the root's origin with unit scale and no rotation, so anything under
            // it follows the player exactly.
            Transform selectionTran = Util.CreateGameObject("Selection", 0, 15, true).transform;
            selectionTran.parent = RootTran;
            selectionTran.localPosition = Vector3.zero;
            selectionTran.localScale = Vector3.one;
            selectionTran.localRotation = Quaternion.identity;

            // A controller already on the root is kept as it is. Only one added here gets the
            // default capsule: height 2 centred at 1, so it spans from the feet to 2 units up,
            // with radius 0.3.
            mController = mRootGameObject.GetComponent<CharacterController>();
            if (null == mController)
            {
                mController = mRootGameObject.AddComponent<CharacterController>();
                if (null == mController)
                {
                    return false;
                }
                mController.center = new Vector3(0, 1.0f, 0);
                mController.height = 2.0f;
                mController.radius = 0.3f;
                mController.stepOffset = 1.0f;
                mController.slopeLimit = 45.5f;
                mController.skinWidth = 0.01f;
            }

            mMotor = mRootGameObject.AddComponent<CharacterMotorController>();
            if (null == mMotor)
            {
                return false;
            }

            // create character class
            mMatEffect = mRootGameObject.AddComponent<ChangeMatEffect>();
            mScalarRender = mRootGameObject.AddComponent<ScalarEffect>();
            // When mounted and the mount has an object, the character class is built on the mount
            // so the mount's model drives the presentation. Otherwise it is built on the root.
            if (IsOnMount && null != mMounts && mMounts.gameObject)
            {
                mCharacter = Character.CreateCharacterClass(mMounts.gameObject);
            }
            else
            {
                mCharacter = Character.CreateCharacterClass(mRootGameObject);
            }

            // Must run before the profession table lookup below. It sets profession, position,
            // country, camp and state, which later steps and the header rely on.
            SetPlayerInfo(info);

            // Clears any selection, which also clears the lock object and starts the lock timer
            // from a known state.
            SelTargetID = 0;

            mInstanceGuildMng = new GuildInstanceManager();

            mHPWorkMan = new HPWorkManager(this);

            mBehaviorAgent = mRootGameObject.AddComponent<HPlayerBehaviorAgentNew>();
            mBehaviorAgent.InitAgent("HBPlayer_Controller_1_2", this);

            mGhostEffectRenderer = mRootGameObject.AddComponent<GhostEffectRenderer>();
            // Touch radius comes from the profession table. Every range check in this class, such
            // as CanTouchTarget and CanSkillTouchTarget, subtracts it.
            mProfessionCfg = DataContainer.Instance.getPeopleUpgradePropertiesTableById(mProfession);
            Global.Assert(mProfessionCfg != null);
            mTouchRadius = mProfessionCfg.role_model_radius;

            if (!mSkillMan.Init())
            {
                return false;
            }

            // The display name is the first value the Lua function returns.
            object[] name_cols = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetSelectRoleName");
            Name = name_cols[0].ToString();

            CreateDefaultPlayerHeader();
            ResetCountryWarTitle(SelfCountryWarIcon);

            if (mHeaderPanel)
            {
                mHeaderPanel.Show(IsPlayerHeaderVisiable());
            }

            // In an instance of type 15 the header shows the country war mark from the start.
            if (IsFBCountryWar())
            {
                mHeaderPanel.SetCountryWar(1, true);
            }

            LoadSkeleton();

            ChangeEquipments(info.base_info.equipShowInfo);

            // Asks the server for the full data set. IsHostReady only becomes true after
            // OnAllInitDataReady and OnAllInitDLDataReady have both run.
            C2S.CmdGetAllData();

            // The selection marker loads asynchronously and is cancellable through mBreaker. The
            // callback moves it to layer 18, hides it and keeps it across scene loads. Until the
            // callback runs, UpdateGFX skips the marker.
            LoadingCoroutine.PushCoroutine(
                            LoadGfxRoutine("fx_xuanzhong",
                            delegate (GameObject gfxObj)
                            {
                                mSelTargetGFX = gfxObj;
                                if (mSelTargetGFX)
                                {
                                    Util.TraverseSetGameObjectLayer(mSelTargetGFX, 18);
                                    if (gfxObj.activeSelf) gfxObj.SetActive(false);
                                    UnityEngine.Object.DontDestroyOnLoad(mSelTargetGFX);
                                }
                            }), mBreaker);

            // The shadow component is only added when the setting does not hide the player's own
            // shadow. OnSettingsChange adds or removes it later.
            if (!Bean<Config>.Instance.GameSetting.HideSelfShadow)
            {
                mShadowRender = mRootGameObject.AddComponent<PlayerShadowRender>();
            }

            // 足迹脚印特效组件初始化
            if (null != GfxDecalsProcessor.Instance)
            {
                GfxDecalsProcessor.Instance.Init(RootObject);
            }

            if (!mRootGameObject.activeSelf)
            {
                mRootGameObject.SetActive(true);
            }

            return true;
        }

        /// <summary>
        /// 客户端达到了可以交互的状态
        /// </summary>
        public void OnAllInitDLDataReady()
        {
            // Sets the first of the two flags that IsHostReady needs.
            if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Debug, "HostPlayer.OnAllInitDLDataReady");
            mIsAllDLDataReady = true;
        }

        /// <summary>
        /// 服务器数据已全部下发
        /// </summary>
        public void OnAllInitDataReady()
        {
            // Sets the second of the two flags that IsHostReady needs.
            if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Debug, "HostPlayer.OnAllInitDataReady");
            mIsAllGSDataReady = true;
        }

        private void SetPlayerInfo(SelfShowInfo info)
        {
            // The snapshot's direction is compressed and is decoded with MathUtil.DecompressDirH
            // before use.
            SetPos(new Vector3(info.base_info.posX, info.base_info.posY, info.base_info.posZ));
            Vector3 dir = MathUtil.DecompressDirH(info.base_info.dir);
            SetDirection(dir);

            // 通信协议
            mHostMoveCtrl.OnHostTransport(new Vector3(info.base_info.posX, info.base_info.posY, info.base_info.posZ));

            mID = info.base_info.playerid;
            Profession = info.base_info.occupation;
            mCountry = info.base_info.country;
            mLevel = info.base_info.level;
            Gender = (PLAYER_GENDER)info.base_info.gender;
            mCamp = info.base_info.camp;
            mEquipShowInfo = info.base_info.equipShowInfo;
            mEnemyCamp = info.base_info.enemy_camp;
            mPKValue = info.base_info.pkLevel;
            mGuildID = info.ext_info.guildid;
            TaskParam1 = info.ext_info.taskParam1;
            TaskParam2 = info.ext_info.taskParam2;
            ProtectedEndTime = info.ext_info.protectEndTime;
            mMarragePartenerId = info.ext_info.marragePartener;
            mState = info.base_info.state;
            // PK protection is not sent as its own field; it is read from one bit of the state
            // word. AttackableJudge uses it to block PvP.
            mIsPKProtecting = (info.base_info.state & 0x100000UL) != 0;
            mBuffGfxState = info.ext_info.gfx_state;

            // A nonzero transformation ID is applied at once with the initialize flag, so the host
            // spawns already transformed.
            if (info.ext_info.transid > 0)
            {
                TransformCharacter(info.ext_info.transid, true, EApperanceChangeReason.EACR_TRANSFORM);
            }

            // A host that arrives dead gets the dead screen effect right away, and any open text
            // input is closed.
            if (IsDead())
            {
                if (null != Singleton<Game>.Instance.ImageEffect)
                {
                    Singleton<Game>.Instance.ImageEffect.SetDeadEffect(true, 0);
                }
                UIInput.CloseCurrentInput();
            }
        }

        /// <summary>
        /// Cancels trusteeship, client and server skill casts, hit effects and knockdown on the
        /// agent. Entering a new world uses this so no action carries over.
        /// </summary>
        public void StopAllAction()
        {
            if (null != BehaviorAgent)
            {
                BehaviorAgent.StopTrusteeShip();
                BehaviorAgent.StopClientCastSkill();
                BehaviorAgent.StopServerCastSkill();
                BehaviorAgent.StopHitEffect();
                BehaviorAgent.StopKnockDown();
            }
        }

        /// <summary>
        /// Resets per-scene state when entering a scene: collision for flying, preparing skill,
        /// agent actions, camera and guild instance. It clears the selection, plays the birth
        /// action if allowed, and rebuilds the forbidden skills from the scene config.
        /// </summary>
        public void OnEnterWorld()
        {
            UpdateCollisionSetting(IsFlying);
            PrepSkillID = 0;
            StopAllAction();

            if (null != BehaviorAgent)
            {
                BehaviorAgent.OnEnterWorld();
            }

            if (IsDead())
            {
                if (null != Singleton<Game>.Instance.ImageEffect)
                {
                    Singleton<Game>.Instance.ImageEffect.SetDeadEffect(true, 0);
                }
                UIInput.CloseCurrentInput();
            }

            if (null != mInstanceGuildMng)
            {
                mInstanceGuildMng.OnEnter(Bean<DFSceneManager>.Instance.CurrentSceneId);
            }

            if (null != Singleton<Game>.Instance.GameCamera)
            {
                Singleton<Game>.Instance.GameCamera.OnEnterWorld();
            }

            SelTargetID = 0;

            // The birth animation plays only for a host that is alive, not mounted and not flying.
            if (!IsDead() && !IsOnMount && !IsFlying)
            {
                PlaySimpleAction(SIMPLE_ACTION.ACT_BORN);
            }

            // 场景禁用技能
            if (null != mSkillMan)
            {
                // The forbid list is rebuilt from scratch for every scene, so skills forbidden in
                // the previous scene are usable again.
                SkillMan.ClearForbidSkills();
                SceneCfg sceneCfg = DataContainer.Instance.getSceneCfgById(Bean<DFSceneManager>.Instance.CurrentSceneId);
                if (null != sceneCfg)
                {
                    string forbidSkills = sceneCfg.forbid_skills;
                    // The config string loses its first and last character and is split on commas.
                    // Example: "[101,102]" becomes "101,102" and adds 101 and 102. A string of
                    // length 2 or less adds nothing. A bad entry throws and stops the loop,
                    // keeping the IDs added before it.
                    if (forbidSkills.Length > 2)
                    {
                        string[] skillIds = forbidSkills.Substring(1, forbidSkills.Length - 2).Split(',');
                        try
                        {
                            for (int i = 0; i < skillIds.Length; i++)
                            {
                                int skillId = int.Parse(skillIds[i]);
                                SkillMan.AddForbidSkill(skillId);
                            }
                        }
                        catch (Exception e)
                        {
                            LogMan.Logout(LogMan.Tag.Error, e.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Map-move work survives the scene change and is only told the scene is being left. All
        /// other work is finished. Selection and the guild instance are cleared, and the root
        /// object is marked to survive the scene unload.
        /// </summary>
        public void OnLeaveGameWorld()
        {
            PrepSkillID = 0;

            if (null != mHPWorkMan)
            {
                if (mHPWorkMan.GetCurWorkID() != HP_WORK.MOVEMAP)
                {
                    mHPWorkMan.FinishAllWork();
                }
                else
                {
                    HPWorkMapMove work = mHPWorkMan.GetCurWork() as HPWorkMapMove;
                    if (null != work)
                    {
                        work.OnLeaveScene();
                    }
                }
            }

            SelTargetID = 0;

            if (null != mInstanceGuildMng)
            {
                mInstanceGuildMng.OnLeave();
            }

            // Keeps the host's root object alive while Unity unloads the scene it belonged to.
            UnityEngine.Object.DontDestroyOnLoad(mRootGameObject);
            mSafeRegionCamp = 0;
        }

        /// <summary>
        /// Server confirmation of a positioned cast. It syncs position, starts the section, faces
        /// and locks the target, plays the attack effect, and applies one of four section move
        /// types through agent fields. idTargets must hold at least one entry, because idTargets[0]
        /// is read whatever the target type.
        /// </summary>
        public void OnMsg_Object_CastPosSkill(System.Collections.Generic.List<ulong> idTargets, int idSkill, int sectionIdx, byte attackStamp, Vector3 pos)
        {
            // The cast the host was preparing has arrived, so the prepare state ends.
            if (idSkill == PrepSkillID)
            {
                PrepSkillID = 0;
            }

            // 通讯协议
            mHostMoveCtrl.OnHostTransport(pos);

            // An unknown skill is dropped after the position sync, so the host still ends up at
            // the server's position.
            Skill skill = GetSkill(idSkill);
            if (null == skill)
            {
                return;
            }

            skill.StartSection(sectionIdx);

            SkillSection section = skill.GetSection(sectionIdx);
            if (null == section)
            {
                return;
            }
            // Sections that need a target turn the host toward the first target. Active skills
            // with sub type 1 keep the existing lock only when already locking.
            if (Skill.IsSkillRequireTarget(section.target_type))
            {
                TurnFaceTo(idTargets[0]);

                PrepareToLockingTarget();
            }
            else if (IsLockingTarget &&
                     skill.IsActiveType &&
                     section.sub_type == 1)
            {
                PrepareToLockingTarget();
            }

            PrepareToFight();
            PlayAttackEffect(idTargets, idSkill, sectionIdx, attackStamp);
            TryTriggerAttackWarning(section, idTargets[0]);

            // 服务器通知本地角色瞬移但是会没有技能动作表现
            // 服务器发的瞬移它移动速度为0，只能是闪烁
            if (1 == skill.CurSectMoveType)
            {
                // Move type 1: local movement is reset and the agent flashes to pos over the
                // section's execute time, toward idTargets[0].
                HostMoveCtrl.ResetMove();
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.mFlashPathMoveDes = pos;
                    BehaviorAgent.mFlashPathMoveTargetId = idTargets[0];
                    BehaviorAgent.mFlashPathMoveSkillId = idSkill;
                    BehaviorAgent.mFlashPathMoveSkillSegment = sectionIdx;
                    BehaviorAgent.mFlashPathMoveTime = skill.CurSectExecuteTime;
                    BehaviorAgent.mFlashPathMoveMode = MOVE_MODE.MOVE_MODE_NONE;
                    BehaviorAgent.mIsFlashPathMove = true;
                }
            }
            else if(2 == skill.CurSectMoveType)
            {
                // 如果是突进到目标，调用SetPos是为了更新朝向
                SetPos(pos);
            }
            else if (3 == skill.CurSectMoveType)
            {
                // Move type 3: snaps to pos and freezes the agent for the section's execute time
                // plus one second.
                SetPos(pos);
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.mLockTime = skill.CurSectExecuteTime + 1f;
                    BehaviorAgent.mIsLockTime = true;
                }
            }
            else if (4 == skill.CurSectMoveType)
            {
                // Move type 4: local movement is reset and the agent scrolls ahead to pos over the
                // section's execute time.
                HostMoveCtrl.ResetMove();

                if (null != BehaviorAgent)
                {
                    BehaviorAgent.mScrollAhead = true;
                    BehaviorAgent.mScrollAheadPos = pos;
                    BehaviorAgent.mScrollAheadTime = skill.CurSectExecuteTime;
                }
            }
        }

        /// <summary>
        /// Server confirmation of a cast without a position. Only sections whose move type needs no
        /// movement are played: facing, lock, effect and warning. Non-instant ones are then
        /// recorded on the agent as a server cast or a parallel-move cast. Sections that need
        /// movement only log a warning. idTargets must hold at least one entry.
        /// </summary>
        public void OnMsg_Object_Cast_Skill(System.Collections.Generic.List<ulong> idTargets, int idSkill, int sectIdx, byte attackStamp)
        {
            if(idSkill == PrepSkillID)
            {
                PrepSkillID = 0;
            }

            var skill = GetSkill(idSkill);
            if(null == skill)
            {
                return;
            }

            skill.StartSection(sectIdx);

            SkillSection ss = skill.GetSection(sectIdx);
            if (null == ss)
            {
                return;
            }
            if(!Skill.IsSectNeedMove((SKILL_MOVE_TYPE)ss.move_type))
            {
                // A target the section only hopes for is faced only when it is neither 0 nor the
                // host itself. Otherwise the host would turn toward nothing or toward itself.
                if (Skill.IsSkillRequireTarget(ss.target_type) ||
                    (Skill.IsSkillHopeTarget(ss.target_type) &&
                     idTargets[0] != 0 &&
                     idTargets[0] != CID))
                {
                    // 面向目标
                    TurnFaceTo(idTargets[0]);

                    PrepareToLockingTarget();
                }
                else if (IsLockingTarget &&
                         skill.IsActiveType &&
                         ss.sub_type == 1)
                {
                    PrepareToLockingTarget();
                }

                PrepareToFight();
                PlayAttackEffect(idTargets, idSkill, sectIdx, attackStamp);
                TryTriggerAttackWarning(ss, idTargets[0]);

                // Only sections that are not instant reach the inner test. Movable ones take its
                // else branch, which records a parallel-move cast.
                if (skill.CurSectTimeType != (int)SKILL_TIME.TIME_INSTANT)
                {
                    if (null != mBehaviorAgent)
                    {
                        // 不可移动释放的技能，记录服务器释放的技能
                        if (!skill.CurSectMovable)
                        {
                            mBehaviorAgent.mServerCastSkillId = idSkill;
                            mBehaviorAgent.mServerCastSkillTargetIds.Clear();
                            mBehaviorAgent.mServerCastSkillTargetIds.AddRange(idTargets);
                            mBehaviorAgent.mServerCastSkillSegment = sectIdx;
                            mBehaviorAgent.mServerCastSkill = true;
                        }
                        else
                        {
                            mBehaviorAgent.mParalMoveSkillId = idSkill;
                            mBehaviorAgent.mParalMoveSkillTargetIds.Clear();
                            mBehaviorAgent.mParalMoveSkillTargetIds.AddRange(idTargets);
                            mBehaviorAgent.mParalMoveSkillSegment = sectIdx;
                            mBehaviorAgent.mParalMoveSkill = true;
                        }
                    }
                }
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "HostPlayer OnMsg_Object_Cast_Skill move_type Error : {0} {1} {2}", idSkill, sectIdx, ss.move_type);
            }
        }

        /// <summary>
        /// Always stops the server-driven cast on the agent. With interrupt set, the current skill
        /// animation is also cut on both the character and the mount animator.
        /// </summary>
        public void OnMsg_Skill_Stop(bool interrupt = false)
        {
            // 服务器通知技能停止
            if(null != mBehaviorAgent)
            {
                mBehaviorAgent.StopServerCastSkill();
            }

            if (interrupt)
            {
                // 打断技能
                if (null != AnimatorCtrl)
                {
                    AnimatorCtrl.InterruptCurSkill();
                }
                if (null != MountAnimatorCtrl)
                {
                    MountAnimatorCtrl.InterruptCurSkill();
                }
            }
        }

        /// <summary>
        /// Handles a server normal attack by forwarding it to OnMsg_Object_Cast_Skill with the
        /// normal attack's skill ID. Nothing happens when no normal attack skill exists.
        /// </summary>
        public void OnMsg_Object_Normal_Attack(System.Collections.Generic.List<ulong> idTargets, int sectionIdx, byte attackStamp)
        {
            if (null == SkillMan.NormalAttackSkill)
            {
                return;
            }
            if (SkillMan.NormalAttackSkill.ID == PrepSkillID)
            {
                PrepSkillID = 0;
            }
            OnMsg_Object_Cast_Skill(idTargets, SkillMan.NormalAttackSkill.ID, sectionIdx, attackStamp);
        }

        /// <summary>
        /// When the auto helper is running, it is told to pick its next skill now and cached skill
        /// and attack commands are dropped, so a rejected cast is not resent. The preparing skill
        /// is cleared and the agent is notified in every case.
        /// </summary>
        public void OnMsg_CastSkillError()
        {
            if (null != Singleton<Game>.Instance.Helper && Singleton<Game>.Instance.Helper.IsWorking)
            {
                Singleton<Game>.Instance.Helper.DoSkillNow();
                if (null != Bean<GameSession>.Instance.CmdCache)
                {
                    Bean<GameSession>.Instance.CmdCache.ClearCmdSkillAndAttack();
                }
            }
            PrepSkillID = 0;

            if (null != BehaviorAgent)
            {
                BehaviorAgent.OnCastSkillError();
            }
        }

        /// <summary>
        /// 服务器通知玩家被杀死
        /// </summary>
        /// <param name="idKiller"></param>
        public void Killed(ulong idKiller)
        {
            // Sets the death state on the model, the agent and both animators, stops the auto
            // helper, shows the dead effect with -1, and closes text input. In a country war it
            // also counts the death (only in instance wars), clears the war counters and combo,
            // and broadcasts the player's death.
            SetState(AO_STATE.AO_STATE_DEATH);

            if (null != BehaviorAgent)
            {
                BehaviorAgent.mIsDead = true;
            }
            if (null != AnimatorCtrl)
            {
                AnimatorCtrl.Killed();
            }
            if (null != MountAnimatorCtrl)
            {
                MountAnimatorCtrl.Killed();
            }

            // 死亡需要关闭挂机
            if (null != Singleton<Game>.Instance.Helper)
            {
                Singleton<Game>.Instance.StopHelper();
            }

            if (null != Singleton<Game>.Instance.ImageEffect)
            {
                Singleton<Game>.Instance.ImageEffect.SetDeadEffect(true,-1);
            }

            UIInput.CloseCurrentInput();

            if (IsCountryWar)
            {
                AddFBCountryWarDeadNum();

                // 清除伤害榜
                DestryCountryDamageSet();

                CountryPlayerDeadBroadcast((int)COUNTRYWAR_BROADCAST_TYPE.PLAYER_DEAD, idKiller);
            }
        }

        /// <summary>
        /// Type 2 only stops the revive behavior on the agent. Other types need a dead host. They
        /// clear death on the model and animators, and then require the agent to be in its
        /// dead-sign state: if it is not, an assert fires and the rest is skipped. Type 1 also
        /// flags a revive on the agent.
        /// </summary>
        public void Revive(int type)
        {
            if (null != Singleton<Game>.Instance.ImageEffect)
            {
                Singleton<Game>.Instance.ImageEffect.SetDeadEffect(false,-1);
            }

            // 动画
            if(type != 2)
            {
                if(false == IsDead())
                {
                    return;
                }

                ClearState(AO_STATE.AO_STATE_DEATH);

                if (null != AnimatorCtrl)
                {
                    AnimatorCtrl.Revive();
                }
                if (null != MountAnimatorCtrl)
                {
                    MountAnimatorCtrl.Revive();
                }

                if (null != BehaviorAgent && !BehaviorAgent.mIsDeadSign)
                {
                    Global.Assert(false);
                    return;
                }

                if (null != BehaviorAgent)
                {
                    BehaviorAgent.StopDead();
                }
                if (1 == type && null != BehaviorAgent)
                {
                    BehaviorAgent.mIsRevive = true;
                }
            }
            else
            {
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.StopRevive();
                }
            }
        }

        /// <summary>
        /// Each entry is routed by index. Above 0x6000 it is a group cooldown with 0x6000
        /// subtracted. Above 0x400, up to 0x6000, it is a skill cooldown with 0x400 subtracted.
        /// 0..79 is a local slot. Example: 0x6005 is group 5 and 0x402 is skill 2. Indices 80
        /// through 0x400 are ignored.
        /// </summary>
        public void OnMsgCoolDownData(SelfCoolDownData cmd)
        {
            if (null == cmd)
            {
                return;
            }

            for (int i = 0; i < cmd.data.Count; i++)
            {
                if (cmd.data[i].index > 0x6000)
                {
                    if (null != mSkillMan && null != SkillMan)
                    {
                        SkillMan.StartGroupCooling((int)cmd.data[i].index - 0x6000, cmd.data[i].interval, (int)cmd.data[i].ms);
                    }
                }
                else if(cmd.data[i].index > 0x400)
                {
                    if(null != mSkillMan)
                    {
                        mSkillMan.StartCooling((int)cmd.data[i].index - 0x400, cmd.data[i].interval, (int)cmd.data[i].ms);
                    }
                }
                else if(cmd.data[i].index >= 0 && cmd.data[i].index < 80)
                {
                    // Local slots only store the interval here. curTime stays 0, so UpdateTimer
                    // runs no countdown for them.
                    mCoolTime[cmd.data[i].index].curTime = 0;
                    mCoolTime[cmd.data[i].index].maxTime = cmd.data[i].interval;
                }

            }
        }

        /// <summary>
        /// Same index routing as OnMsgCoolDownData, but coolDown is used as both the remaining and
        /// the total time. Example: index 0x403 with 1500 starts skill 3 cooling for 1500 ms from
        /// full.
        /// </summary>
        public void OnMsgSetCoolDown(int index, int coolDown)
        {
            if (index > 0x6000)
            {
                if (null != mSkillMan && null != SkillMan)
                {
                    SkillMan.StartGroupCooling(index - 0x6000, coolDown, coolDown);
                }
            }
            else if (index > 0x400)
            {
                if (null != mSkillMan)
                {
                    mSkillMan.StartCooling(index - 0x400, coolDown, coolDown);
                }
            }
            else if (index >= 0 && index < 80)
            {
                // A local slot starts counting down at once and is marked START, so UpdateTimer
                // will switch it to END when it reaches 0.
                mCoolTime[index].curTime = coolDown;
                mCoolTime[index].maxTime = coolDown;
                mCoolTime[index].coolState = COOL_STATE.COOL_STATE_START;
            }
        }

        /// <summary>
        /// Syncs the movement controller first. A jump farther than the lag limit snaps into place.
        /// MaxLagDist is compared with the squared distance, so it is in squared units. Shorter
        /// moves are handed to the agent as a timed flash move, and are snapped instead when there
        /// is no agent.
        /// </summary>
        public void FlashMoveTo(Vector3 destPos, ushort fSpeed, bool bEnd = false, MOVE_MODE mode = MOVE_MODE.MOVE_MODE_WALK)
        {
            // 通信协议
            mHostMoveCtrl.OnHostTransport(destPos);

            if ((destPos - GetPos()).sqrMagnitude > DataContainer.Instance.getConstCfg().MaxLagDist)
            {
                SetPos(destPos);
                return;
            }

            Vector3 dest = destPos - GetPos();
            // fSpeed is a fixed-point value with 8 fraction bits, so dividing by 256 gives units
            // per second. Example: 1280 gives 5 units/s, so a 10 unit move takes 10 / 5 = 2 s. A
            // speed of 0 gives an infinite time.
            float fTime = fSpeed / 256.0f;

            if (null != BehaviorAgent)
            {
                BehaviorAgent.mFlashMoveDes = destPos;
                BehaviorAgent.mFlashMoveSkillId = 0;
                BehaviorAgent.mFlashMoveMode = mode;
                BehaviorAgent.mFlashMoveTime = dest.magnitude / fTime;
                BehaviorAgent.mIsFlashMove = true;
            }
            else
            {
                SetPos(destPos);
            }
        }

        /// <summary>
        /// Faces the target, then finds a gather time by object kind: mines, god weapons and strong
        /// points give their own time, battle flags 0. A captured NPC uses its catch config's
        /// collectTime, or 1 s when there is no config. The agent only starts server gathering when
        /// the time is above 0, but both animators are always set to gathering.
        /// </summary>
        public void OnMsg_Gather_Start(ulong idMine)
        {
            TurnFaceTo(idMine);

            float fPlayTime = 0.0f;

            DynamicObject dyObj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(idMine);
            if (null != dyObj)
            {
                if (dyObj.IsMine)
                {
                    DyObjMine mine = dyObj as DyObjMine;
                    if (null != mine)
                    {
                        fPlayTime = mine.Gather_Time;
                    }
                }
                else if (dyObj.IsBattleFlag)
                {
                    // 战旗不计采集时间
                }
                else if (dyObj.IsGodWeapon)
                {
                    DyObjGodWP gp = dyObj as DyObjGodWP;
                    if (null != gp)
                    {
                        fPlayTime = gp.Gather_Time;
                    }
                }
                else if (dyObj.IsStrongPoint)
                {
                    DyObjStrongPointFlag SPFlag = dyObj as DyObjStrongPointFlag;
                    if (null != SPFlag)
                    {
                        fPlayTime = SPFlag.Gather_Time;
                    }
                }
            }
            else
            {
                NPC npcObj = Singleton<Game>.Instance.NPCMan.GetNPC(idMine);
                if (null != npcObj && npcObj.IsCaptured)
                {
                    CatchMonster cm = DataContainer.Instance.getCatchMonsterById(npcObj.TID);
                    if (cm == null)
                    {
                        fPlayTime = 1.0f;
                    }
                    else
                    {
                        fPlayTime = cm.collectTime;
                    }
                }
            }

            if(fPlayTime > 0.0f && null != BehaviorAgent)
            {
                BehaviorAgent.mServerGather = true;
                BehaviorAgent.mServerGatherId = idMine;
            }

            if (null != AnimatorCtrl)
            {
                AnimatorCtrl.IsGathering = true;
            }
            if (null != MountAnimatorCtrl)
            {
                MountAnimatorCtrl.IsGathering = true;
            }
        }

        public void OnMsg_Gather_End()
        {
            // Avoid reset "mServerGather",that it will cause waiting for behavior to finish before gathering next.
            if (null != BehaviorAgent)
            {
                // Ends gathering through the agent's stop method and then clears the animators'
                // gathering flags.
                BehaviorAgent.StopServerGather();
            }

            if (null != AnimatorCtrl)
            {
                AnimatorCtrl.IsGathering = false;
            }
            if (null != MountAnimatorCtrl)
            {
                MountAnimatorCtrl.IsGathering = false;
            }
        }

        /// <summary>
        /// New forbid bits are ORed in, the position is forced on both the movement controller and
        /// the model, and the forbid state is recalculated.
        /// </summary>
        public void OnMsg_Notify_Forbid(Vector3 pos, int forbid)
        {
            mForbidMask |= forbid;

            // 通信协议
            mHostMoveCtrl.OnHostTransport(pos);

            SetPos(pos);

            UpdateForbidState();
        }

        /// <summary>
        /// Clears the given bits and stops the matching agent effect. The checks form an else-if
        /// chain, so when both hitback and knockback are dispelled together only the hit effect is
        /// stopped.
        /// </summary>
        public void OnMsg_Dispel_Forbid(int forbid)
        {
            mForbidMask &= ~forbid;

            if ((forbid & (int)GNET.ForbidMask.FORBID_HITBACK) != 0)
            {
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.StopHitEffect();
                }
            } else if ((forbid & (int)GNET.ForbidMask.FORBID_KNOCKBACK) != 0)
            {
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.StopKnockDown();
                }
            }

            UpdateForbidState();
        }

        /// <summary>
        /// The tests use the whole mask after the OR, not just the new bits, so a hitback already
        /// in force takes this message down the hitback branch. dur is in milliseconds and is
        /// converted to seconds: 1500 gives 1.5.
        /// </summary>
        public void OnMsg_Notify_TimeForbid(Vector3 pos, int forbid, int dur)
        {
            mForbidMask |= forbid;

            if ((mForbidMask& (int)GNET.ForbidMask.FORBID_HITBACK) != 0)
            {
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.mHitIsFly = true;
                    BehaviorAgent.mHitTime = dur * 0.001f;
                    BehaviorAgent.mHitDesPos = pos;
                    BehaviorAgent.mHitEffect = true;
                }
            }
            else if ((mForbidMask & (int)GNET.ForbidMask.FORBID_KNOCKBACK) != 0)
            {
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.mKnockDownPos = pos;
                    BehaviorAgent.mKnockDownTime = dur * 0.001f;
                    BehaviorAgent.mKnockDown = true;
                }
            }

            UpdateForbidState();
        }

        /// <summary>
        /// Clears both the server gather flag and its sign on the agent, unlike OnMsg_Gather_End,
        /// which uses the agent's stop method. Then it clears the animators' gathering flags.
        /// </summary>
        public void StopCatchNPC()
        {
            if (null != BehaviorAgent)
            {
                BehaviorAgent.mServerGather = false;
                BehaviorAgent.mServerGatherSign = false;
            }

            if (null != AnimatorCtrl)
            {
                AnimatorCtrl.IsGathering = false;
            }
            if (null != MountAnimatorCtrl)
            {
                MountAnimatorCtrl.IsGathering = false;
            }
        }
        #endregion

        #region PROTECTED METHODS
        protected override void InitTransformObjectState()
        {
            base.InitTransformObjectState();
        }

        /// <summary>
        /// Runs every frame. ForceHide shows or hides every model that exists: base, transformed,
        /// bath and mount. With a header, the god-weapon mark is refreshed only when ownership
        /// flips, and the header's visibility and active state are brought in line with ForceHide.
        /// </summary>
        public void UpdateVisible()
        {
            if (null != mCharacter)
            {
                mCharacter.Show(!ForceHide);
            }
            if (null != mTransformCharacter)
            {
                mTransformCharacter.Show(!ForceHide);
            }
            if (null != mTransToBathCharcter)
            {
                mTransToBathCharcter.Show(!ForceHide);
            }
            if (null != mMounts)
            {
                mMounts.Show(!ForceHide);
            }

            if (null != mHeaderPanel)
            {
                // Example: once mGodWeaponId becomes the host's CID, the first frame applies the
                // owned state and sets setSelfGP. Later frames skip until the ID changes and the
                // else branch applies the other state once.
                if (mGodWeaponId == CID)
                {
                    if (!setSelfGP)
                    {
                        setSelfGP = true;
                        setElseGP = false;
                        SetGodWeaponState(true);
                        mHeaderPanel.SetGodWeaponMark();
                    }
                }
                else if (!setElseGP)
                {
                    setElseGP = true;
                    setSelfGP = false;
                    SetGodWeaponState(false);
                    mHeaderPanel.SetGodWeaponMark();
                }

                mHeaderPanel.Show(IsPlayerHeaderVisiable());
                // SetActive is only called when the object's active state equals ForceHide, which
                // means it disagrees with what is wanted. This avoids a toggle every frame.
                if (mHeaderPanel.gameObject && mHeaderPanel.gameObject.activeSelf == ForceHide)
                {
                    mHeaderPanel.gameObject.SetActive(!ForceHide);
                }
            }
        }

        public override bool IsPlayerHeaderVisiable()
        {
            return base.IsPlayerHeaderVisiable() && !ForceHide;
        }

        /// <summary>
        /// After the base class recalculates forbid flags, the agent is told to freeze when moving
        /// is forbidden, or to stop an earlier freeze when it is not.
        /// </summary>
        protected override void UpdateForbidState()
        {
            base.UpdateForbidState();

            if (IsForbidMove)
            {
                if (null != BehaviorAgent)
                {
                    BehaviorAgent.mImmobilize = true;
                }
            }
            else if (null != BehaviorAgent)
            {
                BehaviorAgent.StopForbidMove();
            }
        }

        /// <summary>
        /// Joystick input flags joystick movement on the agent and stops camera follow. A click
        /// that did not land on UI is treated as a world click.
        /// </summary>
        public void UpdateMSG()
        {
            if (mJoyDirection != Vector2.zero)
            {
                if (null != mBehaviorAgent)
                {
                    mBehaviorAgent.mIsJointMsg = true;
                }

                Singleton<Game>.Instance.GameCamera.ForbidFollow = true;
            }

            ProcessingInputInterface.ActionData curAction = Bean<ProcessingInputInterface>.Instance.CurrentAction;
            if (curAction.eType == EAction.EACTION_CLICK && !curAction.bUIAction)
            {
                OnMsgLBtnClick();
            }
        }

        /// <summary>
        /// Raycasts the click into the world. A hit with an object identifier is sorted into
        /// avoidMove, an ID to select, and enterAction, an ID to act on, with a reason such as
        /// attack, gather, pickup, treasure or talk. The matching action is queued and a selection
        /// command is sent if needed. A hit without an identifier becomes a ground move request,
        /// limited by the click wait.
        /// </summary>
        private void OnMsgLBtnClick()
        {
            if (!Singleton<Game>.Instance.GameCamera.MainCamera)
            {
                return;
            }

            RaycastHit hit;
            if (UnityEngine.Physics.Raycast(Singleton<Game>.Instance.GameCamera.MainCamera.ScreenPointToRay(Bean<ProcessingInputInterface>.Instance.CurrentAction.vVec), out hit, Mathf.Infinity, Util.ClickCastLayer))
            {
                ObjectIdentifier objct = null;
                // Colliders on the selection layer are child objects, so the identifier is on
                // their parent.
                if (hit.collider.gameObject.layer == (int)PhysicsLayers.SELECTION)
                {
                    objct = hit.collider.transform.parent.GetComponent<ObjectIdentifier>();
                }
                else
                {
                    objct = hit.collider.gameObject.GetComponent<ObjectIdentifier>();
                }
                if (null != objct)
                {
                    ulong idSel = objct.m_iID;
                    if (idSel == mID)
                    {
                        //不对自己做点击
                        return;
                    }

                    ulong avoidMove = 0;
                    ulong enterAction = 0;
                    TRACE_REASON traceReason = TRACE_REASON.NONE;

                    if (Global.ISMATTERID(idSel))
                    {
                        DynamicObject dyObj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(idSel);
                        // Scene objects are skipped. Any other dynamic object is acted on at once
                        // without being selected.
                        if (null != dyObj && !dyObj.IsSceneObj)
                        {
                            enterAction = idSel;

                            if (dyObj.IsMine ||
                                dyObj.IsBattleFlag ||
                                dyObj.IsGodWeapon ||
                                dyObj.IsStrongPoint)
                            {
                                // 采集
                                traceReason = TRACE_REASON.GATHER;
                            }
                            else if (dyObj.IsTreasureBox)
                            {
                                DyObjTreasureHuntBox huntBox = dyObj as DyObjTreasureHuntBox;

                                if (null != huntBox)
                                {
                                    // 宝箱已打开
                                    if (huntBox.IsOpened)
                                    {
                                        // A box that is already open is ignored and does not
                                        // select anything.
                                        return;
                                    }

                                    // 寻宝
                                    traceReason = TRACE_REASON.TREASURE_HUNT;
                                }
                            }
                            else
                            {
                                // 拾取
                                traceReason = TRACE_REASON.PICKUP;
                            }
                        }
                    }
                    else if (Global.ISNPCID(idSel))
                    {
                        NPC npcObj = Singleton<Game>.Instance.NPCMan.GetNPC(idSel);
                        // Unselectable NPCs end the click here, so nothing is selected or acted
                        // on.
                        if (null == npcObj || !npcObj.CanSelect() || npcObj.IsForbidBeChosen)
                        {
                            // 如果NPC不可选
                            return;
                        }

                        // Clicking the live NPC that is already selected acts on it. A server NPC
                        // that cannot be attacked is selected and acted on in one click, as talk.
                        // Any other NPC is only selected, and needs a second click to act.
                        if (!npcObj.IsDead() && mIDSelTarget == idSel)
                        {
                            enterAction = idSel;
                        }
                        else if (npcObj.NPCType == NPC_TYPE.SERVER && !AttackableJudge(idSel))
                        {
                            avoidMove = idSel;
                            enterAction = idSel;
                        }
                        else if (!npcObj.IsForbidBeChosen)
                        {
                            avoidMove = idSel;
                        }

                        if (0 != enterAction)
                        {
                            // Attackable targets become attacks. Server and country war NPCs that
                            // cannot be attacked become talks. Anything else gets no reason, so
                            // nothing below runs for it.
                            if (AttackableJudge(enterAction))
                            {
                                traceReason = TRACE_REASON.ATTACK;
                            }
                            else if (npcObj.NPCType == NPC_TYPE.SERVER ||
                                npcObj.NPCType == NPC_TYPE.COUNTRY_WAR_DEFEND ||
                                npcObj.NPCType == NPC_TYPE.COUNTRY_WAR_ATTACK)
                            {
                                traceReason = TRACE_REASON.TALK;
                            }
                            else
                            {
                                traceReason = TRACE_REASON.NONE;
                            }
                        }
                    }
                    else if (Global.ISPLAYERID(idSel))
                    {
                        ElsePlayer targetPlayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(idSel);
                        if (null == targetPlayer)
                        {
                            return;
                        }
                        // Players follow the same two-click rule: the first click selects, a click
                        // on the live selected player attacks when it is allowed.
                        if (!targetPlayer.IsDead() && mIDSelTarget == idSel)
                        {
                            enterAction = idSel;
                            if (AttackableJudge(idSel))
                            {
                                traceReason = TRACE_REASON.ATTACK;
                            }
                            else
                            {
                                traceReason = TRACE_REASON.NONE;
                            }
                        }
                        else if (!targetPlayer.IsForbidBeChosen)
                        {
                            avoidMove = idSel;
                        }
                    }

                    if (0 != enterAction)
                    {
                        if (traceReason == TRACE_REASON.ATTACK)
                        {
                            NormalAttackObject(enterAction);
                        }
                        else if (traceReason == TRACE_REASON.PICKUP)
                        {
                            if (null != mBehaviorAgent)
                            {
                                mBehaviorAgent.mClientPickUpId = enterAction;
                                mBehaviorAgent.mClientPickUp = true;
                            }
                        }
                        else if (traceReason == TRACE_REASON.GATHER)
                        {
                            if (null != mBehaviorAgent)
                            {
                                int gatherNowarState = 0;
                                DynamicObject dyObj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(enterAction);
                                if (null != dyObj && dyObj is DyObjMine)
                                {
                                    gatherNowarState = ((DyObjMine)dyObj).GatherNowarState;
                                }
                                // In the no-war state, a mine whose no-war gather state is 1 shows
                                // the no-war warning instead of gathering.
                                if (IsNoWar && gatherNowarState == 1)
                                {
                                    CloseNoWarWarning((int)CLOSENOWARWARNING_TYPE.CNT_GATHER, enterAction, 0);
                                }
                                else
                                {
                                    mBehaviorAgent.mClientGatherId = enterAction;
                                    mBehaviorAgent.mClientGather = true;
                                }
                            }
                        }
                        else if (traceReason == TRACE_REASON.TREASURE_HUNT)
                        {
                            HostPlayer.TreasHuntInfo info = GetTreasureTypeByMatterid(enterAction);
                            if (null != info)
                            {
                                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.OpenTreasureBox", null, info.type);
                            }
                        }
                        else if (traceReason == TRACE_REASON.TALK)
                        {
                            if (null != mBehaviorAgent)
                            {
                                mBehaviorAgent.mClientInteractNpcId = enterAction;
                                mBehaviorAgent.mClientInteractNpc = true;
                            }
                        }
                    }

                    // The selection command is sent only when the ID differs from the current
                    // selection, so clicking the same target again sends nothing.
                    if (0 != avoidMove && avoidMove != mIDSelTarget)
                    {
                        Bean<GameSession>.Instance.CmdCache.CmdSelectTarget(avoidMove);
                    }
                }
                else
                {
                    // Ground click. Ignored while the click wait runs, otherwise it starts a new
                    // wait and asks the agent to move there on the current map, with no callback
                    // or follow-up action.
                    if (IsWaitClickMove)
                    {
                        return;
                    }

                    Vector3 mDesPos = hit.point;
                    StartClickWait();

                    if (null != mBehaviorAgent)
                    {
                        mBehaviorAgent.mMapId = Bean<DFSceneManager>.Instance.CurrentSceneId;
                        mBehaviorAgent.mDes = mDesPos;
                        mBehaviorAgent.mMovePostCallback = null;
                        mBehaviorAgent.mMovePostAction = null;
                        mBehaviorAgent.mIsNewMoveMsg = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the ground-click wait. UpdateMoveWaitTime ends it once more than
        /// ClickMoveWaittime seconds have passed.
        /// </summary>
        private void StartClickWait()
        {
            IsWaitClickMove = true;
            MoveInverval = 0f;
        }

        /// <summary>
        /// Called from Update with the frame time; does nothing unless a wait is running.
        /// </summary>
        private void UpdateMoveWaitTime(float deltaTime)
        {
            if (IsWaitClickMove)
            {
                MoveInverval += deltaTime;
                if (MoveInverval > ClickMoveWaittime)
                {
                    MoveInverval = 0;
                    IsWaitClickMove = false;
                }
            }
        }

        /// <summary>
        /// Starts cruise movement toward pos with a fixed 0.5 s step. OnMsg_Notify_CruisePos
        /// replaces the target and duration with server values.
        /// </summary>
        public void OnMsg_Notify_CruiseStart(Vector3 pos)
        {
            BehaviorAgent.mCruiseMove = true;
            BehaviorAgent.mCruiseMoveDes = pos;
            BehaviorAgent.mCruiseDuring = 0.5f;
        }

        public void OnMsg_Notify_CruisePos(Vector3 pos, float dur, bool isStop)
        {
            BehaviorAgent.mCruiseMove = true;
            BehaviorAgent.mCruiseMoveDes = pos;
            BehaviorAgent.mCruiseDuring = dur;
        }

        /// <summary>
        /// Clears both the cruise flag and its sign, so the agent's cruise behavior fully ends.
        /// </summary>
        public void OnMsg_Notify_CruiseEnd()
        {
            BehaviorAgent.mCruiseMove = false;
            BehaviorAgent.mCruiseMoveSign = false;
        }

        /// <summary>
        /// Writes a new move request on the agent: destination, map, Lua callback and request ID,
        /// with no follow-up action. mIsNewMoveMsg tells the agent a fresh request is waiting.
        /// </summary>
        public void TryMoveTo(int mapId, Vector3 pos, bool bRand = false, float radius = 0.8f,System.Action act = null,LuaFunction luaFunc = null,int requestId = -1)
        {
            if (null != mBehaviorAgent)
            {
                mBehaviorAgent.mDes = pos;
                mBehaviorAgent.mMapId = mapId;
                mBehaviorAgent.mMovePostCallback = luaFunc;
                mBehaviorAgent.mMoveRequestId = requestId;
                mBehaviorAgent.mMovePostAction = null;
                mBehaviorAgent.mIsNewMoveMsg = true;
            }
        }

        /// <summary>
        /// Flying up only sends the start-fly command. Landing asks the agent to move to the
        /// nearest ground point below the current position on the current map.
        /// </summary>
        public void TryChangeFlyStatus(bool bFly)
        {
            if (bFly)
            {
                C2S.CmdStartFly();//上飞行器的消息
            }
            else
            {
                LuaFunction luaFunc = Bean<LuaScriptMgr>.Instance.GetLuaFunction("");
                if (null != mBehaviorAgent)
                {
                    if (null != mBehaviorAgent)
                    {
                        mBehaviorAgent.mDes = mBehaviorAgent.GetNearestPointOnGround(GetPos());
                        mBehaviorAgent.mMapId = Bean<DFSceneManager>.Instance.CurrentSceneId;
                        mBehaviorAgent.mMovePostCallback = luaFunc;
                        mBehaviorAgent.mMoveRequestId = -1;
                        mBehaviorAgent.mMovePostAction = null;
                        mBehaviorAgent.mIsNewMoveMsg = true;
                    }
                }
            }
        }

        public void OnStartSeekMove(List<Vector3> path = null)
        {
        }

        public void OnStopSeekMove()
        {
        }

        /// <summary>
        /// 发送上下坐骑的消息。true为上坐骑
        /// </summary>
        /// <param name="bRide"></param>
        /// <returns>0为发送消息正常，其他为发送失败原因</returns>
        public int SendRideUnRide(bool bRide)
        {
            // Uses SendRideUnRideNew when LuaUtil.IsOverseaVersion() is true, calling it without
            // flying; otherwise SendRideUnRideOld. Both return the same codes.
            if (LuaUtil.IsOverseaVersion())
            {
                return SendRideUnRideNew(bRide, false, false);
            }
            else
            {
                return SendRideUnRideOld(bRide);
            }
        }

        /// <summary>
        /// Return codes: 1 in trusteeship, 2 already mounted, 3 transformed, 4 fighting, 5
        /// dismounting while not mounted, 0 command sent. The command argument is 0 to ride and 1
        /// to dismount.
        /// </summary>
        public int SendRideUnRideOld(bool bRide)
        {
            if (null != BehaviorAgent && BehaviorAgent.IsInTrusteeShip())
            {
                return 1;
            }
            else if (bRide)
            {
                if (IsOnMount)
                {
                    return 2;
                }
                else if (IsTransform)
                {
                    return 3;
                }
                else if (IsFighting)
                {
                    return 4;
                }
            }
            else
            {
                if (!IsOnMount)
                {
                    return 5;
                }
            }

            C2S.CmdRideMount(bRide ? 0 : 1);//上下马的消息

            return 0;
        }

        /// <summary>
        /// Unlike the old version, riding does not check whether the host is already mounted, and
        /// fighting only blocks when not flying, or when flying without fightingFly. Dismounting
        /// forces mount ID 0. ID -1 asks Lua for the equipped mount. When the target equals the
        /// mount Lua reports as ridden, 2 is returned and nothing is sent. Example: equipped 7
        /// while riding 3 sends a ride on 7; while riding 7 it returns 2.
        /// </summary>
        public int SendRideUnRideNew(bool bRide, bool isFly, bool fightingFly, int rideMountId = -1)
        {
            if (null != BehaviorAgent && BehaviorAgent.IsInTrusteeShip())
            {
                return 1;
            }
            else if (bRide)
            {
                if (IsTransform)
                {
                    return 3;
                }
                else if (IsFighting && !isFly)
                {
                    return 4;
                }
                else if (IsFighting && isFly && !fightingFly)
                {
                    return 4;
                }
            }
            else
            {
                rideMountId = 0;
                if (!IsOnMount)
                {
                    return 5;
                }
            }
            if (rideMountId == -1)
            {
                rideMountId = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("GameManager.GetEquiptMount_CS", false);
            }
            if ((int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("GameManager.GetRideMount_CS", false) != rideMountId)
            {
                //发消息，由服务器结果做出上下马操作。
                C2S.CmdRideMountNew(rideMountId, isFly);
            }
            else
            {
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// Only the GATHER reason acts. The object must exist, be gatherable per CanGatherDyObj and
        /// pass the no-war check before the agent gets the gather request. Other reasons return
        /// without doing anything.
        /// </summary>
        public void PickUpObject(ulong idTarget, TRACE_REASON traceReason)
        {
            if (IsDead() || 0 == idTarget || !Global.ISMATTERID(idTarget))
            {
                return;
            }

            DynamicObject dyObj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(idTarget);
            if (null == dyObj)
            {
                return;
            }
            if (traceReason == TRACE_REASON.GATHER)
            {
                if (null != BehaviorAgent && CanGatherDyObj(dyObj))
                {
                    int gatherNowarState = 0;
                    if (dyObj is DyObjMine)
                    {
                        gatherNowarState = ((DyObjMine)dyObj).GatherNowarState;
                    }
                    if (IsNoWar && gatherNowarState == 1)
                    {
                        CloseNoWarWarning((int)CLOSENOWARWARNING_TYPE.CNT_GATHER, idTarget, 0);
                        return;
                    }
                    else
                    {
                        BehaviorAgent.mClientGatherId = dyObj.ID;
                        BehaviorAgent.mClientGather = true;
                    }
                }
            }
        }

        public override void TransformToBathCharcter()
        {
            // A mounted host first asks to dismount, and only turns into the bath model if that
            // request was accepted (code 0).
            if (IsOnMount)//上马的情况，模型切换要下马状态下
            {
                if (SendRideUnRide(false) == 0)
                {
                    base.TransformToBathCharcter();
                }
            }
            else
            {
                base.TransformToBathCharcter();
            }

            // Model size may change, so the agent rebuilds its navmesh movement on the next use.
            // This runs even when the transform was skipped.
            if (null != BehaviorAgent)
            {
                BehaviorAgent.SetNavmeshMoveNeedReintialize();
            }
        }

        public override void TransformCharacter(int id, bool bInitialize = false, EApperanceChangeReason reason = EApperanceChangeReason.EACR_TRANSFORM)
        {
            // Same navmesh rebuild as the bath transform, for any change of model size.
            base.TransformCharacter(id, bInitialize, reason);

            if (null != BehaviorAgent)
            {
                BehaviorAgent.SetNavmeshMoveNeedReintialize();
            }
        }

        /// <summary>
        /// After the base reverts the transform, every shown-equipment slot is set to -1 and then
        /// refilled from the current slot items. The navmesh movement is rebuilt for the restored
        /// model size.
        /// </summary>
        public override void TransformBack(EApperanceChangeReason reason = EApperanceChangeReason.EACR_TRANSFORM)
        {
            base.TransformBack(reason);
            for (int i = 0; i < (int)EShowEquip.ESE_COUNT; i++)
            {
                mShowEquips[i] = -1;
            }
            UpdateEquipSkins();

            if (null != BehaviorAgent)
            {
                BehaviorAgent.SetNavmeshMoveNeedReintialize();
            }
        }

        /// <summary>
        /// Same reset and rebuild as TransformBack, for returning from the bath model.
        /// </summary>
        public override void TransforBathBack()
        {
            base.TransforBathBack();
            for (int i = 0; i < (int)EShowEquip.ESE_COUNT; i++)
            {
                mShowEquips[i] = -1;
            }
            UpdateEquipSkins();

            if (null != BehaviorAgent)
            {
                BehaviorAgent.SetNavmeshMoveNeedReintialize();
            }
        }

        /// <summary>
        /// Refills mTempEquips with the shown item for each slot and applies it. Always returns
        /// true.
        /// </summary>
        public bool UpdateEquipSkins()
        {
            for (int i = 0; i < (int)EShowEquip.ESE_COUNT; i++)
            {
                mTempEquips[i] = ItemUtil.GetShowEquipBySlot(i);
            }
            ShowEquipments(mTempEquips);
            return true;
        }

        /// <summary>
        /// Unpacks the server's packed equipment word into mTempEquips and shows it. Always returns
        /// true.
        /// </summary>
        public bool ChangeEquipments(ulong equipShowInfo)
        {
            PlayerUtil.AnalysisIllusionServerData(equipShowInfo, mTempEquips);
            ShowEquipments(mTempEquips);
            return true;
        }

        /// <summary>
        /// Raises the level locally, asks the server for fresh attributes, plays the level-up
        /// effect at the root's origin once loaded, and asks the agent to rebuild its navmesh
        /// movement.
        /// </summary>
        public void LevelUp()
        {
            mLevel++;
            Bean<GameSession>.Instance.CmdCache.CmdGetAttr();

            LoadingCoroutine.PushCoroutine(
                            LoadGfxRoutine("fx_level_up",
                            delegate (GameObject gfxObj)
                            {
                                if (gfxObj)
                                {
                                    Transform tranformObj = gfxObj.transform;
                                    tranformObj.parent = RootTran;
                                    tranformObj.localPosition = Vector3.zero;
                                    tranformObj.localScale = Vector3.one;
                                    if (!gfxObj.activeSelf) gfxObj.SetActive(true);
                                }
                            }), mBreaker);

            // refresh the nav agent size
            if (null != BehaviorAgent)
            {
                BehaviorAgent.SetNavmeshMoveNeedReintialize();
            }
        }

        /// <summary>
        /// Loads an effect, places it at initpos in world space and then calls onComplete.
        /// onComplete also runs when loading produced no object, so callers must handle null.
        /// </summary>
        public void LoadGfxRoutine(string file, Vector3 initpos, System.Action<GameObject> onComplete)
        {
            LoadingCoroutine.PushCoroutine(
                            LoadGfxRoutine(file,
                            delegate (GameObject obj)
                            {
                                if (obj)
                                {
                                    obj.transform.position = initpos;
                                }
                                if (null != onComplete)
                                {
                                    onComplete(obj);
                                }
                            }), mBreaker);
        }

        /// <summary>
        /// Returns -1 while serving an NPC, while dead, or when no skill is bound to the key. Skill
        /// keys return ApplySkillShortCut's result, and a result of 0 also makes the skill the
        /// agent's manual skill. Tab and helper keys return 0 after acting, and any other key
        /// returns 0 without doing anything.
        /// </summary>
        public int ApplyShortCut(SHORT_CUT_TYPE shortcut)
        {
            if (0 != mIDServNPC || IsDead())
            {
                return -1;
            }

            // Only shortcuts SKILL_NORMAL_ATTACK through SKILL_TEMP map to skills. A successful skill shortcut
            // becomes the behavior agent's manual skill.
            if (shortcut >= SHORT_CUT_TYPE.SKILL_NORMAL_ATTACK && shortcut <= SHORT_CUT_TYPE.SKILL_TEMP)
            {
                int idSkill = mSkillMan.GetSkillIdFromShortCut(shortcut);
                if (0 == idSkill)
                {
                    return -1;
                }

                int result = ApplySkillShortCut(idSkill, false);
                if (LogMan.IS_SHOW_DEBUG)
                    LogMan.Logout(LogMan.Tag.Debug, "[skill] ApplySkillShortCut result : {0} {1}", idSkill, result);

                if (0 == result && null != BehaviorAgent)
                {
                    BehaviorAgent.ManualSkillID = idSkill;
                }
                return result;
            }
            else if (SHORT_CUT_TYPE.TAB == shortcut)
            {
                TabSelectTarget();
            }
            else if (SHORT_CUT_TYPE.HELPER == shortcut)
            {
                SwitchHangUp();
            }

            return 0;
        }

        /// <summary>
        /// Casts the int to a shortcut type and returns the bound skill ID, or 0 when there is no
        /// skill manager.
        /// </summary>
        public int GetSkillId(int curSel)
        {
            if (null != mSkillMan)
            {
                return mSkillMan.GetSkillIdFromShortCut((SHORT_CUT_TYPE)curSel);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// True only for skills the current scene forbids, as loaded in OnEnterWorld.
        /// </summary>
        public bool IsSkillForbid(int skillId)
        {
            if (null != mSkillMan)
            {
                return mSkillMan.IsInForbidSkills(skillId);
            }

            return false;
        }

        /// <summary>
        /// Validates a cast and either sends it at once or hands it to the agent. Codes: 7 scene
        /// forbids, 2 not learned, 1 talking, dead or trusteeship mismatch, 31 already preparing, 3
        /// skill-forbid state, 4 rooted, 21 in a super-armor animation, 5 needs a target and none
        /// found, 6 cast check failed, 8 target not attackable, 0 success. PrepareToFight runs
        /// before the later checks, so casts that fail after it still start the combat stance.
        /// </summary>
        public int ApplySkillShortCut(int skillId, bool forceEffectiveTarget)
        {
            if (IsSkillForbid(skillId))
            {
                return 7;
            }

            Skill skill = GetSkill(skillId);
            if (null == skill)
            {
                return 2;       // 未学会该技能
            }

            if (0 != mIDServNPC || IsDead())//正在跟NPC说话，或者已经死亡的话，都不能立刻使用技能
            {
                return 1;
            }

            // 托管状态中，只能使用托管技能；非托管状态中，不能使用托管技能
            if (null != BehaviorAgent)
            {
                // useInState 0 means outside trusteeship only and 1 means inside it only. Any
                // other value is allowed in both.
                if ((BehaviorAgent.IsInTrusteeShip() && skill.SkillTempl.useInState == 0) || (!BehaviorAgent.IsInTrusteeShip() && skill.SkillTempl.useInState == 1))
                {
                    return 1;
                }
            }

            PrepareToFight();

            if (PrepSkillID == skillId)
            {
                return 31;      // 前摇技能还没有结束
            }

            if (IsForbidSkill && !skill.ForbidStateNoSkillUsable)
            {
                return 3;       // 禁止使用特技
            }

            if (IsRooting && !skill.ForbidStateNoActionUsable)
            {
                return 4;       // 定身状态中
            }

            if (IsForbidAnim || IsHitFlying || IsBeBlackHoling)
            {
                return 21;      // 播放霸体动作中
            }

            int sectionIdx = skill.NextSectIdx;
            bool requireTarget = skill.NextSectRequireTarget;
            bool hopeTarget = skill.NextSectHopeTarget;
            // The current selection is only used when the next section needs or hopes for a
            // target; otherwise the cast goes out without one.
            ulong idTarget = (requireTarget || hopeTarget) ? mIDSelTarget : 0;

            if (requireTarget)
            {
                // With forceEffectiveTarget, a selected target that cannot be attacked counts as
                // no target, so Tab picks a new one. Tab only queues a selection command, so the
                // returned ID is used directly.
                if (0 == idTarget || (forceEffectiveTarget && !AttackableJudge(idTarget)))
                {
                    idTarget = TabSelectTarget();
                    if (0 == idTarget)
                    {
                        return 5;   // 需要目标而当前没有目标
                    }
                }
            }

            if (hopeTarget)
            {
                // A hoped-for target is filled by Tab when possible, but finding none is not an
                // error.
                if (0 == idTarget || (forceEffectiveTarget && !AttackableJudge(idTarget)))
                {
                    idTarget = TabSelectTarget();
                }
            }

            if (0 != CheckSkillCastCondition(skill, sectionIdx, (long)idTarget))
            {
                return 6;
            }

            // Without a target the cast is sent at once: skills with skillFightType 0 dismount
            // first, and the normal attack goes through TryNormalAttackImmediately. A temporary
            // skill spends one use, and this is the only path that decrements Times.
            if (0 == idTarget)
            {
                if (skill.SkillTempl.skillFightType == 0)
                {
                    SendRideUnRide(false);
                }
                if (null != SkillMan.NormalAttackSkill && SkillMan.NormalAttackSkill.ID == skill.ID)
                {
                    TryNormalAttackImmediately(idTarget, sectionIdx);
                }
                else
                {
                    CastSkill(skill.ID, sectionIdx, GetAllTargetsAroundTarget(idTarget, skill.ID));
                }

                if (skill.IsTempSkill)
                {
                    skill.Times -= 1;
                }
                return 0;
            }

            // Active skills whose next section has sub type 1 need an attackable target. Passing
            // hint true lets AttackableJudge show the PK protection message.
            if (skill.IsActiveType && skill.NextSectSubType == 1 && !AttackableJudge(idTarget, true))
            {
                return 8;   // 目标不可攻击
            }

            if (null != mBehaviorAgent)
            {
                // Skills usable under forbid states, or only in trusteeship, go through the
                // agent's special cast fields; all others use the normal cast fields.
                if (0 != skill.SkillTempl.forbidStateUsable || skill.SkillTempl.useInState == 1)
                {
                    mBehaviorAgent.mClientCastSpecialSkillId = skill.ID;
                    mBehaviorAgent.mClientCastSpecialSkillTargetId = idTarget;
                    mBehaviorAgent.mClientCastSpecialSkillSegment = sectionIdx;
                    mBehaviorAgent.mClientCastSpecialSkill = true;
                }
                else
                {
                    mBehaviorAgent.mClientCastSkillId = skill.ID;
                    mBehaviorAgent.mClientCastSkillTargetId = idTarget;
                    mBehaviorAgent.mClientCastSkillSegment = sectionIdx;
                    mBehaviorAgent.mClientCastSkill = true;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns 1 for a null skill, 2 when Skill.CheckCastSkill refuses or a temporary skill has
        /// no uses left, and 0 when the cast may go ahead.
        /// </summary>
        protected int CheckSkillCastCondition(Skill skill, int sectionIdx, long tid)
        {
            if (skill == null)
            {
                return 1;
            }
            if (!skill.CheckCastSkill(tid, skill.SkillTempl, sectionIdx, mSkillChecker))
            {
                return 2;
            }
            if (skill.IsTempSkill && skill.Times <= 0)
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Decides whether the target's radius is subtracted in range checks. It applies only when
        /// the next section needs a target, and only for the target types in the second group.
        /// Listed types in the first group and any unlisted type give false.
        /// </summary>
        private bool CalSkillRangeNeedTargetRadius(Skill skill, SkillSection section)
        {
            if (skill.NextSectRequireTarget)
            {
                bool needRad = false;
                switch (section.target_type)
                {
                    case 2:
                    case 4:
                    case 6:
                    case 62:
                    case 64:
                    case 65:
                    case 66:
                        {
                            needRad = false;
                            break;
                        }
                    case 0:
                    case 1:
                    case 3:
                    case 5:
                    case 61:
                    case 63:
                        {
                            needRad = true;
                            break;
                        }
                }
                return needRad;
            }
            return false;
        }

        /// <summary>
        /// The section's range is compared with the gap between the two bodies, minus a 0.5 margin.
        /// A range of 0 or less always reaches. Example: distance 6, target radius 0.5, host radius
        /// 0.3, range 6: with the target radius the gap is 5.2, within 5.5, so it reaches; without
        /// it the gap is 5.7, so it does not.
        /// </summary>
        public bool CanSkillTouchTarget(int idSkill, int sectionIdx, Vector3 vTargetPos, float fTargetRad)
        {
            Skill skill = GetSkill(idSkill);
            if (null == skill)
            {
                return false;
            }
            SkillSection section = skill.GetSection(sectionIdx);
            if (null == section)
            {
                return false;
            }

            float fDisToHost = (vTargetPos - GetPos()).magnitude;
            float fSkillRange = section.GetRange();
            if (fSkillRange <= 0)
            {
                return true;
            }
            if (CalSkillRangeNeedTargetRadius(skill, section))
            {
                if (fDisToHost - fTargetRad - mTouchRadius <= fSkillRange - 0.5f)
                {
                    return true;
                }
            }
            else
            {
                if (fDisToHost - mTouchRadius <= fSkillRange - 0.5f)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The distance comes from each manager's object. NPCs use GetCaptureFar for the given
        /// reason instead of the plain distance. Dead players and NPCs, missing objects and unknown
        /// ID kinds give false.
        /// </summary>
        public bool CanTouchTarget(ulong idTarget, TRACE_REASON reason)
        {
            float targetTouchRad = 0;
            float fDisToHost = 1000.0f;
            if (Global.ISPLAYERID(idTarget))
            {
                ElsePlayer target = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(idTarget);
                if (target == null || target.IsDead())
                {
                    return false;
                }
                fDisToHost = target.DistToHost;
                targetTouchRad = target.TouchRadius;
            }
            else if (Global.ISNPCID(idTarget))
            {
                NPC target = Singleton<Game>.Instance.NPCMan.GetNPC(idTarget);
                if (target == null || target.IsDead())
                {
                    return false;
                }
                fDisToHost = target.GetCaptureFar(reason);
                targetTouchRad = target.TouchRadius;
            }
            else if (Global.ISMATTERID(idTarget))
            {
                DynamicObject target = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(idTarget);
                if (target == null)
                {
                    return false;
                }
                fDisToHost = target.DistToHost;
                targetTouchRad = target.TouchRadius;
            }
            else
            {
                return false;
            }

            return CanTouchTarget(fDisToHost, targetTouchRad, reason);
        }

        /// <summary>
        /// Compares the gap between the bodies with a limit per reason: attack uses the normal
        /// attack's next cast range minus 0.5, or 0.5 if that is negative; talk 3, gather 2, pickup
        /// and treasure 6. SPELL never reaches. Other reasons compare the raw distance with three
        /// times the summed radii. Example: a cast range of 0.3 gives -0.2, replaced by 0.5; a
        /// range of 2 gives 1.5.
        /// </summary>
        public bool CanTouchTarget(float fDistToHost, float fTargetRad, TRACE_REASON reason)
        {
            switch (reason)
            {
                case TRACE_REASON.ATTACK:
                    {
                        // Reads mSkillMan.NormalAttackSkill with no null check, so callers must
                        // only use ATTACK once a normal attack skill exists.
                        float leftover = mSkillMan.NormalAttackSkill.NextSectCastRange - 0.5f;
                        if (leftover < 0f) leftover = 0.5f;
                        if (fDistToHost - fTargetRad - mTouchRadius <= leftover)
                        {
                            return true;
                        }
                        break;
                    }
                case TRACE_REASON.TALK:
                    if (fDistToHost - fTargetRad - mTouchRadius <= 3f)
                    {
                        return true;
                    }
                    break;
                case TRACE_REASON.GATHER:
                    if (fDistToHost - fTargetRad - mTouchRadius <= 2f)
                    {
                        return true;
                    }
                    break;
                case TRACE_REASON.PICKUP:
                case TRACE_REASON.TREASURE_HUNT:
                    if (fDistToHost - fTargetRad - mTouchRadius <= 6f)
                    {
                        return true;
                    }
                    break;
                case TRACE_REASON.SPELL:
                    break;
                default:
                    if (fDistToHost < (fTargetRad + mTouchRadius) * 3.0f)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Fails when the target's position and radius can't be found or the skill can't reach it.
        /// Otherwise the result is CastSkill's result, sent with the targets around the given one.
        /// </summary>
        protected bool _TryCastSkillImmediately(ulong idTarget, Skill skill, int sectionIdx)
        {
            Vector3 vTargetPos = Vector3.zero;
            float fTargetRad = 0;
            if (!Util.GetTargetPosAndRad(idTarget, out vTargetPos, out fTargetRad))
            {
                return false;
            }

            return CanSkillTouchTarget(skill.ID, sectionIdx, vTargetPos, fTargetRad) &&
                   CastSkill(skill.ID, sectionIdx, GetAllTargetsAroundTarget(idTarget, skill.ID));
        }

        /// <summary>
        /// Refuses unknown skills and the skill being prepared. Instant sections and sections with
        /// no movement are queued without a position. Movement sections first compute a landing
        /// position: path end for position and simple fly, target position for teleport types, a
        /// checked point ahead for flash-ahead types. Reaching the end returns true whether or not
        /// a command was queued, including for move types not listed here.
        /// </summary>
        public bool CastSkill(int idSkill, int sectionIdx, System.Collections.Generic.List<ulong> idTargets)
        {
            Skill skill = GetSkill(idSkill);
            if (null == skill)
            {
                return false;
            }
            if (PrepSkillID == idSkill)
            {
                return false;
            }
            if (skill.NextSectTimeType == (int)SKILL_TIME.TIME_INSTANT || skill.NextSectMoveType == (int)SKILL_MOVE_TYPE.MOVETYPE_NULL)
            {
                Bean<GameSession>.Instance.CmdCache.CmdCastSkill(idSkill, sectionIdx, idTargets, Vector3.zero, false);
            }
            else
            {
                ulong idTarget = (null != idTargets && idTargets.Count > 0) ? idTargets[0] : 0;
                if (skill.NextSectMoveType == (int)SKILL_MOVE_TYPE.MOVETYPE_POS ||
                    skill.NextSectMoveType == (int)SKILL_MOVE_TYPE.MOVETYPE_SIMPLE_FLY)
                {
                    // A position move onto the host itself is refused, and so is one with no path.
                    if (idTarget == mID)
                    {
                        return false;
                    }
                    // 计算攻击者技能移动的位置
                    SkillSection section = skill.GetSection(skill.NextSectIdx);
                    System.Collections.Generic.List<Vector3> path = null;
                    if (!CalcSkillMovePath(section, idTarget, ref path)
                        || path.Count <= 0)
                    {
                        return false;
                    }
                    Vector3 targetPos = path[path.Count - 1];
                    Bean<GameSession>.Instance.CmdCache.CmdCastSkill(idSkill, sectionIdx, idTargets, targetPos, true);
                    return true;
                }
                else if (skill.NextSectMoveType == (int)SKILL_MOVE_TYPE.MOVETYPE_TELEPORT ||
                         skill.NextSectMoveType == (int)SKILL_MOVE_TYPE.MOVETYPE_FLASH_COMSUME_BUFF)
                {
                    Vector3 pos = Vector3.zero;
                    if (Util.GetTargetPos(idTarget, out pos))
                    {
                        Bean<GameSession>.Instance.CmdCache.CmdCastSkill(idSkill, sectionIdx, idTargets, pos, true);
                    }
                }
                else if (skill.NextSectMoveType == (int)SKILL_MOVE_TYPE.MOVETYPE_FLASH_AHEAD ||
                         skill.NextSectMoveType == (int)SKILL_MOVE_TYPE.MOVETYPE_FLASH_AHEAD_COMSUME_BUFF)
                {
                    SkillSection section = skill.GetSection(skill.NextSectIdx);

                    if (null != section)
                    {
                        Vector3 dir = Vector3.zero;

                        // With the joystick held, the stick direction is rotated by the camera and
                        // flattened, so the flash follows the stick on screen; otherwise the
                        // host's facing is used.
                        if (JoyDirection != Vector2.zero)
                        {
                            Vector3 vTemp = Singleton<Game>.Instance.GameCamera.MainCamera.transform.rotation * new Vector3(JoyDirection.x, 0, JoyDirection.y);
                            dir = new Vector3(vTemp.x, 0, vTemp.z);
                        }
                        else
                        {
                            dir = RootTran.forward;
                        }

                        Vector3 curPos = GetPos();

                        // The flash covers 0.6 times the section's move parameter, dropped to the
                        // ground. An unwalkable end point is replaced by the navmesh's
                        // straight-line point.
                        Vector3 tgtPos = Util.GetGroundPos(curPos + dir.normalized * section.moveParam * 0.6f);
                        if (!MapDataMan.Instance.IsPositionWalkable(tgtPos))
                        {
                            tgtPos = NavmeshPathFinder.Instance.GetStraightPoint(curPos, tgtPos);
                        }

                        if (curPos != tgtPos)
                        {
                            // 在高处水平方向检测阻挡，碰到阻挡则停在阻挡前
                            float y = Mathf.Max(tgtPos.y, curPos.y) + 2f;

                            Vector3 a = new Vector3(curPos.x, y, curPos.z);
                            Vector3 b = new Vector3(tgtPos.x, y, tgtPos.z);
                            RaycastHit hit;
                            if (UnityEngine.Physics.Raycast(a, (b - a), out hit, Vector3.Distance(a, b), (-5) & ~Util.IgnoreLayer))
                            {
                                Vector3 p = hit.point;
                                // On a hit, the end point is pulled back 0.02 toward the start and
                                // grounded, so the host lands just in front of the obstacle and
                                // not inside it.
                                p = Util.GetGroundPos(p + (a - b).normalized * 0.02f);
                                tgtPos = p;
                            }
                        }

                        Bean<GameSession>.Instance.CmdCache.CmdCastSkill(idSkill, sectionIdx, idTargets, tgtPos, true);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only position-move sections toward a real target other than the host qualify. A new list
        /// is created when path is null. Flying goes straight to the target. When the horizontal
        /// distance is within the summed radii, the path is the current position. A gap beyond the
        /// section's range fails. Otherwise CalSkillPath builds the path. Example: distance 5,
        /// radii 0.5 and 0.3, range 3 gives a gap of 4.2, so it fails.
        /// </summary>
        public bool CalcSkillMovePath(SkillSection section, ulong idTarget, ref System.Collections.Generic.List<Vector3> path)
        {
            if (null == path)
            {
                path = new System.Collections.Generic.List<Vector3>();
            }
            if (null == section || section.move_type != (int)SKILL_MOVE_TYPE.MOVETYPE_POS)
            {
                return false;
            }
            if (0 == idTarget || idTarget == CID)
            {
                return false;
            }
            Vector3 vDestPos = Vector3.zero;
            float fTargetRad = 0;
            if (!Util.GetTargetPosAndRad(idTarget, out vDestPos, out fTargetRad))
            {
                return false;
            }
            Vector3 oldPos = GetPos();
            if (IsFlying)
            {
                path.Add(vDestPos);
                return true;
            }
            Vector3 dis = vDestPos - oldPos;
            dis.y = 0;

            float disLength = dis.magnitude;
            if (disLength <= fTargetRad + mTouchRadius)
            {
                path.Add(oldPos);
                return true;
            }

            float moveLength = disLength - mTouchRadius - fTargetRad;
            if (moveLength > section.GetRange())
            {
                return false;
            }
            return CalSkillPath(vDestPos, fTargetRad, ref path);
        }

        /// <summary>
        /// Like CalcSkillMovePath, but measures the full 3D distance and then subtracts the summed
        /// radii once more for the move length. Example: distance 4, radii 0.3 and 0.5 gives a gap
        /// of 3.2; with range 5 it passes and the host moves 3.2 - 0.8 = 2.4 along the line. A
        /// blocking raycast from 2 units above the start over that length makes it fail.
        /// </summary>
        public bool CalcSkillMovePos(Skill skill, int sectionIdx, ulong idTarget, ref Vector3 pos)
        {
            if (null == skill)
            {
                return false;
            }
            SkillSection section = skill.GetSection(sectionIdx);
            if (null == section || section.move_type != (int)SKILL_MOVE_TYPE.MOVETYPE_POS)
            {
                return false;
            }
            if (0 == idTarget || idTarget == mID)
            {
                return false;
            }
            Vector3 vDestPos = Vector3.zero;
            float fTargetRad = 0;
            if (!Util.GetTargetPosAndRad(idTarget, out vDestPos, out fTargetRad))
            {
                return false;
            }
            Vector3 oldPos = GetPos();
            Vector3 dis = vDestPos - oldPos;
            float disLength = dis.magnitude;
            if (disLength <= fTargetRad + mTouchRadius)
            {
                pos = oldPos;
                return true;
            }
            float moveLength = disLength - mTouchRadius - fTargetRad;
            if (moveLength > section.GetRange())
            {
                return false;
            }
            moveLength -= (mTouchRadius + fTargetRad);
            vDestPos = oldPos + dis.normalized * moveLength;
            vDestPos = Util.GetActorGroundPos(vDestPos, mTouchRadius);

            float rayHeight = 2;
            oldPos.y += rayHeight;
            vDestPos.y = rayHeight;

            // The raycast mask keeps every layer except those cleared by the -5 constant and by
            // Util.IgnoreLayer.
            int iLayerMask = (-5) & ~Util.IgnoreLayer; // 屏蔽射线碰到角色以及其它mask里的内容
            if (UnityEngine.Physics.Raycast(oldPos, dis, moveLength, iLayerMask))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Never attackable: the host itself, 0, or anything while the host may not attack. Players
        /// must be live, visible, selectable, outside no-war, and their camp must not be one whose
        /// safe region holds the host. Players and NPCs of the host's or the allied country are
        /// never attackable. NPCs with country 0 skip that country test. The final test is always a
        /// shared bit between mEnemyCamp and the target's camp.
        /// </summary>
        public bool AttackableJudge(ulong idTarget, bool hint = false)
        {
            if (idTarget == mID || 0 == idTarget)
            {
                return false;
            }

            if (IsForbidAttack)
            {
                return false;
            }

            if (Global.ISPLAYERID(idTarget))
            {
                ElsePlayer target = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(idTarget);
                if (null == target || target.IsDead() || target.IsSneak || target.IsForbidBeChosen || target.IsNoWar)
                {
                    return false;
                }

                // 对方阵营的安全区内不可攻击
                if (IsInCampSafeRegion(target.Camp))
                {
                    return false;
                }

                bool pkProtecting = mIsPKProtecting || target.IsPKProtecting;
                SceneCfg sceneCfg = Bean<DFSceneManager>.Instance.CurSceneCfg;
                // On maps whose type is neither 1 nor 8, only the camp mask decides: PK protection
                // and country are skipped there. Example: enemy mask 0b0110 with target camp
                // 0b0100 gives true, with camp 0b0001 false.
                if (null != sceneCfg && sceneCfg.map_type != 1 && sceneCfg.map_type != 8)
                {
                    return (mEnemyCamp & target.Camp) != 0;
                }

                if (pkProtecting)
                {
                    // hint only controls the message, and only when the target is the protected
                    // side. The result is false either way.
                    if (hint && target.IsPKProtecting)
                    {
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowMessage", null, "PK_PROTECTING_OTHER");
                    }
                    return false;
                }

                if (target.Country == mCountry || target.Country == mAllyCountry)
                {
                    return false;
                }

                return (mEnemyCamp & target.Camp) != 0;
            }

            if (Global.ISNPCID(idTarget))
            {
                NPC target = Singleton<Game>.Instance.NPCMan.GetNPC(idTarget);
                if (null == target || target.IsDead() || !target.CanSelect() || target.IsSneak || target.IsForbidBeChosen)
                {
                    return false;
                }

                if (target.Country != 0)
                {
                    if (target.Country == mCountry || target.Country == mAllyCountry)
                    {
                        return false;
                    }
                }

                return (mEnemyCamp & target.Camp) != 0;
            }

            return false;
        }

        public override bool IsHostPlayer()
        {
            return true;
        }

        /// <summary>
        /// Resolves the target: 0 means the current selection, or a Tab pick when nothing is
        /// selected. It then checks the normal attack's cast condition and attackability and hands
        /// the attack to the agent's special or normal cast fields. Returns false when talking,
        /// dead, targeting itself or any check fails.
        /// </summary>
        public bool NormalAttackObject(ulong idTarget = 0)
        {
            if (0 != mIDServNPC||IsDead())
            {
                return false;
            }

            PrepareToFight();

            if (idTarget == mID)
            {
                return false;
            }
            if(0 == idTarget)
            {
                if(0 == mIDSelTarget)
                {
                    idTarget = TabSelectTarget();
                    if(0 == idTarget)
                    {
                        return false;
                    }
                } else
                {
                    idTarget = mIDSelTarget;
                }
            }

            if (null == mSkillMan || null == mSkillMan.NormalAttackSkill)
            {
                return false;
            }
            int sectionIdx = mSkillMan.NormalAttackSkill.NextSectIdx;
            if (CheckSkillCastCondition(mSkillMan.NormalAttackSkill, sectionIdx, (long)idTarget) != 0)
            {
                return false;
            }
            if (!AttackableJudge(idTarget))
            {
                return false;
            }

            if (null != mBehaviorAgent)
            {
                if (0 != mSkillMan.NormalAttackSkill.SkillTempl.forbidStateUsable)
                {
                    mBehaviorAgent.mClientCastSpecialSkillId = mSkillMan.NormalAttackSkill.ID;
                    mBehaviorAgent.mClientCastSpecialSkillTargetId = idTarget;
                    mBehaviorAgent.mClientCastSpecialSkillSegment = sectionIdx;
                    mBehaviorAgent.mClientCastSpecialSkill = true;
                }
                else
                {
                    mBehaviorAgent.mClientCastSkillId = mSkillMan.NormalAttackSkill.ID;
                    mBehaviorAgent.mClientCastSkillTargetId = idTarget;
                    mBehaviorAgent.mClientCastSkillSegment = sectionIdx;
                    mBehaviorAgent.mClientCastSkill = true;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the normal attack at once, without the agent, when the target is 0, the host
        /// itself, or within attack reach. Returns false when out of reach or when there is no
        /// normal attack skill.
        /// </summary>
        public bool TryNormalAttackImmediately(ulong idTarget, int sectionIdx = 0)
        {
            if (null != mSkillMan.NormalAttackSkill)
            {
                // 网络层
                if (0 == idTarget || idTarget == mID || CanTouchTarget(idTarget, TRACE_REASON.ATTACK))
                {
                    Bean<GameSession>.Instance.CmdCache.CmdSimpleAttack(mSkillMan.NormalAttackSkill.ID, sectionIdx, idTarget);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 点击攻击或点击怪物立刻进入战斗表现
        /// </summary>
        public override void PrepareToFight(bool debug = false)
        {
            base.PrepareToFight(debug);
        }

        /// <summary>
        /// True when anything is selected. Otherwise true if a live, attackable player or NPC is
        /// closer than Helper.SELECT_DIST, checking players first.
        /// </summary>
        public bool HaveTargetSurround()
        {
            if (mIDSelTarget > 0)
            {
                return true;
            }

            float fMinDist = Helper.SELECT_DIST;
            var players = Singleton<Game>.Instance.PlayerMan.AllPlayers;
            var keylist = Singleton<Game>.Instance.PlayerMan.PlayerKeyList;
            ulong cid;
            {
                ElsePlayer player = null;
                for (int i = 0, amount = keylist.Count; i < amount; ++i)
                {
                    cid = keylist[i];
                    player = players[cid];
                    if (null == player) continue;
                    if (player.DistToHost < fMinDist && !player.IsDead() && AttackableJudge(cid))
                    {
                        return true;
                    }
                }
            }

            var npcs = Singleton<Game>.Instance.NPCMan.AllNPC;
            keylist = Singleton<Game>.Instance.NPCMan.npcKeyList;
            {
                NPC npc = null;
                for (int i = 0, amount = keylist.Count; i < amount; ++i)
                {
                    cid = keylist[i];
                    npc = npcs[cid];
                    // AttackableJudge函数调用频率过高，放在最后
                    if (null != npc && !npc.IsDead() && npc.DistToHost < fMinDist && AttackableJudge(cid))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// With nothing selected the Tab history is cleared; otherwise dead or no longer attackable
        /// entries are removed from it. The nearest new player is picked first, then an NPC, so
        /// players win even when an NPC is closer. A new pick joins the history, dropping the
        /// oldest entry at the cap. It returns the ID and queues a select command, but mIDSelTarget
        /// is not changed here.
        /// </summary>
        public ulong TabSelectTarget()
        {
            if (mIDSelTarget == 0)
            {
                mTabSelTarget.Clear();
            }
            else
            {
                System.Collections.Generic.List<ulong> removeIdList = new System.Collections.Generic.List<ulong>();
                for (int i = 0; i < mTabSelTarget.Count; i++)
                {
                    ulong temp_id = mTabSelTarget[i];

                    if (Global.ISNPCID(temp_id))
                    {
                        NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(temp_id);
                        if (null == npc || npc.IsDead() || !AttackableJudge(temp_id))
                        {
                            removeIdList.Add(temp_id);
                        }
                    }
                    else if (Global.ISPLAYERID(temp_id))
                    {
                        ElsePlayer player = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(temp_id);
                        if (null == player || player.IsDead() || !AttackableJudge(temp_id))
                        {
                            removeIdList.Add(temp_id);
                        }
                    }
                }
                for (int i = 0; i < removeIdList.Count; i++)
                {
                    mTabSelTarget.Remove(removeIdList[i]);
                }
            }

            //设置选择范围
            float fSelDist = Helper.SELECT_DIST;

            //玩家
            ulong id = 0;
            id = GetTabSelPlayer(fSelDist);

            //怪物
            if (id == 0)
            {
                id = GetTabSelNPC(fSelDist);
            }

            if (id != 0)
            {//有新的选择对象
                if (mTabSelTarget.Count >= DataContainer.Instance.getConstCfg().MaxTabCandNum)
                {
                    mTabSelTarget.RemoveAt(0);
                }
                mTabSelTarget.Add(id);
            }
            else
            {//没有新的选择对象
                if (mTabSelTarget.Count > 0)
                {
                    int curIdx = -1;
                    for (int i = 0; i < mTabSelTarget.Count; i++)
                    {
                        if (mTabSelTarget[i] == mIDSelTarget)
                        {
                            curIdx = i;
                            break;
                        }
                    }
                    // No new candidate: step to the entry after the current selection, wrapping
                    // around. Example: history [A, B, C] with B selected gives C, with C selected
                    // gives A. A selection not in the list gives index -1 + 1 = 0, the first
                    // entry.
                    curIdx = (curIdx + 1) % mTabSelTarget.Count; //设置为下一个目标
                    id = mTabSelTarget[curIdx];
                }
            }

            if (0 == id)
            {
                return 0;
            }

            // 网络层
            if (id != mIDSelTarget)
            {
                Bean<GameSession>.Instance.CmdCache.CmdSelectTarget(id);
            }

            return id;
        }

        /// <summary>
        /// Finds an NPC by template ID through the NPC manager and selects it if it differs from
        /// the current selection. Returns its ID, or 0 when there is none.
        /// </summary>
        public ulong TabSelectNPC(int tid)
        {
            if (Singleton<Game>.Instance.NPCMan == null)
            {
                return 0;
            }

            NPC npc = Singleton<Game>.Instance.NPCMan.GetNpcByTID(tid, true, true);
            if (npc == null)
            {
                return 0;
            }

            if (npc.NpcID != mIDSelTarget)
            {
                Bean<GameSession>.Instance.CmdCache.CmdSelectTarget(npc.NpcID);
            }

            return npc.NpcID;
        }

        /// <summary>
        /// Adds live, attackable players not already listed whose gap from the host is within the
        /// skill range minus 0.5. It stops once the list reaches the next section's max target
        /// count. The count is checked after each add, so a list that starts below the cap never
        /// goes over it.
        /// </summary>
        private void GetPossiblePlayers(ref System.Collections.Generic.List<ulong> cacheList, ref Skill skill, ref float touchRadius, ref float skillRange)
        {
            var players = Singleton<Game>.Instance.PlayerMan.AllPlayers;
            var keylist = Singleton<Game>.Instance.PlayerMan.PlayerKeyList;
            ulong cid;
            ElsePlayer player = null;
            for (int i = 0, amount = keylist.Count; i < amount; ++i)
            {
                cid = keylist[i];
                player = players[cid];
                if (null == player) continue;
                if (null != player 
                    && !player.IsDead() 
                    && AttackableJudge(cid)
                    && !cacheList.Contains(player.CID)
                    && (player.DistToHost - player.TouchRadius - touchRadius) <= skillRange - 0.5f)
                {
                    cacheList.Add(player.CID);
                    if (cacheList.Count >= skill.NextSectMaxTargetCount)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// NPC counterpart of GetPossiblePlayers with the same filters and cap.
        /// </summary>
        private void GetPossibleNPC(ref System.Collections.Generic.List<ulong> cacheList, ref Skill skill, ref float touchRadius, ref float skillRange)
        {
            var npcs = Singleton<Game>.Instance.NPCMan.AllNPC;
            var keylist = Singleton<Game>.Instance.NPCMan.npcKeyList;
            ulong cid;
            NPC npc = null;
            for (int i = 0, amount = keylist.Count; i < amount; ++i)
            {
                cid = keylist[i];
                npc = npcs[cid];
                if (null == npc) continue;
                if (null != npc 
                    && !npc.IsDead() 
                    && AttackableJudge(cid)
                    && !cacheList.Contains(npc.NpcID)
                    && (npc.DistToHost - npc.TouchRadius - touchRadius) <= skillRange - 0.5f)
                {
                    cacheList.Add(npc.NpcID);
                    if (cacheList.Count >= skill.NextSectMaxTargetCount)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The first entry is always targetId, even 0. Multi-target sections then fill up to the
        /// max count with players first, then NPCs, measured around the host. The shared
        /// mPossibleTargets list is returned, so callers must use it before the next call.
        /// </summary>
        public System.Collections.Generic.List<ulong> GetAllTargetsAroundTarget(ulong targetId, int skillId)
        {
            mPossibleTargets.Clear();
            mPossibleTargets.Add(targetId);

            Skill skill = GetSkill(skillId);
            float skillRange = null != skill ? skill.NextSectCastRange : 0f;
            if (null != skill && skill.NextSectMultiTargets)
            {
                if (mPossibleTargets.Count < skill.NextSectMaxTargetCount)
                {
                    GetPossiblePlayers(ref mPossibleTargets, ref skill, ref mTouchRadius, ref skillRange);
                }
                if (mPossibleTargets.Count < skill.NextSectMaxTargetCount)
                {
                    GetPossibleNPC(ref mPossibleTargets, ref skill, ref mTouchRadius, ref skillRange);
                }
            }

            return mPossibleTargets;
        }

        /// <summary>
        /// A recent attacker (less than 3 units of TimeMan.CurrentTime ago) wins if it is live,
        /// attackable, in range and not already in the history. Otherwise the nearest qualifying
        /// player is returned; minDist shrinks as closer ones are found. Example: candidates at 8,
        /// 5 and 12 with limit 10 give the one at 5.
        /// </summary>
        private ulong GetTabSelPlayer(float minDist)
        {
            ulong tgt = 0;

            if (TimeMan.CurrentTime - mLastAttackTime < 3)
            {
                ElsePlayer player = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(mLastAttacker);//自动选择上次攻击你的玩家
                if (player != null && !player.IsDead() && AttackableJudge(mLastAttacker) && player.DistToHost < minDist && !mTabSelTarget.Contains(mLastAttacker))
                {
                    return mLastAttacker;
                }
            }

            var players = Singleton<Game>.Instance.PlayerMan.AllPlayers;
            var keylist = Singleton<Game>.Instance.PlayerMan.PlayerKeyList;
            ulong cid = 0;
            ElsePlayer elsePlayer = null;
            for (int i = 0, amount = keylist.Count; i < amount; ++i)
            {
                cid = keylist[i];
                elsePlayer = players[cid];
                if (null == elsePlayer) continue;
                if (!elsePlayer.IsDead() && AttackableJudge(cid) && !mTabSelTarget.Contains(cid) && elsePlayer.DistToHost < minDist)
                {
                    tgt = cid; //找到玩家
                    minDist = elsePlayer.DistToHost;
                }
            }
            return tgt;
        }

        /// <summary>
        /// NPC counterpart of GetTabSelPlayer with the same recent-attacker rule and nearest-first
        /// scan.
        /// </summary>
        private ulong GetTabSelNPC(float minDist)
        {
            ulong tgt = 0;

            if (TimeMan.CurrentTime - mLastAttackTime < 3)
            {
                NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(mLastAttacker);// 自动选择上次攻击自己的NPC
                if (npc != null && !npc.IsDead() && AttackableJudge(mLastAttacker) && npc.DistToHost < minDist && !mTabSelTarget.Contains(mLastAttacker))
                {
                    return mLastAttacker;
                }
            }

            var allNPC = Singleton<Game>.Instance.NPCMan.AllNPC;
            var keylist = Singleton<Game>.Instance.NPCMan.npcKeyList;
            ulong cid = 0;
            NPC candidate = null;
            for (int i = 0, amount = keylist.Count; i < amount; ++i)
            {
                cid = keylist[i];
                candidate = allNPC[cid];
                if (null == candidate) continue;
                if (!candidate.IsDead() && AttackableJudge(cid) && !mTabSelTarget.Contains(cid) && candidate.DistToHost < minDist)
                {
                    tgt = cid; //普通怪物
                    minDist = candidate.DistToHost;
                }
            }

            return tgt;
        }

        /// <summary>
        /// UpdateTarget runs before UpdateGFX, so a target that died this frame hides the marker at
        /// once. UpdateMSG runs before the behavior tree, so a click's request is acted on in the
        /// same frame. Cooldowns advance in UpdateTimer, and the base Player update runs last.
        /// </summary>
        public override void Update(float deltaTime)
        {
            UpdateVisible();
            UpdateTarget();
            UpdateGFX();
            UpdateMSG();
            UpdateShadow();

            if (null != mHostMoveCtrl)
            {
                mHostMoveCtrl.Update(deltaTime);
            }

            if (null != mMoveTriggerMan)
            {
                mMoveTriggerMan.Upadte();
            }

            UpdateMoveWaitTime(deltaTime);

            // Created in the constructor, so it is called without a null check.
            mStrongPointMan.Update();

            if (null != mBehaviorAgent)
            {
                mBehaviorAgent.UpdateBehaviorTree();
            }

            if (null != mInstanceGuildMng)
            {
                mInstanceGuildMng.Update(deltaTime);
            }

            UpdateTimer(deltaTime);

            base.Update(deltaTime);
        }

        /// <summary>
        /// Clears the selection when the selected player or NPC is gone, dead or can no longer be
        /// chosen. Matter IDs are not checked here.
        /// </summary>
        private void UpdateTarget()
        {
            if (mIDSelTarget == 0)
            {
                return;
            }

            //检测target状态，设置相应action
            if (Global.ISPLAYERID(mIDSelTarget))
            {
                Player target = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(mIDSelTarget);
                if (target == null || target.IsDead() || target.IsForbidBeChosen)
                {
                    SelTargetID = 0;
                    return;
                }
            }
            else if (Global.ISNPCID(mIDSelTarget))
            {
                NPC target = Singleton<Game>.Instance.NPCMan.GetNPC(mIDSelTarget);
                if (target == null || target.IsDead() || target.IsForbidBeChosen)
                {
                    SelTargetID = 0;
                }
            }
        }

        /// <summary>
        /// Hides the shadow while sneaking or force-hidden and shows it again otherwise. It only
        /// sets enabled when the value changes.
        /// </summary>
        private void UpdateShadow()
        {
            if (null != mShadowRender)
            {
                if (IsSneak || ForceHide)
                {
                    if (mShadowRender.enabled)
                    {
                        mShadowRender.enabled = false;
                    }
                }
                else if (!mShadowRender.enabled)
                {
                    mShadowRender.enabled = true;
                }
            }
        }

        /// <summary>
        /// Keeps the selection marker on the lock target, or hides it when there is none. It also
        /// drives the heavy-hurt screen effect from IsDying every frame.
        /// </summary>
        private void UpdateGFX()
        {
            if (null != mSelTargetGFX)
            {
                if (null != LockTargetObject)
                {
                    if (!mSelTargetGFX.activeSelf)
                    {
                        mSelTargetGFX.SetActive(true);
                    }
                    mSelTargetGFX.transform.position = LockTargetObject.transform.position;
                }
                else if (mSelTargetGFX.activeSelf)
                {
                    mSelTargetGFX.SetActive(false);
                }
            }

            if (null != Singleton<Game>.Instance.ImageEffect)
            {
                Singleton<Game>.Instance.ImageEffect.SetBadHurt(IsDying());
            }
        }

        /// <summary>
        /// Ticks the skill manager, counts down local cooldown slots by the frame's milliseconds,
        /// and times out the preparing skill. The milliseconds are truncated: a 16.7 ms frame
        /// counts as 16.
        /// </summary>
        private void UpdateTimer(float deltaTime)
        {
            if(null != mSkillMan)
            {
                mSkillMan.Update();
            }

            for (int i = 0; i < mCoolTime.Length; i++)
            {
                if (mCoolTime[i].curTime > 0)
                {
                    mCoolTime[i].curTime -= (int)(deltaTime * 1000);
                    // A slot that reaches 0 is clamped there. Only START slots move to END, so
                    // slots filled by OnMsgCoolDownData never get a state change.
                    if (mCoolTime[i].curTime <= 0)
                    {
                        mCoolTime[i].curTime = 0;
                        if (mCoolTime[i].coolState == COOL_STATE.COOL_STATE_START)
                        {
                            mCoolTime[i].coolState = COOL_STATE.COOL_STATE_END;
                        }
                    }
                }
            }

            // Once the counter has gathered its 5000 ms period, the preparing skill is dropped, so
            // a cast the server never confirms does not block that skill forever.
            if (PrepSkillID != 0 &&
                mPrepSkillCounter.IncCounter((uint)(deltaTime * 1000)))
            {
                PrepSkillID = 0;
            }
        }

        /// <summary>
        /// Only server NPCs can be served. The horizontal distance from the host to the NPC's
        /// server position must pass the talk reach in CanTouchTarget (gap 3 or less). Then both
        /// sides face each other, the service ID is stored, the agent gets the interaction, the
        /// pending task callback runs once and the NPC's sound plays.
        /// </summary>
        public void BeginNPCServ(ulong idTarget)
        {
            bool printlog = false;
            if (Global.ISNPCID(idTarget))
            {
                NPC target = Singleton<Game>.Instance.NPCMan.GetNPC(idTarget);
                if (target == null || target.NPCType != NPC_TYPE.SERVER)
                {
                    //客户端用的NPC
                    return;
                }

                Vector3 vDist = Singleton<Game>.Instance.GetHostPlayer().GetPos() - target.ServerPos;
                vDist.y = 0;
                float selfTouch = vDist.magnitude;
                if (printlog)
                    LogMan.Logout(LogMan.Tag.Log, "BeginNPCServ:" + selfTouch + "," + target.TouchRadius);
                if (!CanTouchTarget(selfTouch, target.TouchRadius, TRACE_REASON.TALK))
                {
                    return;
                }
                target.TurnFaceTo(CID);
                
                mIDServNPC = idTarget;
                TurnFaceTo(idTarget);

                if (null != mBehaviorAgent)
                {
                    mBehaviorAgent.mServerInteractNpcId = idTarget;
                    mBehaviorAgent.mServerInteractNpc = true;
                }

                if (null != NPCTaskAction)
                {
                    NPCTaskAction();
                    NPCTaskAction = null;
                }

                Singleton<Game>.Instance.NPCMan.PlayNpcSound(target);
            }
        }
        /// <summary>
        /// Clears the served NPC and finishes the TALKING work. It needs the work manager that Init
        /// creates.
        /// </summary>
        public void EndNPCServ()
        {
            mIDServNPC = 0;
            mHPWorkMan.FinishCurWork(HP_WORK.TALKING);
        }

        /// <summary>
        /// 获取剩余的cold down时间
        /// </summary>
        public int GetCoolTime(GNET.COOL_DOWN type)
        {
            // Remaining milliseconds for local slots below 80; 0 for any higher type.
            if ((int)type < 80)
            {
                return mCoolTime[(int)type].curTime;
            }
            return 0;
        }

        /// <summary>
        /// Battle flags of the host's own camp can't be gathered. For flags and mines, Lua is told
        /// the gather state (false for flags, true for mines), even when the result is false. They
        /// are gatherable only in the can-capture state. God weapons and strong points are always
        /// gatherable when the cast works. Other kinds are not.
        /// </summary>
        public bool CanGatherDyObj(DynamicObject dyObj)
        {
            if (null == dyObj)
            {
                return false;
            }

            if (dyObj.IsBattleFlag)
            {
                DyObjBattleFlag battleFlag = dyObj as DyObjBattleFlag;
                if (battleFlag == null)
                {
                    return false;
                }

                // 战旗
                if (battleFlag.BattleCamp == mCamp)
                {
                    // 不采集自己的战旗
                    return false;
                }

                object[] args = new object[] { (int)battleFlag.GatherState, false };
                Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("UIManager.GatherDyObjExternalCall", args);

                return battleFlag.GatherState == DYOBJ_GATHERSTATE.GatherState_CanCapture;
            }
            else if (dyObj.IsMine)
            {
                DyObjMine mine = dyObj as DyObjMine;
                if (mine == null)
                {
                    return false;
                }

                object[] args = new object[] { (int)mine.GatherState, true };
                Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("UIManager.GatherDyObjExternalCall", args);

                return mine.GatherState == DYOBJ_GATHERSTATE.GatherState_CanCapture;
            }
            else if (dyObj.IsGodWeapon)
            {
                DyObjGodWP godWeapon = dyObj as DyObjGodWP;
                if (godWeapon == null)
                {
                    return false;
                }

                return true;
            }
            else if (dyObj.IsStrongPoint)
            {
                DyObjStrongPointFlag strongPointFlag = dyObj as DyObjStrongPointFlag;
                if (strongPointFlag == null)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for an existing NPC marked as capturable.
        /// </summary>
        public bool CanCaptureByNPC(NPC npcObj)
        {
            if (null == npcObj || !npcObj.IsCaptured)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fails for NPCs that can't be captured. When asked to warn and the host is in no-war, the
        /// warning is shown instead. Returns true only if the agent exists and takes the gather
        /// request.
        /// </summary>
        public bool BeginCapturedNPC(NPC npcObjcet, bool nowarWarning) {
            if (!CanCaptureByNPC(npcObjcet)){
                return false;
            }

            // 发送前进行提示
            if (nowarWarning && IsNoWar)
            {
                CloseNoWarWarning((int)CLOSENOWARWARNING_TYPE.CNT_GATHERNPC, npcObjcet.NpcID, 0);
                return false;
            }

            if (null != mBehaviorAgent){
                mBehaviorAgent.mClientGatherId = npcObjcet.NpcID;
                mBehaviorAgent.mClientGather = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only treasure boxes qualify. The hunt request goes to the agent when it exists, but true
        /// is returned for any valid box either way.
        /// </summary>
        public bool BeginHuntTreasure(DynamicObject dyObj)
        {
            if (null == dyObj || !dyObj.IsTreasureBox)
            {
                return false;
            }

            DyObjTreasureHuntBox box = dyObj as DyObjTreasureHuntBox;
            if (null == box)
            {
                return false;
            }

            if (null != mBehaviorAgent)
            {
                mBehaviorAgent.mClientHuntId = box.ID;
                mBehaviorAgent.mClientHunt = true;
            }

            return true;
        }

        /// <summary>
        /// Starts trusteeship with the given ID on the agent and then asks to dismount; nothing
        /// happens without an agent.
        /// </summary>
        public void BeginTrustShip(int id)
        {
            if(null != BehaviorAgent)
            {
                BehaviorAgent.mTrusteeShipId = id;
                BehaviorAgent.mTrusteeShip = true;
                SendRideUnRide(false);
            }
        }

        public void StopTrustShip()
        {
            if (null != BehaviorAgent)
            {
                BehaviorAgent.StopTrusteeShip();
            }
        }

        /// <summary>
        /// Null when there is no skill manager or the skill isn't learned; most skill methods here
        /// return early on null.
        /// </summary>
        public Skill GetSkill(int idSkill)
        {
            if (null == mSkillMan)
            {
                return null;
            }

            return mSkillMan.GetSkill(idSkill);
        }


        /// <summary>
        /// Record for one treasure type. ResetInfo clears the ID, map and position but keeps type
        /// and matterid, so the entry stays linked to its box.
        /// </summary>
        public class TreasHuntInfo
        {
            public int treasureid;
            public ulong type;
            public int mapid;
            public int pos_x;
            public int pos_y;
            public int pos_z;
            public ulong matterid;

            public void ResetInfo()
            {
                treasureid = 0;
                mapid = 0;
                pos_x = 0;
                pos_y = 0;
                pos_z = 0;
            }

            public void SetTreasureInfo(ulong type,int treasureId,int mapId,int posx,int posy,int posz,ulong matterid)
            {
                this.treasureid = treasureId;
                this.mapid = mapId;
                this.pos_x = posx;
                this.pos_y = posy;
                this.pos_z = posz;
                this.type = type;
                this.matterid = matterid;

            }
        }

        /// <summary>
        /// Linear scan for the first record whose matter ID matches; null when none does.
        /// </summary>
        private TreasHuntInfo GetTreasureTypeByMatterid(ulong id)
        {
            TreasHuntInfo result = null;
            var enumer = mTreasureDict.GetEnumerator();

            while (enumer.MoveNext())
            {
                if (enumer.Current.Value.matterid == id)
                {
                    result = enumer.Current.Value;
                    break;
                }
            }

            enumer.Dispose();
            return result;
        }

        /// <summary>
        /// Creates the record the first time a type is seen and fills it. The matter ID is the
        /// fixed base plus the type, the same formula CreateHuntBox(type, pos) and
        /// ClearHuntBox(type) use, so all three refer to the same box.
        /// </summary>
        public void SetTreasureHuntInfo(ulong type,int treasureId, int mapId, int posx, int posy, int posz)
        {
            TreasHuntInfo info = null;
            if(!mTreasureDict.TryGetValue(type,out info))
            {
                info = new TreasHuntInfo();
                mTreasureDict.Add(type,info);
            }
            ulong matterid = 3377699721528172 + type;        
            info.SetTreasureInfo(type,treasureId, mapId, posx, posy, posz,matterid);
        }

        /// <summary>
        /// For every record, a box is created when the record has an ID above 0 and belongs to the
        /// current scene; otherwise the parameterless ClearHuntBox is called.
        /// </summary>
        public void UpdateHuntBox()
        {
            var enumer = mTreasureDict.GetEnumerator();

            while (enumer.MoveNext())
            {
                TreasHuntInfo info = enumer.Current.Value;
                if (info.treasureid > 0 && info.mapid >= 0 && info.mapid == Bean<DFSceneManager>.Instance.CurrentSceneId)
                {
                    CreateHuntBox(info.type,new Vector3(info.pos_x, info.pos_y, info.pos_z));
                }
                else
                {
                    ClearHuntBox();
                }
            }

            enumer.Dispose();
        }

        /// <summary>
        /// Builds a matter-show message locally with the type-derived ID and fixed matter type and
        /// direction, then feeds it to DyObjectEnter as if the server had sent it.
        /// </summary>
        public void CreateHuntBox(ulong type,Vector3 pos)
        {
            GNET.MatterShowInfo net_msg = new GNET.MatterShowInfo();
            net_msg.base_info = new _MatterShowInfo();
            net_msg.base_info.matterid = 3377699721528172 + type;
            net_msg.base_info.matterType = 7;
            net_msg.base_info.posX = pos.x;
            net_msg.base_info.posY = pos.y;
            net_msg.base_info.posZ = pos.z;
            net_msg.base_info.dir = 10;

            // matterid 宝藏（策划用的）
            Singleton<Game>.Instance.DyObjectMan.DyObjectEnter(ref net_msg);
        }

        /// <summary>
        /// Does nothing for unknown types. Otherwise it opens the box with the derived matter ID
        /// and removes the record, so UpdateHuntBox no longer recreates it.
        /// </summary>
        public void ClearHuntBox(ulong type)
        {
            if (mTreasureDict.ContainsKey(type))
            {
                ulong matterid = 3377699721528172 + type;
                //清除
                DyObjTreasureHuntBox box = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(matterid) as DyObjTreasureHuntBox;
                if (null != box)
                {
                    box.OpenBox();//隐藏
                }

                mTreasureDict.Remove(type);
            }
        }

        //Adapter 旧的客户端还在使用此方法
        public void CreateHuntBox(Vector3 pos)
        {
            // Same local spawn as CreateHuntBox(type, pos) but with one fixed matter ID, which the
            // parameterless ClearHuntBox uses too.
            GNET.MatterShowInfo net_msg = new GNET.MatterShowInfo();
            net_msg.base_info = new _MatterShowInfo();
            net_msg.base_info.matterid = 3377699721527872;
            net_msg.base_info.matterType = 7;
            net_msg.base_info.posX = pos.x;
            net_msg.base_info.posY = pos.y;
            net_msg.base_info.posZ = pos.z;
            net_msg.base_info.dir = 10;

            // matterid 宝藏（策划用的）
            Singleton<Game>.Instance.DyObjectMan.DyObjectEnter(ref net_msg);
        }

        /// <summary>
        /// Opens the box with the fixed matter ID when it exists.
        /// </summary>
        public void ClearHuntBox()
        {
            ulong matterid = 3377699721527872;

            //清除
            DyObjTreasureHuntBox box = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(matterid) as DyObjTreasureHuntBox;
            if (null != box)
            {
                box.OpenBox();//隐藏
            }
        }

        /// <summary>
        /// After a model change, the shadow is pointed at the root again and every skinned and
        /// plain mesh material under the root is raised to render queue 2470 or later. Example:
        /// 2000 becomes 2470 and 3000 stays. Reading Renderer.material gives each renderer its own
        /// material instance.
        /// </summary>
        protected override void OnCharacterChanged()
        {
            base.OnCharacterChanged();

            if (null != mShadowRender)
            {
                mShadowRender.InitTarget(mRootGameObject);
            }

            // SkinnedMeshRenderer材质是Unlit的,需要提高渲染队列
            SkinnedMeshRenderer[] renderers = mRootGameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (null != renderers && renderers.Length > 0)
            {
                for (int i = 0; i < renderers.Length; ++i)
                {
                    if (null != renderers[i] && null != renderers[i].material)
                    {
                        if (renderers[i].material.renderQueue < 2470)
                        {
                            renderers[i].material.renderQueue = 2470;
                        }
                    }
                }
            }

            // MeshRenderer材质是VertexLit的,需要提高渲染队列
            MeshRenderer[] meshRenderers = mRootGameObject.GetComponentsInChildren<MeshRenderer>();
            if (null != meshRenderers && meshRenderers.Length > 0)
            {
                for (int i = 0; i < meshRenderers.Length; ++i)
                {
                    if (null != meshRenderers[i] && null != meshRenderers[i].material)
                    {
                        if (meshRenderers[i].material.renderQueue < 2470)
                        {
                            meshRenderers[i].material.renderQueue = 2470;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns off the QTE screen effect when the game has one.
        /// </summary>
        public void DoRealQuitQTE()
        {
            if (null != Singleton<Game>.Instance.ImageEffect)
            {
                Singleton<Game>.Instance.ImageEffect.SetQTEEffect(false);
            }
        }

        /// <summary>
        /// Hiding the own shadow destroys the component and nulls the field. Showing it adds a
        /// component only when none exists and points it at the root.
        /// </summary>
        public override void OnSettingsChange()
        {
            base.OnSettingsChange();
            if (Bean<Config>.Instance.GameSetting.HideSelfShadow)
            {
                if (mShadowRender)
                {
                    UnityEngine.Object.Destroy(mShadowRender);
                    mShadowRender = null;
                }
            }
            else if(!mShadowRender)
            {
                mShadowRender = mRootGameObject.AddComponent<PlayerShadowRender>();
                mShadowRender.InitTarget(mRootGameObject);
            }
        }

        /// <summary>
        /// Starts hang mode only when not already in it, immediately or through the normal mode
        /// change. It returns the agent's result, or false when already hanging or when there is no
        /// agent.
        /// </summary>
        public bool BeginHangUp(bool imediately, EHangReason reason = EHangReason.EHR_BATTLE, ulong id = 0)
        {
            if (null != BehaviorAgent)
            {
                if(!BehaviorAgent.IsHangMode())
                {
                    if(imediately)
                    {
                        return BehaviorAgent.ChangeRunModeImediatelly(true, reason, id);
                    }
                    else
                    {
                        return BehaviorAgent.ChangeRunMode(true, reason, id);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Leaves hang mode only when in it; returns false otherwise or without an agent.
        /// </summary>
        public bool StopHangUp()
        {
            if (null != BehaviorAgent)
            {
                if (BehaviorAgent.IsHangMode())
                {
                    return BehaviorAgent.ChangeRunMode(false);
                }
            }
            return false;
        }

        /// <summary>
        /// Toggles hang mode; the start or stop result is not used.
        /// </summary>
        public void SwitchHangUp()
        {
            if(IsHangUp())
            {
                StopHangUp();
            }
            else
            {
                BeginHangUp(false);
            }
        }

        public bool IsHangUp()
        {
            if (null != BehaviorAgent)
            {
                return BehaviorAgent.IsHangMode();
            }
            return false;
        }

        /// <summary>
        /// 判断是否需要表现为隐身
        /// </summary>
        public bool IsSneakVisiable(Player player)
        {
            // The host always sees itself. For others, Lua decides: a result of 0 means the player
            // is not shown. The argument array is reused on each call.
            if (player.CID == CID)
            {
                return true;
            }
            mSneakTellArg[0] = new LuaNumArg(player.CID);
            if ((int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("GameManager.IsPlayerSneakVisiable", true, mSneakTellArg) == 0)
                return false;
            return true;
        }

        //导航path的表现
        public void BeginNavmeshMove(List<Vector3> path)
        {
            // Copies the path into an array and passes it to the Lua side for display.
            Vector3[] paths = path.ToArray();
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.BeginNavmeshMove", paths);
        }

        public void EndNavmeshMove()
        {
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.EndNavmeshMove");
        }

        /// <summary>
        /// Tells Lua the host's state in priority order: trusteeship with its ID, flying,
        /// transformed with its ID, else normal. In trusteeship without an agent, nothing is sent.
        /// </summary>
        public void OnHostPlayerStateChange()
        {
            if (IsTrusteeShip)
            {
                if (null != BehaviorAgent)
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("SkillManager.OnChangeState", new object[] { (int)RIDE_STATE.RIDE_STATE_AUTO, BehaviorAgent.mTrusteeShipId });
                }
            }
            else if(IsFlying)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("SkillManager.OnChangeState", new object[] { (int)RIDE_STATE.RIDE_STATE_FLY, 0 });
            }
            else if (IsTransform)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("SkillManager.OnChangeState", new object[] { (int)RIDE_STATE.RIDE_STATE_TRANSFORM, TransId });
            }
            else
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("SkillManager.OnChangeState", new object[] { (int)RIDE_STATE.RIDE_STATE_NORMAL, 0 });
            }
        }

        /// <summary>
        /// Creates the trigger manager when needed and adds this trigger. Update ticks the manager
        /// only while it exists.
        /// </summary>
        public void StarMoveTrigger(int triggerId, int cutsceneId, int posX, int posY, int posZ, int range)
        {
            if (null == mMoveTriggerMan)
            {
                mMoveTriggerMan = new MoveTriggerManager();
            }
            mMoveTriggerMan.SetMoveTriggerInfo(triggerId, cutsceneId, posX, posY, posZ, range);
        }

        /// <summary>
        /// 1 means a scene change: the manager is cleared and dropped. 0 drops it only when its
        /// move list is empty. Any other value does nothing.
        /// </summary>
        public void EndMoveTrigger(int isChangeScene)
        {
            if (isChangeScene == 1)
            {//切换场景清除
                if (null != mMoveTriggerMan)
                {
                    mMoveTriggerMan.Clear();
                    mMoveTriggerMan = null;
                }
            }
            else if (isChangeScene == 0)
            {
                if (null != mMoveTriggerMan && mMoveTriggerMan.IsMoveListEmpty())
                {
                    mMoveTriggerMan = null;
                }
            }
        }
        #endregion

        #region 战场相关

        /// <summary>
        /// Kill combo in a country war. CountryWarConnectKillBroadcast raises it and
        /// DestryCountryDamageSet resets it.
        /// </summary>
        private int mMaxCombo = 0;

        public int MaxCombo
        {
            get { return mMaxCombo; }
        }

        int mFBCountryWarDeadNum = 0;

        public int FBCountryWarDeadNum
        {
            get { return mFBCountryWarDeadNum; }
        }

        int mFBCountryWarKillNum = 0;

        public int FBCountryWarKillNum
        {
            get { return mFBCountryWarKillNum; }
        }

        int mFBCountryWarAssetNum = 0;

        public int FBCountryWarAssetNum
        {
            get { return mFBCountryWarAssetNum; }
        }

        /// <summary>
        /// Only during a country war. A player is added only when from the war country. An NPC is
        /// added only when its monster config exists and has a war monster type other than 0 or 1.
        /// Other IDs are added unchecked. The set keeps each ID once.
        /// </summary>
        public void AddCountryDamageSet(ulong id)
        {
            // is not countryWar
            if (!IsCountryWar)
            {
                return;
            }

            if (Global.ISPLAYERID(id))
            {
                ElsePlayer player = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(id);
                if (player == null || player.Country != CountryWarCountryId)
                {
                    return;
                }
            }
            else if (Global.ISNPCID(id))
            {
                NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(id);
                sys_monster monsterInfo = DataContainer.Instance.getsys_monsterById(npc.TID);

                if (null == monsterInfo || monsterInfo.client_country_war_monster_type == 0 || monsterInfo.client_country_war_monster_type == 1)
                {
                    return;
                }
            }

            // is in damageset
            mCountryDamageSet.Add(id);
        }

        /// <summary>
        /// Resets all war counters and sets, plus the combo.
        /// </summary>
        public void DestryCountryDamageSet()
        {
            ClearFBCountryWarNum();
            mMaxCombo = 0;
        }

        public bool IsInDamageSet(ulong id)
        {
            return mCountryDamageSet.Contains(id);
        }

        /// <summary>
        /// A kill by the host always counts. Another player's kill counts only when the victim is
        /// in the host's damage set. Each counted kill raises the combo and sends the new value to
        /// Lua.
        /// </summary>
        public void CountryWarConnectKillBroadcast(ulong killerid, ulong id)
        {
            
            if (!IsCountryWar)
            {
                return;
            }

            if (killerid != Singleton<Game>.Instance.GetHostPlayer().CID)
            {
                // 若死亡ID不在连杀set中 则直接返回
                if (!IsInDamageSet(id))
                {
                    return;
                }
            }

            mMaxCombo ++;

            object[] arg = new object[] { mMaxCombo };
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.CountryWarConnectKillBroadcast",arg);
        }

        /// <summary>
        /// True in instances of type 15. IsCountryWar and the counters below use it to tell
        /// instance wars apart.
        /// </summary>
        public bool IsFBCountryWar()
        {
            return Bean<DFSceneManager>.Instance.CurSceneCfg.instType == 15;
        }

        /// <summary>
        /// Counts the host's deaths, only in instance country wars.
        /// </summary>
        public void AddFBCountryWarDeadNum()
        {
            if (!IsFBCountryWar())
            {
                return;
            }

            mFBCountryWarDeadNum++;
        }

        /// <summary>
        /// Counts kills of NPCs whose war monster type is other than 0 or 1, only in instance
        /// country wars.
        /// </summary>
        public void AddFBCountryWarKillNum(ulong id)
        {
            if (!IsFBCountryWar())
            {
                return;
            }

            NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(id);
            sys_monster monsterInfo = DataContainer.Instance.getsys_monsterById(npc.TID);

            if (null == monsterInfo || monsterInfo.client_country_war_monster_type == 0 || monsterInfo.client_country_war_monster_type == 1)
            {
                return;
            }

            mFBCountryWarKillNum++;
        }

        /// <summary>
        /// Records an NPC with the same monster type filter so AddFBCountryWarAssetNum can count it
        /// later.
        /// </summary>
        public void AddFBCountryWarAssetSet(ulong id)
        {
            if (!IsFBCountryWar())
            {
                return;
            }

            NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(id);
            sys_monster monsterInfo = DataContainer.Instance.getsys_monsterById(npc.TID);

            if (null == monsterInfo || monsterInfo.client_country_war_monster_type == 0 || monsterInfo.client_country_war_monster_type == 1)
            {
                return;
            }

            mCountryAssetSet.Add(id);
        }

        /// <summary>
        /// Counts an asset only for IDs AddFBCountryWarAssetSet recorded before.
        /// </summary>
        public void AddFBCountryWarAssetNum(ulong id)
        {
            if (!IsFBCountryWar())
            {
                return;
            }

            if (mCountryAssetSet.Contains(id))
            {
                mFBCountryWarAssetNum++;
            }
        }

        /// <summary>
        /// Only monsters with war monster type 3 are announced to Lua; this is not limited to
        /// instance wars.
        /// </summary>
        public void FBCountryWarBroadcast(int TID)
        {
            // Capture CountryWar Cristal In FB
            sys_monster monsterInfo = DataContainer.Instance.getsys_monsterById(TID);
            if (null != monsterInfo && monsterInfo.client_country_war_monster_type == 3)
            {
                object[] arg = new object[] { TID };
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.FBCountryWarBroadcast", arg);
            }
        }

        /// <summary>
        /// Nothing is sent outside a country war, and player-death broadcasts about NPC IDs are
        /// dropped.
        /// </summary>
        public void CountryPlayerDeadBroadcast(int broadcastType,ulong id)
        {
            if (!IsCountryWar)
            {
                return;
            }

            // Check
            if (broadcastType == (int)COUNTRYWAR_BROADCAST_TYPE.PLAYER_DEAD 
                && Global.ISNPCID(id))
            {
                return;
            }

            object[] arg = new object[] { broadcastType,id };
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.CountryPlayerDeadBroadcast", arg);
        }

        /// <summary>
        /// 清空战场的交战信息
        /// </summary>
        public void ClearFBCountryWarNum()
        {
            // Also clears the damage set, which CountryWarConnectKillBroadcast reads.
            mFBCountryWarDeadNum = 0;
            mFBCountryWarKillNum = 0;
            mFBCountryWarAssetNum = 0;
            mCountryAssetSet.Clear();

            mCountryDamageSet.Clear();
        }

        #endregion

        #region 安全区相关      
        /// <summary>
        /// A region shared with one of the host's own camps sets IsInSafeRegion and shows the enter
        /// message once. Bits of camp not already in the mask count as newly entered; if any belong
        /// to other camps, the other-camp message shows. Example: host camp 0b01, mask 0, entering
        /// 0b10 gives new bits 0b10, which is an other camp, so the message shows.
        /// </summary>
        public void EnterSafeRegion(ulong camp)
        {
            string msg;
            if ((mCamp & camp) != 0)
            {
                if (!IsInSafeRegion)
                {
                    msg = Bean<Locale>.Instance.GetBaseString("ENTER_SAFE_REGION");//进入安全区提示
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", null, msg);
                }
                IsInSafeRegion = true;
            }

            // XOR with the old mask then AND with camp keeps only the bits of camp that were not
            // set before.
            ulong newSafeRegionCamp = (mSafeRegionCamp ^ camp) & camp;
            mSafeRegionCamp |= camp;
            if ((newSafeRegionCamp & ~mCamp) != 0)
            {
                msg = Bean<Locale>.Instance.GetBaseString("ENTER_OTHER_SAFE_REGION");//进入其他阵营的安全区提示
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", null, msg);
            }

        }

        /// <summary>
        /// Mirror of EnterSafeRegion. Leaving one of the host's own camps clears IsInSafeRegion
        /// with a message once. Bits of camp that were set in the mask are cleared, and any that
        /// belong to other camps show the other-camp leave message. Example: mask 0b10, host camp
        /// 0b01, leaving 0b10 clears the mask and shows it.
        /// </summary>
        public void LeaveSafeRegion(ulong camp)
        {
            string msg;
            if ((mCamp & camp) != 0)
            {
                if (IsInSafeRegion)
                {
                    msg = Bean<Locale>.Instance.GetBaseString("LEAVE_SAFE_REGION");//离开安全区提示
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", null, msg);
                }
                IsInSafeRegion = false;
            }

            ulong leaveedSafeRegionCamp = mSafeRegionCamp & camp & mSafeRegionCamp;
            mSafeRegionCamp &= ~camp;
            if ((leaveedSafeRegionCamp & ~mCamp) != 0)
            {
                msg = Bean<Locale>.Instance.GetBaseString("LEAVE_OTHER_SAFE_REGION");//离开其他阵营的安全区提示
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", null, msg);
            }
        }

        /// <summary>
        /// True when the host is inside a safe region of any camp sharing a bit with camp.
        /// AttackableJudge uses it to protect players in their own region.
        /// </summary>
        public bool IsInCampSafeRegion(ulong camp)
        {
            return (mSafeRegionCamp & camp) != 0;
        }

        #endregion

        /// <summary>
        /// Fills the reused argument array with the type, ID and extra value and calls Lua; the
        /// returned number is not used.
        /// </summary>
        public void CloseNoWarWarning(int iType, ulong id, int extarg)
        {
            mNowarArgs[0] = new LuaNumArg(iType);
            mNowarArgs[1] = new LuaNumArg(id);
            mNowarArgs[2] = new LuaNumArg(extarg);
            Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("UIManager.CloseNoWarWarning", true, mNowarArgs);
        }

        /// <summary>
        /// On entering no-war, Lua gets true (a prompt) only when more than 6 seconds of protection
        /// remain, and false otherwise. Leaving no-war always sends false.
        /// </summary>
        protected override void OnNoWarStateChange(bool bNowar)
        {
            base.OnNoWarStateChange(bNowar);

            if (bNowar)
            {
                uint leftSec = (uint)(ProtectedEndTime - TimeMan.CurrentTime);
                if (leftSec > 6)
                {
                    LogMan.Logout(LogMan.Tag.Log, "Begin Nowar State, Time: " + leftSec);
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnExemptCombatStateChange", true);  // 弹出提示
                }
                else
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnExemptCombatStateChange", false);
                }
            }
            else
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnExemptCombatStateChange", false);
            }
        }

    }
}
