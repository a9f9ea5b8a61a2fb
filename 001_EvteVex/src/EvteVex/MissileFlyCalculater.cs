/*
 * Flies a homing missile. On the first tick each flight gets a random acceleration, turn rate and
 * launch direction tilted up and sideways from the target. Update then either turns the velocity
 * toward the target or, once close or well aimed, accelerates straight at it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
    class MissileFlyCalculater : SkillFlyCalculater {

        /// <summary>
        /// Per-flight state. Speeds are in units per second, and RotateSpeed and LimitAngle are in
        /// degrees.
        /// </summary>
        private class Parameters
        {
            public float StartSpeed;
            public float SpeedAccer;
            public float RotateSpeed;
            public float LimitAngle;
            public float CurrentSpeed;
            public Vector3 Velocity;
        }
        /// <summary>
        /// Keyed by UpdateParameter.m_iIdx, so one calculator can drive several flights that each
        /// keep their own state.
        /// </summary>
        private Dictionary<int, Parameters> m_ParametersDic = new Dictionary<int, Parameters>();
        private static float m_fLimit = Mathf.Cos(0.2617994f); // 15 degrees

        /// <summary>
        /// Acceleration is 1 to 5 times the base speed and the turn rate is 60 to 120 degrees per
        /// second. The launch direction uses theta (0 to 90 degrees) as elevation and omega (-90 to
        /// 90) as yaw, in a frame where z points along the level direction to the destination.
        /// FromToRotation then turns that frame onto the real direction, so theta 0 and omega 0
        /// give a level launch straight at the target.
        /// </summary>
        private void InitRandomProperties(UpdateParameter param) {
            {
                Parameters parm = null;

                parm = new Parameters();

                parm.StartSpeed = m_fSpeed;

                parm.CurrentSpeed = m_fSpeed;

                parm.SpeedAccer = UnityEngine.Random.Range(1.0f, 5.0f) * m_fSpeed;
                parm.RotateSpeed = UnityEngine.Random.Range(60.0f, 120.0f);//assume in degree

                Vector3 pos = param.m_uGameObject.transform.position;
                Vector3 dir = param.m_vDes - pos;
                dir.y = 0;

                float theta = UnityEngine.Random.Range(0, (float)Math.PI / 2.0f); // y
                float omega = UnityEngine.Random.Range((float)-Math.PI / 2.0f, (float)Math.PI / 2.0f);// z


                Vector3 newDir = new Vector3(Mathf.Cos(theta) * Mathf.Sin(omega), Mathf.Sin(theta), Mathf.Cos(theta) * Mathf.Cos(omega));
                Vector3 dirFlow = Quaternion.FromToRotation(Vector3.forward, dir) * newDir;
                dirFlow = dirFlow.normalized;
                param.m_uGameObject.transform.forward = dirFlow;
                parm.Velocity = dirFlow * m_fSpeed;

                parm.LimitAngle = 60f;

                m_ParametersDic.Add(param.m_iIdx, parm);
            }
        }

        /// <summary>
        /// Runs the base first so the object is active and the start time is set, then creates this
        /// flight's state once. A second call for the same index only logs.
        /// </summary>
        public override bool OnFirstTick(UpdateParameter param)
        {
            if (!base.OnFirstTick(param))
            {
                return false;
            }

            if (m_ParametersDic.ContainsKey(param.m_iIdx))
                UnityEngine.Debug.Log("[Error]:This should never be excuted twice for one param");
            else
                InitRandomProperties(param);

            return true;
        }

        public override bool Update(UpdateParameter param)
        {

            if (!base.Update(param))
            {
                return false;
            }
            // A flight with no state from OnFirstTick is not moved.
            if (!m_ParametersDic.ContainsKey(param.m_iIdx))
                return false;

            Transform trans = param.m_uGameObject.transform;
            Parameters parm = m_ParametersDic[param.m_iIdx];
            float minimalDistance = GetMinimalDistance(parm);
            float deltaTime = Time.deltaTime;

            Vector3 pos = trans.position;
            Vector3 des = param.m_vDes;

            if (m_bFollowUp && param.m_uTargetObject != null)
            {
                float height = GUIHudHelper.GetGameObjectHeight(param.m_uTargetObject);
                des = param.m_uTargetObject.transform.position + new Vector3(0, height/2.0f, 0);
            }

            Vector3 relDir = (des - pos);
            float sqrDist = (relDir).sqrMagnitude;
            float deltaMov = parm.CurrentSpeed * deltaTime;

            // Hit test as in straight flight: the step at the current speed covers the remaining
            // distance.
            if (deltaMov * deltaMov >= sqrDist) // hit!
            {
                param.m_vEndPos = pos;
                param.m_bReachTarget = true;
                param.m_bEnd = true;
            }
            else
            {
                relDir = relDir.normalized;
                Vector3 dirVel = parm.Velocity.normalized;
                float cosThitaVel2Ta = Vector3.Dot(dirVel, relDir);

                // cos of 60 degrees is 0.5, so the angle test holds while the velocity is within
                // 60 degrees of the target direction. Inside the minimal distance the missile also
                // flies straight, because at that range its turning circle is too wide to bring it
                // onto the target.
                if (sqrDist < minimalDistance * minimalDistance || cosThitaVel2Ta > Mathf.Cos(Mathf.Deg2Rad * parm.LimitAngle)) //accelarate when get closer of just withing the angle, no rotate adding
                {
                    // Speed grows only on this branch, and the velocity is snapped onto the target
                    // direction. The move uses the speed from before this frame's increase.
                    parm.CurrentSpeed += parm.SpeedAccer * deltaTime;
                    trans.position = pos + relDir * deltaMov;
                    trans.forward = relDir;
                    parm.Velocity = relDir * parm.CurrentSpeed;
                }
                else
                {
                    // Otherwise the missile coasts along its old velocity and rotates it by
                    // RotateSpeed × deltaTime degrees toward the target, about the axis
                    // perpendicular to both.
                    trans.position = pos + parm.Velocity * deltaTime;
                    trans.forward = dirVel;
                    Vector3 rotAxis = Vector3.Cross(parm.Velocity, relDir);
                    rotAxis.Normalize();
                    Quaternion q = Quaternion.AngleAxis(parm.RotateSpeed * deltaTime, rotAxis);
                    parm.Velocity = q * parm.Velocity;
                }
            }
            return true;
        }

        //相对与同一个目标最小距离
        private float GetMinimalDistance(Parameters parm)
        {
            // Twice the turning radius v/ω at the start speed. Speed 10 and 90 degrees/s (about
            // 1.571 rad/s) give 2 × 10 / 1.571 ≈ 12.7 units.
            return 2 * parm.StartSpeed / (parm.RotateSpeed * Mathf.Deg2Rad);
        }
    }
}
