/*
 * Represents another player on the client, built from a server PlayerShowInfo snapshot and then
 * driven by server messages for movement, skills, forbid effects, cruising, equipment, mounts and
 * transforms. Init creates or reuses the Unity objects, copies the snapshot in through
 * SetPlayerInfo, and starts an EPWorkManager state machine in STAND; Update then advances that
 * machine each frame, along with visibility, header and culling. While the model is hidden for
 * distance or country, appearance changes are only recorded (ids, mShowEquips, mSkinChanged) and
 * are replayed by the IsHideModel setter when the model becomes visible again. OnRecycle and
 * OnReuse let a pooled instance be reused, and Init must run again before the next Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GNET;
using DFSkill;


namespace EvteVex
{
    public class ElsePlayer : Player, IRecycleable
    {
        #region define property

        public const String ELSEPLAYER_CLASS_NAME = "ElsePlayer_Class";

        /// <summary>
        /// Stored and exposed as-is; nothing in this class reads or derives it.
        /// </summary>
        protected ulong mMaxHP;

        public ulong MaxHP
        {
            get { return mMaxHP; }
            set { mMaxHP = value; }
        }

        protected ulong mMaxMP;

        public ulong MaxMP
        {
            get { return mMaxMP; }
            set { mMaxMP = value; }
        }

        /// <summary>
        /// Read from the shared ResourceMan, so every instance reports the same value.
        /// </summary>
        public float CacheTime
        {
            get { return Bean<ResourceMan>.Instance.CacheTime; }
        }

        public float RecycleTime { get; set; }

        /// <summary>
        /// When true, the model is treated as hidden: mount, transform and equipment changes update
        /// ids and mShowEquips but build no models until the setter of IsHideModel turns it back
        /// off.
        /// </summary>
        protected bool mUpdateAppearanceWhenVisiable = false;

        public bool UpdateAppearanceWhenVisiable
        {
            get { return mUpdateAppearanceWhenVisiable; }
            set { mUpdateAppearanceWhenVisiable = value; }
        }

        /// <summary>
        /// Set when equipment changes while appearance updates are deferred; ReloadMainCharacter
        /// consumes it by replaying the full equipment set.
        /// </summary>
        protected bool mSkinChanged = false;

        /// <summary>
        /// Created on the first Init and kept across recycling; later Init calls only rebind it to
        /// this instance with ResetHost.
        /// </summary>
        private EPWorkManager mEPWorkMan;

        /// <summary>
        /// Skill id of the profession's normal attack, taken from the profession config in Init; 0
        /// makes OnMsg_Object_Normal_Attack do nothing.
        /// </summary>
        private int mIDNormalAttack;
        public int IDNormalAttackSkill
        {
            get { return mIDNormalAttack; }
        }

        /// <summary>
        /// Last position reported by the server; the on-screen position may lag behind it while a
        /// move work interpolates.
        /// </summary>
        protected Vector3 mServerPos = Vector3.zero;

        public Vector3 ServerPos
        {
            get { return mServerPos; }
            set { mServerPos = value; }
        }

        /// <summary>
        /// Distance from the host player to mServerPos, not to the interpolated position; it keeps
        /// its previous value when there is no host player.
        /// </summary>
        public float mDistToHost = 0.0f;

        public float DistToHost
        {
            get { return mDistToHost; }
        }

        protected bool mIsHideModel = false;

        public bool IsHideModel
        {
            get { return mIsHideModel; }

            set
            {
                // Only real transitions change PlayerMan.ShowCount, so setting the same value
                // twice cannot count this player twice.
                if (value != mIsHideModel)
                {
                    mIsHideModel = value;
                    if (mIsHideModel)
                        Singleton<Game>.Instance.PlayerMan.ShowCount--;
                    else
                        Singleton<Game>.Instance.PlayerMan.ShowCount++;

                    // The deferral flag follows the hidden state; showTemp keeps its old value so
                    // a switch from deferred to visible can be detected.
                    var showTemp = UpdateAppearanceWhenVisiable;
                    UpdateAppearanceWhenVisiable = value;
                    // On becoming visible after a deferred period the appearance is rebuilt in
                    // fixed priority: trustee mount, trustee transform, own mount, own transform,
                    // else the plain character; only the first non-zero id is applied.
                    if (showTemp && !value)
                    {
                        // The mount branches reload the main character first, because Ride
                        // reparents that character onto the mount.
                        if (mTrusteeMountId != 0)
                        {
                            ReloadMainCharacter();
                            Ride(mTrusteeMountId, EApperanceChangeReason.EACR_TRUSTEESHIP, false);
                        }
                        else if (mTrusteeTransId != 0)
                        {
                            TransformCharacter(mTrusteeTransId, false, EApperanceChangeReason.EACR_TRUSTEESHIP);
                        }
                        else if (mMountId != 0)
                        {
                            ReloadMainCharacter();
                            Ride(mMountId, EApperanceChangeReason.EACR_RIDE, false);
                        }
                        else if (mTransId != 0)
                        {
                            TransformCharacter(mTransId, false, EApperanceChangeReason.EACR_TRANSFORM);
                        }
                        else
                        {
                            ReloadMainCharacter();
                        }
                    }
                }
                // Runs even when the value did not change, so any assignment of false also forces
                // the head to be shown.
                if (!mIsHideModel)
                {
                    IsHideHead = false;
                }
            }
        }

        protected bool mIsHideHead = false;

        public bool IsHideHead
        {
            get { return mIsHideHead; }
            set
            {
                // Mirrors IsHideModel: only a real change adjusts PlayerMan.ShowHeadCount.
                if (value != mIsHideHead)
                {
                    mIsHideHead = value;
                    if (mIsHideHead)
                        Singleton<Game>.Instance.PlayerMan.ShowHeadCount--;
                    else
                        Singleton<Game>.Instance.PlayerMan.ShowHeadCount++;
                }
            }
        }

        protected bool mIsSneakHide = false;

        public bool IsSneakHide
        {
            get { return mIsSneakHide; }
            set { mIsSneakHide = value; }
        }

        protected bool mForceHide = false;

        public bool ForceHide
        {
            // The static ForceAllHide overrides the per-instance flag for every ElsePlayer at
            // once.
            get { return mForceAllHide || mForceHide; }
            set { mForceHide = value; }
        }

        protected static bool mForceAllHide = false;

        public static bool ForceAllHide
        {
            get { return mForceAllHide; }
            set { mForceAllHide = value; }
        }

        /// <summary>
        /// True when any one of the three hiding reasons applies; Update uses it to show or hide
        /// the character, transform, bath and mount models together.
        /// </summary>
        public override bool IsModelHide
        {
            get { return ForceHide || IsHideModel || IsSneakHide; }
        }

        //fight value:
        private int mFfightValue;

        public int FightValue
        {
            get { return mFfightValue; }
            set { mFfightValue = value; }
        }

        #endregion
        #region define method

        /// <summary>
        /// Starts with IsChariot at 0, so a player is not marked as a chariot until a transform
        /// config sets it.
        /// </summary>
        public ElsePlayer()
        {
            IsChariot = 0;
        }

        /// <summary>
        /// Returns false only when a required component cannot be added. A pooled instance keeps
        /// its root object, which is renamed and has its ObjectIdentifier id updated instead of
        /// being created again.
        /// </summary>
        public bool Init(GNET.PlayerShowInfo info)
        {
            if (mRootGameObject == null)
            {
                mRootGameObject = Util.CreateGameObject(String.Format("elseplayer_{0}", info.base_info.playerid), info.base_info.playerid, (int)PhysicsLayers.OTHERPLAYER, true);
            }
            else
            {
                mRootGameObject.name = String.Format("elseplayer_{0}", info.base_info.playerid);
                ObjectIdentifier oi = mRootGameObject.GetComponent<ObjectIdentifier>();
                if (oi)
                {
                    oi.m_iID = info.base_info.playerid;
                }
            }
            _mRootTran = mRootGameObject.transform;

            if (mRootGameObject == null)
                return false;

            // The selection trigger is a child capsule, so picking works on a larger shape than
            // the physical controller; it is created once and re-enabled on reuse.
            if (mSelectionCollider == null)
            {
                GameObject selectionColliderGO = Util.CreateGameObject("Selection", 0, (int)PhysicsLayers.SELECTION, true);
                Transform selectionGOTran = selectionColliderGO.transform;
                selectionGOTran.parent = RootTran;
                selectionGOTran.localPosition = Vector3.zero;
                selectionGOTran.localScale = Vector3.one;
                selectionGOTran.localRotation = Quaternion.identity;
                mSelectionCollider = selectionColliderGO.AddComponent<CapsuleCollider>();
                mSelectionCollider.isTrigger = true;
            }
            mSelectionCollider.enabled = true;

            _mRootTran.parent = Singleton<Game>.Instance.PlayerMan.GetPlayerContainer().transform;

            // Controller values are set on every Init, so a reused object gets the same shape as a
            // new one.
            mController = mRootGameObject.GetComponent<CharacterController>();
            if (mController == null)
            {
                mController = mRootGameObject.AddComponent<CharacterController>();
                if (mController == null)
                    return false;
            }
            mController.center = new Vector3(0.0f, 1.0f, 0.0f);
            mController.height = 2.0f;
            mController.radius = 0.3f;
            mController.stepOffset = 1.0f;
            mController.slopeLimit = 45.5f;
            mController.skinWidth = 0.01f;

            // The selection capsule is 1.5 times the controller: center (0, 1.5, 0), height 3 and
            // radius 0.45 with the values above.
            mSelectionCollider.center = mController.center * 1.5f;
            mSelectionCollider.height = mController.height * 1.5f;
            mSelectionCollider.radius = mController.radius * 1.5f;

            // The controller is kept disabled; movement of other players comes from server
            // positions through the work states, not from CharacterController collision.
            mController.enabled = false;

            mMotor = mRootGameObject.GetComponent<CharacterMotorController>();
            if (mMotor == null)
            {
                mMotor = mRootGameObject.AddComponent<CharacterMotorController>();
                if (mMotor == null)
                    return false;
            }

            mMatEffect = mRootGameObject.GetComponent<ChangeMatEffect>();
            if (mMatEffect == null)
                mMatEffect = mRootGameObject.AddComponent<ChangeMatEffect>();

            mScalarRender = mRootGameObject.GetComponent<ScalarEffect>();
            if (mScalarRender == null)
                mScalarRender = mRootGameObject.AddComponent<ScalarEffect>();

            mGhostEffectRenderer = mRootGameObject.GetComponent<GhostEffectRenderer>();
            if (mGhostEffectRenderer == null)
                mGhostEffectRenderer = mRootGameObject.AddComponent<GhostEffectRenderer>();

            // Must run before the hide checks below, because they read mCountry and mDistToHost,
            // which SetPlayerInfo fills.
            SetPlayerInfo(info);

            // The fields are assigned directly rather than through the properties, so the
            // PlayerMan show counters are not changed here.
            mIsHideModel = Singleton<Game>.Instance.PlayerMan.HideModelForElsePlayer(mCountry, mDistToHost);
            mUpdateAppearanceWhenVisiable = mIsHideModel;

            mIsHideHead = mIsHideModel && Singleton<Game>.Instance.PlayerMan.HideHeadForElsePlayer(mDistToHost);
            // When the model starts hidden, no Character is created; ReloadMainCharacter creates
            // it later when the player becomes visible.
            if (!UpdateAppearanceWhenVisiable)
            {
                mCharacter = Character.CreateCharacterClass(mRootGameObject);
                mCharacter.Show(false);
                mCharacter.Name = mName;
            }

            if(info.ext_info.transid > 0)
            {
                //再次进入游戏需要恢复变身
                TransformCharacter(info.ext_info.transid, false, EApperanceChangeReason.EACR_TRANSFORM);
            }

            // Every Init ends with the state machine in STAND, whether the manager is new or
            // reused.
            if (mEPWorkMan == null)
                mEPWorkMan = new EPWorkManager(this);
            else
                mEPWorkMan.ResetHost(this);
            mEPWorkMan.TryTransferTo(EP_WORK.STAND, EP_WORK_PRI.PRIORITY_0);

            // The profession config supplies the touch radius and the normal attack skill; a
            // missing entry is logged before the assert.
            mProfessionCfg = DataContainer.Instance.getPeopleUpgradePropertiesTableById(mProfession);
            if (mProfessionCfg == null)
            {
                LogMan.Logout(LogMan.Tag.Error, "ElsePlayer Profession Is Error: {0}", mProfession);
            }

            Global.Assert(mProfessionCfg != null);
            mTouchRadius = mProfessionCfg.role_model_radius;
            mIDNormalAttack = mProfessionCfg.attack_skillid;

            CreateDefaultPlayerHeader();
            ResetCountryWarTitle(SelfCountryWarIcon);
            // Goes through the IsHideHead setter, so ShowHeadCount is adjusted only if this value
            // differs from the one set above.
            if (mHeaderPanel)
            {
                IsHideHead = IsHideModel && Singleton<Game>.Instance.PlayerMan.HideHeadForElsePlayer(mDistToHost);

                mHeaderPanel.Show(IsPlayerHeaderVisiable());
            }

            LoadSkeleton();

            // A reset replaces every equipment slot with the snapshot's decoded equipment.
            ChangeEquipments(true, info.base_info.equipShowInfo);

            // Registers a cull bound of radius 1.5 keyed by CID; Update moves it and OnRecycle
            // removes it.
            CullManager.Instance.RegisterBound(CID, GetPos(), 1.5f);
            // The shadow component follows the current setting: added when other players' shadows
            // are shown, destroyed if a reused object still has one.
            if (Bean<Config>.Instance.GameSetting.HideOtherShadow == false)
            {
                mShadowRender = mRootGameObject.GetComponent<PlayerShadowRender>();
                if (mShadowRender == null)
                    mShadowRender = mRootGameObject.AddComponent<PlayerShadowRender>();
            }
            else if (mShadowRender != null)
            {
                UnityEngine.Object.Destroy(mShadowRender);
                mShadowRender = null;
            }

            if (!mRootGameObject.activeSelf)
            {
                mRootGameObject.SetActive(true);
            }
            return true;
        }


        /// <summary>
        /// Copies the server snapshot into the player's fields. Position is placed directly at the
        /// server position with no interpolation, and the direction is decompressed from the packed
        /// value.
        /// </summary>
        private void SetPlayerInfo(GNET.PlayerShowInfo info)
        {
            mServerPos.x = info.base_info.posX;
            mServerPos.y = info.base_info.posY;
            mServerPos.z = info.base_info.posZ;

            // Without a host player the distance is left as it was, which is 0 on a freshly
            // recycled instance.
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), mServerPos);

            SetPos(mServerPos);
            SetDirection(MathUtil.DecompressDirH(info.base_info.dir));
            mID = info.base_info.playerid;
            Profession = info.base_info.occupation;
            mCountry      = info.base_info.country;
            mLevel = info.base_info.level;
            Gender = (PLAYER_GENDER)info.base_info.gender;
            mPKValue = info.base_info.pkLevel;
            mGuildID = info.ext_info.guildid;
            TaskParam1 = info.ext_info.taskParam1;
            TaskParam2 = info.ext_info.taskParam2;
            mState = info.base_info.state;
            mCamp = info.base_info.camp;
            mEnemyCamp = info.base_info.enemy_camp;
            ProtectedEndTime = info.ext_info.protectEndTime;
            mMarragePartenerId = info.ext_info.marragePartener;
            SetPlayerBriefInfo(info.base_info.name);
            // PK protection is derived from the state bit field rather than sent separately.
            mIsPKProtecting = (info.base_info.state & (ulong)(AO_STATE.AO_STATE_PK_PROTECT)) != 0;
            mBuffGfxState = info.ext_info.gfx_state;
            ResetShowName();
            this.FightValue = info.base_info.fightValue;
        }

        /// <summary>
        /// Brings the plain character up to date after a hidden period: it creates it and loads the
        /// skeleton if it was never built, and replays equipment only when a change was recorded
        /// while hidden.
        /// </summary>
        public void ReloadMainCharacter()
        {
            if (mCharacter == null)
            {
                mCharacter = Character.CreateCharacterClass(mRootGameObject);
                mCharacter.Show(false);
                mCharacter.Name = mName;

                LoadSkeleton();
            }

            if (mSkinChanged)
            {
                mSkinChanged = false;
                // The recorded slots are copied into the scratch array, because the reset inside
                // ChangeEquipments overwrites mShowEquips with -1.
                for (int i = 0; i < (int)EQUIPMENT_POSITION.EQUIPMENT_POS_MAX; ++i)
                {
                    mTempEquips[i] = mShowEquips[i];
                }
                // maskAdd int.MaxValue with maskDel 0 keeps every slot of mTempEquips as given, so
                // all recorded equipment is rebuilt.
                ChangeEquipments(true, int.MaxValue, 0, mTempEquips);
            }
        }

        public void OnEnterGameWorld()
        {

        }

        /// <summary>
        /// A player whose state already says dead when its resources finish loading is moved into
        /// the DEAD work so it shows the death pose.
        /// </summary>
        protected override void OnAllResourceReady()
        {
            base.OnAllResourceReady();

            if (IsDead())
            {
                mEPWorkMan.TryTransferTo(EP_WORK.DEAD, EP_WORK_PRI.PRIORITY_1);
            }

            if (mCharacter != null)
                mCharacter.Show(false);
        }

        /// <summary>
        /// A team leader counts as in a team even if the in-team bit is clear.
        /// </summary>
        public bool IsInTeam()
        {
            return ((mState & (UInt64)AO_STATE.AO_STATE_IN_TEAM) != 0) || ((mState & (UInt64)AO_STATE.AO_STATE_TEAM_LEADER) != 0);
        }

        public bool IsTeamLeader()
        {
            return (mState & (UInt64)AO_STATE.AO_STATE_TEAM_LEADER) != 0;
        }

        public override bool IsHostPlayer()
        {
            return false;
        }

        /// <summary>
        /// Per-frame order: refresh the host distance, apply hiding, advance the work state
        /// machine, refresh the header, move the cull bound, then run the base update.
        /// </summary>
        public override void Update(float deltaTime)
        {
            if (Singleton<Game>.Instance.GetHostPlayer() != null)
                mDistToHost = Vector3.Distance(Singleton<Game>.Instance.GetHostPlayer().GetPos(), mServerPos);
            // This only switches the model to hidden when it gets too far; nothing in this method
            // makes it visible again.
            if (!IsHideModel && Singleton<Game>.Instance.PlayerMan.HideModelForElsePlayer(mCountry, mDistToHost))
            {
                IsHideModel = true;
            }

            var hide = IsModelHide;
            if (mCharacter != null)
                mCharacter.Show(!hide);
            if (mTransformCharacter != null)
                mTransformCharacter.Show(!hide);
            if (mTransToBathCharcter != null)
                mTransToBathCharcter.Show(!hide);
            if (mMounts != null)
                mMounts.Show(!hide);

            UpdateShadow();

            // step1:先推进游戏角色状态机进行状态转移
            EPWork work = mEPWorkMan.GetCurWork();
            // A finished work is closed this frame and the next work is not updated until the next
            // frame.
            if (work != null)
            {
                if (work.IsFinished())
                {
                    mEPWorkMan.FinishCurWork(work.GetWorkID());
                }
                else
                {
                    work.Update(deltaTime);
                }
            }

            if (mHeaderPanel != null)
            {
                // The setSelfGP and setElseGP pair makes the god weapon mark change only on a
                // transition between "this player is the host's god weapon target" and "not",
                // instead of every frame.
                if (Singleton<Game>.Instance.GetHostPlayer() != null && Singleton<Game>.Instance.GetHostPlayer().GodWeaponId == CID)
                {
                    if (!setSelfGP)
                    {
                        setSelfGP = true;
                        setElseGP = false;
                        SetGodWeaponState(true);
                        mHeaderPanel.SetGodWeaponMark();
                    }
                }
                else 
                {
                    if (!setElseGP)
                    {
                        setElseGP = true;
                        setSelfGP = false;
                        SetGodWeaponState(false);
                        mHeaderPanel.SetGodWeaponMark();
                    }
                }

                // The head hides only while the model is hidden and PlayerMan asks for it at this
                // distance.
                if (IsHideHead == false && IsHideModel && Singleton<Game>.Instance.PlayerMan.HideHeadForElsePlayer(mDistToHost))
                {
                    IsHideHead = true;
                }

                mHeaderPanel.Show(IsPlayerHeaderVisiable());

                // headerVisible holds the negation of the visibility, so the test matches when the
                // active state differs from the wanted visibility and SetActive then sets it to
                // the visibility.
                var headerVisible = !IsPlayerHeaderVisiable();
                if (mHeaderPanel.gameObject && mHeaderPanel.gameObject.activeSelf == headerVisible)
                {
                    mHeaderPanel.gameObject.SetActive(!headerVisible);
                }
            }

            CullManager.Instance.UpdateBound(CID, GetPos());
            base.Update(deltaTime);
        }

        /// <summary>
        /// Adds the forced, sneak and distance head-hiding reasons to the base rule; any one of
        /// them hides the header.
        /// </summary>
        public override bool IsPlayerHeaderVisiable()
        {
            return base.IsPlayerHeaderVisiable() && !ForceHide && !IsSneakHide && !IsHideHead;
        }

        protected override void UpdateForbidState()
        {
            base.UpdateForbidState();

            // Only a running MOVETOPOS work is ended; other works continue while movement is
            // forbidden.
            if (IsForbidMove)
            {
                // 禁移状态下 需要停止当前的移动 防止隔一帧后角色继续移动
                EP_WORK workID = mEPWorkMan.GetCurWorkID();
                if (EP_WORK.MOVETOPOS == workID)
                {
                    mEPWorkMan.FinishCurWork(workID);
                }
            }
        }

        /// <summary>
        /// Turns the shadow off when the model is hidden, forced hidden or sneaking, and writes
        /// enabled only when it actually changes.
        /// </summary>
        private void UpdateShadow()
        {
            if (mShadowRender != null)
            {
                if (IsModelHide == true || ForceHide == true || IsSneak == true)
                {
                    if (mShadowRender.enabled == true)
                        mShadowRender.enabled = false;
                }
                else
                {
                    if (mShadowRender.enabled == false)
                        mShadowRender.enabled = true;
                }
            }
        }

        /// <summary>
        /// A null or empty name is rejected and leaves the current name in place.
        /// </summary>
        public bool SetPlayerBriefInfo(String name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return false;
            }
            Name = name;

            return true;
        }

        /// <summary>
        /// Records the destination as the new server position, then either snaps there or hands it
        /// to a MOVETOPOS work with a speed derived from duration and speed.
        /// </summary>
        public void MoveTo(Vector3 destPos, UInt16 duration, UInt16 speed, Vector3 dir, ushort mode = 0)
        {
            mServerPos = destPos;

            // The mode is a bit field: LOCKING_TARGET keeps facing the target, STOP marks attack
            // movement and SPECIAL_MOVE marks follow movement.
            bool bLockFaceTo = ((GNET.MOVE_MODE.MOVE_MODE_LOCKING_TARGET & (GNET.MOVE_MODE)mode) != 0);
            bool bAttack = ((GNET.MOVE_MODE.MOVE_MODE_STOP & (GNET.MOVE_MODE)mode) != 0);
            bool bFollow = ((GNET.MOVE_MODE.MOVE_MODE_SPECIAL_MOVE & (GNET.MOVE_MODE)mode) != 0);

            if (bLockFaceTo == true)
            {
                PrepareToLockingTarget(false);
            }
            else
            {
                QuitFromLockingTarget();
            }

            Vector3 posDelta = destPos - GetPos();
            // The squared distance is compared with MaxLagDist, so that value acts as a limit on
            // squared length.
            if (posDelta.sqrMagnitude > DataContainer.Instance.getConstCfg().MaxLagDist)
            {  // 滞后坐标超过一定距离，直接瞬移到目标点
                SetPos(destPos);
                SetDirection(dir);
            }
            else
            {
                var moveWork = mEPWorkMan.TryTransferTo(EP_WORK.MOVETOPOS, EP_WORK_PRI.PRIORITY_1) as EPWorkMove;
                if (moveWork != null)
                {
                    Vector3 distanceV = destPos - GetPos();
                    float distance = distanceV.magnitude;
                    // Speed example: 6 m to go with duration 300 ms gives 6 / 0.3 = 20 m/s; 3 m
                    // over 300 ms gives 10 m/s.
                    float fSpeed = 20f; // 移动速度默认设置为20m/s v=m/t

                    // 如果服务端有给定移动时间，则使用服务器给定的时间重新计算移动速度
                    if (duration != 0)
                    {
                        fSpeed = distance / (duration / 1000.0f); // 移动时间单位毫秒
                    }

                    // The server speed is a fixed-point value with 256 per unit, so 1280 gives a 5
                    // m/s cap.
                    float fSpeedMax = (float)speed / 256; // 客户端只需要速度最大值，如果计算出的速度大于最大值就取最大值

                    // With speed 0 no cap applies; otherwise attack or follow moves are capped at
                    // the exact maximum, and other moves at 1.2 times it, for example 6 m/s with a
                    // 5 m/s maximum.
                    if (speed != 0)
                    {
                        if (bAttack || bFollow)
                        {
                            fSpeed = Math.Min(fSpeed, fSpeedMax);
                        }
                        else
                        {
                            fSpeed = Math.Min(fSpeed, fSpeedMax * 1.2f); // 多允许20%
                        }
                    }
                    moveWork.SetDestination(destPos, dir, fSpeed, bAttack, mode);
                }
            }
        }

        /// <summary>
        /// Turns a normal attack message into a cast of this profession's attack skill, using the
        /// same target, section and stamp handling.
        /// </summary>
        public void OnMsg_Object_Normal_Attack(List<UInt64> idTargets, int sectionIdx, byte attackStamp)
        {
            if (mIDNormalAttack == 0)
                return;

            OnMsg_Object_Cast_Skill(idTargets, mIDNormalAttack, sectionIdx, attackStamp);
        }

        /// <summary>
        /// Plays a non-moving skill section. A missing template or section is dropped silently;
        /// sections whose move type requires movement are logged and dropped, since
        /// OnMsg_Object_CastPosSkill carries their positions.
        /// </summary>
        public void OnMsg_Object_Cast_Skill(List<UInt64> idTargets, int idSkill, int sectIdx, byte attackStamp)
        {
            var skillTempl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
            if (skillTempl == null)
                return;

            SkillSection sectInfo = skillTempl.GetSection(sectIdx);
            if (null == sectInfo)
            {
                return;
            }

            if (Skill.IsSectNeedMove((SKILL_MOVE_TYPE)sectInfo.move_type))
            {
                LogMan.Logout(LogMan.Tag.Warning, "ElsePlayer OnMsg_Object_Cast_Skill move_type Error : {0} {1} {2}", idSkill, sectIdx, sectInfo.move_type);
                return;
            }

            // Faces and locks onto the first target when the section needs a target, or hopes for
            // one and the target is neither 0 nor this player; otherwise an existing lock is
            // renewed only for Init or Active skills whose section sub_type is 1.
            if (Skill.IsSkillRequireTarget(sectInfo.target_type) 
                || Skill.IsSkillHopeTarget(sectInfo.target_type) && idTargets[0] != 0 && idTargets[0]!= CID)
            {
                TurnFaceTo(idTargets[0]);
                // 选择锁敌模式
                PrepareToLockingTarget(false);
            }
            else if (IsLockingTarget)
            {
                if ((skillTempl.skill_type == (byte)SkillType.Init) || (skillTempl.skill_type == (byte)SkillType.Active))
                {
                    if (sectInfo.sub_type == 1)
                        PrepareToLockingTarget(false);
                }
            }

            PrepareToFight(false);

            // 释放技能特效
            PlayAttackEffect(idTargets, idSkill, sectIdx, attackStamp);

            // Runs before the work state changes, so the warning check sees the first target
            // whatever state follows.
            TryTriggerAttackWarning(sectInfo, idTargets[0]);

            // 释放过程中不通知逻辑层再状态机处理  但本身需要再状态机里做状态切换
            if (sectInfo.time_type != (byte)SkillTimeType.Interrupt && !sectInfo.isMovable)
            { // 如果为不可打断技能则使用技能状态机
                // Only sections that are neither of the Interrupt time type nor movable enter
                // CASTSKILL; act_lock_time is in milliseconds, so 800 becomes 0.8 s of lock.
                var skillWork = mEPWorkMan.TryTransferTo(EP_WORK.CASTSKILL, EP_WORK_PRI.PRIORITY_1) as EPWorkCastSkill;
                if (skillWork != null)
                {
                    skillWork.SetSkill(idSkill, sectIdx, idTargets[0], sectInfo.act_lock_time * 0.001f);
                }
            }
        }

        /// <summary>
        /// Like OnMsg_Object_Cast_Skill, but for sections that move the caster: the server position
        /// is stored first, even if the skill lookup then fails, and the move type chooses how the
        /// player reaches it.
        /// </summary>
        public void OnMsg_Object_CastPosSkill(List<UInt64> idTargets, int idSkill, int sectionIdx, byte attackStamp, Vector3 pos)
        {
            ServerPos = pos;

            var skillTempl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(idSkill);
            if (skillTempl == null)
                return;

            SkillSection sectInfo = skillTempl.GetSection(sectionIdx);
            if (null == sectInfo)
            {
                return;
            }

            // Unlike the plain cast, only a required target turns and locks the caster here.
            if (Skill.IsSkillRequireTarget(sectInfo.target_type))
            {
                // 朝向绑定目标
                TurnFaceTo(idTargets[0]);
                // 选择锁敌模式
                PrepareToLockingTarget(false);
            }
            else if (IsLockingTarget)
            {
                if ((skillTempl.skill_type == (byte)SkillType.Init) || (skillTempl.skill_type == (byte)SkillType.Active))
                {
                    if (sectInfo.sub_type == 1)
                        PrepareToLockingTarget(false);
                }
            }

            PrepareToFight(false);

            // 释放技能特效
            PlayAttackEffect(idTargets, idSkill, sectionIdx, attackStamp);
            TryTriggerAttackWarning(sectInfo, idTargets[0]);

            // Fixed-distance moves are animated along a path by FLASHPATHMOVE; teleport and
            // leap-run end all works and place the player at pos at once; scroll-ahead uses its
            // own SCROLLAHEAD work. Other move types only update ServerPos.
            if (sectInfo.move_type == (byte)SKILL_MOVE_TYPE.SKILL_MOVE_FIX_DIST)
            {

                var flashPathMoveWork = mEPWorkMan.TryTransferTo(EP_WORK.FLASHPATHMOVE, EP_WORK_PRI.PRIORITY_1) as EPWorkFlashPathMove;
                if (flashPathMoveWork != null)
                {
                    flashPathMoveWork.SetMoveParam(idSkill, sectionIdx, idTargets[0], pos, sectInfo.act_lock_time * 0.001f, GNET.MOVE_MODE.MOVE_MODE_NONE);
                }
            }
            else if (sectInfo.move_type == (byte)SKILL_MOVE_TYPE.SKILL_MOVE_TELEPORT)
            {//闪现都是一些特殊技能，因此简单的处理一下对于闪现的目标位置
                mEPWorkMan.FinishAllWork();
                SetPos(pos);
            }
            else if (sectInfo.move_type == (byte)SKILL_MOVE_TYPE.SKILL_MOVE_LEAP_RUN)
            {
                mEPWorkMan.FinishAllWork();
                SetPos(pos);
            }
            else if (sectInfo.move_type == (byte)SKILL_MOVE_TYPE.SKILL_MOVE_SCROLL_AHEAD)
            {
                var scrollAheadWork = mEPWorkMan.TryTransferTo(EP_WORK.SCROLLAHEAD, EP_WORK_PRI.PRIORITY_1) as EPWorkScrollAhead;
                if (scrollAheadWork != null)
                {
                    scrollAheadWork.SetMoveParam(idSkill, sectionIdx, pos, sectInfo.act_lock_time * 0.001f);
                }
            }
        }

        // 技能异常停止
        public void OnMsg_Skill_Stop(bool interrupt = false)
        {
            // A skill stop ends CASTSKILL only if that is the current work; any other current work
            // continues.
            if (mEPWorkMan.GetCurWorkID() == EP_WORK.CASTSKILL)
            { // 如果当前工作正在释放技能中则表示释放失败停止释放
                mEPWorkMan.FinishCurWork(EP_WORK.CASTSKILL);
            }

            // 技能不是可被动打断的技能 强制打断
            if (interrupt == true)
            {
                if (AnimatorCtrl != null)
                {
                    AnimatorCtrl.InterruptCurSkill();
                }

                if (MountAnimatorCtrl != null)
                {
                    MountAnimatorCtrl.InterruptCurSkill();
                }
            }
        }

        /// <summary>
        /// Marks the death state, moves to the DEAD work and plays the death animation on both the
        /// player and mount animators before the host-only broadcasts.
        /// </summary>
        public void Killed(UInt64 idKiller)
        {
            SetState(AO_STATE.AO_STATE_DEATH);
            mEPWorkMan.TryTransferTo(EP_WORK.DEAD, EP_WORK_PRI.PRIORITY_1);
            
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.Killed();
            }

            if (MountAnimatorCtrl != null)
            {
                MountAnimatorCtrl.Killed();
            }
            // The broadcasts need the host player. The connect-kill broadcast is sent for every
            // death, including kills by others.
            if (Singleton<Game>.Instance.GetHostPlayer() == null)
                return;
            // The self-kill broadcast is sent only when the host player is the killer.
            if(Singleton<Game>.Instance.GetHostPlayer().CID == idKiller)
            {
                Singleton<Game>.Instance.GetHostPlayer().CountryPlayerDeadBroadcast((int)CountryWarDeathType.SelfKill ,CID);
            }

            Singleton<Game>.Instance.GetHostPlayer().CountryWarConnectKillBroadcast(idKiller, CID);
        }

        /// <summary>
        /// Clears the death state and plays the revive animations before leaving DEAD, so the next
        /// work starts from a living state.
        /// </summary>
        public void Revive()
        {
            ClearState(AO_STATE.AO_STATE_DEATH);

            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.Revive();
            }

            if (MountAnimatorCtrl != null)
            {
                MountAnimatorCtrl.Revive();
            }

            mEPWorkMan.FinishCurWork(EP_WORK.DEAD);
        }

        /// <summary>
        /// Only the local level counter changes; nothing else reacts to it here.
        /// </summary>
        public void LevelUp()
        {
            ++mLevel;
        }

        /// <summary>
        /// Decodes the packed equipment value into mTempEquips. While appearance updates are
        /// deferred, only the changed slots are copied into mShowEquips and flagged for later;
        /// otherwise add and delete masks are built and applied at once.
        /// </summary>
        public void ChangeEquipments(bool isReset, ulong equipShowInfo)
        {
            PlayerUtil.AnalysisIllusionServerData(equipShowInfo, mTempEquips);

            if (UpdateAppearanceWhenVisiable)
            {
                for (int i = 0; i < (int)EQUIPMENT_POSITION.EQUIPMENT_POS_MAX; ++i)
                {
                    if (mShowEquips[i] != mTempEquips[i])
                    {
                        mSkinChanged = true;
                        mShowEquips[i] = mTempEquips[i];
                    }
                }
            }
            else
            {
                var array = mShowEquips;
                int maskAdd = 0;
                int maskDel = 0;
                // Mask example: shown [5, 0, 7] and new [0, 3, 7] set delete bit 0 and add bit 1,
                // and slot 2 is untouched.
                for (int i = 0; i < (int)EQUIPMENT_POSITION.EQUIPMENT_POS_MAX; ++i)
                {
                    if (mTempEquips[i] == 0 && array[i] != 0)
                    {
                        maskDel |= 1 << i;
                    }
                    else if (mTempEquips[i] != array[i])
                    {
                        maskAdd |= 1 << i;
                    }
                }
                // A reset ignores the computed masks and applies every slot from the new data.
                ChangeEquipments(isReset, isReset ? int.MaxValue : maskAdd, isReset ? 0 : maskDel, mTempEquips);
            }
        }

        /// <summary>
        /// Rebuilds equips in place from the masks and shows them: a slot with a delete bit becomes
        /// 0, a slot with an add bit keeps the value in equips, and any other slot keeps its shown
        /// value, or becomes 0 on a reset. An array of the wrong length is ignored.
        /// </summary>
        public void ChangeEquipments(bool isReset, int maskAdd, int maskDel, int[] equips)
        {
            if (equips.Length != (int)EQUIPMENT_POSITION.EQUIPMENT_POS_MAX)
                return;

            // A reset marks every shown slot as -1 before ShowEquipments runs.
            if (isReset)
            {
                for (int i = 0; i < mShowEquips.Length; ++i)
                {
                    mShowEquips[i] = -1;
                }
            }

            for (int i = 0; i < (int)EQUIPMENT_POSITION.EQUIPMENT_POS_MAX; ++i)
            {
                if ((maskDel & (1 << i)) != 0)
                {
                    equips[i] = 0;
                }
                else if ((maskAdd & (1 << i)) == 0)
                {
                    if (isReset)
                    {
                        equips[i] = 0;
                    }
                    else
                    {
                        equips[i] = mShowEquips[i];
                    }
                }
            }

            ShowEquipments(equips);
        }

        /// <summary>
        /// Faces the gather target and sets the gathering flag on both the player and mount
        /// animators; OnMsg_Gather_End clears both.
        /// </summary>
        public void OnMsg_Gather_Start(UInt64 idMine)
        {
            TurnFaceTo(idMine);

            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.IsGathering = true;
            }

            if (MountAnimatorCtrl != null)
            {
                MountAnimatorCtrl.IsGathering = true;
            }
        }

        public void OnMsg_Gather_End()
        {
            if (AnimatorCtrl != null)
            {
                AnimatorCtrl.IsGathering = false;
            }

            if (MountAnimatorCtrl != null)
            {
                MountAnimatorCtrl.IsGathering = false;
            }
        }

        /// <summary>
        /// The id is recorded under the reason first, so a ride received while hidden is replayed
        /// by the IsHideModel setter. A repeat ride with the same id and an existing mount model
        /// returns early. Only EACR_RIDE sets the mount state.
        /// </summary>
        public override void Ride(int id, EApperanceChangeReason reason = EApperanceChangeReason.EACR_RIDE, bool isPlayEffect = true)
        {
            if (reason == EApperanceChangeReason.EACR_RIDE)
            {
                SetState(AO_STATE.AO_STATE_MOUNT);
                if (mMountId == id && mMounts != null)
                    return;
                mMountId = id;
            }
            else if (reason == EApperanceChangeReason.EACR_TRUSTEESHIP)
            {
                if (mTrusteeMountId == id && mMounts != null)
                    return;
                mTrusteeMountId = id;
            }

            if (!UpdateAppearanceWhenVisiable)
            {
                MountConfig config = DataContainer.Instance.getMountConfigById(id);
                if (config != null)
                {
                    RideModel(config.mount_pos, isPlayEffect);
                }
            }
            else
            {
                // While deferred, an existing mount model is dropped and the character is
                // reattached to the root object, so nothing stays shown on a stale mount.
                if (mMounts != null)
                {
                    if (mCharacter != null)
                    {
                        mCharacter.ChangeContainer(mRootGameObject);
                    }
                    mMounts.Dispose();
                    mMounts = null;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as Ride: record the id under its reason, skip a repeat whose
        /// model already exists, build the transform model only when appearance updates are live,
        /// and dispose it while deferred.
        /// </summary>
        public override void TransformCharacter(int id, bool bInitialize = false, EApperanceChangeReason reason = EApperanceChangeReason.EACR_TRANSFORM)
        {
            if (reason == EApperanceChangeReason.EACR_TRANSFORM)
            {
                SetState(AO_STATE.AO_STATE_TRANSFORM);
                if (TransId == id && mTransformCharacter != null)
                    return;
                TransId = id;
            }
            else if (reason == EApperanceChangeReason.EACR_TRUSTEESHIP)
            {
                if (mTrusteeTransId == id && mTransformCharacter != null)
                    return;
                mTrusteeTransId = id;
            }

            if (!UpdateAppearanceWhenVisiable)
            {
                TransformConfig confInfo = DataContainer.Instance.getTransformConfigById(id);
                if (confInfo != null)
                {
                    //define property of showName
                    IsChariot = confInfo.change_type;
                    // Chariot transforms change the shown name using the localized
                    // PLAYER_SHOW_NAME format with the player's name and the transform name.
                    if (IsChariot == (int)IS_CHARIOT.ISCHARIOT_YES)
                    {
                        ShowName = string.Format(Bean<Locale>.Instance.GetBaseString("PLAYER_SHOW_NAME"), Name, confInfo.change_name);
                    }

                    if (mHeaderPanel != null)
                    {
                        mHeaderPanel.SetName(GetShowName());
                    }

                    // careerIds is indexed by profession, and the model path is the male one
                    // unless the player is female.
                    TransformCareer career = DataContainer.Instance.getTransformCareerById(confInfo.careerIds[Profession]);
                    if (career != null)
                    {
                        string path = career.change_model_male;
                        if (mGender == PLAYER_GENDER.GENDER_FEMALE)
                            path = career.change_model_female;

                        TransformModel(path, career.if_person_change != 0);
                    }
                }
            }
            else
            {
                if (mTransformCharacter != null)
                {
                    mTransformCharacter.Dispose();
                    mTransformCharacter = null;
                }
            }
        }

        /// <summary>
        /// After the base restores the normal form, equipment is replayed at once, or only flagged
        /// for ReloadMainCharacter while appearance updates are deferred.
        /// </summary>
        public override void TransformBack(EApperanceChangeReason reason = EApperanceChangeReason.EACR_TRANSFORM)
        {
            base.TransformBack(reason);
            if (UpdateAppearanceWhenVisiable)
            {
                mSkinChanged = true;
                return;
            }
            for (int i = 0; i < (int)EQUIPMENT_POSITION.EQUIPMENT_POS_MAX; ++i)
            {
                mTempEquips[i] = mShowEquips[i];
            }
            ChangeEquipments(true, int.MaxValue, 0, mTempEquips);
        }

        /// <summary>
        /// Adds the forbid bits, ends every running work and snaps the player to the server
        /// position, then updates the forbid state so a forbidden move cannot continue.
        /// </summary>
        public void OnMsg_Notify_Forbid(Vector3 pos, int forbid)
        {
            mForbidMask |= forbid;

            mServerPos = pos;

            // 强制结束当前状态机
            mEPWorkMan.FinishAllWork();
            SetPos(mServerPos);

            UpdateForbidState();
        }

        /// <summary>
        /// Clears the bits, then ends only the effect matching the dispelled bit; when both bits
        /// are dispelled only the hit-back branch runs.
        /// </summary>
        public void OnMsg_Dispel_Forbid(int forbid)
        {
            mForbidMask &= ~forbid;

            if ((forbid & (int)GNET.ForbidMask.FORBID_HITBACK) != 0)
            {
                mEPWorkMan.FinishCurWork(EP_WORK.HIT_EFFECT);
                EndHitFly();
            }
            else if ((forbid & (int)GNET.ForbidMask.FORBID_KNOCKBACK) != 0)
            {
                mEPWorkMan.FinishCurWork(EP_WORK.KNOCKDOWN);
            }

            UpdateForbidState();
        }

        /// <summary>
        /// The checks read the whole accumulated mask, not just the new bits, so an earlier
        /// hit-back still takes precedence. dur is in milliseconds: 1500 gives 1.5 s.
        /// </summary>
        public void OnMsg_Notify_TimeForbid(Vector3 pos, int forbid, int dur)
        {
            mServerPos = pos;
            mForbidMask |= forbid;

            if ((mForbidMask & (int)GNET.ForbidMask.FORBID_HITBACK) != 0)
            {
                EPWorkHitEffect effectWork = mEPWorkMan.TryTransferTo(EP_WORK.HIT_EFFECT, EP_WORK_PRI.PRIORITY_1) as EPWorkHitEffect;
                if (effectWork != null)
                {
                    effectWork.SetMoveParam(pos, dur * 0.001f, true);
                }
                HitFly();
            }
            else if ((mForbidMask & (int)GNET.ForbidMask.FORBID_KNOCKBACK) != 0)
            {
                EPWorkKnockDown knockWork = mEPWorkMan.TryTransferTo(EP_WORK.KNOCKDOWN, EP_WORK_PRI.PRIORITY_1) as EPWorkKnockDown;
                if (knockWork != null)
                {
                    knockWork.SetKnockParam(pos, dur * 0.001f);
                }
            }

            UpdateForbidState();
        }

        /// <summary>
        /// Starts a PARAD work stopped at pos with a 0.5 s tolerance, until cruise position
        /// messages arrive.
        /// </summary>
        public void OnMsg_Notify_CruiseStart(Vector3 pos)
        {
            EPWorkParad work = mEPWorkMan.TryTransferTo(EP_WORK.PARAD, EP_WORK_PRI.PRIORITY_1) as EPWorkParad;
            if (work != null)
            {
                work.UpdatePathDst(pos, true, 0.5f);
                work.SetStopMove(true);
            }
        }

        public void OnMsg_Notify_CruisePos(Vector3 pos, float dur, bool isStop)
        {
            // A running PARAD work takes the position with the server's duration and stop flag;
            // otherwise a new PARAD work is started exactly as in OnMsg_Notify_CruiseStart.
            EPWork curWork = mEPWorkMan.GetCurWork();
            if (curWork != null && curWork.GetWorkID() == EP_WORK.PARAD)
            {
                EPWorkParad work = curWork as EPWorkParad;
                if (work != null)
                {
                    work.UpdatePathDst(pos, false, dur);
                    work.SetStopMove(isStop);
                }
            }
            else
            {
                EPWorkParad work = mEPWorkMan.TryTransferTo(EP_WORK.PARAD, EP_WORK_PRI.PRIORITY_1) as EPWorkParad;
                if (work != null)
                {
                    work.UpdatePathDst(pos, true, 0.5f); // 其他角色信息巡游点描容错0.5秒 以防东奔西跑误差
                    work.SetStopMove(true);
                }
            }
        }

        /// <summary>
        /// Ends PARAD only if it is the current work.
        /// </summary>
        public void OnMsg_Notify_CruiseEnd()
        {
            mEPWorkMan.FinishCurWork(EP_WORK.PARAD);
        }

        /// <summary>
        /// The shadow is retargeted to the root after the character changes, so it follows the new
        /// model.
        /// </summary>
        protected override void OnCharacterChanged()
        {
            base.OnCharacterChanged();

            if (mRootGameObject == null)
                return;

            if (mShadowRender != null)
            {
                mShadowRender.InitTarget(mRootGameObject);
            }
        }

        /// <summary>
        /// Unlike Init, a shadow added here is bound to the root object straight away.
        /// </summary>
        public override void OnSettingsChange()
        {
            base.OnSettingsChange();
            if (Bean<Config>.Instance.GameSetting.HideOtherShadow == false)
            {
                if (!mShadowRender)
                {
                    mShadowRender = mRootGameObject.AddComponent<PlayerShadowRender>();
                    mShadowRender.InitTarget(mRootGameObject);
                }
            }
            else if (mShadowRender)
            {
                UnityEngine.Object.Destroy(mShadowRender);
                mShadowRender = null;
            }
        }

        /// <summary>
        /// A trusteeship mount takes precedence over a trusteeship transform; an unknown config id
        /// does nothing.
        /// </summary>
        public void StartEntrust(int id)
        {
            TrustShipConfig confInfo = DataContainer.Instance.getTrustshipConfigById(id);
            if (confInfo != null)
            {
                if (confInfo.mountId != 0)
                {
                    Ride(confInfo.mountId, EApperanceChangeReason.EACR_TRUSTEESHIP);
                }
                else if (confInfo.transId != 0)
                {
                    TransformCharacter(confInfo.transId, false, EApperanceChangeReason.EACR_TRUSTEESHIP);
                }
            }
        }

        /// <summary>
        /// The trusteeship mount and transform are removed first, then the player's own mount is
        /// restored, or its own transform if it has no mount.
        /// </summary>
        public void StopEntrust()
        {
            UnRide(EApperanceChangeReason.EACR_TRUSTEESHIP);
            TransformBack(EApperanceChangeReason.EACR_TRUSTEESHIP);

            if (MountId > 0)
            {
                Ride(MountId);
            }
            else if (TransId > 0)
            {
                TransformCharacter(TransId);
            }
        }

        public void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Each reuse gets a new Co.Breaker.
        /// </summary>
        public void OnReuse()
        {
            mBreaker = new Co.Breaker();
        }

        /// <summary>
        /// Returns the instance to a state Init can rebuild: the cull bound is removed, the
        /// selection is disabled, all works end and the cached flags are cleared. The hide flags
        /// are assigned directly, so the PlayerMan show counters are not adjusted here.
        /// </summary>
        public void OnRecycle()
        {
            CullManager.Instance.RemoveBound(CID);
            Reset();
            if (mSelectionCollider != null)
                mSelectionCollider.enabled = false;
            mUpdateAppearanceWhenVisiable = false;
            mSkinChanged = false;
            if (mEPWorkMan != null)
                mEPWorkMan.FinishAllWork();
            mIDNormalAttack = 0;
            mServerPos = Vector3.zero;
            mDistToHost = 0.0f;
            mIsHideModel = false;
            mIsHideHead = false;
            mIsSneakHide = false;
            mForceHide = false;
            setSelfGP = false;
            setElseGP = false;
        }

        /// <summary>
        /// Both flags start false, so the first Update with a header panel always sets the god
        /// weapon mark once.
        /// </summary>
        private bool setSelfGP = false;
        private bool setElseGP = false;

        #endregion
    }
}
