/*
 * Drives the host player toward a target entity, chosen by id, until a subclass's CanTouch reports
 * contact. SetTarget records the target position and whether both sides are on the ground. It then
 * picks navmesh movement along a computed path, or straight movement toward the target. Each
 * Update first asks CanTouch, then switches mode if the ground state changed since the last
 * update, recomputing the path when going back to navmesh. Finally it advances one step in the
 * current mode. Reaching the end in either mode calls OnFinish, and one more CanTouch call settles
 * success or failure.
 */
using behaviac;
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
	public class HPActionTrace : HPActionBase
	{
		/// <summary>
		/// Result of CanTouch: ETR_UNDEFINED means keep moving, and the other two values end the
		/// action.
		/// </summary>
		protected enum ETouchResult
		{
			ETR_SUCCESS,
			ETR_FAILED,
			ETR_UNDEFINED
		}

        protected enum ETraceMoveType : uint
		{
			ETMT_NAVMESH	= 0,
			ETMT_STRAIGHT
		}

		/// <summary>
		/// Navmesh nodes still to visit after _currNode, taken from the front.
		/// </summary>
		private List<Vector3> mPathList = new List<Vector3>();
		protected ulong mIDTarget;

		protected Vector3 mTargetPos;
		private Vector3 mCurDir;
		private Vector3 _currNode;
		/// <summary>
		/// mLastTwoOnGround holds the ground state from the last mode choice; Update compares it
		/// with mCurrentTwoOnGround, which CanTouch overrides refresh, to detect a change.
		/// </summary>
		protected bool mLastTwoOnGround = true;
		protected bool mCurrentTwoOnGround = true;
		protected bool mTargetIsFlying;
		protected ETraceMoveType mTraceMove;

		public HPActionTrace(Agent pAgent) : base(pAgent)
		{
		}

        public override void Reset()
        {
            base.Reset();
            this.mTargetIsFlying = false;
            this.mLastTwoOnGround = true;
            mCurrentTwoOnGround = true;
            mTraceMove = ETraceMoveType.ETMT_NAVMESH;
        }

        public void SetTarget(ulong id)
		{
			mIDTarget = id;
			// An id of no known kind, or a target that cannot be found, leaves the destination at
			// the world origin; a missing player also leaves mCurrentTwoOnGround unchanged.
			Vector3 desPos = Vector3.zero;
			if (Global.ISNPCID(mIDTarget))
			{
				NPC npc = Game.Instance.NPCMan.GetNPC(mIDTarget);
				if (null != npc)
				{
					desPos = npc.ServerPos;
				}
                mCurrentTwoOnGround = !mHostPlayer.IsFlying;
			}
			else if (Global.ISPLAYERID(mIDTarget))
			{
				ElsePlayer player = Game.Instance.PlayerMan.GetElsePlayer(mIDTarget);
				if (null != player)
				{
					desPos = player.ServerPos;
                    mCurrentTwoOnGround = !(player.IsFlying || mHostPlayer.IsFlying);
					this.mTargetIsFlying = player.IsFlying;
				}
			}
			else if (Global.ISMATTERID(mIDTarget))
			{
				DynamicObject Matter = Game.Instance.DyObjectMan.GetDynamicObject(mIDTarget);
				if (null != Matter)
				{
					desPos = Matter.ServerPos;
				}
                mCurrentTwoOnGround = !mHostPlayer.IsFlying;
			}
            // Syncing the last state here keeps the first Update from treating the initial mode as
            // a change.
            mLastTwoOnGround = mCurrentTwoOnGround;
            mTargetPos = desPos;
            if (mCurrentTwoOnGround)
            {
                mTraceMove = ETraceMoveType.ETMT_NAVMESH;
                this.RecalculateNavPath(desPos);
            }
            else
            {
                mTraceMove = ETraceMoveType.ETMT_STRAIGHT;
            }
        }

        /// <summary>
        /// Fills mPathList with grounded nodes from the pathfinder's callback and makes the first
        /// node current. Only nodes delivered by the time FindWay returns are seen. With no nodes
        /// or a failed search, _currNode falls back to the destination and false is returned. A
        /// null result skips the loop, because comparing with a null count is false.
        /// </summary>
        private bool RecalculateNavPath(Vector3 desPos)
        {
            this.mPathList.Clear();

            System.Action<List<Vector3>> finishCallback = (res) =>
            {
                for (int i = 0; i < res?.Count; ++i)
                {
                    this.mPathList.Add(Util.GetGroundPos(res[i]));
                }
            };

            if (NavmeshPathFinder.Instance.FindWay(mHostPlayer.GetPos(), desPos, finishCallback))
            {
                if (this.mPathList.Count > 0)
                {
                    this._currNode = this.mPathList[0];
                    this.mPathList.RemoveAt(0);
                    return true;
                }
                else
                {
                    _currNode = desPos;
                    return false;
                }
            }
            else
            {
                _currNode = desPos;
                return false;
            }
        }

		protected virtual ETouchResult CanTouch()
		{
			return ETouchResult.ETR_UNDEFINED;
		}

		public override void Cancel()
		{
			base.Cancel();
			mHostPlayer.StopMoveAction();
			mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
        }

        protected virtual void OnFinish()
		{
		}

		public override EBTStatus Update()
		{
            base.Update();
            ETouchResult result = ETouchResult.ETR_UNDEFINED;
            // Contact is checked only while grounded; in the air the action always keeps moving.
            if(mHostPlayer.Motor.grounded)
                result = CanTouch();
			if (result == ETouchResult.ETR_SUCCESS)
			{
				return EBTStatus.BT_SUCCESS;
			}
			else if (result == ETouchResult.ETR_FAILED)
			{
				return EBTStatus.BT_FAILURE;
			}

			if (mCurrentTwoOnGround != this.mLastTwoOnGround)
			{
				this.mLastTwoOnGround = mCurrentTwoOnGround;
				if (mCurrentTwoOnGround)
				{
					mTraceMove = ETraceMoveType.ETMT_NAVMESH;
					// If the path search fails when returning to the ground, the action ends with
					// failure.
					if (!this.RecalculateNavPath(this.mTargetPos))
					{
						return EBTStatus.BT_FAILURE;
					}
				}
				else
				{
					mTraceMove = ETraceMoveType.ETMT_STRAIGHT;
				}
			}

			if (mTraceMove == ETraceMoveType.ETMT_NAVMESH)
			{
				return Update_NavMove();
			}
			else
			{
				return Update_Move();
			}
			
		}

		private EBTStatus Update_Move()
		{
			// Fails at once when no target id is set, as happens after CanTouch finds the target
			// gone.
			if(mIDTarget == 0)
				return EBTStatus.BT_FAILURE;
			float fMoveSpeed = mHostPlayer.Speed;
			Vector3 curPos = mHostPlayer.GetPos();
			// 如果目标飞行，我必须飞行，则取目标地面位置
			if (!mHostPlayer.IsFlying && mTargetIsFlying)
			{
				mTargetPos = Util.GetGroundPos(this.mTargetPos);
			}
            mCurDir = this.mTargetPos - curPos;
			if (mHostPlayer.IsFlying == false)
			{
				mCurDir.y = 0;
			}
			// Distances are compared squared; with speed 5 and delta 0.02 the threshold is 0.1
			// squared, which is 0.01.
			float MoveSqrDistance = mCurDir.sqrMagnitude;
			mCurDir = mCurDir.normalized;
			float deltaTime = Mathf.Min(TimeMan.DeltaTime, 1);
			// Arrival is accepted only on the ground: the host is snapped onto the target, stopped
			// and passed to OnFinish, and CanTouch then decides the outcome.
			if (mHostPlayer.Motor.grounded == true && MoveSqrDistance <= (fMoveSpeed * deltaTime) * (fMoveSpeed * deltaTime))
			{
				mHostPlayer.SetPos(this.mTargetPos);
				mHostPlayer.StopMoveAction();
				mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
				this.OnFinish();
				if (CanTouch() == ETouchResult.ETR_SUCCESS)
					return EBTStatus.BT_SUCCESS;
				return EBTStatus.BT_FAILURE;
			}
			else
			{
				this.mHostPlayer.Motor.DoMove(deltaTime, this.mCurDir, fMoveSpeed, !this.mHostPlayer.IsLockingTarget, this.mHostPlayer.LockTargetObject, this.mHostPlayer.IsFlying);
				this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
			}
			this.mHostPlayer.SetMoveActionSpeed(fMoveSpeed, 0.0f, 0.0f);

			return EBTStatus.BT_RUNNING;
		}

		private EBTStatus Update_NavMove()
		{
			float fMoveSpeed = this.mHostPlayer.Speed;
			Vector3 curPos = this.mHostPlayer.GetPos();
            Vector3 direction = _currNode - curPos;
            // Navmesh steering uses only the horizontal offset to the current node.
            direction.y = 0;
			float MoveDistance = direction.magnitude;
			Vector3 normDir = direction.normalized;

			Vector3 controlledActorDir = this.mHostPlayer.RootTran.worldToLocalMatrix * normDir;
			if (!this.mHostPlayer.IsFlying && this.mHostPlayer.IsLockingTarget)
			{
				fMoveSpeed = MathUtil.GetMoveSpeedByDirection(controlledActorDir, this.mHostPlayer.Speed);
			}
			
			controlledActorDir = controlledActorDir.normalized;
			this.mHostPlayer.SetMoveActionSpeed(mHostPlayer.Speed, controlledActorDir.x, controlledActorDir.z, controlledActorDir.y);
			float deltaTime = Mathf.Min(TimeMan.DeltaTime, 1);
			// An intermediate node is reached with a move of exactly its distance; reaching the
			// last node stops the host, calls OnFinish and lets CanTouch decide the outcome.
			if (MoveDistance <= fMoveSpeed * deltaTime)
			{
				if (this.mPathList.Count > 0)
				{
					this.mHostPlayer.Motor.DoMove(deltaTime, direction, MoveDistance / deltaTime, !this.mHostPlayer.IsLockingTarget, this.mHostPlayer.LockTargetObject, this.mHostPlayer.IsFlying);
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
					
					this._currNode = this.mPathList[0];
					this.mPathList.RemoveAt(0);
				}
				else
				{
					this.mHostPlayer.StopMoveAction();
					this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					this.OnFinish();
					if (CanTouch() == ETouchResult.ETR_SUCCESS)
						return EBTStatus.BT_SUCCESS;
					return EBTStatus.BT_FAILURE;
				}
			}
			else
			{
				this.mHostPlayer.Motor.DoMove(deltaTime, normDir, fMoveSpeed, !this.mHostPlayer.IsLockingTarget, this.mHostPlayer.LockTargetObject, this.mHostPlayer.IsFlying);
				this.mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
			}

			return EBTStatus.BT_RUNNING;
		}
	}
}
