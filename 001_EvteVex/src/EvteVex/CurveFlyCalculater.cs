/*
 * Moves a projectile along the straight line to its destination while adding a sideways speed that
 * starts positive, falls at a constant rate and turns negative, so the projectile bows out and
 * returns to the line as its flight time runs out. OnFirstTick builds the per-projectile state,
 * keyed by the emit index, and Update advances it each frame. Update returns false for any index
 * that OnFirstTick has not registered.
 */
namespace EvteVex
{
    using GardaTra;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    class CurveFlyCalculater : SkillFlyCalculater
    {
        /// <summary>
        /// Per-projectile curve state: LastAccerlate is the current sideways speed and Accerlate
        /// the constant rate it drops by.
        /// </summary>
        class Parameters
        {
            public float Accerlate = 100f;
            public float LastAccerlate;
            public Vector3 vOffsetDir = Vector3.zero;
            public Vector3 vToward = Vector3.zero;
            public float fFlyTime;
        }
        protected float mStartAcceleration = 100f;
        private Dictionary<int, Parameters> m_ParametersDic = new Dictionary<int, Parameters>();
        protected bool mHorizenDirection = false;
        protected bool mFromTwoSide = true;

        public CurveFlyCalculater(bool bTwoSize, bool bHorizen, float startAcceleration)
        {
            mFromTwoSide = bTwoSize;
            mHorizenDirection = bHorizen;
            mStartAcceleration = startAcceleration;
        }
        public override bool Update(UpdateParameter param)
        {
            if (!base.Update(param)) { return false; }
            if (!m_ParametersDic.ContainsKey(param.m_iIdx)) { return false; }

            Parameters pa = m_ParametersDic[param.m_iIdx];
            Transform transform = param.m_uGameObject.transform;
            Vector3 position = transform.position;

            // Sideways speed falls linearly, and the step uses the mean of the old and new speed,
            // so the distance is exact for a constant deceleration.
            float newAccerlate = pa.LastAccerlate - Time.deltaTime * pa.Accerlate;

            float move = 0.5f * (pa.LastAccerlate + newAccerlate) * Time.deltaTime;
            pa.LastAccerlate = newAccerlate;
            if (pa.fFlyTime <= 0f)
            {
                param.m_vEndPos = position;
                param.m_bReachTarget = true;
                param.m_bEnd = true;
            }
            else
            {
                transform.position = position + pa.vToward * Time.deltaTime * m_fSpeed + pa.vOffsetDir * move;
                // Facing follows the combined velocity, so the nose swings as the sideways speed
                // changes sign.
                transform.forward = pa.vToward * m_fSpeed + pa.vOffsetDir * pa.LastAccerlate;
                pa.fFlyTime -= Time.deltaTime;
            }
            return true;
        }

        public override bool OnFirstTick(UpdateParameter param)
        {
            if (!base.OnFirstTick(param)) { return false; }

            if (m_ParametersDic.ContainsKey(param.m_iIdx))
            {
                Debug.Log("[Error]: this should never be excuted twice");
            }
            else
            {
                Parameters pa = new Parameters();
                Vector3 position = param.m_uGameObject.transform.position;
                Vector3 vDeltePos = param.m_vDes - position;
                pa.vToward = vDeltePos.normalized;
                float distance = vDeltePos.magnitude;
                pa.fFlyTime = distance / m_fSpeed;
                pa.Accerlate = mStartAcceleration;
                // A starting sideways speed of aT/2 brings the offset back to zero at time T. For
                // example, 10 units at speed 5 gives T = 2; with acceleration 100 the start speed
                // is 100, the offset peaks at 50 after 1 second and is back to 0 after 2.
                pa.LastAccerlate =0.5f* pa.Accerlate*pa.fFlyTime;

                // Height is dropped so a horizontal bow is perpendicular to the ground-plane
                // direction; without it the bow goes straight up.
                vDeltePos.y = 0;
                Vector3 flyRight = new Vector3(0, 1, 0);
                if (mHorizenDirection)
                {
                    flyRight = Quaternion.Euler(0, 90, 0) * vDeltePos;
                    flyRight.Normalize();
                }
                if (mFromTwoSide)
                {
                    // Range(0, 10) on ints returns 0 to 9, so the side flips in half the cases.
                    if (UnityEngine.Random.Range(0, 10) >= 5)
                    {
                        flyRight = -flyRight;
                    }
                }

                pa.vOffsetDir = flyRight;
                param.m_uGameObject.transform.forward = pa.vToward * m_fSpeed + flyRight* pa.LastAccerlate;
                m_ParametersDic.Add(param.m_iIdx, pa);
            }
            return true;
        }
    }
}
