/*
 * Drives one pooled hit-taken floating number with the prefab and type name at index 5. It moves
 * like the attack labels, except that the anchor is raised by TargetHeight with no cap. Init seeds
 * a random offset and a 1.3-second life. Each FollowActor call places, scales and drifts the
 * label; once the life is below zero, it recycles the instance to ResourceMan and marks it
 * finished.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 被打漂字
    /// </summary>
    internal class GUIHudSelfBruise : GUIHudStaticLabel
    {
        #region 构造与析构

        public GUIHudSelfBruise(GameObject actor, float targetHeight, bool bDirUp)
            : base(actor, targetHeight, bDirUp)
        {
        }
        public override void Init()
        {
            mLifeTime = 1.3f;
            m_vAccumulation = Vector3.zero;
            // x in [-0.2, 0.2] and y in [-1, 0] are set before base.Init, whose FollowActor call
            // uses them immediately.
            m_relPos.x = UnityEngine.Random.Range(-0.2f, 0.2f);
            m_relPos.y = UnityEngine.Random.Range(-1.0f, 0.0f);
            base.Init();
            if (m_ObjectRef != null)
            {
                m_ObjectRefTran.localScale = Vector3.zero;
            }
        }
        #endregion
        #region 基本操作接口

        public override string PREFAB_NAME
        {
            get { return HudPrefabName[5]; }

        }
        public override string TYPE_NAME
        {
            get { return HudTypeName[5]; }

        }
        public override void FollowActor()
        {
            ThirdPersonViewCamera pCamera = Singleton<Game>.Instance.GameCamera;
            if (!Util.CheckObjIsNull(pCamera) && m_ObjectRef && m_ActorGameObject)
            {
                Vector3 actorPos = m_ActorGameObject.transform.position;
                actorPos.y += TargetHeight; //被打就在脚下
                float scaleCoefficient = 1.0f;
                scaleCoefficient = GUIHudHelper.GetScaleCoefficient(pCamera.CurCamPos, pCamera.CurCamForward, actorPos);
                Vector3 vPos = actorPos + (m_relPos + m_vAccumulation) * scaleCoefficient;
                // With a coefficient of 1.5, offsets are multiplied by 1.5 and the label's scale
                // becomes 0.045.
                scaleCoefficient *= 0.03f;
                Vector3 vScale = Vector3.one * scaleCoefficient;

                if (m_ObjectRefTran.position != vPos)
                {
                    m_ObjectRefTran.position = vPos;
                }
                if (m_ObjectRefTran.localScale != vScale)
                {
                    m_ObjectRefTran.localScale = vScale;
                }

                if (bUp)
                {
                    m_vAccumulation += Time.deltaTime * new Vector3(0, mSpeedY, 0);

                }
                else
                {
                    // The direction is normalized, so the pull toward the camera is a steady 2
                    // units per second regardless of distance, on top of falling at mSpeedY.
                    Vector3 vToCamera = pCamera.CurCamPos - vPos;
                    vToCamera.Normalize();
                    m_vAccumulation += Time.deltaTime * (new Vector3(0, -mSpeedY, 0) + vToCamera * 2.0f);
                }

            }
            // This runs even when the camera or actor check above fails, so the countdown
            // continues while the actor is gone.
            mLifeTime -= Time.deltaTime;
            if (mLifeTime < 0.0f)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudSelfBruise>(TYPE_NAME, this);
                m_bIsFinished = true;
            }
        }
        #endregion


        #region 变量
        protected float mSpeedY;
        protected Vector3 m_vAccumulation = Vector3.zero; //动态偏移数值

        protected float mLifeTime = 1.3f;//生命周期
        #endregion
    }

}
