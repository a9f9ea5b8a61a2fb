/*
 * Trace action that closes in on a skill target before casting. SetPrepSkillID records the skill
 * and segment, and each CanTouch resolves the target id as an NPC, another player or a dynamic
 * object. It then updates the traced position and stops the host once in reach. NPCs and players
 * count as reached when either the skill's own reach check or the spell touch area passes, while
 * dynamic objects use only the touch area. Reaching, a lost target, Cancel and OnFinish all clear
 * the trace-cast-skill flag that IsInterrupt watches.
 */
using UnityEngine;

namespace EvteVex
{
	public class HPActionSpellTrace : HPActionTrace
	{
		private int mIDPrepSkill;
		private int mSegment;

		public HPActionSpellTrace(behaviac.Agent pAgent) : base(pAgent) {}

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign;
		}

		public override void Cancel()
		{
			base.Cancel();

			((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;
		}

		protected override void OnFinish()
		{
			base.OnFinish();

			((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;
		}

		public void SetPrepSkillID(int idSkill, int seg)
		{
			mIDPrepSkill = idSkill;
            mSegment = seg;
		}

		/// <summary>
		/// Clears the prepared skill to 0 and the segment to -1.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			mIDPrepSkill = 0;
            mSegment = -1;
		}

		/// <summary>
		/// Returns ETR_FAILED and zeroes the id when the object is gone. Returns ETR_SUCCESS when
		/// in reach or when the id is 0, and ETR_UNDEFINED while still out of reach.
		/// </summary>
		protected override ETouchResult CanTouch()
		{
			HPlayerBehaviorAgentNew agent = (HPlayerBehaviorAgentNew)mAgent;

			if (Global.ISNPCID(mIDTarget))
			{
                NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(mIDTarget);
				if (null == npc)
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					mIDTarget = 0;
					((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;

					return ETouchResult.ETR_FAILED;
				}

				mTargetPos = npc.ServerPos;

				mCurrentTwoOnGround = !mHostPlayer.IsFlying;

				// The skill check uses the prepared skill and segment against the server position;
				// the touch-area check is the fallback.
				if (agent.CanSkillTouchTarget(mIDPrepSkill, mSegment, mTargetPos, npc.TouchRadius) ||
					agent.CanTouchArea(npc.DistToHost, npc.TouchRadius, TRACE_REASON.SPELL))
				{

					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

					((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;
					return ETouchResult.ETR_SUCCESS;
				}
			}
			else if (Global.ISPLAYERID(mIDTarget))
			{
				ElsePlayer player = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(mIDTarget);
				if (null == player)
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					mIDTarget = 0;
					((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;

					return ETouchResult.ETR_FAILED;
				}

				mTargetPos = player.ServerPos;

				// Players count as grounded only if both sides are not flying, and the target's
				// flying state is kept for the trace.
				mCurrentTwoOnGround = !player.IsFlying && !mHostPlayer.IsFlying;

				mTargetIsFlying = player.IsFlying;
				
				if (agent.CanSkillTouchTarget(mIDPrepSkill, mSegment, mTargetPos, player.TouchRadius) ||
					agent.CanTouchArea(player.DistToHost, player.TouchRadius, TRACE_REASON.SPELL))
				{

					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

					((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;
					return ETouchResult.ETR_SUCCESS;
				}
			}		
			else if (Global.ISMATTERID(mIDTarget))
			{
				DynamicObject matter = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mIDTarget);
				if (null == matter)
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					mIDTarget = 0;
					((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;

					return ETouchResult.ETR_FAILED;
				}

				mTargetPos = matter.ServerPos;
				mCurrentTwoOnGround = !mHostPlayer.IsFlying;

				if (agent.CanTouchArea(matter.DistToHost, matter.TouchRadius, TRACE_REASON.SPELL))
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

					((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;
					return ETouchResult.ETR_SUCCESS;
				}
			}
			else if (mIDTarget == 0)
			{
				mHostPlayer.StopMoveAction();
				mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
				((HPlayerBehaviorAgentNew)mAgent).mIsTraceCastSkillSign = false;

				return ETouchResult.ETR_SUCCESS;
			}

			return ETouchResult.ETR_UNDEFINED;
		}
	}
}
