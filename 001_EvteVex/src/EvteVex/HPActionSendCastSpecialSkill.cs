
/*
 * Sends one skill cast for the host player in a single Update that always succeeds, clearing the
 * agent's client-cast-special-skill flag whatever happened. SetSkillId supplies the skill, segment
 * and optional target, and Reset sets them to 0, -1 and 0. A normal-attack id is sent only if its
 * target passes AttackableJudge. Any other owned skill is cast on the targets gathered around the
 * target id, and both paths may first stamp movement stopped and dismount.
 */
namespace EvteVex
{
	public class HPActionSendCastSpecialSkill : HPActionBase
	{
		private ulong mTargetId;
        private int mSkillId;
        private int mSegment;

		public HPActionSendCastSpecialSkill(behaviac.Agent pAgent): base(pAgent) { }

		public override bool IsInterrupt()
		{
            return !((HPlayerBehaviorAgentNew)mAgent).mClientCastSpecialSkillSign;
		}

		public override void Cancel()
		{
			base.Cancel();

            ((HPlayerBehaviorAgentNew)mAgent).mClientCastSpecialSkillSign = false;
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
                // An unknown skill sends nothing; TryStopMoveBeforeCastSkill relies on this check,
                // as it has no null test of its own.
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

			((HPlayerBehaviorAgentNew)mAgent).mClientCastSpecialSkillSign = false;

			return behaviac.EBTStatus.BT_SUCCESS;
		}

        private void TryStopMoveBeforeCastSkill()
        {
            var cast_skill = mHostPlayer.GetSkill(mSkillId);

            // Stamps movement stopped only if the skill's next section forbids moving.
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
				// Fight type 0 triggers a dismount request before casting.
				if (skill.SkillTempl.skillFightType == 0)
                {
                    mHostPlayer.SendRideUnRide(false);
                }
            }
        }
	}
}
