/*
 * Moves the flying host player toward a destination along a chain of waypoints that follow the
 * ground. SetDesPos builds the chain with FindWay and makes its first point the current target.
 * Update then steers toward that target each tick, takes the next point on reaching it, and
 * succeeds after the last one. The agent's mIsStraightMoveSign flag links the parts: IsInterrupt
 * reports an interruption once the flag is false, and both final arrival and Cancel clear it.
 * Update cancels and fails as soon as the host is no longer flying.
 */
using behaviac;
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
    public class HPActionStraightMove : HPActionBase
    {
        static int IgnoreLayer = 6405664;
        private Vector3 mDesPos;
        private Vector3 _curPos;
        private List<Vector3> mPathPoints = new List<Vector3>();

        public HPActionStraightMove(Agent pAgent) : base(pAgent)
        {
        }

        public override bool IsInterrupt()
        {
            return !((HPlayerBehaviorAgentNew)this.mAgent).mIsStraightMoveSign;
        }

        public override void Cancel()
        {
            base.Cancel();
            ((HPlayerBehaviorAgentNew)this.mAgent).mIsStraightMoveSign = false;
            mHostPlayer.StopMoveAction();
            mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
        }

        /// <summary>
        /// Samples the straight line at steps of 1.8 controller radii, lifting each sample to the
        /// ground under it but never lowering it, then appends the grounded end point. On flat
        /// ground with radius 0.5 the step is 0.9, so a 3-unit trip gives samples at 0.9, 1.8 and
        /// 2.7. The loop stops once 0.3 remains, and the end is added. After each adjusted sample
        /// the direction is aimed at the end again.
        /// </summary>
        private void FindWay(Vector3 startPos, Vector3 endPos, List<Vector3> outPath)
        {
            float step = mHostPlayer.Controller.radius * 1.8f;
            endPos = Util.GetActorGroundPos(endPos, mHostPlayer.Controller.radius, false);
            Vector3 tempPos = startPos;
            Vector3 dir = (endPos - startPos).normalized;

            Vector3 one = Util.GetActorGroundPos(startPos, mHostPlayer.Controller.radius, false);
            // If the start lies below the ground, the ground point under it becomes the first
            // waypoint.
            if (one.y > startPos.y)
                outPath.Add(one);

            while (Vector3.Distance(tempPos, endPos) > step)
            {
                one = tempPos + dir * step;
                tempPos = one;

                one = Util.GetActorGroundPos(one, mHostPlayer.Controller.radius, false);

                if (one.y < tempPos.y)
                    one = tempPos;

                outPath.Add(one);
                tempPos = one;
                dir = (endPos - one).normalized;
            }
            outPath.Add(endPos);
        }

        public void SetDesPos(Vector3 pos)
        {
            mDesPos = pos;
            // Any previous chain is discarded, so a new destination never continues an old path.
            mPathPoints.Clear();
            FindWay(mHostPlayer.GetPos(), pos, mPathPoints);
            if (mPathPoints.Count > 0)
            {
                _curPos = mPathPoints[0];
                mPathPoints.RemoveAt(0);
            }
            else
                _curPos = pos;
        }

        public override EBTStatus Update()
        {
            base.Update();
            if (this.mHostPlayer.IsFlying == false)
            {
                Cancel();
                return EBTStatus.BT_FAILURE;
            }

            float fMoveSpeed = mHostPlayer.Speed;
            Vector3 curPos = mHostPlayer.GetPos();
            Vector3 direction = _curPos - curPos;
            float MoveDistance = direction.magnitude;
            Vector3 normDir = direction.normalized;

            Vector3 controlledActorDir = mHostPlayer.RootTran.worldToLocalMatrix * normDir;
            if (!mHostPlayer.IsFlying && mHostPlayer.IsLockingTarget)
            {
                fMoveSpeed = MathUtil.GetMoveSpeedByDirection(controlledActorDir, mHostPlayer.Speed);
            }

            controlledActorDir = controlledActorDir.normalized;
            this.mHostPlayer.SetMoveActionSpeed(mHostPlayer.Speed, controlledActorDir.x, controlledActorDir.z, controlledActorDir.y);
            // The frame time is capped at one second, so a long stall cannot become one oversized
            // step.
            float deltaTime = Mathf.Min(TimeMan.DeltaTime, 1);

            // The current waypoint counts as reached when this frame's travel, speed times capped
            // delta, covers the remaining distance.
            if (MoveDistance <= fMoveSpeed * deltaTime)
            {
                if (mPathPoints.Count > 0)
                {
                    // A speed of MoveDistance / deltaTime makes this frame's move end exactly on
                    // the waypoint.
                    mHostPlayer.Motor.DoMove(deltaTime, direction, MoveDistance / deltaTime, !mHostPlayer.IsLockingTarget, mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);

                    _curPos = mPathPoints[0];
                    mPathPoints.RemoveAt(0);
                }
                else
                {
                    // After the last waypoint the move stops, the flag is cleared and the action
                    // succeeds.
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    ((HPlayerBehaviorAgentNew)this.mAgent).mIsStraightMoveSign = false;
                    return EBTStatus.BT_SUCCESS;
                }
            }
            else
            {
                mHostPlayer.Motor.DoMove(deltaTime, normDir, fMoveSpeed, !mHostPlayer.IsLockingTarget, mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
                mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
            }

            // Facing uses only the horizontal part of the direction; a zero vector is skipped
            // because it has no heading.
            if (direction != Vector3.zero)
            {
                direction.y = 0;
                mHostPlayer.SetDirection(direction);
            }
            return EBTStatus.BT_RUNNING;
        }
    }
}
