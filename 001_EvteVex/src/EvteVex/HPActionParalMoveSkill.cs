/*
 * Holds the host player for the current section of a skill by counting down that section's execute
 * time. It clears the agent's parallel-move-skill flag when the time runs out or on Cancel, and
 * IsInterrupt reports that cleared flag as an interrupt.
 */
using System.Collections.Generic;

namespace EvteVex
{
	public class HPActionParalMoveSkill : HPActionBase
	{
		protected int mSkillId = 0;
        protected int mSegment;
		protected float mTime;
		protected List<ulong> mTargetIds = new List<ulong>(8);

		public HPActionParalMoveSkill(behaviac.Agent pAgent): base(pAgent) { }
		
		public override bool IsInterrupt()
		{
            return !((HPlayerBehaviorAgentNew)mAgent).mParalMoveSkillSign;
		}

		public override void Cancel()
		{
			base.Cancel();

            ((HPlayerBehaviorAgentNew)mAgent).mParalMoveSkillSign = false;
		}

		public override void Reset()
		{
			base.Reset ();
			mTime = -1;
			mSkillId = 0;
			mSegment = -1;
		}

		/// <summary>
		/// Copies the targets into the list this action owns. The countdown is set only if the host
		/// has the skill; otherwise mTime keeps its old value, such as -1 after Reset, which ends
		/// the action on its next Update.
		/// </summary>
		public void SetParalMoveSkillParams(int skillId, int seg, System.Collections.Generic.List<ulong> targets)
		{
            mTargetIds.Clear();
            mTargetIds.AddRange(targets);

            DFSkill.Skill sk = mHostPlayer.GetSkill(skillId);
			if(sk != null)
			{
                mTime = (float)sk.CurSectExecuteTime;
            }
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();

            // Uses Unity's uncapped frame delta.
            mTime -= UnityEngine.Time.deltaTime;
			if(mTime <= 0)
			{
				mTime = -1;
                ((HPlayerBehaviorAgentNew)mAgent).mParalMoveSkillSign = false;
				return behaviac.EBTStatus.BT_SUCCESS;
			}

			return behaviac.EBTStatus.BT_RUNNING;
		}
	}
}
