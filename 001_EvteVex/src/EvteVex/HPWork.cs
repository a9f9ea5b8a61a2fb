/*
 * Drives the host player's actions as work objects managed by HPWorkManager. The manager keeps one
 * instance per work id, a two-slot stack indexed by priority 0 and 1, and one held-back work.
 * StartWork and TryTransferTo place works in a slot, and an equal or higher priority takes over as
 * current. While a cast skill, flash move, flash path move or time lock runs, the request is held
 * back instead. FinishCurWork falls back to the lower slot and then starts the held work.
 * Subclasses count down their own timers or distances in Update and set mIsFinished, while Update
 * keeps returning true.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GNET;



namespace EvteVex
{
    //===================================================

    public class HPWork : ObjectWork
    {
        protected HP_WORK mWorkID;
        protected HPWorkManager mWorkMan;
        protected HostPlayer mPlayer;

        /// <summary>
        /// The transfer mask starts empty, so until a subclass sets bits only DEAD passes
        /// CanTransferTo. The player is read from the manager here, so the manager must already
        /// hold it.
        /// </summary>
        public HPWork(HP_WORK idWork, HPWorkManager pWorkMan)
        {
            mWorkID = idWork;
            mWorkMan = pWorkMan;
            mPlayer = pWorkMan.GetHostPlayer();
            mTransMask = 0;
        }

        public HP_WORK GetWorkID() { return mWorkID; }

        /// <summary>
        /// Bit n of mTransMask allows a transfer to work id n. A mask of 0xFFFFFFFF allows every id
        /// and 0 allows none, but DEAD is accepted before the mask is read.
        /// </summary>
        public virtual bool CanTransferTo(HP_WORK work)
        {
            if (work == HP_WORK.DEAD)
                return true;

            return (mTransMask & (1U << (int)work)) != 0;
        }

        /// <summary>
        /// Bits are only ever added here, never cleared.
        /// </summary>
        protected void AddTranWork(HP_WORK work)
        {
            mTransMask |= 1U << (int)work;
        }

        public override bool Update(float deltaTime)
        {
            return base.Update(deltaTime);
        }
    }

    //===================================================

    public class HPWorkManager
    {
        /// <summary>
        /// Holds the single work held back by DelayWork together with the priority it was asked to
        /// start at.
        /// </summary>
        protected class DELAYWORK
        {
            public int iPriority;    //优先级
            public HPWork work;      //工作

            public DELAYWORK()
            {
                iPriority = 0;
                work = null;
            }
        }

    protected HostPlayer mPlayer;
    /// <summary>
    /// mCurWork is the running work and mCurWorkPri its slot in mWorkStack, with -1 meaning nothing
    /// runs.
    /// </summary>
    protected HPWork mCurWork;
    protected int mCurWorkPri;

    /// <summary>
    /// Holds one instance per work id, indexed by the id. StartWork and StartDelayedWork store the
    /// instance to run here, and InternallyStartWork reads it back by id instead of taking it as an
    /// argument.
    /// </summary>
    protected List<HPWork> mWorks;
    /// <summary>
    /// Slot 0 holds the base work and slot 1 the work layered over it. Priorities passed to
    /// StartWork index this array, so only 0 and 1 are valid.
    /// </summary>
    protected HPWork[] mWorkStack = new HPWork[2];

    protected DELAYWORK mDelayed = new DELAYWORK();

    public HPWorkManager(HostPlayer pHost)
    {
         mPlayer = pHost;

         mCurWork = null;
         mCurWorkPri = -1;

         mWorks = new List<HPWork>();

         // Fills ids 0 to 18. An id without a case in CreateWork gets a null entry, which is
         // replaced once a work of that id is started.
         for (int i=0; i<19; ++i)
         {
             mWorks.Add(CreateWork((HP_WORK)i));
         }
    }

    /// <summary>
    /// Returns false only for a null work. A held-back work also returns true even though it has
    /// not begun.
    /// </summary>
    public bool StartWork(int iPriority, HPWork work, bool bNoDelay = false)
    {
        if ( work==null)
            return false;

        HP_WORK idWork = work.GetWorkID();

        // While a skill cast, flash move, flash path move or time lock is running, the new work is
        // stored and reported as started. It runs only once the current work finishes, through
        // StartDelayedWork. bNoDelay bypasses this, and DEAD is never held back.
        if ( !bNoDelay && idWork != HP_WORK.DEAD && DelayWork(iPriority, work) )
            return true;

        // Must come before InternallyStartWork, which looks the work up by id in mWorks.
        mWorks[(int)idWork] = work;

        return InternallyStartWork(iPriority, idWork);
    }

        //
        public bool StartWork_p0(HPWork work, bool bNoDelay = false)
        {
            return StartWork(0, work, bNoDelay);
        }

        //
        public bool StartWork_p1(HPWork work, bool bNoDelay = false)
        {
            return StartWork(1, work, bNoDelay);
        }

        //
        public void FinishCurWork(HP_WORK idWork)
        {
            if (mCurWork == null)
                return;

            // A negative id finishes whatever work is current. Any other id finishes it only when
            // it matches, so a finish meant for an earlier work is ignored.
            if ( idWork >= 0 )
            {
                if (mCurWork == null || mCurWork.GetWorkID() != idWork)
                    return;
            }

            // A work that already set its finished flag is not cancelled, so Cancel side effects
            // such as snapping to a destination run only for interrupted works.
            if ( !mCurWork.IsFinished() )
                mCurWork.Cancel();

            // Clears the slot, falls back to the next lower occupied slot and resets it, then
            // starts any held-back work. Example: a cast skill in slot 1 over STAND in slot 0
            // finishes; STAND becomes current at priority 0 after Reset, and a move held back
            // during the cast then starts at its own priority.
            mWorkStack[mCurWorkPri] = null;
        
            DecCurWorkPriority();
            StartDelayedWork();
        } 

        //
        public void FinishAllWork()
        {
            // Drops every slot and the held-back work without calling Cancel on them.
            for (int i = 0; i < 2; ++i)
                mWorkStack[i] = null;

            mCurWorkPri = -1;
            mCurWork = null;
            mDelayed.work = null;

            // With mCurWork now null, DelayWork cannot hold this fresh STAND back, so it starts at
            // once at priority 0.
            HPWork stand = CreateWork(HP_WORK.STAND);
            StartWork_p0(stand);
        }

        //
        public HPWork GetCurWork() { return mCurWork; }

        //
        public HP_WORK GetCurWorkID() { return mCurWork != null ? mCurWork.GetWorkID() : HP_WORK.WORK_INVALID; }

        //
        public HPWork GetWork(int iPriority) { return mWorkStack[iPriority]; }

        //
        public HPWork GetWork_p0() { return mWorkStack[0]; }
        public HPWork GetWork_p1() { return mWorkStack[1]; }

        //
        public HPWork CreateWork(HP_WORK idWork)
        {
            // Builds a new instance on every call. Any id not listed in the switch returns null.
            HPWork work = null;

            switch (idWork)
            {
                case HP_WORK.STAND:
                    work = new HPWorkStand(this);
                    break;
                case HP_WORK.MOVETOPOS:
                    work = new HPWorkMove(this);
                    break;
                case HP_WORK.TRACE:
                    work = new HPWorkTrace(this);
                    break;
                case HP_WORK.CASTSKILL:
                    work = new HPWorkCastSkill(this);
                    break;
                case HP_WORK.DEAD:
                    work = new HPWorkDead(this);
                    break;
                case HP_WORK.FLASHMOVE:
                    work = new HPWorkFlashMove(this);
                    break;
                case HP_WORK.FLASHPATHMOVE:
                    work = new HPWorkFlashPathMove(this);
                    break;
                case HP_WORK.MOVESEEK:
                    work = new HPWorkSeekMove(this);
                    break;
                case HP_WORK.MOVEMAP:
                    work = new HPWorkMapMove(this);
                    break;
                case HP_WORK.TALKING:
                    work = new HPWorkTalking(this);
                    break;
                case HP_WORK.HUNT_TREASURE:
                    work = new HPWorkHuntTreasure(this);
                    break;
                case HP_WORK.REVIVE:
                    work = new HPWorkRevive( this );
                    break;
                case HP_WORK.ATTACKSEEK:
                    work = new HPWorkSeekAttack( this );
                    break;
                case HP_WORK.PARAD:
                    work = new HPWorkParad(this);
                    break;
                case HP_WORK.HIT_EFFECT:
                    work = new HPWorkHitEffect(this);
                    break;
                case  HP_WORK.IMMOBILIZE:
                    work = new HPWorkImmobilize(this);
                    break;
				case HP_WORK.LOCK_TIME:
                    work = new HPWorkLockTime(this);
                    break;
                default:
                    return null;
            }

            return work;
        }

        //
		public HPWork TryTransferTo(HP_WORK work, bool bNoDelay = false)
        {
            // Only the priority-1 slot decides the transfer; slot 0 is not consulted. Example:
            // with a cast skill in slot 1 as the current work, asking for MOVETOPOS builds a new
            // move, which the cast's full mask allows. The move is held back as the delayed work,
            // but it is still returned.
            HPWork curWork = GetWork_p1();

            if (curWork == null)
            {
                HPWork hpWork = CreateWork(work);
                StartWork_p1(hpWork, bNoDelay); 
                return hpWork;
            }

            // The same id returns the running instance unchanged and does not reset it, so
            // parameters set on the result change the live work.
            if (curWork.GetWorkID() == work)
            {
                return curWork;
            }

            if (curWork.CanTransferTo(work))
            {
                HPWork hpWork = CreateWork(work);
                this.StartWork_p1(hpWork, bNoDelay);
                return hpWork;
            }

            // Null means the running work's mask refused the id, or the id has no work class.
            return null;
        }

        //
        public HPWork GetDelayedWork() { return this.mDelayed.work; }
    
        // 
        public HostPlayer GetHostPlayer() { return this.mPlayer; }

        //--------------------------------------------------------------

        //
        protected bool InternallyStartWork(int iPriority, HP_WORK iWork)
        {
            // DEAD replaces whatever is in slot 1 and any held-back work, but leaves slot 0 in
            // place so that it can resume once the dead work is finished.
            if (iWork == HP_WORK.DEAD)
            {
                for (int i = 1; i < 2; ++i)
                {
                    if ( mWorkStack[i] != null)
                    {
                        mWorkStack[i].Cancel();
                        mWorkStack[i] = null;
                    }
                }

                if ( mDelayed.work != null )
                {
                    mDelayed.work = null;
                }

                mWorkStack[1] = mWorks[(int)iWork];
                mCurWork = mWorkStack[1];
                mCurWorkPri = 1;
			}
			else
			{
				//
				HPWork pWorkPre = mWorkStack[iPriority];

				//
				if (mWorkStack[iPriority] != null)
					mWorkStack[iPriority].Cancel();

				// pWorkPre, taken before the replacement, lets the check below avoid cancelling
				// the current work a second time when it is the work just replaced in this slot.
				mWorkStack[iPriority] = mWorks[(int)iWork];

				// A lower priority than the current one only fills its slot and becomes current
				// later through DecCurWorkPriority. With nothing running, mCurWorkPri is -1 and
				// any priority takes over.
				if (iPriority >= mCurWorkPri)
				{
					if (mCurWork != null && mCurWork != pWorkPre && !mCurWork.IsFinished())
						mCurWork.Cancel();

					mCurWork = mWorkStack[iPriority];
					mCurWorkPri = iPriority;
				}
			}

            return true;
        }

        //
        protected void DecCurWorkPriority()
        {
            // Searches downward from the slot below the finished one. With two slots, this means
            // slot 0 after slot 1 finishes, and nothing after slot 0 finishes.
            int iPreCurPri = mCurWorkPri - 1;

            mCurWorkPri = -1;
            mCurWork = null;

            for (int i = iPreCurPri; i >= 0;i-- )
            {
                if (mWorkStack[i] != null)
                {
                    mCurWorkPri = i;
                    mCurWork = mWorkStack[i];

                    // Reset lets the resumed work start again from its initial state.
                    mCurWork.Reset();

                    return;
                }
            }
        }

        //
        protected bool DelayWork(int iPriority, HPWork work)
        {
            // Whether a work is held back depends only on the current work's id, not on the
            // priority of the new work.
            if (mCurWork == null)
                return false;

            bool bDelay = false;
            HP_WORK workID = mCurWork.GetWorkID();

            switch (workID)
            {
                case HP_WORK.CASTSKILL:
                case HP_WORK.FLASHMOVE:
                case HP_WORK.FLASHPATHMOVE:
                case HP_WORK.LOCK_TIME:
                    bDelay = true;
                    break;
            }

            if ( bDelay )
            {
                // Only one work can wait. A later held-back request overwrites an earlier one.
                mDelayed.iPriority = iPriority;
                mDelayed.work = work;

                return true;
            }

            return false;
        }

        //
        protected void StartDelayedWork()
        {
            if (mDelayed.work != null)
            {
                HP_WORK workID = mDelayed.work.GetWorkID();

                // The work is stored in mWorks so InternallyStartWork can find it, and it is
                // cleared before starting. Because this path skips DelayWork, the work cannot be
                // held back a second time.
                mWorks[(int)workID] = mDelayed.work;
                mDelayed.work = null;


                InternallyStartWork(mDelayed.iPriority, workID);
            }
        }
    }

    //===================================================

    class HPWorkCastSkill : HPWork
    {
        /// <summary>
        /// Remaining time of the current skill section, counted down in Update.
        /// </summary>
        protected float     mTime;
        protected List<ulong> mIDTargets = new List<ulong>(16);
        protected DFSkill.Skill mSkill;

        public HPWorkCastSkill(HPWorkManager pWorkMan)
            : base( HP_WORK.CASTSKILL, pWorkMan )
        {
            // With all bits set, a cast can transfer to any work id.
            mTransMask = 0xFFFFFFFF;

            Reset();
        }

        public override void Reset()
        {
            mIDTargets.Clear();
            mTime = 0;
            mSkill = null;
            base.Reset();
        }

		/// <summary>
		/// Empty override: interrupting a cast leaves the player and skill state as they are.
		/// </summary>
		public override void Cancel() 
        {
		}

        /// <summary>
        /// Copies the target ids, so later changes to the caller's list do not affect this work. If
        /// the player has no such skill, mTime keeps its value from Reset, which is 0, and the
        /// first Update finishes the work.
        /// </summary>
        public void SetSkill(List<ulong> idTargets, int idSkill)
        {
            this.mIDTargets.Clear();
            this.mIDTargets.AddRange(idTargets);
            this.mSkill = mPlayer.GetSkill(idSkill);
            if ( this.mSkill != null )
                this.mTime = this.mSkill.CurSectExecuteTime;
        }

        /// <summary>
        /// Needs a skill found by SetSkill.
        /// </summary>
        public int GetSkillID()
        {
            return this.mSkill.ID;
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            mTime -= deltaTime;

            // Example: a 0.8 s section with 0.1 s frames ends after about eight Updates.
            if (this.mSkill == null || mTime <= 0.0f)
            {
                mIsFinished = true;
                return true;
            }
            else
            {
                return true;
            }
        }

    }

    //===================================================

    class HPWorkDead : HPWork
    {
        /// <summary>
        /// With mask 0, TryTransferTo accepts only DEAD from here. StartWork does not consult the
        /// mask.
        /// </summary>
        public HPWorkDead(HPWorkManager workMan)
            : base( HP_WORK.DEAD, workMan ) 
        {
            mTransMask = 0;

            Reset();
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }

        /// <summary>
        /// Never sets the finished flag, so it runs until it is replaced or finished from outside.
        /// </summary>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            return true;
        }
    }

    class HPWorkRevive : HPWork
    {
        protected float mTime;

        public HPWorkRevive(HPWorkManager workMan)
            : base(HP_WORK.REVIVE, workMan)
        {
            mTransMask = 0;

            Reset();
        }

        public override void Reset()
        {
            mTime = 0.0f;
            base.Reset();
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
            // The 10 s countdown starts on the first tick, not when the work is created or reset.
            this.mTime = 10.0f;
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            mTime -= deltaTime;

            // Ends once 10 seconds of deltaTime have accumulated since the first tick.
            if (mTime <= 0.0f)
            {
                this.mIsFinished = true;
                return true;
            }
            else
            {
                return true;
            }
        }
    }

    //===================================================
	// 闪现移动

    class HPWorkFlashMove : HPWork
    {
        private int mIDSkill;

        private Vector3 mDestPos;
        private float mMoveTime;
        private float mActionTime;
        private MOVE_MODE mMode;

        public HPWorkFlashMove(HPWorkManager pWorkMan)
            : base(HP_WORK.FLASHMOVE, pWorkMan)
        {
            // With all bits set, any transfer is allowed.
            mTransMask = 0xFFFFFFFF;
            Reset();
        }

        //
        public void SetMoveParam(int idSkill, Vector3 dest, float time, MOVE_MODE mode)
        {
            // A non-positive time becomes 0.5 s, so the speed division in Tick_Move always has a
            // positive divisor.
            mIDSkill = idSkill;
            mDestPos = dest;
            mMoveTime = time;
            if ( mMoveTime <= 0 )
                mMoveTime = 0.5f;
            mMode = mode;
        }

        protected override void OnFirstTick ()
        {
            base.OnFirstTick();

            // In beat-back mode the player keeps its facing, and mActionTime makes the finish
            // check wait for the same duration.
            if (mMode == MOVE_MODE.MOVE_MODE_BEAT_BACK)
            {
                mPlayer.SetMoveActionSpeed(mPlayer.Speed, 0, 0, 0);
                mActionTime = mMoveTime;
            }
        }
     

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            Tick_Move(deltaTime);

            return true;
        }

        // 移动
        private bool Tick_Move(float deltaTime)
        {
            // Finishes only when both timers have run out, then snaps exactly onto mDestPos to
            // remove any overshoot or shortfall.
            if (mMoveTime <= 0.0f && mActionTime <= 0.0f)
            {
                mIsFinished = true;
                mPlayer.SetPos(mDestPos);
                return true;
            }

            if ( mMoveTime > 0.0001f )
            {
                Vector3 delta = mDestPos - mPlayer.GetPos();
                // Speed is recomputed each tick from the remaining distance and the remaining
                // time, so each tick covers deltaTime/mMoveTime of what is left. Example: 4 units
                // and 0.5 s left with a 0.1 s frame gives speed 8 and a 0.8-unit step. The next
                // tick has 3.2 units over 0.4 s, which is again 8.
                float speed = delta.magnitude / mMoveTime;

                if (speed > 0.0001f)
                {
                    delta = delta.normalized;
                    Vector3 pos = mPlayer.GetPos() + delta * speed * deltaTime;
                    mPlayer.SetPos(pos);
                }

                // Only the horizontal part of the travel direction sets the facing, and a
                // near-zero direction is skipped so the facing does not jump.
                if ( mMode != MOVE_MODE.MOVE_MODE_BEAT_BACK )
                {
                    delta.y = 0.0f;
                    if ( delta.sqrMagnitude > 0.0001f )
                        mPlayer.SetDirection(delta);
                }
            }

            mMoveTime -= deltaTime;
            mActionTime -= deltaTime;

            return true;
        }

        /// <summary>
        /// An interrupted flash move still lands on its destination.
        /// </summary>
        public override void Cancel()
        {
            mPlayer.SetPos(mDestPos);
            mPlayer.StopMoveAction();
        }
    }

    //===================================================
//路点闪现
    class HPWorkFlashPathMove : HPWork
    {
        private int mIDSkill;
        private Vector3 mDestPos;
        private float mSpeed;
        protected ulong mTargetId;

        private Vector3 _currNode;
        protected List<Vector3> mPathNodes;

        public HPWorkFlashPathMove(HPWorkManager pWorkMan)
            : base(HP_WORK.FLASHPATHMOVE, pWorkMan)
        {
            // With mask 0, TryTransferTo accepts only DEAD from here.
            mTransMask = 0;
            Reset();
        }

        public override void Reset()
        {
            base.Reset();

            if (mPathNodes != null)
                mPathNodes.Clear();
        }

        /// <summary>
        /// If the player lacks the skill, only the destination and target are stored and no path is
        /// built.
        /// </summary>
        public void SetMoveParam(int idSkill, int sectionIdx, ulong targetId, Vector3 dest, float execTime, MOVE_MODE mode)
        {  
            mIDSkill = idSkill;
            mDestPos = dest;

            mTargetId = targetId;
            var skill = mPlayer.GetSkill(idSkill);
            if ( skill == null )
                return;

            if ( mPathNodes == null )
                mPathNodes = new List<Vector3>();

            // Each point returned by the path finder is snapped to the ground with
            // Util.GetGroundPos and then appended. A null result adds nothing.
            System.Action<List<Vector3>> callBack = delegate(List<Vector3> res)
            {
                for (int i = 0; i < (res != null ? res.Count : 0); i++)
            	{
                    mPathNodes.Add(Util.GetGroundPos(res[i]));
            	}
            };

            // If FindWay fails, the work keeps whatever nodes it had and no speed is set.
            if (!NavmeshPathFinder.Instance.FindWay(mPlayer.GetPos(), dest, callBack))
                return;

            // Nodes are read right after FindWay returns, so only the nodes the callback has added
            // by then count. Speed is the length of the polyline from the player through every
            // node, divided by execTime; for example, 6 units over 0.3 s gives 20 units per
            // second. The first node becomes the current target.
            if (mPathNodes != null && mPathNodes.Count > 0)
            {
                float length = MathUtil.CalPolygonLength(mPathNodes, mPlayer.GetPos());
                mSpeed = length / execTime;
                _currNode = this.mPathNodes[0];
                this.mPathNodes.RemoveAt(0);
            }
            else
            {
                // With no nodes, the work finishes at once and snaps to the destination.
                _currNode = this.mPlayer.GetPos();
                Finish();
            }
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();

            mPlayer.TurnFaceTo(mTargetId);
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            Update_PathMove(deltaTime);

            return true;
        }

        private void Update_PathMove(float deltaTime)
        {
            //路点为空
            if (mPathNodes == null)
                return;

            #region 新路点寻路
            Vector3 playerPosition = mPlayer.GetPos();
            Vector3 delta = _currNode - playerPosition;
            delta.y = 0.0f;
            // Distance to the node is measured horizontally only, so height differences are
            // ignored.
            float magSqr = (delta).sqrMagnitude;
            delta = delta.normalized;

            // A node counts as reached once it lies within one tick's step, and the next node
            // becomes the target. After the last node, Finish snaps to mDestPos rather than to
            // that node.
            float acc = mSpeed * deltaTime;
            //当前路点走完了
            if (magSqr <= acc * acc)
            {
                //路点个数大于零
                if (mPathNodes != null && mPathNodes.Count > 0)
                {
                    mPlayer.Motor.DoSimpleMoveDelta(deltaTime, delta, true);
                    _currNode = mPathNodes[0];
                    mPathNodes.RemoveAt(0);
                }
                else
                {
                    Finish();
                }
            }
            else
            {
                mPlayer.Motor.DoSimpleMove(deltaTime, delta, mSpeed, true, true);
            }
            #endregion
        }


        /// <summary>
        /// Sets the position to mDestPos, which may differ from the last path node.
        /// </summary>
        public override void Finish()
        {
            mIsFinished = true;
            mPlayer.SetPos(mDestPos);
        }

        public override void Cancel()
        {
            mPlayer.SetPos(mDestPos);
        }
    }

    //
	class HPWorkHitEffect : HPWork
	{
        private float mSpeed;
        private float mTime;
        private float mFallDownGetUpTime;
        private Vector3 mDest;
        private bool mIsHitFly;
        private bool mReachDest;

		public HPWorkHitEffect(HPWorkManager workMan)
            : base( HP_WORK.HIT_EFFECT, workMan )
		{
            mTransMask = 0;
            mReachDest = false;
			Reset();
		}

        /// <summary>
        /// Keeps the longer of the pending and new durations, then takes the fall-down and get-up
        /// animation times out of it, so only the remainder is spent travelling. Example: a 1.5 s
        /// time with animations of 0.5 s and 0.4 s leaves 0.6 s, so a 3-unit push moves at 5 units
        /// per second. With no time left, speed 1000 makes the move almost instant.
        /// </summary>
        public void SetMoveParam( Vector3 dest, float time, bool isHitFly )
        {
            mIsHitFly = isHitFly;
            mReachDest = false;

            mDest = dest;
            mTime = Mathf.Max(mTime, time);

            // Without an active character, both animation times count as 0.
            float hitAniTime = mPlayer.ActiveCharacter != null ? mPlayer.ActiveCharacter.GetActionTime("hit_down01_c") : 0;
            float getupAniTime = mPlayer.ActiveCharacter != null ? mPlayer.ActiveCharacter.GetActionTime("hit_getup01") : 0;
            mFallDownGetUpTime = hitAniTime + getupAniTime;
            mTime -= mFallDownGetUpTime;
            mTime = Mathf.Max(mTime, 0);

            Vector3 deltaMove = dest - mPlayer.GetPos();
            float dist = deltaMove.magnitude;
            if (mTime > 0.0f)
                mSpeed = dist / mTime;
            else
                mSpeed = 1000.0f;
        }

        /// <summary>
        /// HitFly starts on the first tick. EndHitFly runs on arrival, in Finish and in Cancel.
        /// </summary>
        protected override void OnFirstTick()
        {
            base.OnFirstTick();

            mPlayer.HitFly();
        }

        /// <summary>
        /// Works in two phases: it travels to mDest, then waits out the fall-down and get-up time
        /// before finishing.
        /// </summary>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (!mReachDest)
            {
                UpdateMove(deltaTime);
            }
            else
            {
                UpdateFallDownGetUp(deltaTime);
            }

            return true;
        }

        private void UpdateFallDownGetUp(float deltaTime)
        {
            if (!mReachDest)
                return;

            mFallDownGetUpTime -= deltaTime;
            if (mFallDownGetUpTime <= 0)
            {
                this.Finish();
            }
        }

        void UpdateMove(float deltaTime)
        {
            if (mReachDest)
                return;

            Vector3 curPos = mPlayer.GetPos();
            Vector3 delta = mDest - curPos;
            float magSqr = (delta).sqrMagnitude;
            delta = delta.normalized;

            float acc = mSpeed * deltaTime;

            // Arrival is declared when the remaining distance fits in one step or the speed is not
            // positive, and the position is then snapped to mDest.
            if ( mSpeed <= 0.0f || magSqr <= acc*acc )
            {
                mPlayer.SetPos(mDest);
                mReachDest = true;

                //攻击动作打断
                this.mPlayer.EndHitFly();

                return;
            }

            if (mPlayer.Motor)
            {
                // Without a motor, no movement happens on this tick.
                mPlayer.Motor.DoSimpleMove(deltaTime, delta, mSpeed, false, false);
            }
        }


        public override void Finish()
        {
            mIsFinished = true;
            this.mPlayer.EndHitFly();
            base.Finish();
        }

        public override void Cancel()
        {
            this.mPlayer.EndHitFly();
            base.Cancel();
		}
	}

    class HPWorkHuntTreasure : HPWork
    {
        protected float mTime;
        protected ulong mIDTarget;
        public ulong IDTarget { get { return this.mIDTarget; } }

        public HPWorkHuntTreasure(HPWorkManager pWorkMan)
                : base(HP_WORK.HUNT_TREASURE, pWorkMan)
        {
            mTransMask = 0;

            Reset();
        }

        public override void Reset()
        {
            this.mIDTarget = 0;
            // The default gather time of 5 s is used when the target is not a treasure hunt box.
            mTime = 5;
            base.Reset();
        }

        /// <summary>
        /// Remaining gather time.
        /// </summary>
        public float mLastTime { get { return mTime; } }

        public void SetTarget(ulong idMine)
        {
            this.mIDTarget = idMine;
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
            // The dynamic object is looked up on the first tick. If it is a DyObjTreasureHuntBox,
            // the player faces it and its Gather_Time replaces the default.
            DyObjTreasureHuntBox treasureHuntBox = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(this.mIDTarget) as DyObjTreasureHuntBox;
            if (treasureHuntBox != null)
            {
                mPlayer.TurnFaceTo(this.mIDTarget);
                mTime = treasureHuntBox.Gather_Time;
            }
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            mTime -= deltaTime;

            // When the time runs out, the work is marked finished and the gain command is sent
            // through C2S.
            if (mTime <= 0)
            {
                mIsFinished = true;
                C2S.CmdTreasboxGain();
                return true;
            }
            else
            {
                return true;
            }
        }
    }

    public class HPWorkImmobilize : HPWork
	{
		private float mTime;
		
		public HPWorkImmobilize(HPWorkManager pWorkMan) : base( HP_WORK.IMMOBILIZE, pWorkMan )
		{
			mTransMask = 0;
			Reset();
		}
		
		/// <summary>
		/// Replaces the time rather than extending it. A fresh instance that never gets this call
		/// finishes on its first Update.
		/// </summary>
		public void SetParam(float fTime)
		{
			mTime = fTime;
		}
		
		public override bool Update (float deltaTime)
		{
			base.Update(deltaTime);
			
			mTime -= deltaTime;
			if(mTime <= 0)
			{
				mIsFinished = true;
			}
			
			return true;
		}
	}

    class HPWorkLockTime : HPWork
    {
        private float mTime;
        private LOCK_REASON mReason;
        private ulong mParam;

        public LOCK_REASON Reason { get { return this.mReason; } }
        public ulong Param { get { return this.mParam; } }

        public HPWorkLockTime(HPWorkManager pWorkMan) : base(HP_WORK.LOCK_TIME, pWorkMan)
        {
            mTransMask = 0;
            Reset();
        }

        public override void Reset()
        {
            this.mTime = 0.0f;
            this.mReason = LOCK_REASON.NONE;
            base.Reset();
        }

        /// <summary>
        /// Only a longer lock replaces the current one, and its reason and param come with it.
        /// Example: with 2 s remaining, SetLock with 1.5 s is ignored and SetLock with 3 s takes
        /// over.
        /// </summary>
        public void SetLock(LOCK_REASON reason, float time, ulong param)
        {
            if (this.mTime < time ) 
            {
                this.mReason = reason;
                this.mTime = time;
                this.mParam = param;
            }
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            mTime -= deltaTime;

            if (mTime <= 0)
            {
                mIsFinished = true;
            }
            return true;
        }
    }

    public class HPWorkMapMove : HPWork
    {
        /// <summary>
        /// mSeekOk marks a usable route, and mTransmitIds lists the transmit box ids still to walk
        /// to, in order. mCurMoveWork is the seek move for the current leg; this work drives it
        /// directly rather than through the manager's stack.
        /// </summary>
        protected bool mSeekOk;
        protected HPWorkSeekMove mCurMoveWork;
        protected List<int> mTransmitIds = new List<int>();
        /// <summary>
        /// mNewScene is set on scene entry so that Update starts the next leg. mLastMove marks the
        /// leg that goes to the final position.
        /// </summary>
        protected bool mNewScene;
        protected bool mLastMove;
        protected int mDesMapId = -1;
        protected Vector3 mDesPos = Vector3.zero;
        protected bool mRandomDes;
        protected float mRandRadius;
        /// <summary>
        /// Transmit boxes grouped by the map they stand in; FindMaps rebuilds this on each call.
        /// </summary>
        private Dictionary<int, List<transmit_box>> mapTransmits = new Dictionary<int, List<transmit_box>>();

        public HPWorkMapMove(HPWorkManager pWorkMan)
            : base(HP_WORK.MOVEMAP, pWorkMan)
        {
            mTransMask = 0xFFFFFFFF;
            Reset();
        }

        public override void Reset()
        {
            base.Reset();
            mDesMapId = -1;
            mDesPos = Vector3.zero;
            mSeekOk = false;
            mTransmitIds.Clear();

            mCurMoveWork = null;
            mNewScene = false;
            mLastMove = false;
            mRandomDes = false;
        }

        /// <summary>
        /// Replans from the map just entered toward the same destination map and flags the next leg
        /// to start.
        /// </summary>
        public void OnEnterScene()
        {
            mNewScene = true;
            mSeekOk = false;
            mTransmitIds.Clear();
            FindMaps();
        }

        /// <summary>
        /// Cancels the leg in progress but keeps the reference. The new-scene flag set by
        /// OnEnterScene makes Update replace it.
        /// </summary>
        public void OnLeaveScene()
        {
            if (mCurMoveWork != null)
                mCurMoveWork.Cancel();
        }

        /// <summary>
        /// Reset comes first so that an earlier route and move are discarded before the new
        /// destination is planned.
        /// </summary>
        public void SetMapMove(int desMapId, Vector3 pos, bool bRand = false, float radius = 0.8f, Action act = null)
        {
            Reset();

            mDesMapId = desMapId;
            mDesPos = pos;
            mFinishAction = act;
            mRandomDes = bRand;
            mRandRadius = radius;
            FindMaps();
        }

        /// <summary>
        /// When the player is already on the destination map, mTransmitIds stays empty and mSeekOk
        /// becomes true, so Update walks straight to the final position.
        /// </summary>
        protected void FindMaps()
        {
            int curMapId = Bean<DFSceneManager>.Instance.CurrentSceneId;

            if (curMapId == mDesMapId)
            {
                mSeekOk = true;
                return;
            }

            var transMaps = DataContainer.Instance.get_transmit_box();

            if (transMaps != null)
            {
                // 按所在地图分组传送点
                mapTransmits.Clear();
                foreach (var pair in transMaps)
                {
                    transmit_box box = pair.Value;
                    if (mapTransmits.ContainsKey(box.transmite_now_mapid))
                    {
                        mapTransmits[box.transmite_now_mapid].Add(box);
                    }
                    else
                    {
                        List<transmit_box> boxes = new List<transmit_box>();
                        boxes.Add(box);
                        mapTransmits.Add(box.transmite_now_mapid, boxes);
                    }
                }

                // A current map with no transmit boxes has no route.
                if (mapTransmits.ContainsKey(curMapId))
                {
                    List<transmit_box> curBoxes = mapTransmits[curMapId];
                    transmit_box found = curBoxes.Find(delegate(transmit_box box)
                    {
                        return box.transmite_target_mapid == mDesMapId;
                    });

                    // A box on the current map that goes straight to the destination map is a
                    // one-step route.
                    if (found != null)
                    {
                        mTransmitIds.Add(found.id);
                        mSeekOk = true;
                        return;
                    }

                    // 广度优先搜索传送路线
                    List<int> visitedMaps = new List<int>();
                    List<int> pendingMaps = new List<int>();
                    pendingMaps.Add(curMapId);
                    visitedMaps.Add(curMapId);
                    Dictionary<int, int> prevTransmit = new Dictionary<int, int>();

                    // Breadth-first search over maps. For each box leaving mapId, the boxes on its
                    // target map are searched for one leading to the destination, and each of
                    // those boxes records the box that reached its map, keeping the first arrival.
                    // Only maps that have boxes are queued, so the lookup at the top of the loop
                    // always finds its key. If the search fails, mSeekOk keeps its earlier value.
                    while (found == null && pendingMaps.Count > 0)
                    {
                        int mapId = pendingMaps[0];
                        pendingMaps.RemoveAt(0);
                        curBoxes = mapTransmits[mapId];

                        for (int i = 0; i < curBoxes.Count; ++i)
                        {
                            transmit_box trans = curBoxes[i];
                            if (!mapTransmits.ContainsKey(trans.transmite_target_mapid))
                                continue;

                            List<transmit_box> nextBoxes = mapTransmits[trans.transmite_target_mapid];
                            found = nextBoxes.Find(delegate(transmit_box box)
                            {
                                return box.transmite_target_mapid == mDesMapId;
                            });

                            for (int k = 0; k < nextBoxes.Count; ++k)
                            {
                                if (!prevTransmit.ContainsKey(nextBoxes[k].id))
                                    prevTransmit.Add(nextBoxes[k].id, trans.id);
                            }

                            if (found != null)
                                break;

                            if (!visitedMaps.Contains(trans.transmite_target_mapid))
                            {
                                pendingMaps.Add(trans.transmite_target_mapid);
                                visitedMaps.Add(trans.transmite_target_mapid);
                            }
                        }
                    }

                    // Walks back through prevTransmit from the final box to a box on the current
                    // map, inserting each box at the front. Example: box 1 goes from A to B and
                    // box 2 from B to C; searching from A for C finds box 2 with prevTransmit[2] =
                    // 1, giving the route [1, 2].
                    if (found != null)
                    {
                        while (found.transmite_now_mapid != curMapId)
                        {
                            mTransmitIds.Insert(0, found.id);
                            int prevId = prevTransmit[found.id];
                            found = DataContainer.Instance.gettransmit_boxById(prevId);
                        }

                        mTransmitIds.Insert(0, found.id);
                        mSeekOk = true;
                        return;
                    }
                }
                else
                {
                    // Only reached when the transmit table exists but the current map has none of
                    // its boxes.
                    mSeekOk = false;
                }
            }
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (mSeekOk)
            {
                // A new leg begins when no leg exists or a new scene was entered. Each transit leg
                // seeks to the next box's position on the current map. Once the list is empty, the
                // last leg seeks to mDesPos and passes on the random-destination flag and radius.
                if (mCurMoveWork == null || mNewScene)
                {
                    mNewScene = false;

                    if (mTransmitIds.Count > 0)
                    {
                        int transId = mTransmitIds[0];
                        mTransmitIds.RemoveAt(0);
                        transmit_box trans = DataContainer.Instance.gettransmit_boxById(transId);

                        mCurMoveWork = (HPWorkSeekMove)mWorkMan.CreateWork(HP_WORK.MOVESEEK);
                        mCurMoveWork.SetDestination(new Vector3(trans.transmite_now_mapid_x, trans.transmite_now_mapid_y, trans.transmite_now_mapid_z), false, 0.8f);

						// 显示助手界面的话结束助手
						Singleton<Game>.Instance.StopHelper();
                    }
                    else
                    {
                        //二级地图处理
                        mCurMoveWork = (HPWorkSeekMove)mWorkMan.CreateWork(HP_WORK.MOVESEEK);
                        mCurMoveWork.SetDestination(mDesPos, mRandomDes, mRandRadius);

                        mLastMove = true;

						// 显示助手界面的话结束助手
						Singleton<Game>.Instance.StopHelper();
                    }
                }
                else if (mCurMoveWork != null)
                {
                    // The inner seek move is ticked here directly, not by the manager.
                    if (!mCurMoveWork.IsFinished())
                    {
                        mCurMoveWork.Update(deltaTime);
                    }
                    else
                    {
                        // A finished final leg snaps to mDesPos and finishes. A finished transit
                        // leg only stops and waits until OnEnterScene sets mNewScene after the map
                        // changes.
                        if (mLastMove)
                        {
                            mPlayer.SetPos(mDesPos);
                            Finish();
                        }
                        else
                        {
                            mPlayer.StopMoveAction();
                        }
                    }
                }

            }
            else
            {
                // Without a route, the player is stopped on every tick.
                mPlayer.StopMoveAction();
            }

            return true;
        }

        /// <summary>
        /// Refreshes the move stamp, stops movement and clears the route before the base Finish
        /// runs.
        /// </summary>
        public override void Finish()
        {
            mIsFinished = true;

            mPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            mPlayer.StopMoveAction();
            mSeekOk = false;
            mTransmitIds.Clear();
            mCurMoveWork = null;
            base.Finish();
        }

        /// <summary>
        /// Unlike Finish, this also cancels the inner leg and calls OnStopSeekMove.
        /// </summary>
        public override void Cancel()
        {
            
            base.Cancel();
            if (mCurMoveWork != null)
                mCurMoveWork.Cancel();
            mPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            mPlayer.StopMoveAction();
            mPlayer.OnStopSeekMove();
            mTransmitIds.Clear();
            mCurMoveWork = null;
            mSeekOk = false;
        }
    }
    //===================================================
}
