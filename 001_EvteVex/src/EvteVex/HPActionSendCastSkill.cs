
/*
 * Sends one skill cast for the host player in a single Update that always succeeds, clearing the
 * agent's client-cast-skill flag whether or not anything was cast. SetSkillId supplies the skill,
 * segment and optional target beforehand, and Reset sets them to 0, -1 and 0. The normal attack
 * goes out only if its target passes AttackableJudge. Any other skill the host owns is cast on the
 * targets gathered around the target id. Both paths may first stamp movement stopped and dismount.
 */
namespace EvteVex
{
	public class HPActionSendCastSkill : HPActionBase
	{
		private ulong mTargetId;
        private int mSkillId;
        private int mSegment;

		public HPActionSendCastSkill(behaviac.Agent pAgent): base(pAgent) { }

		public override bool IsInterrupt()
		{
            return !((HPlayerBehaviorAgentNew)mAgent).mClientCastSkillSign;
		}

		public override void Cancel()
		{
			base.Cancel();

            ((HPlayerBehaviorAgentNew)mAgent).mClientCastSkillSign = false;
		}

		public void SetSkillId(int skillId, int seg, ulong targetId = 0)
		{
            mSkillId = skillId;
			mTargetId = targetId;
            mSegment = seg;
		}

		public override void Reset()
		{
			base.Reset ();

            mSkillId = 0;
            mSegment = -1;
			mTargetId = 0;
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();
            if (mHostPlayer != null)
            {
                // Nothing is sent when the host lacks the skill; TryStopMoveBeforeCastSkill
                // depends on this check, since it uses the skill without a null test.
                if (mHostPlayer.GetSkill(mSkillId) != null)
                {
                    if (mHostPlayer.SkillMan.NormalAttackSkill.ID == mSkillId)
                    {
                        if (mHostPlayer.AttackableJudge(mTargetId, false))
                        {
                            TryStopMoveBeforeCastSkill();
                            TryUnRideBeforeCastSkill();
                            mHostPlayer.TryNormalAttackImmediately(mTargetId, mSegment);
                        }
                    }
                    else
                    {
                        TryStopMoveBeforeCastSkill();
                        TryUnRideBeforeCastSkill();
                        mHostPlayer.CastSkill(mSkillId, mSegment, mHostPlayer.GetAllTargetsAroundTarget(mTargetId, mSkillId));
                    }
                }
            }

            ((HPlayerBehaviorAgentNew)mAgent).mClientCastSkillSign = false;
			
			return behaviac.EBTStatus.BT_SUCCESS;
		}

        private void TryStopMoveBeforeCastSkill()
        {
            var cast_skill = mHostPlayer.GetSkill(mSkillId);

            // Movement is stamped as stopped only when the skill's next section does not allow
            // moving.
            if (!cast_skill.NextSectMovable)
            {
                mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            }
        }

        private void TryUnRideBeforeCastSkill()
        {
            var  skill = mHostPlayer.GetSkill(mSkillId);

            if (skill != null)
            {
				// A skillFightType of 0 sends a dismount request before the cast.
				if (skill.SkillTempl.skillFightType == 0)
                {
                    mHostPlayer.SendRideUnRide(false);
                }
            }
        }
	}
}
