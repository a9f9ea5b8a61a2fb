/*
 * Specialises the tracing action so the host walks up to a target in order to talk to it.
 * HPActionTrace.Update polls CanTouch while the host is grounded. For an NPC, another player or a
 * dynamic object, CanTouch refreshes the target position and the ground state the base class uses
 * to choose navmesh or straight movement. It reports success once the target is within talk range.
 * The agent's mIsTraceTalkSign flag is cleared on success, on a vanished target, on finish and on
 * cancel, and IsInterrupt reports an interruption whenever it is false.
 */
using behaviac;
using UnityEngine;

namespace EvteVex
{
    public class HPActionTalkTrace : HPActionTrace
    {
        public HPActionTalkTrace(Agent pAgent) : base(pAgent)
        {
        }

        public override bool IsInterrupt()
        {
            return !((HPlayerBehaviorAgentNew)this.mAgent).mIsTraceTalkSign;
        }

        public override void Cancel()
        {
            base.Cancel();
            ((HPlayerBehaviorAgentNew)this.mAgent).mIsTraceTalkSign = false;
        }

        protected override void OnFinish()
        {
            base.OnFinish();
            ((HPlayerBehaviorAgentNew)this.mAgent).mIsTraceTalkSign = false;
        }

        protected override ETouchResult CanTouch()
        {
            HPlayerBehaviorAgentNew pa = (HPlayerBehaviorAgentNew)this.mAgent;

            // A vanished target stops movement, zeroes mIDTarget and fails the action; each branch
            // repeats this for its own kind of id.
            if (Global.ISNPCID(mIDTarget))
            {
                NPC npc = Game.Instance.NPCMan.GetNPC(mIDTarget);
                if (null == npc)
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    mIDTarget = 0;
                    pa.mIsTraceTalkSign = false;
                    return ETouchResult.ETR_FAILED;
                }
                mTargetPos = npc.ServerPos;
                // For an NPC only the host's flight matters; a false value switches the base class
                // to straight movement on its next update.
                mCurrentTwoOnGround = !mHostPlayer.IsFlying;
                // CanTouchArea decides reach from the target's distance to the host and its touch
                // radius, for the TALK reason.
                if (pa.CanTouchArea(npc.DistToHost, npc.TouchRadius, TRACE_REASON.TALK))
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    pa.mIsTraceTalkSign = false;
                    return ETouchResult.ETR_SUCCESS;
                }
            }
            else if (Global.ISPLAYERID(mIDTarget))
            {
                ElsePlayer player = Game.Instance.PlayerMan.GetElsePlayer(mIDTarget);
                if (null == player)
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    mIDTarget = 0;
                    pa.mIsTraceTalkSign = false;
                    return ETouchResult.ETR_FAILED;
                }
                mTargetPos = player.ServerPos;
                // A player target counts as on the ground only when neither side is flying;
                // mTargetIsFlying lets the straight mover aim at the ground beneath a flying
                // target.
                mCurrentTwoOnGround = !(player.IsFlying || mHostPlayer.IsFlying);
                mTargetIsFlying = player.IsFlying;
                if (pa.CanTouchArea(player.DistToHost, player.TouchRadius, TRACE_REASON.TALK))
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    pa.mIsTraceTalkSign = false;
                    return ETouchResult.ETR_SUCCESS;
                }
            }
            else if (Global.ISMATTERID(mIDTarget))
            {
                DynamicObject Matter = Game.Instance.DyObjectMan.GetDynamicObject(mIDTarget);
                if (null == Matter)
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    mIDTarget = 0;
                    pa.mIsTraceTalkSign = false;
                    return ETouchResult.ETR_FAILED;
                }
                mTargetPos = Matter.ServerPos;
                mCurrentTwoOnGround = !mHostPlayer.IsFlying;
                if (pa.CanTouchArea(Matter.DistToHost, Matter.TouchRadius, TRACE_REASON.TALK))
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    pa.mIsTraceTalkSign = false;
                    return ETouchResult.ETR_SUCCESS;
                }
            }
            // An id of no known kind, or a target still out of reach, leaves the result undefined,
            // so the base class keeps moving.
            return ETouchResult.ETR_UNDEFINED;
        }
    }
}
