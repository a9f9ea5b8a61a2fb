/*
 * Animates the host object's transform over aniTime seconds after Prepare. Scale moves to the
 * given absolute value, while position and Euler rotation move by the given offsets from their
 * starting values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex {
    class TransformEffect : BaseEffect
    {
        protected float m_fAnimTime;
        protected Vector3 m_vPos = Vector3.zero;
        protected Vector3 m_vScale = Vector3.one;
        protected Vector3 m_vRotate = Vector3.zero;

        float m_fStartTime;
        Vector3 m_vStartPos;
        Vector3 m_vStartRot;
        Vector3 m_vStartScale;
        bool m_bCompleted = false;
        public TransformEffect(GameObject hostGameObject, CustomAnimationEvent animBehav)
            : base(hostGameObject, animBehav)
        {
        }

        /// <summary>
        /// Reads aniTime, pos, sca and rot from the event's string map. pos and rot are offsets,
        /// while sca is the final scale.
        /// </summary>
        public override void MapStringToMembers(Dictionary<string, string> map)
        {
            base.MapStringToMembers(map);
            m_fAnimTime = AnimationEventHandler.GetFloat(map, "aniTime");
            m_vPos = AnimationEventHandler.GetVector3(map, "pos");
            m_vScale = AnimationEventHandler.GetVector3(map, "sca");
            m_vRotate = AnimationEventHandler.GetVector3(map, "rot");
        }

        /// <summary>
        /// Captures the start time and transform that UpdateTransform interpolates from, so it must
        /// run before the first Update.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();
            m_fStartTime = Time.time;
            m_vStartScale = m_hostGameObjectTran.localScale;
            m_vStartPos = m_hostGameObjectTran.position;
            m_vStartRot = m_hostGameObjectTran.eulerAngles;
        }
        public override void Update()
        {
            base.Update();
            UpdateTransform();
        }

        protected void UpdateTransform()
        {
            if (m_bCompleted)
                return;

            if (Time.time < (m_fAnimTime + m_fStartTime))
            {
                // Linear in elapsed time: with aniTime 2, start scale 1 and sca 3, after one
                // second the scale is 1 + (3 − 1) / 2 × 1 = 2.
                m_hostGameObjectTran.localScale = m_vStartScale + (m_vScale - m_vStartScale) / m_fAnimTime * (Time.time - m_fStartTime);
                m_hostGameObjectTran.position = m_vStartPos + m_vPos / m_fAnimTime * (Time.time - m_fStartTime);
                m_hostGameObjectTran.eulerAngles = m_vStartRot + m_vRotate / m_fAnimTime * (Time.time - m_fStartTime);
            }
            else
            {
                m_bCompleted = true;
            }

            // A zero or negative aniTime skips the interpolation, which divides by it, and jumps
            // straight to the end values.
            if (m_fAnimTime <= 0)
            {
                m_hostGameObjectTran.localScale = m_vStartScale + (m_vScale - m_vStartScale) ;
                m_hostGameObjectTran.position = m_vStartPos + m_vPos ;
                m_hostGameObjectTran.eulerAngles = m_vStartRot + m_vRotate;
                m_bCompleted = true;
            }
        }
    }
}
