/*
 * Moves the host player along a set direction, straight up by default, at the player's own speed
 * every frame. It keeps running until the agent's lift flag is cleared.
 */
using System.Linq;
using UnityEngine;

namespace EvteVex
{
    public class HPActionLiftUpDown : HPActionBase
    {
        private Vector3 mLiftDirection = Vector3.up;
        public HPActionLiftUpDown(behaviac.Agent pAgent)
            : base(pAgent)
        {

        }

        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return (!pAgent.mIsLiftSign);
        }

        /// <summary>
        /// Marks the move stamp as stopped and clears the lift flag; it does not call
        /// StopMoveAction.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            pAgent.mIsLiftSign = false;
        }

        public void Lift(UnityEngine.Vector3 dir)
        {
            mLiftDirection = dir;
        }
        /// <summary>
        /// Never finishes by itself; frame time is capped at 1 second before moving.
        /// </summary>
        public override behaviac.EBTStatus Update()
        {
            base.Update();
            float mDelta = Mathf.Min(TimeMan.DeltaTime, 1.0f);
            float fSpeed = mHostPlayer.Speed;
            mHostPlayer.Motor.DoMove(mDelta, mLiftDirection, fSpeed, !mHostPlayer.IsLockingTarget, mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
            mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
            return behaviac.EBTStatus.BT_RUNNING;
        }
    }
}
