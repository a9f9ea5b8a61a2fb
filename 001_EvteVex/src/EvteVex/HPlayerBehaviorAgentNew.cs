/*
 * Runs a behaviac behavior tree for a player and gives that tree public request flags and helper
 * queries, exposed through behaviac meta attributes. It also keeps three action containers that
 * the tree ticks with SequenceRun, SpecialSequenceRun and ParallelRun. The Prepare methods build
 * or reuse one cached action per kind, and the Push methods place those actions into a container.
 * The Hang methods run auto-battle: they pick a ready skill from a priority sequence, check
 * targets, HP and distance from an origin point, walk instance key points and pick up nearby
 * drops. InitAgent must run first, because it stores the player and transform that most queries
 * read. UpdateBehaviorTree ticks the tree only when the tree loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GNET;
using behaviac;

namespace EvteVex
{
    /// <summary>
    /// As a behaviac Agent, this class lets a tree read, write or call the members marked
    /// MemberMetaInfo or MethodMetaInfo. Each Prepare method keeps one cached action object of its
    /// kind, creates it on first use with this agent as owner, and resets and reconfigures it on
    /// later calls. Two prepares of the same kind therefore return the same object, and the second
    /// overwrites the parameters of the first.
    /// </summary>
    [behaviac.TypeMetaInfo("HPlayerBehaviorNew", "HPlayerBehaviorTreeNew")]
    public class HPlayerBehaviorAgentNew : behaviac.Agent
    {
        /// <summary>
        /// Most features below are a pair of flags: a plain flag raised to request the feature, and
        /// a Sign flag. Wherever this class checks a feature, it treats the feature as in progress
        /// while either flag is true, and the Stop methods clear both. The id beside a pair names
        /// the object involved, here the NPC. IsInIdle needs both interaction pairs to be false.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mClientInteractNpcId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientInteractNpc;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientInteractNpcSign;

        /// <summary>
        /// A second interaction pair with its own NPC id; IsInIdle also treats it as busy.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mServerInteractNpcId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mServerInteractNpc;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mServerInteractNpcSign;

        /// <summary>
        /// Skill cast request: skill id, segment and target id. HangIsCastingSkill counts both
        /// flags, and StopClientCastSkill clears both.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mClientCastSkillTargetId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mClientCastSkillId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mClientCastSkillSegment;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientCastSkill;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientCastSkillSign;

        /// <summary>
        /// Special skill request. HangCastRecoverySkill fills it with segment 0 and target 0 and
        /// raises mClientCastSpecialSkill, and HangIsCastingSkill counts both flags.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mClientCastSpecialSkillTargetId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mClientCastSpecialSkillId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mClientCastSpecialSkillSegment;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientCastSpecialSkill;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientCastSpecialSkillSign;

        /// <summary>
        /// Preallocated with room for 8 targets; the list grows past that if more are added.
        /// StopServerCastSkill clears the two flags of this group and leaves the list contents as
        /// they are.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public List<ulong> mServerCastSkillTargetIds = new List<ulong>(8);
        [HideInInspector]
        [MemberMetaInfo]
        public int mServerCastSkillId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mServerCastSkillSegment;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mServerCastSkill;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mServerCastSkillSign;

        [HideInInspector]
        [MemberMetaInfo]
        public ulong mServerNormalAttackId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mServerNormalAttack;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mServerNormalAttackIdSign;

        /// <summary>
        /// Gather request. HangBeginGather sets the id and raises mClientGather. HangIsGathering
        /// and IsInIdle count this pair together with the second gather pair.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mClientGatherId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientGather;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientGatherSign;

        /// <summary>
        /// StopServerGather clears these two flags but leaves the id.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mServerGatherId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mServerGather;
        [MemberMetaInfo]
        public bool mServerGatherSign;

        [HideInInspector]
        [MemberMetaInfo]
        public ulong mClientHuntId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientHunt;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientHuntSign;

        [HideInInspector]
        [MemberMetaInfo]
        public ulong mClientPickUpId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientPickUp;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mClientPickUpSign;

        /// <summary>
        /// OnEnterWorld raises mIsDead when the host is already dead on entering, and in that case
        /// auto-battle is not started. StopDead clears both flags.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsDead;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsDeadSign;

        /// <summary>
        /// StopRevive clears both flags of this pair.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsRevive;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsReviveSign;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsParade;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsParadeSign;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsWeddingFollow;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsWeddingFollowSign;
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mWeddingFollowPlayerId;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mCruiseMove;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mCruiseMoveSign;
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mCruiseMoveDes;
        [HideInInspector]
        [MemberMetaInfo]
        public float mCruiseDuring;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsException;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsExceptionSign;

        /// <summary>
        /// One navmesh move request: map id, destination, two completion hooks (a Lua function and
        /// a C# delegate) and a request id. HangGoBasePosition fills the map, destination and hooks
        /// and raises mIsNewMoveMsg. CanUseFlyPath compares mMapId with the current scene.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public int mMapId;
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mDes;
        /// <summary>
        /// HangGoBasePosition releases the Lua function before replacing it.
        /// PrepareNavmeshMoveAction sets both hooks to null after passing its arguments to the
        /// action, so a later request does not carry them over.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public LuaInterface.LuaFunction mMovePostCallback;
        [HideInInspector]
        [MemberMetaInfo]
        public System.Action mMovePostAction;
        [MemberMetaInfo]
        public int mMoveRequestId;
        /// <summary>
        /// HangIsMovingBack counts this pair. ReCalculateNavMove acts only while the Sign flag is
        /// set. StopMove clears both flags and resets the navmesh action.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsNewMoveMsg;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsNewMoveMsgSign;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsStraightMove;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsStraightMoveSign;
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mStraightMoveDes;

        /// <summary>
        /// Flash move parameters. StopServerCastSkill force-stops the flash move action and clears
        /// both flags, and HangIsCastingSkill counts both flags as casting.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mFlashMoveDes;
        [HideInInspector]
        [MemberMetaInfo]
        public int mFlashMoveSkillId;
        [HideInInspector]
        [MemberMetaInfo]
        public float mFlashMoveTime;
        [HideInInspector]
        [MemberMetaInfo]
        public GNET.MOVE_MODE mFlashMoveMode;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsFlashMove;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsFlashMoveSign;

        /// <summary>
        /// Flash path move parameters. As with flash move, StopServerCastSkill stops the action and
        /// clears the pair, and HangIsCastingSkill counts the pair as casting.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mFlashPathMoveDes;
        [HideInInspector]
        [MemberMetaInfo]
        public int mFlashPathMoveSkillId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mFlashPathMoveSkillSegment;
        [HideInInspector]
        [MemberMetaInfo]
        public float mFlashPathMoveTime;
        [MemberMetaInfo]
        public ulong mFlashPathMoveTargetId;
        [HideInInspector]
        [MemberMetaInfo]
        public GNET.MOVE_MODE mFlashPathMoveMode;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsFlashPathMove;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsFlashPathMoveSign;

        /// <summary>
        /// HangIsCastingSkill counts both flags of this pair as casting.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public int mParalMoveSkillId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mParalMoveSkillSegment;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mParalMoveSkill;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mParalMoveSkillSign;
        [HideInInspector]
        [MemberMetaInfo]
        public List<ulong> mParalMoveSkillTargetIds = new List<ulong>(8);
        [HideInInspector]
        [MemberMetaInfo]
        public float mLockTime;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsLockTime;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsLockTimeSign;

        /// <summary>
        /// StopHitEffect force-stops the hit effect action unless it is already interrupted, and
        /// clears both flags either way.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mHitDesPos;
        [HideInInspector]
        [MemberMetaInfo]
        public float mHitTime;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mHitIsFly;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mHitEffect;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mHitEffectSign;

        /// <summary>
        /// StopKnockDown force-stops the knock-down action unless it is already interrupted, and
        /// clears both flags.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mKnockDownPos;
        [HideInInspector]
        [MemberMetaInfo]
        public float mKnockDownTime;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mKnockDown;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mKnockDownSign;

        /// <summary>
        /// StopForbidMove clears this pair and does not touch the immobilize action.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public float mImmobilizeTime;        
        [HideInInspector]
        [MemberMetaInfo]
        public bool mImmobilize;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mImmobilizeSign;

        /// <summary>
        /// StopTrusteeShip stops the trusteeship action and clears the pair. IsInTrusteeShip
        /// reports only the Sign flag, so a raised request whose Sign is still false reads as not
        /// in trusteeship.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public int mTrusteeShipId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mTrusteeShip;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mTrusteeShipSign;

        /// <summary>
        /// HangIsMovingBack counts both flags of this pair as moving.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mJointDir;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsJointMsg;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsJointMsgSign;

        /// <summary>
        /// Only InitAgent sets this. It stays false when no tree name was given or btload failed,
        /// and UpdateBehaviorTree then does nothing.
        /// </summary>
        protected bool btloadResult = false;

        /// <summary>
        /// The player this agent drives, set by InitAgent. Many helpers convert it with "as
        /// HostPlayer" and return a fixed default when it is not a HostPlayer.
        /// </summary>
        protected Player mPlayer;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsTraceCastSkillSign;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsTraceGatherSign;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsTraceHuntSign;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsTracePickUpSign;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsTraceTalkSign;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsRide;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsRideSign;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsUnRide;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsUnRideSign;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsRise;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsRiseSign;

        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsDescend;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsDescendSign;
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mDescendPos;

        /// <summary>
        /// StopLift resets the lift action and clears both flags.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsLift;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mIsLiftSign;
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mLiftDirection;

        /// <summary>
        /// Scroll ahead destination and time. StopServerCastSkill force-stops the action and clears
        /// the pair, and HangIsCastingSkill counts the pair as casting.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public bool mScrollAhead;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mScrollAheadSign;
        [HideInInspector]
        [MemberMetaInfo]
        public float mScrollAheadTime;
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mScrollAheadPos;

        /// <summary>
        /// Auto-battle settings. HangNeedGoBack measures from mHangOriginPos, which
        /// ChangeRunModeImediatelly and HangResume set to the player's position. On entering hang
        /// mode, mHangTargetId takes the selected target and mHangSkillId the normal attack id.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public int mHangItemIdCanUsed;
        [HideInInspector]
        [MemberMetaInfo]
        public float mHangHpPercent;
        [HideInInspector]
        [MemberMetaInfo]
        public float mHangMpPercent;
        [HideInInspector]
        [MemberMetaInfo]
        public Vector3 mHangOriginPos;
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mHangTargetId;
        [HideInInspector]
        [MemberMetaInfo]
        public int mHangSkillId;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mHangGoBack;
        [HideInInspector]
        [MemberMetaInfo]
        public bool mHangGoBackSign;
        /// <summary>
        /// Set from the id passed to ChangeRunMode on entering hang mode. HangGetGatherableObjectId
        /// casts it to int and passes it to FindMineNearHost.
        /// </summary>
        [HideInInspector]
        [MemberMetaInfo]
        public ulong mHangParameterId;

        /// <summary>
        /// Starts true and is cleared by the first call of ChangeRunModeImediatelly, whether hang
        /// mode is switched on or off. CanAutoHangInInstance needs it still set.
        /// </summary>
        private bool mFirstAutoHangInInstance = true;
        /// <summary>
        /// Index of the next instance key point. OnHangGoPositionFinished advances it, and
        /// HangIsReachedInstanceEndPoint compares it with the list count; an index equal to the
        /// count marks the route as finished.
        /// </summary>
        private int mHangInstanceKeyPointIndex;
        /// <summary>
        /// Loaded on first use by HangGetNextInstanceKeyPoint or HangIsReachedInstanceEndPoint from
        /// the current scene's instance. When the scene has no instance it becomes an empty list.
        /// </summary>
        private List<Vector3> mHangInstanceWayKeyPoints;
        /// <summary>
        /// Set once in InitAgent from whether the current scene maps to an instance.
        /// </summary>
        private bool mIsInstance;
        private EHangReason mHangReason;
        /// <summary>
        /// HangIsInAttackInterval compares the time since mHangCastTime with this interval; both
        /// use realtimeSinceStartup seconds.
        /// </summary>
        private float mHangCastSkillInterval;
        private float mHangCastTime;
        /// <summary>
        /// Radius in world units beyond which HangNeedGoBack reports the player as too far from the
        /// origin. OnEnterWorld overwrites the default of 20 with the scene's auto_scope.
        /// </summary>
        private float mHangGoBackDistance = 20f;
        /// <summary>
        /// realtimeSinceStartup of the last pickup sweep; HangPickUp runs a sweep at most once per
        /// 5 seconds.
        /// </summary>
        private float mHangPickUpTime;
        private bool mIsHangMode;
        private bool mIsHangPaused;
        /// <summary>
        /// OnCastSkillError moves the hang skill id here. It returns to 0 when the error timer ends
        /// or hang mode is entered. The timer handle is 0 while no timer is pending.
        /// </summary>
        private int mHangErrorSkillId;        
        private int mRecoverSkillId;
        private ulong mHangErrorSkillTimer = 0;
        /// <summary>
        /// Eleven slot indices that HangGetReadySkill passes in order to host.GetSkillId. InitAgent
        /// fills them, and negative entries are skipped.
        /// </summary>
        private int[] mHangCastSkillSequence = new int[11];
        /// <summary>
        /// Skill chosen by hand; 0 means none. While it is set, HangCanCastSkill rejects every
        /// other skill. HangGetReadySkill returns it, or clears it when it is not ready.
        /// </summary>
        private int mManualSkillID = 0;
        /// <summary>
        /// Returns the array itself, so a caller who writes its entries changes the order in which
        /// HangGetReadySkill tries skills.
        /// </summary>
        public int[] HangCastSkillSequence
        {
            get { return mHangCastSkillSequence; }
        }
        public int ManualSkillID
        {
            get { return mManualSkillID; }
            set { mManualSkillID = value; }
        }

        /// <summary>
        /// Sequence container: one running action plus a first-in, first-out queue. SequenceRun
        /// moves the head of the queue into the current slot.
        /// </summary>
        protected HPActionBase mSequenceCurrentAction;
        protected List<HPActionBase> mSequenceActions = new List<HPActionBase>();

        /// <summary>
        /// A second sequence container, independent of the first and run by the rules of
        /// SpecialSequenceRun.
        /// </summary>
        protected HPActionBase mSpecialSequenceCurrentAction;
        protected List<HPActionBase> mSpecialSequenceActions = new List<HPActionBase>();

        /// <summary>
        /// Actions ticked together by ParallelRun. PushParallelAction keeps each action in the list
        /// at most once.
        /// </summary>
        protected List<HPActionBase> mParallelActions = new List<HPActionBase>();

        /// <summary>
        /// Cached action instances, one per kind. Each is created by its Prepare method on first
        /// use and reused afterwards.
        /// </summary>
        protected HPActionSendCastSkill mSendCastSkillAction;
        protected HPActionSendCastSpecialSkill mSendCastSpecialSkillAction;
        protected HPActionSendInteractNpc mSendInteractNpcAction;
        protected HPActionSendPickUp mSendPickUpAction;
        protected HPActionSendGather mSendGatherAction;

        protected HPActionAttack mAttackAction;
        protected HPActionCastSkill mCastSkillAction;
        protected HPActionGather mGatherAction;
        protected HPActionHuntTreasure mHuntAction;
        protected HPActionStand mStandAction;
        protected HPActionNavmeshMove mNavmeshMoveAction;
        protected HPActionWeddingFollow mWeddingFollowAction;
        protected HPActionCruiseMove mCruiseMoveAction;
        protected HPActionMoveDirection mDirectionMoveAction;
        protected HPActionStraightMove mStraightMoveAction;
        protected HPActionDead mDeadAction;
        protected HPActionDeadLoop mDeadLoopAction;
        protected HPActionRevive mReviveAction;

        protected HPActionAttackTrace mTraceAttackAction;
        protected HPActionSpellTrace mTraceCastSkillAction;
        protected HPActionGatherTrace mTraceGatherAction;
        protected HPActionHuntTrace mTraceHuntAction;
        protected HPActionPickTrace mTracePickUpAction;
        protected HPActionTalkTrace mTraceTalkAction;

        protected HPActionFlashMove mFlashMoveAction;
        protected HPActionFlashPathMove mFlashPathMoveAction;
        protected HPActionParalMoveSkill mParalMoveSkillAction;
        protected HPActionLockTime mLockTimeAction;
        protected HPActionHitEffect mHitFlyAction;
        protected HPActionImmobilize mImmobilizeAction;
        protected HPActionTrusteeShip mTrusteeShipAction;
        protected HPActionRide mRideAction;
        protected HPActionUnRide mUnRideAction;
        protected HPActionRise mRiseAction;
        protected HPActionDescend mDescendAction;
        protected HPActionLiftUpDown mLiftAction;
        protected HPActionScrollAhead mScrollAheadAction;
        protected HPActionKnockDown mKnockDownAction;

        /// <summary>
        /// The last executed action and its time; in this class they are only read and written
        /// through the two properties below.
        /// </summary>
        private HPActionBase mLastExecAction;
        private float mActionExecTime;
        /// <summary>
        /// Transform stored by InitAgent. GetPos reads it, so GetPos and every helper that calls it
        /// need InitAgent to have run.
        /// </summary>
        private Transform _Tran;
        [MemberMetaInfo]
        public HPActionBase mTempCreateAction;

        public HPActionBase LastExecAction
        {
            get { return mLastExecAction; }
            set { mLastExecAction = value; }
        }
        public float ActionExecTime
        {
            get { return mActionExecTime; }
            set { mActionExecTime = value; }
        }

        /// <summary>
        /// mPlayer is stored before Init, and the behaviac system is initialized before the agent
        /// is bound and the tree is loaded. The selection distance and skill sequence are set
        /// afterwards. A null or empty tree name skips loading and leaves btloadResult false.
        /// </summary>
        public void InitAgent(string btTreeName, Player player)
        {
            mPlayer = player;
            Init();

            SetIdFlag(1u);
            _Tran = this.transform;
            BehaviacSystem.Instance.Init();

            // Binds this agent as the instance named "HPlayer", the name under which trees find
            // it.
            behaviac.Agent.BindInstance(this, "HPlayer");

            if (!string.IsNullOrEmpty(btTreeName))
            {
                // On success the tree becomes current so that btexec runs it. On failure an error
                // is logged, and UpdateBehaviorTree never ticks.
                btloadResult = btload(btTreeName, true);
                if (btloadResult)
                {
                    btsetcurrent(btTreeName);
                }
                else
                {
                    Debug.LogError("Behavior tree data load failed! " + btTreeName);
                }
            }

            // A scene that maps to an instance record marks the agent as in an instance and takes
            // the instance selection distance from the global config; other scenes take the normal
            // distance. The value is written to the shared Helper.SELECT_DIST, not to this agent.
            if (DataContainer.Instance.GetInstanceBySceneId(Bean<DFSceneManager>.Instance.CurrentSceneId) != null)
            {
                mIsInstance = true;
                Helper.SELECT_DIST = DataContainer.Instance.getGolbalCfg().instanceSelectDistance;
            }
            else
            {
                mIsInstance = false;
                Helper.SELECT_DIST = DataContainer.Instance.getGolbalCfg().normalSelectDistance;
            }

            // With this fill, HangGetReadySkill tries host.GetSkillId(6), then slots 4, 3, 2, 1
            // and 0, and skips the five -1 entries. The first skill that is off cooldown and
            // castable wins.
            mHangCastSkillSequence[0] = 6;
            mHangCastSkillSequence[1] = 4;
            mHangCastSkillSequence[2] = 3;
            mHangCastSkillSequence[3] = 2;
            mHangCastSkillSequence[4] = 1;
            mHangCastSkillSequence[5] = 0;
            mHangCastSkillSequence[6] = -1;
            mHangCastSkillSequence[7] = -1;
            mHangCastSkillSequence[8] = -1;
            mHangCastSkillSequence[9] = -1;
            mHangCastSkillSequence[10] = -1;
        }

        /// <summary>
        /// A dead host only gets mIsDead raised. A living host starts auto-battle at once when the
        /// scene config's if_auto_on_hook is above 0. The go-back radius is taken from the scene
        /// whether or not the player is a host.
        /// </summary>
        public void OnEnterWorld()
        {
            SceneCfg sceneCfg = Bean<DFSceneManager>.Instance.CurSceneCfg;
            HostPlayer hostPlayer = mPlayer as HostPlayer;
            if (hostPlayer != null)
            {
                if (hostPlayer.IsDead())
                {
                    mIsDead = true;
                }
                else if (sceneCfg != null && sceneCfg.if_auto_on_hook > 0)
                {
                    // Calling ChangeRunModeImediatelly directly skips the no-war check that
                    // ChangeRunMode makes.
                    hostPlayer.BehaviorAgent.ChangeRunModeImediatelly(true, EHangReason.EHR_BATTLE, 0);
                }
            }

            if (sceneCfg != null)
            {
                mHangGoBackDistance = sceneCfg.auto_scope;
            }
        }

        /// <summary>
        /// Ticks the sequence container. It returns BT_SUCCESS only when an action succeeds with
        /// the queue empty, BT_FAILURE when nothing is queued or an action fails, and BT_RUNNING
        /// otherwise. Example with queue [A, B]: a tick where A succeeds promotes B and returns
        /// BT_RUNNING, B's first Update comes on the next tick, and B succeeding with an empty
        /// queue returns BT_SUCCESS.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus SequenceRun()
        {
            // An interrupted action is cancelled and dropped, and so is each queued one that its
            // request's interruption stopped too; the first action still wanted is taken. A new
            // request queues its actions before it interrupts the one running.
            while (mSequenceCurrentAction == null || mSequenceCurrentAction.IsInterrupt())
            {
                if (mSequenceCurrentAction != null)
                {
                    mSequenceCurrentAction.Cancel();
                }

                mSequenceCurrentAction = null;
                if (mSequenceActions.Count <= 0)
                {
                    return EBTStatus.BT_FAILURE;
                }

                mSequenceCurrentAction = mSequenceActions[0];
                mSequenceActions.RemoveAt(0);
            }

            EBTStatus ret = mSequenceCurrentAction.Update();
            if (ret == EBTStatus.BT_SUCCESS)
            {
                mSequenceCurrentAction = null;
                if (mSequenceActions.Count <= 0)
                {
                    return EBTStatus.BT_SUCCESS;
                }

                mSequenceCurrentAction = mSequenceActions[0];
                mSequenceActions.RemoveAt(0);
            }
            else if (ret == EBTStatus.BT_FAILURE)
            {
                // ClearSequenceActions also cancels the failed current action and every queued
                // one, so one failure abandons the rest of the sequence.
                ClearSequenceActions();
                return EBTStatus.BT_FAILURE;
            }

            return EBTStatus.BT_RUNNING;
        }

        /// <summary>
        /// Works like SequenceRun with two differences: finishing the last action returns
        /// BT_FAILURE, not BT_SUCCESS, and an interrupted current action is cancelled and the whole
        /// queue cleared, where SequenceRun drops only the interrupted actions.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus SpecialSequenceRun()
        {
            if (mSpecialSequenceCurrentAction == null || mSpecialSequenceCurrentAction.IsInterrupt())
            {
                if (mSpecialSequenceCurrentAction != null)
                {
                    mSpecialSequenceCurrentAction.Cancel();

                    ClearSpecialSequenceActions();
                }

                mSpecialSequenceCurrentAction = null;
                if (mSpecialSequenceActions.Count <= 0)
                {
                    return EBTStatus.BT_FAILURE;
                }

                mSpecialSequenceCurrentAction = mSpecialSequenceActions[0];
                mSpecialSequenceActions.RemoveAt(0);
            }

            EBTStatus ret = mSpecialSequenceCurrentAction.Update();
            if (ret == EBTStatus.BT_SUCCESS)
            {
                mSpecialSequenceCurrentAction = null;
                if (mSpecialSequenceActions.Count <= 0)
                {
                    return EBTStatus.BT_FAILURE;
                }

                mSpecialSequenceCurrentAction = mSpecialSequenceActions[0];
                mSpecialSequenceActions.RemoveAt(0);
            }
            else if (ret == EBTStatus.BT_FAILURE)
            {
                // The current slot is set to null before clearing, so the failed action itself is
                // not cancelled; SequenceRun's failure path does cancel it.
                mSpecialSequenceCurrentAction = null;
                ClearSpecialSequenceActions();
                return EBTStatus.BT_FAILURE;
            }

            return EBTStatus.BT_RUNNING;
        }

        /// <summary>
        /// Returns BT_FAILURE only when the list is empty on entry; otherwise it returns
        /// BT_SUCCESS, even when every action was removed during this tick. Interrupted actions are
        /// cancelled and removed, while actions whose Update returns anything but BT_RUNNING are
        /// removed without Cancel. Example: [A, B] with A interrupted and B finishing gives A
        /// cancelled, both removed, BT_SUCCESS now, and BT_FAILURE on the next tick.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus ParallelRun()
        {
            if (mParallelActions.Count == 0)
            {
                return behaviac.EBTStatus.BT_FAILURE;
            }

            for (int i = 0; i < mParallelActions.Count; ++i)
            {
                HPActionBase action = mParallelActions[i];
                if (action == null || action.IsInterrupt())
                {
                    if (action != null)
                    {
                        action.Cancel();
                    }

                    mParallelActions.RemoveAt(i);
                    // Stepping back after RemoveAt makes the loop revisit this index, which now
                    // holds the next action.
                    --i;
                    continue;
                }                

                EBTStatus ret = action.Update();
                if (ret != EBTStatus.BT_RUNNING)
                {
                    mParallelActions.RemoveAt(i);
                    --i;
                    continue;
                }
            }

            return EBTStatus.BT_SUCCESS;
        }

        [MethodMetaInfo()]
        public void RemoveActionFromSequenceList(HPActionBase action)
        {
        }

        [MethodMetaInfo()]
        public void RemoveActionFromSpecialSequenceList(HPActionBase action)
        {
        }

        [MethodMetaInfo()]
        public void RemoveActionFromParallelList(HPActionBase action)
        {
        }

        /// <summary>
        /// Pushing the running action restarts the queue. The current slot is emptied without
        /// cancelling its action, every queued action is cancelled and dropped, and the pushed
        /// action is appended alone. Otherwise an action already queued moves to the end, so
        /// pushing A onto [A, B] gives [B, A].
        /// </summary>
        [MethodMetaInfo()]
        public void PushSequenceAction(HPActionBase action)
        {
            if (mSequenceCurrentAction == action)
            {
                mSequenceCurrentAction = null;

                for (int i = 0; i < mSequenceActions.Count; ++i)
                {
                    mSequenceActions[i].Cancel();
                }
                mSequenceActions.Clear();
            }

            if (mSequenceActions.Contains(action))
                mSequenceActions.Remove(action);

            mSequenceActions.Add(action);
        }

        /// <summary>
        /// Same rules as PushSequenceAction, applied to the special sequence.
        /// </summary>
        [MethodMetaInfo()]
        public void PushSpecialSequenceAction(HPActionBase action)
        {
            if (mSpecialSequenceCurrentAction == action)
            {
                mSpecialSequenceCurrentAction = null;

                for (int i = 0; i < mSpecialSequenceActions.Count; ++i)
                {
                    mSpecialSequenceActions[i].Cancel();
                }                
                mSpecialSequenceActions.Clear();
            }

            if (mSpecialSequenceActions.Contains(action))
                mSpecialSequenceActions.Remove(action);

            mSpecialSequenceActions.Add(action);
        }

        /// <summary>
        /// Adds the action only when it is absent, so pushing a running action again keeps its
        /// place and its state.
        /// </summary>
        [MethodMetaInfo()]
        public void PushParallelAction(HPActionBase action)
        {
            if (!mParallelActions.Contains(action))
                mParallelActions.Add(action);
        }

        /// <summary>
        /// Cancels the current action and each queued one, then empties both the slot and the
        /// queue.
        /// </summary>
        [MethodMetaInfo()]
        public void ClearSequenceActions()
        {
            if (mSequenceCurrentAction != null)
            {
                mSequenceCurrentAction.Cancel();
            }

            mSequenceCurrentAction = null;

            for (int i = 0; i < mSequenceActions.Count; ++i)
            {
                mSequenceActions[i].Cancel();
            }
            mSequenceActions.Clear();
        }

        [MethodMetaInfo()]
        public void ClearSpecialSequenceActions()
        {
            if (mSpecialSequenceCurrentAction != null)
            {
                mSpecialSequenceCurrentAction.Cancel();
            }
            mSpecialSequenceCurrentAction = null;

            for (int i = 0; i < mSpecialSequenceActions.Count; ++i)
            {
                mSpecialSequenceActions[i].Cancel();
            }
            mSpecialSequenceActions.Clear();
        }

        /// <summary>
        /// Unlike the two sequence clears, this drops the actions without calling Cancel on them.
        /// </summary>
        [MethodMetaInfo()]
        public void ClearParallelActions()
        {
            mParallelActions.Clear();
        }

        /// <summary>
        /// Follows the pattern of every Prepare method: the cached action is created on first use,
        /// reset, configured and returned without being queued, and the caller pushes it. Only one
        /// instance exists per kind, so preparing again while it is queued or running reconfigures
        /// that same instance.
        /// </summary>
        [MethodMetaInfo()]
        public HPActionBase PrepareSendCastSkillAction(int idSkill, int seg, ulong targetId)
        {
            if (mSendCastSkillAction == null)
            {
                mSendCastSkillAction = new HPActionSendCastSkill(this);
            }

            mSendCastSkillAction.Reset();
            mSendCastSkillAction.SetSkillId(idSkill, seg, targetId);

            return mSendCastSkillAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareSendCastSpecialSkillAction(int idSkill, int seg, ulong targetId)
        {
            if (mSendCastSpecialSkillAction == null)
            {
                mSendCastSpecialSkillAction = new HPActionSendCastSpecialSkill(this);
            }

            mSendCastSpecialSkillAction.Reset();
            mSendCastSpecialSkillAction.SetSkillId(idSkill, seg, targetId);

            return mSendCastSpecialSkillAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareSendInteractNpcAction(ulong npcId)
        {
            if (mSendInteractNpcAction == null)
            {
                mSendInteractNpcAction = new HPActionSendInteractNpc(this);
            }

            mSendInteractNpcAction.Reset();
            mSendInteractNpcAction.SetNpc(npcId);

            return mSendInteractNpcAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareSendPickUpAction(ulong matterId)
        {
            if (mSendPickUpAction == null)
            {
                mSendPickUpAction = new HPActionSendPickUp(this);
            }

            mSendPickUpAction.Reset();
            mSendPickUpAction.SetPickUpMatterId(matterId);

            return mSendPickUpAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareSendGatherAction(ulong matterId)
        {
            if (mSendGatherAction == null)
            {
                mSendGatherAction = new HPActionSendGather(this);
            }

            mSendGatherAction.Reset();
            mSendGatherAction.SetGatherId(matterId);

            return mSendGatherAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareHuntAction(ulong matterId)
        {
            if (mHuntAction == null)
            {
                mHuntAction = new HPActionHuntTreasure(this);
            }

            mHuntAction.Reset();
            mHuntAction.SetTarget(matterId);

            return mHuntAction;
        }

        public void UpdateBehaviorTree()
        {
            if (btloadResult)
            {
                btexec();
            }
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareDeadAction()
        {
            if (mDeadAction == null)
            {
                mDeadAction = new HPActionDead(this);
            }

            mDeadAction.Reset();

            return mDeadAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareDeadLoopAction()
        {
            if (mDeadLoopAction == null)
            {
                mDeadLoopAction = new HPActionDeadLoop(this);
            }

            mDeadLoopAction.Reset();

            return mDeadLoopAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareReviveAction()
        {
            if (mReviveAction == null)
            {
                mReviveAction = new HPActionRevive(this);
            }

            mReviveAction.Reset();

            return mReviveAction;
        }

        /// <summary>
        /// Creates the stand action on first use and ticks it at once instead of handing it to a
        /// container. The result of Update is ignored.
        /// </summary>
        [MethodMetaInfo()]
        public HPActionBase ExecStand()
        {
            if (mStandAction == null)
            {
                mStandAction = new HPActionStand(this);
            }

            mStandAction.Update();

            return mStandAction;
        }

        /// <summary>
        /// Besides the destination, hooks and request id, SetDesPos receives the fixed arguments
        /// false and 0.0f. The agent's hook fields are then cleared so a later request does not
        /// reuse them.
        /// </summary>
        [MethodMetaInfo()]
        public HPActionBase PrepareNavmeshMoveAction(int mapId, Vector3 pos, LuaInterface.LuaFunction func, System.Action action,int requestId)
        {
            if (mNavmeshMoveAction == null)
            {
                mNavmeshMoveAction = new HPActionNavmeshMove(this);
            }

            mNavmeshMoveAction.Reset();
            mNavmeshMoveAction.SetDesPos(mapId, pos, false, 0.0f, func, action,requestId);
            mMovePostAction = null;
            mMovePostCallback = null;

            return mNavmeshMoveAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareWeddingFollowAction(ulong followPlayerId)
        {
            if (mWeddingFollowAction == null)
            {
                mWeddingFollowAction = new HPActionWeddingFollow(this);
            }

            mWeddingFollowAction.Reset();
            mWeddingFollowAction.SetFollowPlayerId(followPlayerId);

            return mWeddingFollowAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareCruiseMoveAction(Vector3 pos, float during)
        {
            if (mCruiseMoveAction == null)
            {
                mCruiseMoveAction = new HPActionCruiseMove(this);
            }

            mCruiseMoveAction.Reset();
            mCruiseMoveAction.UpdatePathDst(pos, during);

            return mCruiseMoveAction;
        }

        /// <summary>
        /// The action is reset only when it is not in the sequence queue, the parallel list or the
        /// sequence's current slot, so repeated calls during a move keep its state. The special
        /// sequence is not checked.
        /// </summary>
        [MethodMetaInfo()]
        public HPActionBase PrepareDirectionMoveAction(Vector3 directionVector)
        {
            if (mDirectionMoveAction == null)
            {
                mDirectionMoveAction = new HPActionMoveDirection(this);
            }

            if (mSequenceActions.Contains(mDirectionMoveAction)
                || mParallelActions.Contains(mDirectionMoveAction)
                || mSequenceCurrentAction == mDirectionMoveAction)
            {
            }            
            else
            {
                mDirectionMoveAction.Reset();
            }

            return mDirectionMoveAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareStraightMoveAction(Vector3 pos)
        {
            if (mStraightMoveAction == null)
            {
                mStraightMoveAction = new HPActionStraightMove(this);
            }

            mStraightMoveAction.Reset();
            mStraightMoveAction.SetDesPos(pos);

            return mStraightMoveAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareGatherAction(ulong idMine)
        {
            if (mGatherAction == null)
            {
                mGatherAction = new HPActionGather(this);
            }

            mGatherAction.Reset();
            mGatherAction.SetTarget(idMine);

            return mGatherAction;
        }

        /// <summary>
        /// The action receives only the skill id and segment.
        /// </summary>
        [MethodMetaInfo()]
        public HPActionBase PrepareCastSkillAction(int idSkill, int seg, List<ulong> targetIds)
        {
            if (mCastSkillAction == null)
            {
                mCastSkillAction = new HPActionCastSkill(this);
            }

            mCastSkillAction.Reset();
            mCastSkillAction.SetSkillId(idSkill, seg);

            return mCastSkillAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareNormalAttackAction()
        {
            if (mAttackAction == null)
            {
                mAttackAction = new HPActionAttack(this);
            }

            mAttackAction.Reset();

            return mAttackAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareFlashMoveAction(int idSkill, float time, Vector3 desPos, MOVE_MODE mode)
        {
            if (mFlashMoveAction == null)
            {
                mFlashMoveAction = new HPActionFlashMove(this);
            }

            mFlashMoveAction.Reset();
            mFlashMoveAction.SetMoveParam(idSkill, desPos, time, mode);

            return mFlashMoveAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareFlashPathMoveAction(int idSkill, int seg, ulong targetId, Vector3 desPos, float execTime, MOVE_MODE mode)
        {
            if (mFlashPathMoveAction == null)
            {
                mFlashPathMoveAction = new HPActionFlashPathMove(this);
            }

            mFlashPathMoveAction.Reset();
            mFlashPathMoveAction.SetMoveParam(idSkill, seg, targetId, desPos, execTime, mode);

            return mFlashPathMoveAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareParalMoveSkillAction(int idSkill, int seg, List<ulong> targets)
        {
            if (mParalMoveSkillAction == null)
            {
                mParalMoveSkillAction = new HPActionParalMoveSkill(this);
            }

            mParalMoveSkillAction.Reset();
            mParalMoveSkillAction.SetParalMoveSkillParams(idSkill, seg, targets);

            return mParalMoveSkillAction;
        }

        [MethodMetaInfo()]
        public void PrepareTalkAction(ulong npcId)
        {

        }

        [MethodMetaInfo()]
        public EBTStatus ExecTalkAction()
        {
            return EBTStatus.BT_SUCCESS;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareTraceAttackAction(ulong targetId)
        {
            if (mTraceAttackAction == null)
            {
                mTraceAttackAction = new HPActionAttackTrace(this);
            }

            mTraceAttackAction.Reset();
            mTraceAttackAction.SetTarget(targetId);

            return mTraceAttackAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareTracePickUpAction(ulong matterId)
        {
            if (mTracePickUpAction == null)
            {
                mTracePickUpAction = new HPActionPickTrace(this);
            }

            mTracePickUpAction.Reset();
            mTracePickUpAction.SetTarget(matterId);

            return mTracePickUpAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareTraceGatherAction(ulong matterId)
        {
            if (mTraceGatherAction == null)
            {
                mTraceGatherAction = new HPActionGatherTrace(this);
            }

            mTraceGatherAction.Reset();
            mTraceGatherAction.SetTarget(matterId);

            return mTraceGatherAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareTraceHuntAction(ulong matterId)
        {
            if (mTraceHuntAction == null)
            {
                mTraceHuntAction = new HPActionHuntTrace(this);
            }

            mTraceHuntAction.Reset();
            mTraceHuntAction.SetTarget(matterId);

            return mTraceHuntAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareTraceTalkAction(ulong targetId)
        {
            if (mTraceTalkAction == null)
            {
                mTraceTalkAction = new HPActionTalkTrace(this);
            }

            mTraceTalkAction.Reset();
            mTraceTalkAction.SetTarget(targetId);

            return mTraceTalkAction;
        }

        /// <summary>
        /// The spell trace receives both its target and the skill and segment it prepares.
        /// </summary>
        [MethodMetaInfo()]
        public HPActionBase PrepareTraceCastSkillAction(int idSkill, int seg, ulong targetId)
        {
            if (mTraceCastSkillAction == null)
            {
                mTraceCastSkillAction = new HPActionSpellTrace(this);
            }

            mTraceCastSkillAction.Reset();
            mTraceCastSkillAction.SetTarget(targetId);
            mTraceCastSkillAction.SetPrepSkillID(idSkill, seg);

            return mTraceCastSkillAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareLockTimeAction(float time)
        {
            if (mLockTimeAction == null)
            {
                mLockTimeAction = new HPActionLockTime(this);
            }

            mLockTimeAction.Reset();
            mLockTimeAction.SetLockTime(time);

            return mLockTimeAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareHitEffectAction(Vector3 pos, float tm, bool bFly)
        {
            if (mHitFlyAction == null)
            {
                mHitFlyAction = new HPActionHitEffect(this);
            }

            mHitFlyAction.Reset();
            mHitFlyAction.SetMoveParam(pos, tm, bFly);

            return mHitFlyAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareKnockDownAction(Vector3 pos, float tm)
        {
            if (mKnockDownAction == null)
            {
                mKnockDownAction = new HPActionKnockDown(this);
            }

            mKnockDownAction.Reset();
            mKnockDownAction.SetKnockParam(pos, tm);

            return mKnockDownAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareImmobilizeAction(float fTime)
        {
            if (mImmobilizeAction == null)
            {
                mImmobilizeAction = new HPActionImmobilize(this);
            }

            mImmobilizeAction.Reset();
            mImmobilizeAction.SetParam(fTime);

            return mImmobilizeAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareTrusteeShipAction(int id)
        {
            if (mTrusteeShipAction == null)
            {
                mTrusteeShipAction = new HPActionTrusteeShip(this);
            }

            mTrusteeShipAction.Reset();
            mTrusteeShipAction.SetParam(id);

            return mTrusteeShipAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareRideAction()
        {
            if (mRideAction == null)
            {
                mRideAction = new HPActionRide(this);
            }

            mRideAction.Reset();

            return mRideAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareUnRideAction()
        {
            if (mUnRideAction == null)
            {
                mUnRideAction = new HPActionUnRide(this);
            }

            mUnRideAction.Reset();

            return mUnRideAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareFlyAction()
        {
            if (mRiseAction == null)
            {
                mRiseAction = new HPActionRise(this);
            }

            mRiseAction.Reset();

            return mRiseAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareDescendAction(Vector3 pos)
        {
            if (mDescendAction == null)
            {
                mDescendAction = new HPActionDescend(this);
            }

            mDescendAction.Reset();
            mDescendAction.SetParam(pos);

            return mDescendAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareLiftAction(Vector3 dir)
        {
            if (mLiftAction == null)
            {
                mLiftAction = new HPActionLiftUpDown(this);
            }

            mLiftAction.Reset();
            mLiftAction.Lift(dir);

            return mLiftAction;
        }

        [MethodMetaInfo()]
        public HPActionBase PrepareScrollAheadAction(Vector3 pos, float time)
        {
            if (mScrollAheadAction == null)
            {
                mScrollAheadAction = new HPActionScrollAhead(this);
            }

            mScrollAheadAction.Reset();
            mScrollAheadAction.SetDes(pos, time);

            return mScrollAheadAction;
        }

        private Transform Tran
        {
            get
            {
                return _Tran;
            }
        }

        /// <summary>
        /// Reads the transform stored by InitAgent.
        /// </summary>
        [MethodMetaInfo()]
        public Vector3 GetPos()
        {
            return Tran.position;
        }

        /// <summary>
        /// For a host, stops its move action and updates the move stamp; for any other player it
        /// does nothing. BT_SUCCESS is returned in both cases.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus StopAgentMove()
        {
            HostPlayer host = mPlayer as HostPlayer;
            if (host != null)
            {
                host.StopMoveAction();
                host.HostMoveCtrl.UpdateMoveStamp(true);
            }

            return EBTStatus.BT_SUCCESS;
        }

        public Player GetPlayer()
        {
            return mPlayer;
        }

        public void SetNavmeshMoveNeedReintialize()
        {
            if (mNavmeshMoveAction != null)
            {
                mNavmeshMoveAction.SetNeedReintialize();
            }
        }

        /// <summary>
        /// The mine counts as close when it is less than 0.5 world units from the agent; an unknown
        /// id gives false.
        /// </summary>
        [MethodMetaInfo()]
        public bool IsGatherTargetCloseEnough(ulong idMine)
        {
            DynamicObject mine = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(idMine);
            if (mine != null)
            {
                Vector3 vPos = mine.GetPos();
                if (Vector3.Distance(vPos, GetPos()) < 0.5f)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A non-host player, or a skill the host lacks, gives false; otherwise the skill's own
        /// target check decides.
        /// </summary>
        [MethodMetaInfo()]
        public bool IsTargetInSkillRange(long idTarget, int idSkill, int seg, DFSkill.SkillInterface si)
        {
            HostPlayer host = mPlayer as HostPlayer;
            if (host != null)
            {
                DFSkill.Skill skillInstance = host.SkillMan.GetSkill(idSkill);
                if (skillInstance != null)
                {
                    return skillInstance.CheckSkillTarget(idTarget, skillInstance.SkillTempl, seg, si);
                }
            }

            return false;
        }

        [MethodMetaInfo()]
        public bool CanSkillTouchTarget(int idSkill, int seg, Vector3 vTargetPos, float fTargetRad)
        {
            HostPlayer host = mPlayer as HostPlayer;
            if (host == null)
            {
                return false;
            }

            return host.CanSkillTouchTarget(idSkill, seg, vTargetPos, fTargetRad);
        }

        /// <summary>
        /// The target's server position and touch radius come from the NPC or player manager, and a
        /// missing NPC or player gives false. Target id 0, or an id of neither kind, is tested
        /// against the origin with radius 0. Example: an NPC at (3,0,4) with touch radius 1 becomes
        /// CanSkillTouchTarget(idSkill, seg, (3,0,4), 1).
        /// </summary>
        [MethodMetaInfo()]
        public bool IsTargetInSkillRadius(int idSkill, int seg, ulong targetId)
        {
            Vector3 vTargetPos = Vector3.zero;
            float fTargetRad = 0.0f;

            if (targetId != 0)
            {
                if (Global.ISNPCID(targetId))
                {
                    NPC npcObj = Singleton<Game>.Instance.NPCMan.GetNPC(targetId);
                    if (npcObj == null)
                    {
                        return false;
                    }

                    vTargetPos = npcObj.ServerPos;
                    fTargetRad = npcObj.TouchRadius;
                }
                else if (Global.ISPLAYERID(targetId))
                {
                    ElsePlayer elsePlayerObj = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(targetId);
                    if (elsePlayerObj == null)
                    {
                        return false;
                    }

                    vTargetPos = elsePlayerObj.ServerPos;
                    fTargetRad = elsePlayerObj.TouchRadius;
                }
            }

            return CanSkillTouchTarget(idSkill, seg, vTargetPos, fTargetRad);
        }

        /// <summary>
        /// A non-host player gives false; otherwise the host's touch test by target id decides.
        /// </summary>
        [MethodMetaInfo()]
        public bool CanTouchTarget(ulong idTarget, TRACE_REASON reason)
        {
            HostPlayer host = mPlayer as HostPlayer;
            if (host == null)
            {
                return false;
            }

            return host.CanTouchTarget(idTarget, reason);
        }

        /// <summary>
        /// Like CanTouchTarget, but takes an already known distance and passes it to the host's
        /// distance overload.
        /// </summary>
        [MethodMetaInfo()]
        public bool CanTouchArea(float fDistToHost, float fTargetRad, TRACE_REASON reason)
        {
            HostPlayer host = mPlayer as HostPlayer;
            if (host == null)
            {
                return false;
            }

            return host.CanTouchTarget(fDistToHost, fTargetRad, reason);
        }

        /// <summary>
        /// Clears the cast request and also stops the movement a cast can bring: flash path move,
        /// flash move and scroll ahead. Each action is force-stopped only if it exists and is not
        /// already interrupted, and its flag pair is cleared either way.
        /// </summary>
        public void StopServerCastSkill()
        {
            mServerCastSkill = false;
            mServerCastSkillSign = false;

            if (mFlashPathMoveAction != null && !mFlashPathMoveAction.IsInterrupt())
            {
                mFlashPathMoveAction.ForceStop();
            }

            mIsFlashPathMove = false;
            mIsFlashPathMoveSign = false;

            if (mFlashMoveAction != null && !mFlashMoveAction.IsInterrupt())
            {
                mFlashMoveAction.ForceStop();
            }

            mIsFlashMove = false;
            mIsFlashMoveSign = false;

            if (mScrollAheadAction != null && !mScrollAheadAction.IsInterrupt())
            {
                mScrollAheadAction.ForceStop();
            }

            mScrollAhead = false;
            mScrollAheadSign = false;
        }

        public void StopClientCastSkill()
        {
            mClientCastSkill = false;
            mClientCastSkillSign = false;
        }

        public void StopServerGather()
        {
            mServerGather = false;
            mServerGatherSign = false;
        }

        public void StopDead()
        {
            mIsDead = false;
            mIsDeadSign = false;
        }

        public void StopRevive()
        {
            mIsRevive = false;
            mIsReviveSign = false;
        }

        /// <summary>
        /// Resets the navmesh action rather than cancelling it, and clears the move request pair.
        /// </summary>
        public void StopMove()
        {
            if (mNavmeshMoveAction != null)
            {
                mNavmeshMoveAction.Reset();
            }

            mIsNewMoveMsg = false;
            mIsNewMoveMsgSign = false;
        }

        public void StopLift()
        {
            if (mLiftAction != null)
            {
                mLiftAction.Reset();
            }

            mIsLift = false;
            mIsLiftSign = false;
        }

        /// <summary>
        /// Pauses or resumes the navmesh action; no flags change.
        /// </summary>
        public void PauseMove(bool bPause)
        {
            if (mNavmeshMoveAction != null)
            {
                mNavmeshMoveAction.Pause(bPause);
            }
        }

        /// <summary>
        /// Recalculates the path only while the move Sign flag is set and the action exists.
        /// </summary>
        public void ReCalculateNavMove()
        {
            if (mIsNewMoveMsgSign)
            {
                if (mNavmeshMoveAction != null)
                {
                    mNavmeshMoveAction.ReCalculatePath();
                }
            }
        }

        [MethodMetaInfo()]
        public void StopHitEffect()
        {
            if (mHitFlyAction != null && !mHitFlyAction.IsInterrupt())
            {
                mHitFlyAction.ForceStop();
            }

            mHitEffect = false;
            mHitEffectSign = false;
        }

        [MethodMetaInfo()]
        public void StopKnockDown()
        {
            if (mKnockDownAction != null && !mKnockDownAction.IsInterrupt())
            {
                mKnockDownAction.ForceStop();
            }

            mKnockDown = false;
            mKnockDownSign = false;
        }

        public void StopForbidMove()
        {
            mImmobilize = false;
            mImmobilizeSign = false;
        }

        public void StopTrusteeShip()
        {
            if (mTrusteeShipAction != null && !mTrusteeShipAction.IsInterrupt())
            {
                mTrusteeShipAction.StopTrusteeShip();
            }

            mTrusteeShip = false;
            mTrusteeShipSign = false;
        }

        public Boolean IsInTrusteeShip()
        {
            return this.mTrusteeShipSign;
        }

        /// <summary>
        /// Reports whether the skill's next segment is not ready to cast. A non-host or an unknown
        /// skill counts as on cooldown, so HangGetReadySkill skips it.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsSkillCD(int id)
        {
            HostPlayer host = mPlayer as HostPlayer;

            if (host != null)
            {
                DFSkill.Skill skillObj = host.GetSkill(id);
                if (skillObj != null)
                {
                    int sect = skillObj.NextSectIdx;
                    return !skillObj.ReadToCast(sect);
                }
            }

            return true;
        }

        /// <summary>
        /// Checks run in order: a manual skill blocks every other id, then a forbidden skill id,
        /// then an unknown skill. Forbid-skill and rooting states block a skill unless its matching
        /// usable flag is set. IsForbidAnim, IsHitFlying or IsBeBlackHoling block any skill. A
        /// non-host gives false.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangCanCastSkill(int id)
        {
            HostPlayer host = mPlayer as HostPlayer;
            if (host != null)
            {
                if (ManualSkillID != 0 && ManualSkillID != id)
                {
                    return false;
                }

                if (host.IsSkillForbid(id))
                {
                    return false;
                }

                DFSkill.Skill skillObj = host.GetSkill(id);
                if (skillObj != null)
                {
                    if (host.IsForbidSkill && !skillObj.ForbidStateNoSkillUsable)
                    {
                        return false;
                    }

                    if (host.IsRooting && !skillObj.ForbidStateNoActionUsable)
                    {
                        return false;
                    }

                    if (host.IsForbidAnim || host.IsHitFlying || host.IsBeBlackHoling)
                    {
                        return false;
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Uses a direct cast, so mPlayer must be a HostPlayer or null; any other Player type
        /// throws InvalidCastException.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsNormalAttack(int id)
        {
            HostPlayer host = (HostPlayer)mPlayer;
            return (host != null && host.SkillMan.NormalAttackSkill.ID == id);
        }

        /// <summary>
        /// A manual skill that is ready and castable comes first; one that is not is cleared, and
        /// the priority sequence is tried. Example with the default sequence: if slot 6's skill is
        /// on cooldown and slot 4's can be cast, slot 4's id is returned. 0 means no skill is
        /// ready. The same direct-cast rule as HangIsNormalAttack applies.
        /// </summary>
        [MethodMetaInfo()]
        public int HangGetReadySkill()
        {
            HostPlayer host = (HostPlayer)mPlayer;
            if (host == null)
            {
                return 0;
            }

            if (ManualSkillID != 0)
            {
                if (!HangIsSkillCD(ManualSkillID) && HangCanCastSkill(ManualSkillID))
                {
                    return ManualSkillID;
                }
                ManualSkillID = 0;
            }

            int idSkill = 0;

            for (int i = 0; i < mHangCastSkillSequence.Length; i++)
            {
                int index = mHangCastSkillSequence[i];
                if (index >= 0)
                {
                    idSkill = host.GetSkillId(index);
                    if (!HangIsSkillCD(idSkill) && HangCanCastSkill(idSkill))
                    {
                        return idSkill;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// A non-host or an unknown skill defaults to true, meaning a target is required.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsSkillNeedTarget(int id)
        {
            HostPlayer host = mPlayer as HostPlayer;

            if (host != null)
            {
                DFSkill.Skill skillObj = host.GetSkill(id);
                if (skillObj != null)
                {
                    return skillObj.NextSectRequireTarget;
                }
            }

            return true;
        }

        /// <summary>
        /// True while no more than mHangCastSkillInterval seconds have passed since mHangCastTime.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsInAttackInterval()
        {
            return ((Time.realtimeSinceStartup - mHangCastTime) <= mHangCastSkillInterval);
        }

        /// <summary>
        /// Compares HP as a percentage with the helper setting. Example: 300 HP of 1000 is 30,
        /// which counts as low when AutoHPPercent is 40. mPlayer is used as a HostPlayer here.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsHpLow()
        {
            if (null != mPlayer)
            {
                HostPlayer host = mPlayer as HostPlayer;
                if (100.0f * host.HP / host.MaxHP < Bean<Config>.Instance.HelperSetting.AutoHPPercent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the host's selected target id, or 0 when there is no player.
        /// </summary>
        [MethodMetaInfo()]
        public ulong HangSelectTarget()
        {
            if (null != mPlayer)
            {
                ulong targetId = (mPlayer as HostPlayer).SelTargetID;
                return targetId;
            }

            return 0;
        }

        /// <summary>
        /// True only for an NPC or player that exists, is alive and may be attacked by the host;
        /// other ids, or no player, give false.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsTargetEffective(ulong targetId)
        {
            if (null != mPlayer)
            {
                HostPlayer host = mPlayer as HostPlayer;
                if (Global.ISNPCID(targetId))
                {
                    NPC npcObj = Singleton<Game>.Instance.NPCMan.GetNPC(targetId);
                    if (npcObj != null && !npcObj.IsDead() && host.AttackableJudge(targetId, false))
                    {
                        return true;
                    }
                }
                else if (Global.ISPLAYERID(targetId))
                {
                    ElsePlayer elsePlayerObj = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(targetId);
                    if (elsePlayerObj != null && !elsePlayerObj.IsDead() && host.AttackableJudge(targetId, false))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        [MethodMetaInfo()]
        public int HangGetItemCanBeUsed()
        {
            return 0;
        }

        /// <summary>
        /// Compares squared distances, so no square root is taken. Example: with radius 20 the
        /// limit is 400, and standing 25 units from the origin gives 625, so BT_SUCCESS reports
        /// that the player should go back.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus HangNeedGoBack()
        {
            if ((mPlayer.GetPos() - mHangOriginPos).sqrMagnitude > mHangGoBackDistance * mHangGoBackDistance)
            {
                return EBTStatus.BT_SUCCESS;
            }

            return EBTStatus.BT_FAILURE;
        }

        /// <summary>
        /// Skill id 0 fails. Otherwise a host applies the skill through its shortcut, and
        /// BT_SUCCESS comes back even for a non-host; success only means the request was made.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus HangCastSkill(int id, ulong targetId)
        {
            if(id==0)
                return EBTStatus.BT_FAILURE;

            HostPlayer host = mPlayer as HostPlayer;
            if (host != null)
            {
                host.ApplySkillShortCut(id,true);
            }

            return EBTStatus.BT_SUCCESS;
        }

        /// <summary>
        /// Returns BT_RUNNING while any flag that HangIsCastingSkill checks is still set.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus HangWaitingCastSkill()
        {
            if (HangIsCastingSkill())
            {
                return EBTStatus.BT_RUNNING;
            }

            return EBTStatus.BT_SUCCESS;
        }

        /// <summary>
        /// Covers client and server casts, special skills, paral move skills, flash moves, flash
        /// path moves and scroll ahead, counting both flags of each pair.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsCastingSkill()
        {
            return mClientCastSkill
            || mClientCastSkillSign
            || mServerCastSkillSign
            || mServerCastSkill
            || mClientCastSpecialSkill
            || mClientCastSpecialSkillSign
            || mParalMoveSkillSign
            || mParalMoveSkill
            || mIsFlashPathMove
            || mIsFlashPathMoveSign
            || mIsFlashMove
            || mIsFlashMoveSign
            || mScrollAhead
            || mScrollAheadSign;
        }

        /// <summary>
        /// Moving back means a navmesh move request or a joint message is still pending in either
        /// of its flags.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsMovingBack()
        {
            return mIsNewMoveMsg || mIsNewMoveMsgSign || mIsJointMsgSign || mIsJointMsg;
        }

        [MethodMetaInfo()]
        public EBTStatus HangWaitingMovingBack()
        {
            if (HangIsMovingBack())
            {
                return EBTStatus.BT_RUNNING;
            }

            return EBTStatus.BT_SUCCESS;
        }

        /// <summary>
        /// Only fills the move request fields and returns at once; HangWaitingMovingBack is the
        /// check for the move ending. The old Lua hook is released before it is overwritten, so its
        /// reference is not lost. OnHangGoPositionFinished becomes the finish delegate that
        /// advances the instance route.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus HangGoBasePosition(Vector3 pos)
        {
            mMapId = Bean<DFSceneManager>.Instance.CurrentSceneId;
            mDes = pos;
            if (mMovePostCallback != null)
            {
                mMovePostCallback.Release();
            }
            mMovePostCallback = null;
            mMovePostAction = OnHangGoPositionFinished;
            mIsNewMoveMsg = true;

            return EBTStatus.BT_SUCCESS;
        }

        /// <summary>
        /// Advances to the next key point when the player ends within 0.5 units of the current one
        /// on the horizontal plane; the height difference is ignored. Example: key point (10,5,10)
        /// and player at (10.3,0,10.3) give a squared distance of 0.18, which is under 0.25, so the
        /// index moves on. A farther stop leaves the index, and HangGetNextInstanceKeyPoint returns
        /// the same point again.
        /// </summary>
        private void OnHangGoPositionFinished()
        {
            if (mHangInstanceWayKeyPoints != null && mHangInstanceWayKeyPoints.Count > mHangInstanceKeyPointIndex)
            {
                Vector3 nextPos = mHangInstanceWayKeyPoints[mHangInstanceKeyPointIndex];
                Vector3 position = this.mPlayer.GetPos();
                Vector3 distanceVector = nextPos - position;
                distanceVector.y = 0;
                if (distanceVector.sqrMagnitude < 0.25f)
                {
                    ++mHangInstanceKeyPointIndex;
                }
            }
        }

        /// <summary>
        /// Raises the special skill request with target 0 and segment 0. The caller supplies the
        /// id, for example from HangGetRecoverySkillId.
        /// </summary>
        [MethodMetaInfo()]
        public void HangCastRecoverySkill(int skillId)
        {
            mClientCastSpecialSkillId = skillId;
            mClientCastSpecialSkillTargetId = 0;
            mClientCastSpecialSkillSegment = 0;
            mClientCastSpecialSkill = true;
        }

        /// <summary>
        /// Reads the skill bound to the potion shortcut, stores it in mRecoverSkillId and returns
        /// it; returns 0 when there is no player.
        /// </summary>
        [MethodMetaInfo()]
        public int HangGetRecoverySkillId()
        {
            if (mPlayer == null)
            {
                return 0;
            }

            if (mPlayer != null)
            {
                mRecoverSkillId = (mPlayer as HostPlayer).SkillMan.GetSkillIdFromShortCut(SHORT_CUT_TYPE.SKILL_POTION);
            }

            return mRecoverSkillId;
        }

        /// <summary>
        /// Looks for a mine near the host using the hang parameter id and returns its id, or 0 when
        /// none is found.
        /// </summary>
        [MethodMetaInfo()]
        public ulong HangGetGatherableObjectId()
        {
            DynamicObject dynamicObj = Singleton<Game>.Instance.DyObjectMan.FindMineNearHost((int)mHangParameterId);
            if (dynamicObj != null)
            {
                return dynamicObj.ID;
            }

            return 0;
        }

        /// <summary>
        /// Returns BT_RUNNING while any of the four gather flags is set.
        /// </summary>
        [MethodMetaInfo()]
        public EBTStatus HangWaitingGather()
        {
            if (HangIsGathering())
            {
                return EBTStatus.BT_RUNNING;
            }

            return EBTStatus.BT_SUCCESS;
        }

        [MethodMetaInfo()]
        public bool HangIsGathering()
        {
            return mClientGather || mClientGatherSign || mServerGather || mServerGatherSign;
        }

        /// <summary>
        /// Raises only the plain gather flag and sets the id; the Sign flag is left as it is.
        /// </summary>
        [MethodMetaInfo()]
        public void HangBeginGather(ulong id)
        {
            mClientGather = true;
            mClientGatherId = id;
        }

        /// <summary>
        /// Returns early when a present helper setting has auto-pickup off, or when the last sweep
        /// was under 5 seconds ago. Otherwise it records the time, and for every dropped item
        /// closer than PickUpObjDist it asks Lua whether the bag can take the item, sending a
        /// pickup command if so. Each drop in range gets its own Lua call.
        /// </summary>
        [MethodMetaInfo()]
        public void HangPickUp(ulong matterId)
        {
            if (Bean<Config>.Instance.HelperSetting != null && !Bean<Config>.Instance.HelperSetting.AutoPickup)
            {
                return;
            }

            if ((Time.realtimeSinceStartup - mHangPickUpTime) < 5.0f)
            {
                return;
            }

            mHangPickUpTime = Time.realtimeSinceStartup;
            DynamicObject drop = null;
            List<ulong> objKeyList = Singleton<Game>.Instance.DyObjectMan.ObjectKeyList;

            for (int i = 0; i < objKeyList.Count; i++)
            {
                drop = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(objKeyList[i]);
                if (null != drop)
                {
                    if (drop.DyObjType == DYOBJ_TYPE.DROP_ITEM)
                    {
                        if (drop.DistToHost < DataContainer.Instance.getConstCfg().PickUpObjDist)
                        {
                            object[] m_args = { drop.TID };
                            // The Lua function's first return value is cast to bool.
                            if ((bool)Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("UIManager.BpCanAddOneItemQualityExternalCall", m_args)[0])
                            {//背包未满
                                Bean<GameSession>.Instance.CmdCache.CmdPickUpMatter(drop.ID, drop.TID);
                            }
                        }
                    }
                }
            }
        }

        [MethodMetaInfo()]
        public bool HangIsPaused()
        {
            return mIsHangPaused;
        }

        [MethodMetaInfo()]
        public void HangPause()
        {
            mIsHangPaused = true;
        }

        /// <summary>
        /// Resuming moves the origin to the current position, so the go-back distance is then
        /// measured from where the player resumed.
        /// </summary>
        [MethodMetaInfo()]
        public void HangResume()
        {
            mIsHangPaused = false;
            mHangOriginPos = mPlayer.GetPos();
        }

        [MethodMetaInfo()]
        public bool IsHangMode()
        {
            return mIsHangMode;
        }

        [MethodMetaInfo()]
        public EHangReason GetCurrentHangReason()
        {
            return mHangReason;
        }

        [MethodMetaInfo()]
        public bool HangIsEnemySurround()
        {
            HostPlayer host = mPlayer as HostPlayer;
            if (host != null)
            {
                return host.HaveTargetSurround();
            }

            return false;
        }

        /// <summary>
        /// Loads the route on first use and returns the current key point snapped to the ground.
        /// Once the route is finished, or when it is empty, it returns the player's own position.
        /// </summary>
        [MethodMetaInfo()]
        public Vector3 HangGetNextInstanceKeyPoint()
        {
            if (mHangInstanceWayKeyPoints == null)
            {
                Instance instance = DataContainer.Instance.GetInstanceBySceneId(Bean<DFSceneManager>.Instance.CurrentSceneId);
                if (instance != null)
                {
                    mHangInstanceWayKeyPoints = instance.auto_war_points;
                }
                else
                {
                    mHangInstanceWayKeyPoints = new List<Vector3>();
                }
            }

            if (mHangInstanceKeyPointIndex < mHangInstanceWayKeyPoints.Count)
            {
                return Util.GetGroundPos(mHangInstanceWayKeyPoints[mHangInstanceKeyPointIndex]);
            }

            return mPlayer.GetPos();
        }

        /// <summary>
        /// True once the index reaches the route's count, so an empty route counts as finished.
        /// When this method is the one that loads the route and the instance's auto_war is 0 or
        /// less, the index jumps straight to the end.
        /// </summary>
        [MethodMetaInfo()]
        public bool HangIsReachedInstanceEndPoint()
        {
            if (mHangInstanceWayKeyPoints == null)
            {
                Instance instance = DataContainer.Instance.GetInstanceBySceneId(Bean<DFSceneManager>.Instance.CurrentSceneId);
                if (instance != null)
                {
                    mHangInstanceWayKeyPoints = instance.auto_war_points;
                    if (instance.auto_war <= 0)
                    {
                        mHangInstanceKeyPointIndex = mHangInstanceWayKeyPoints.Count;
                    }
                }
                else
                {
                    mHangInstanceWayKeyPoints = new List<Vector3>();
                }
            }

            return mHangInstanceWayKeyPoints.Count <= mHangInstanceKeyPointIndex;
        }
        [MethodMetaInfo()]
        public bool HangIsInInstance()
        {
            return mIsInstance;
        }

        /// <summary>
        /// Starts the error timer with 10000, removing any pending timer first. The current hang
        /// skill moves into mHangErrorSkillId, and mHangSkillId is set to 0.
        /// </summary>
        [MethodMetaInfo()]
        public void OnCastSkillError()
        {
            if (mHangErrorSkillTimer != 0)
            {
                TimeMan.RemoveTimer(mHangErrorSkillTimer);
            }

            mHangErrorSkillTimer = TimeMan.StartTimer(10000, OnHangSkillErrorTimeEnd);
            mHangErrorSkillId = mHangSkillId;
            mHangSkillId = 0;
        }

        /// <summary>
        /// Timer callback: resets the timer handle and the error skill to 0.
        /// </summary>
        public void OnHangSkillErrorTimeEnd(ulong id)
        {
            mHangErrorSkillTimer = 0;
            mHangErrorSkillId = 0;
        }

        /// <summary>
        /// Uses an "as" conversion without a null check, so mPlayer must be a HostPlayer here.
        /// </summary>
        [MethodMetaInfo()]
        public bool IsHostPlayerFlying()
        {
            return (mPlayer as HostPlayer).IsFlying;
        }

        [MethodMetaInfo()]
        public bool IsHostPlayerRiding()
        {
            return null != mPlayer && mPlayer.IsOnMount;
        }

        /// <summary>
        /// An unknown player counts as not flying.
        /// </summary>
        [MethodMetaInfo()]
        public bool IsElsePlayerFlying(ulong targetId)
        {
            Player player = Singleton<Game>.Instance.PlayerMan.GetPlayer(targetId);
            if (player == null)
            {
                return false;
            }
            return player.IsFlying;
        }

        /// <summary>
        /// The current mount's config decides: a mount with no config, or with if_fly equal to 0,
        /// cannot fly.
        /// </summary>
        [MethodMetaInfo()]
        public bool IsPlayerRidingCanFly()
        {
            int mountId = mPlayer.MountId;
            MountConfig mountCfg = DataContainer.Instance.getMountConfigById(mountId);
            return (mountCfg != null && mountCfg.if_fly != 0);
        }

        /// <summary>
        /// A skill counts as usable in flight when its fight type equals FLY_BE_USED; an unknown
        /// skill, or no player, gives false.
        /// </summary>
        [MethodMetaInfo()]
        public bool CanSkillBeCastInFly(int skillId)
        {
            if (mPlayer != null)
            {
                DFSkill.Skill skill = (mPlayer as HostPlayer).GetSkill(skillId);
                if (skill != null)
                {
                    return (skill.SkillTempl.skillFightType == (int)SKILL_FIGHT_DEFINE.FLY_BE_USED);
                }
            }

            return false;
        }

        /// <summary>
        /// Snaps the position to the ground, then prefers the strict map's nearest point and next
        /// the navmesh's nearest point, each snapped to the ground again. If neither lookup
        /// succeeds, the ground position itself is returned.
        /// </summary>
        [MethodMetaInfo()]
        public Vector3 GetNearestPointOnGround(Vector3 pos)
        {
            Vector3 groundPos = Util.GetGroundPos(pos);
            Vector3 nearestPoint = Vector3.zero;
            if (MapDataMan.Instance.GetNearestPointFromStrictMap(groundPos, ref nearestPoint))
            {
                nearestPoint = Util.GetGroundPos(nearestPoint);
                return nearestPoint;
            }

            if (NavmeshPathFinder.Instance.GetNearestNavmeshPoint(groundPos, ref nearestPoint))
            {
                nearestPoint = Util.GetGroundPos(nearestPoint);
                return nearestPoint;
            }

            return groundPos;
        }

        /// <summary>
        /// True only when the pending move's map is the current scene and the scene's
        /// if_use_fly_path is above 0.
        /// </summary>
        [MethodMetaInfo()]
        public bool CanUseFlyPath()
        {
            SceneCfg sceneCfg = Bean<DFSceneManager>.Instance.CurSceneCfg;
            return mMapId == Bean<DFSceneManager>.Instance.CurrentSceneId && 0 < sceneCfg.if_use_fly_path;
        }

        /// <summary>
        /// Turning hang on in a no-war state shows a warning carrying the reason and id instead,
        /// and returns the mode unchanged. Turning it off, or a no-war player that is not a host,
        /// goes straight to ChangeRunModeImediatelly.
        /// </summary>
        [MethodMetaInfo()]
        public bool ChangeRunMode(bool bHang, EHangReason reason = EHangReason.EHR_BATTLE, ulong id = 0)
        {
            if (bHang && mPlayer.IsNoWar)
            {
                HostPlayer host = mPlayer as HostPlayer;
                if (null != host)
                {
                    host.CloseNoWarWarning(1, id, (int)reason);
                    return mIsHangMode;
                }
            }
            return ChangeRunModeImediatelly(bHang, reason, id);
        }

        /// <summary>
        /// Turning hang on is refused while a cutscene plays. Entering hang mode clears the manual
        /// skill, records the reason and parameter, anchors the origin at the current position, and
        /// takes the selected target and normal attack as the starting target and skill. It also
        /// cancels any pending error timer and unpauses. Leaving only clears the target. Either way
        /// the first-hang flag is cleared and Lua is told the new state.
        /// </summary>
        public bool ChangeRunModeImediatelly(bool bHang, EHangReason reason, ulong id)
        {
            if (bHang && Singleton<Game>.Instance.CutsceneMan != null)
            {
                if (Singleton<Game>.Instance.CutsceneMan.IsPlaying == true)
                {
                    return mIsHangMode;
                }
            }

            mIsHangMode = bHang;

            if (mIsHangMode)
            {
                ManualSkillID = 0;
                mHangReason = reason;
                mHangParameterId = id;

                HostPlayer host = (HostPlayer)mPlayer;
                mHangOriginPos = mPlayer.GetPos();
                mHangTargetId = ((HostPlayer)mPlayer).SelTargetID;
                mHangSkillId = host.SkillMan.NormalAttackSkill.ID;

                if (mHangErrorSkillTimer != 0)
                {
                    TimeMan.RemoveTimer(mHangErrorSkillTimer);
                }
                mHangErrorSkillTimer = 0;
                mHangErrorSkillId = 0;

                mIsHangPaused = false;
            }
            else
            {
                mHangTargetId = 0;
            }

            mFirstAutoHangInInstance = false;

            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnHangStateChange", new object[] { bHang });

            return mIsHangMode;
        }

        /// <summary>
        /// Idle means no cast, no pending move or joint message, and no gather or NPC interaction
        /// flag of either kind.
        /// </summary>
        public bool IsInIdle()
        {
            return !HangIsCastingSkill() &&
                                 !HangIsMovingBack() &&
                                 !mClientGather &&
                                 !mClientGatherSign &&
                                 !mServerGather &&
                                 !mServerGatherSign &&
                                 !mClientInteractNpc &&
                                 !mClientInteractNpcSign &&
                                 !mServerInteractNpc &&
                                 !mServerInteractNpcSign;
        }

        /// <summary>
        /// True only in an instance scene and before any run mode change has been made.
        /// </summary>
        public bool CanAutoHangInInstance()
        {
            return mIsInstance && mFirstAutoHangInInstance;
        }
    }
}
