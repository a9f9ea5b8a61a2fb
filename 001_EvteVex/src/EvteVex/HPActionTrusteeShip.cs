/*
 * Runs a timed automatic behaviour for the host player from a trusteeship config.
 * HPActionTrusteeShip.SetParam reads the config and builds a sub-action: TrusteeShipMove for type
 * 1, which walks a predefined map path, or TrusteeShipArbitraryMove for type 2, which wanders
 * between random nearby navmesh points. On its first update the action puts the host on the
 * config's mount or transformation. Each Update runs the sub-action once and counts the config
 * time down. StopTrusteeShip undoes the appearance change and restores the player's own mount or
 * transformation, and every ending clears the agent's mTrusteeShipSign flag, which drives
 * IsInterrupt.
 */
using behaviac;
using UnityEngine;
using System;
using System.Collections.Generic;
using GNET;

namespace EvteVex
{
    /// <summary>
    /// Sub-action contract: SetConfig is called once before use, DoAction runs each update and
    /// returns BT_RUNNING to continue, and Cancel runs on any ending. The base versions succeed at
    /// once and do nothing.
    /// </summary>
    class TrusteeShipActionBase
    {
        public virtual EBTStatus DoAction()
        {
            return EBTStatus.BT_SUCCESS;
        }

        public virtual void SetConfig(TrustShipConfig cfg)
        {
        }

        public virtual void Cancel()
        {
        }
    }

    class TrusteeShipMove : TrusteeShipActionBase
    {
        private List<Vector3> mPathNodes = new List<Vector3>();
        private Vector3 _currNode;
        private bool mHasSendStopMsg = false;

        /// <summary>
        /// Copies the custom path named by cfg.pathId, using its path nodes, or its control nodes
        /// when there are no path nodes; the first point becomes the current target. With no points
        /// the target is the host's own position, so the first DoAction arrives at once.
        /// </summary>
        public override void SetConfig(TrustShipConfig cfg)
        {
            this.mHasSendStopMsg = false;
            if (null != cfg)
            {
                MapDataCustomPathConfig customPath = MapDataMan.Instance.GetCustomPathById(cfg.pathId);
                if (null != customPath)
                {
                    if (null != customPath.mPathNodes && customPath.mPathNodes.Count > 0)
                    {
                        for (int i = 0; i < customPath.mPathNodes.Count; ++i)
                        {
                            mPathNodes.Add(customPath.mPathNodes[i].mPos);
                        }
                    }
                    else if (null != customPath.mControlNodes && customPath.mControlNodes.Count > 0)
                    {
                        for (int j = 0; j < customPath.mControlNodes.Count; ++j)
                        {
                            mPathNodes.Add(customPath.mControlNodes[j].mPos);
                        }
                    }
                }
                if (this.mPathNodes.Count > 0)
                {
                    _currNode = mPathNodes[0];
                    this.mPathNodes.RemoveAt(0);
                }
                else
                {
                    _currNode = Game.Instance.GetHostPlayer().GetPos();
                }
            }
            else
            {
                mPathNodes.Clear();
            }
        }

        public override EBTStatus DoAction()
        {
            // Once the stop command has been sent, the sub-action stays in BT_RUNNING and the
            // outer time limit or the flag ends it.
            if (this.mHasSendStopMsg)
            {
                return EBTStatus.BT_RUNNING;
            }
            HostPlayer hp = Game.Instance.GetHostPlayer();
            if (null != hp)
            {
                float fMoveSpeed = hp.Speed;
                Vector3 curPos = hp.GetPos();
                Vector3 direction = _currNode - curPos;
                // Height is followed only while flying; on the ground only the horizontal offset
                // steers.
                if (!hp.IsFlying)
                {
                    direction.y = 0;
                }
                float MoveDistance = direction.magnitude;
                Vector3 normDir = direction.normalized;

                Vector3 controlledActorDir = hp.RootTran.worldToLocalMatrix * normDir;
                controlledActorDir = controlledActorDir.normalized;
                hp.SetMoveActionSpeed(hp.Speed, controlledActorDir.x, controlledActorDir.z, controlledActorDir.y);
                float deltaTime = Mathf.Min(TimeMan.DeltaTime, 1);

                if (MoveDistance <= fMoveSpeed * deltaTime)
                {
                    if (mPathNodes.Count > 0)
                    {
                        hp.Motor.DoMove(deltaTime, direction, MoveDistance, !hp.IsLockingTarget, hp.LockTargetObject, hp.IsFlying);
                        hp.HostMoveCtrl.UpdateMoveStamp(false);

                        _currNode = mPathNodes[0];
                        mPathNodes.RemoveAt(0);
                    }
                    else
                    {
                        // At the final node movement stops and C2S.CmdSelfStopEntrust is sent;
                        // mHasSendStopMsg keeps later updates from sending it again.
                        hp.StopMoveAction();
                        hp.HostMoveCtrl.UpdateMoveStamp(true);
                        C2S.CmdSelfStopEntrust();
                        this.mHasSendStopMsg = true;
                        return EBTStatus.BT_RUNNING;
                    }
                }
                else
                {
                    hp.Motor.DoMove(deltaTime, normDir, fMoveSpeed, !hp.IsLockingTarget, hp.LockTargetObject, hp.IsFlying);
                    hp.HostMoveCtrl.UpdateMoveStamp(false);
                }

                return EBTStatus.BT_RUNNING;
            }

            // With no host player the sub-action ends with success.
            return EBTStatus.BT_SUCCESS;
        }

        public override void Cancel()
        {
            base.Cancel();
            HostPlayer hp = Game.Instance.GetHostPlayer();
            if (null != hp)
            {
                hp.StopMoveAction();
                hp.HostMoveCtrl.UpdateMoveStamp(true);
            }
        }
    }

    /// <summary>
    /// Wanders around the host: each target is a random point up to 5 units away on x and z,
    /// snapped to the nearest navmesh point. A new target is drawn on arrival and whenever the
    /// timer fires.
    /// </summary>
    class TrusteeShipArbitraryMove : TrusteeShipActionBase
    {
        private Vector3 mDesPos;
        private ulong mTimerId;

        public override void SetConfig(TrustShipConfig cfg)
        {
            mDesPos = GetArbitraryPos(5.0f);
            if (this.mTimerId > 0)
            {
                TimeMan.RemoveTimer(this.mTimerId);
            }
            // Any earlier timer is removed before a new one is started with 3000 and
            // ResetPosition, so only the newest id is kept.
            this.mTimerId = TimeMan.StartTimer(3000, ResetPosition);
        }

        private void ResetPosition(ulong id)
        {
            this.mDesPos = GetArbitraryPos(5.0f);
        }


        /// <summary>
        /// dx and dz are each drawn from -radius to radius, a square around the host; with no host
        /// or no nearby navmesh point the origin is returned.
        /// </summary>
        private Vector3 GetArbitraryPos(float radius)
        {
            HostPlayer hp = Game.Instance.GetHostPlayer();
            if (null != hp)
            {
                Vector3 resultPos = Vector3.zero;
                Vector3 curPos = hp.GetPos();
                float dx = UnityEngine.Random.Range(-radius, radius);
                float dz = UnityEngine.Random.Range(-radius, radius);
                if (NavmeshPathFinder.Instance.GetNearestNavmeshPoint(curPos + new Vector3(dx, 0, dz), ref resultPos))
                {
                    return resultPos;
                }
            }
            return Vector3.zero;
        }

        public override EBTStatus DoAction()
        {
            HostPlayer hp = Game.Instance.GetHostPlayer();
            if (null != hp)
            {
                float fMoveSpeed = hp.Speed;
                Vector3 curPos = hp.GetPos();
                Vector3 direction = this.mDesPos - curPos;
                direction.y = 0;
                Vector3 normDir = direction.normalized;

                Vector3 controlledActorDir = hp.RootTran.worldToLocalMatrix * normDir;
                controlledActorDir = controlledActorDir.normalized;
                hp.SetMoveActionSpeed(hp.Speed, controlledActorDir.x, controlledActorDir.z, controlledActorDir.y);
                float deltaTime = Mathf.Min(TimeMan.DeltaTime, 1);
                float delta = fMoveSpeed * deltaTime;
                // With speed 4 and delta 0.05 the step is 0.2, so the host snaps onto the target
                // once within 0.2 units horizontally and a new target is drawn. While a host
                // exists this sub-action never finishes by itself.
                if (direction.sqrMagnitude <= delta * delta)
                {
                    hp.SetPos(this.mDesPos);
                    hp.HostMoveCtrl.UpdateMoveStamp(false);
                    mDesPos = GetArbitraryPos(5.0f);
                    return EBTStatus.BT_RUNNING;
                }
                else
                {
                    hp.Motor.DoMove(deltaTime, direction, fMoveSpeed, !hp.IsLockingTarget, hp.LockTargetObject, hp.IsFlying);
                    hp.HostMoveCtrl.UpdateMoveStamp(false);
                }

                return EBTStatus.BT_RUNNING;
            }

            return EBTStatus.BT_SUCCESS;
        }

        public override void Cancel()
        {
            base.Cancel();
            HostPlayer hp = Game.Instance.GetHostPlayer();
            if (null != hp)
            {
                hp.StopMoveAction();
                hp.HostMoveCtrl.UpdateMoveStamp(true);
            }
            // The timer id is zeroed after removal, so a later SetConfig does not remove it again.
            if (this.mTimerId > 0)
            {
                TimeMan.RemoveTimer(this.mTimerId);
                this.mTimerId = 0;
            }
        }
    }

	public class HPActionTrusteeShip : HPActionBase
	{
		/// <summary>
		/// Seconds left before the trusteeship ends; the value comes from the config and drops by
		/// Time.deltaTime each update.
		/// </summary>
		private float mTime;
        private int mTrusteeShipID;
        private TrustShipConfig mConfig;
		/// <summary>
		/// True between OnFirstUpdate and StopTrusteeShip, so StopTrusteeShip applies its
		/// appearance changes only once per start.
		/// </summary>
		private bool mRunning = false;
        private TrusteeShipActionBase mTrusteeShipAction;

		public HPActionTrusteeShip(Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)this.mAgent).mTrusteeShipSign;
		}

		public override void Reset()
		{
            base.Reset();
            this.mTrusteeShipAction = null;
            this.mTrusteeShipID = 0;
            this.mRunning = false;
		}

		public void SetParam(int id)
		{
		    this.mTrusteeShipID = id;

            mConfig = DataContainer.Instance.getTrustshipConfigById(id);
            if (null != mConfig)
            {
                this.mTime = mConfig.time;
                // Types other than 1 and 2 build no sub-action; when none is set, Update only runs
                // the countdown.
                switch (mConfig.trustShipType)
                {
                    case 1:
                        mTrusteeShipAction = new TrusteeShipMove();
                        break;
                    case 2:
                        mTrusteeShipAction = new TrusteeShipArbitraryMove();
                        break;
                }
                if (null != mTrusteeShipAction)
                {
                    mTrusteeShipAction.SetConfig(mConfig);
                }
            }
        }

		public override void Cancel()
		{
			base.Cancel();
			((HPlayerBehaviorAgentNew)this.mAgent).mTrusteeShipSign = false;
            if (mTrusteeShipAction != null)
            {
                mTrusteeShipAction.Cancel();
            }
		    StopTrusteeShip();
		}

		/// <summary>
		/// Undoes the config's mount if it has one, otherwise its transformation. It then rides the
		/// player's own MountId again, or applies TransId again when there is no mount.
		/// </summary>
		public void StopTrusteeShip()
		{
			if (!mRunning)
				return;
			if (null != mConfig)
			{
				if (mConfig.mountId != 0)
				{
					mHostPlayer.UnRide(EApperanceChangeReason.EACR_TRUSTEESHIP);
				}
				else if (mConfig.transId != 0)
				{
					mHostPlayer.TransformBack(EApperanceChangeReason.EACR_TRUSTEESHIP);
				}
			}
			if (mHostPlayer.MountId > 0)
			{
				mHostPlayer.Ride(mHostPlayer.MountId, EApperanceChangeReason.EACR_RIDE, false);
			}
			else if (mHostPlayer.TransId > 0)
			{
				mHostPlayer.TransformCharacter(mHostPlayer.TransId, false, EApperanceChangeReason.EACR_TRANSFORM);
			}
			mRunning = false;
		}

		/// <summary>
		/// The mount takes precedence over the transformation when the config names both.
		/// </summary>
		protected override void OnFirstUpdate()
		{
            base.OnFirstUpdate();
            if (null != mConfig)
            {
                if (mConfig.mountId != 0)
                {
                    mHostPlayer.Ride(mConfig.mountId, EApperanceChangeReason.EACR_TRUSTEESHIP, true);
                }
                else if (mConfig.transId != 0)
                {
                    mHostPlayer.TransformCharacter(mConfig.transId, false, EApperanceChangeReason.EACR_TRUSTEESHIP);
                }
            }
            mRunning = true;
        }

		public override EBTStatus Update()
		{
			base.Update();
            if (this.mTrusteeShipAction != null)
            {
                // Any non-running result from the sub-action ends the whole trusteeship with that
                // same result, after the flag, the appearance and the sub-action are cleaned up.
                EBTStatus result = this.mTrusteeShipAction.DoAction();
                if (result != EBTStatus.BT_RUNNING)
                {
                    ((HPlayerBehaviorAgentNew)this.mAgent).mTrusteeShipSign = false;
                    StopTrusteeShip();
                    if (mTrusteeShipAction != null)
                    {
                        mTrusteeShipAction.Cancel();
                    }
                    this.mTrusteeShipAction = null;
                    return result;
                }
            }
			// The countdown uses Time.deltaTime without a cap; a time of 10 ends after about 600
			// updates at 60 frames per second.
			this.mTime -= Time.deltaTime;
			if (this.mTime <= 0.0f)
			{
				((HPlayerBehaviorAgentNew)this.mAgent).mTrusteeShipSign = false;
			    StopTrusteeShip();
                if (mTrusteeShipAction != null)
                {
                    mTrusteeShipAction.Cancel();
                }
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_RUNNING;
		}
	}
}
