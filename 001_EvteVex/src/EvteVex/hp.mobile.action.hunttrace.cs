/*
 * Treasure-hunt tracing: reuses the base trace behaviour and clears mIsTraceHuntSign on cancel,
 * finish or any resolved outcome. CanTouch identifies the target by id kind as an NPC, another
 * player or a dynamic object. It refreshes the trace target position and the both-on-ground flag
 * from that entity. A vanished entity stops the player, zeroes the id and fails. An entity within
 * its touch radius stops the player and succeeds. Otherwise it returns UNDEFINED.
 */
using UnityEngine;

namespace EvteVex
{
    public class HPActionHuntTrace : HPActionTrace
    {
        public HPActionHuntTrace(behaviac.Agent pAgent)
            : base(pAgent)
        {

        }

        /// <summary>
        /// Interrupted as soon as the agent's trace-hunt flag is cleared.
        /// </summary>
        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return (!pAgent.mIsTraceHuntSign);
        }

        public override void Cancel()
        {
            base.Cancel();
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;

            pAgent.mIsTraceHuntSign = false;
        }

        // 结束时重置寻宝标志位，使玩家不再执行寻宝操作
        protected override void OnFinish()
        {
            base.OnFinish();
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            pAgent.mIsTraceHuntSign = false;
        }

        /// <summary>
        /// The id checks are tried in order NPC, player, matter; an id matching none of them
        /// returns UNDEFINED without touching the flag.
        /// </summary>
        protected override ETouchResult CanTouch()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            // 需要判断mTargetId的类型, NPC 目标
            if (Global.ISNPCID(mIDTarget))
            {
                NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(mIDTarget);
                if (npc == null)
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    mIDTarget = 0;
                    pAgent.mIsTraceHuntSign = false;
                    return ETouchResult.ETR_FAILED;
                }

                mTargetPos = npc.ServerPos;

                // For NPCs and objects only the host's flight matters, because the target is
                // treated as grounded.
                mCurrentTwoOnGround = (!mHostPlayer.IsFlying);
                if (pAgent.CanTouchArea(npc.DistToHost,npc.TouchRadius,
		                TRACE_REASON.TREASURE_HUNT))
	            {
	                mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true); 
	                pAgent.mIsTraceHuntSign = false;
	                return ETouchResult.ETR_SUCCESS;
	            }
            }
            // PlayerId
            else if (Global.ISPLAYERID(mIDTarget))
            {
                ElsePlayer player = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(mIDTarget);
                if (player == null)
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    mIDTarget = 0;
                    pAgent.mIsTraceHuntSign = false;
                    return ETouchResult.ETR_FAILED;
                }

                mTargetPos = player.ServerPos;


                // For players both sides must be grounded, and the target's own flight state is
                // recorded for the base trace.
                mCurrentTwoOnGround = (!player.IsFlying && !mHostPlayer.IsFlying);
                mTargetIsFlying = player.IsFlying;
                if (pAgent.CanTouchArea(player.DistToHost, player.TouchRadius,
		                TRACE_REASON.TREASURE_HUNT))
	            {
	                mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
	                pAgent.mIsTraceHuntSign = false;
	                return ETouchResult.ETR_SUCCESS;
	            }
            }
            // MatterID
            else if (Global.ISMATTERID(mIDTarget))
            {
                DynamicObject obj = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mIDTarget);
                if (obj == null)
                {
                    mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
                    mIDTarget = 0;
                    pAgent.mIsTraceHuntSign = false;
                    return ETouchResult.ETR_FAILED;
                }

                mTargetPos = obj.ServerPos;

                mCurrentTwoOnGround = (!mHostPlayer.IsFlying);

                if (pAgent.CanTouchArea(obj.DistToHost, obj.TouchRadius,
		                TRACE_REASON.TREASURE_HUNT))
	            {
	                mHostPlayer.StopMoveAction();
                    mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
	                pAgent.mIsTraceHuntSign = false;
	                return ETouchResult.ETR_SUCCESS;
	            }
            }

            return ETouchResult.ETR_UNDEFINED;
        }
    }
}
