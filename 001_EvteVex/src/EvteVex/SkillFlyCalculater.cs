/*
 * Base for the flight calculators. Update runs the shared per-frame checks and returns true only
 * when a subclass should move the object this frame. It ends the flight when the target is lost or
 * the live time has expired.
 */
using UnityEngine;

namespace EvteVex
{
    public class SkillFlyCalculater {
        protected float m_fSpeed;
        protected bool m_bFollowUp;
        protected bool mIsNeedTarget;

        public virtual bool Update(UpdateParameter param) {

            if (param == null) {
                return false;
            }

            if (param.m_uGameObject == null) {
                return false;
            }

            // The first frame calls the virtual OnFirstTick, so a subclass override such as
            // per-flight setup runs before any movement.
            if (param.m_bFirstFrame) {
                OnFirstTick(param);
            }
            // Already ended: it returns false and does nothing, and subclasses then move no
            // further.
            if (param.m_bEnd) {
                return false;
            }

            if (mIsNeedTarget)
            {
                // The target is looked up again every frame, first as an actor and then as a fade
                // client object. If it is gone, the flight ends as if it had arrived.
                param.m_uTargetObject = GetTarget(param.m_iTarget);
                if (!param.m_uTargetObject)
                {
                    param.m_bReachTarget = true;
                    param.m_bEnd = true;
                    return false;
                }
            }

            if (Time.time - param.m_BeginTime >= param.mLiveTime)
            {
                param.m_bEnd = true;
                return false;
            }
            return true;
        }



        protected GameObject GetTarget(ulong targetId)
        {
            GameObject go = Util.GetActorGameObject(targetId);
            if (go != null)
            {
                return go;
            }
            return ClientIDManager.GetFadeClientObject(targetId);
        }

        public virtual bool OnFirstTick(UpdateParameter param)
        {
            // Set before the null check. NoneFlyCalculater clears it after calling this method.
            mIsNeedTarget = true;
            if (param == null) {
                return false;
            }
            param.m_bFirstFrame = false;
            param.m_BeginTime = Time.time;
            if (param.m_uGameObject
                && !param.m_uGameObject.activeSelf)
            {
                param.m_uGameObject.SetActive(true);
            }
            return true;
        }

        /// <summary>
        /// Copies speed and follow mode from the owning effect, so m_fSpeed is only meaningful
        /// after this has run.
        /// </summary>
        public virtual void SetHost(SkillEffect effect)
        {
            this.m_fSpeed = effect.MovingSpeed;
            this.m_bFollowUp = effect.IsFollow();
        }
    }
}
