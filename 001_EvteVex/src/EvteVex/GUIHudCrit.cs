/*
 * Drives one pooled critical-hit floating number, which behaves like the normal-attack label but
 * uses the prefab and type name at index 2. Init randomizes the start offset and restarts a
 * 1.3-second life. Every FollowActor call then positions and scales the label from the actor and
 * camera, advances its drift, and counts the life down. Once the life drops below zero, the
 * instance is recycled into ResourceMan and marked finished.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 暴击漂字
    /// </summary>
    internal class GUIHudCrit : GUIHudStaticLabel
    {
        #region 构造与析构

        public GUIHudCrit(GameObject actor, float targetHeight, bool bDirUp)
            : base(actor, targetHeight, bDirUp)
        {
        }
        public override void Init()
        {
            // These fields are restored before base.Init because that call immediately runs
            // FollowActor, which reads them.
            mLifeTime = 1.3f;
            m_vAccumulation = Vector3.zero;
            m_relPos.x = UnityEngine.Random.Range(-0.2f, 0.2f);
            m_relPos.y = UnityEngine.Random.Range(-1.0f, 0.0f);
            base.Init();
            if (m_ObjectRef != null)
            {
                m_ObjectRef.transform.localScale = Vector3.zero;
            }
        }
        #endregion
        #region 基本操作接口

        public override string PREFAB_NAME
        {
            get { return HudPrefabName[2]; }
        }
        public override string TYPE_NAME
        {
            get { return HudTypeName[2]; }
        }
        public override void FollowActor()
        {
            ThirdPersonViewCamera pCamera = Singleton<Game>.Instance.GameCamera;
            if (!Util.CheckObjIsNull(pCamera) && m_ObjectRef && m_ActorGameObject)
            {
                Vector3 actorPos = m_ActorGameObject.transform.position;
                if (TargetHeight > 5.0f)
                {

                    actorPos.y += 3.0f;
                }
                else
                {
                    actorPos.y += TargetHeight;
                }
                float scaleCoefficient = 1.0f;
                scaleCoefficient = GUIHudHelper.GetScaleCoefficient(pCamera.CurCamPos, pCamera.CurCamForward, actorPos);
                // The offset (m_relPos plus the accumulated drift) is multiplied by the same
                // coefficient as the size. With a coefficient of 2, an offset of 0.5 becomes 1
                // world unit and the scale becomes 0.06.
                Vector3 vPos = actorPos + (m_relPos + m_vAccumulation) * scaleCoefficient;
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
                    // Downward drift also pulls toward the camera at 2 units per second along a
                    // unit direction, added to the fall at mSpeedY.
                    Vector3 vToCamera = pCamera.CurCamPos - vPos;
                    vToCamera.Normalize();
                    m_vAccumulation += Time.deltaTime * (new Vector3(0, -mSpeedY, 0) + vToCamera * 2.0f);
                }
            }
            mLifeTime -= Time.deltaTime;
            if (mLifeTime < 0.0f)
            {
                // The pool key is TYPE_NAME, the same string CreateGUIHudObject passes to
                // GetDisposable for EHT_CRIT.
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudCrit>(TYPE_NAME, this);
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
