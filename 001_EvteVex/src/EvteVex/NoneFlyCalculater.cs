/*
 * Handles skills with no flight: the object stays put, counts as reaching the target after
 * mDelayTime, and ends at its live time.
 */
using UnityEngine;

namespace EvteVex {
    class NoneFlyCalculater : SkillFlyCalculater
    {
        private const float mDelayTime = 0.3f;
        public override bool Update(UpdateParameter param)
        {
            if (!base.Update(param))
            {
                return false;
            }

            float now = Time.time;

            if (now - param.m_BeginTime >= NoneFlyCalculater.mDelayTime)
            {
                param.m_bReachTarget = true;
            }

            if (now - param.m_BeginTime >= param.mLiveTime)
            {
                param.m_bEnd = true;
            }

            return true;
        }
        public override bool OnFirstTick(UpdateParameter param)
        {
            if (!base.OnFirstTick(param))
            {
                return false;
            }
            // Set after the base call, which turns it on, so base Update never looks up or waits
            // for a target.
            mIsNeedTarget = false;
            return true;
        }
    }
}
