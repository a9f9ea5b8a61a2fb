/*
 * Moves a projectile in a straight line toward its destination at constant speed, re-aiming every
 * frame when it follows a target.
 */
using UnityEngine;

namespace EvteVex {
    class LinearFlyCalculater : SkillFlyCalculater
    {
        public override bool Update(UpdateParameter param)
        {
            if (!base.Update(param))
            {
                return false;
            }
            Transform trans = param.m_uGameObject.transform;
            Vector3 pos = trans.position;
            Vector3 des = param.m_vDes;
            // A following projectile aims at the middle of the target's height, not at its feet.
            if (m_bFollowUp && param.m_uTargetObject != null)
            {
                float height = GUIHudHelper.GetGameObjectHeight(param.m_uTargetObject); 
                des = param.m_uTargetObject.transform.position + new Vector3(0, height / 2.0f, 0);
            }
            Vector3 vDir = (des - pos).normalized;
            float sqrDist = (des - pos).sqrMagnitude;
            float deltaMov = Time.deltaTime * m_fSpeed;
            // Arrival happens when the remaining distance fits in this frame's step. At speed 10
            // and 0.02 s the step is 0.2, so with 0.15 left the flight ends at the current
            // position without a last move.
            if (sqrDist <= deltaMov * deltaMov)
            {
                param.m_vEndPos = pos;
                param.m_bReachTarget = true;
                param.m_bEnd = true;
            }
            else
            {
                trans.position = pos + vDir * Time.deltaTime * m_fSpeed;
                trans.forward = vDir;
            }
            return true;
        }
    }
}
