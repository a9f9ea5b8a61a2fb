/*
 * Drives one pooled normal-attack floating number. Init picks a random start offset and restarts a
 * 1.3-second life. Each FollowActor call places the label above the actor, sizes it with the
 * camera-based coefficient, and drifts it either up or down and toward the camera. When the life
 * runs out, the instance hands itself back to ResourceMan under its type name and flags itself
 * finished, so CreateGUIHudObject can later fetch it again and call Reset.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 普通攻击漂字
    /// </summary>
    internal class GUIHudAttack : GUIHudStaticLabel
    {

        #region 构造与析构

        public GUIHudAttack(GameObject actor, float targetHeight, bool bDirUp)
            : base(actor, targetHeight, bDirUp)
        {
           
        }
        public override void Init()
        {
            // These fields are reset before base.Init because that call ends in FollowActor, which
            // must already see the fresh life and offset. x lands in [-0.2, 0.2] and y in [-1, 0],
            // so numbers spread sideways and start at or below the anchor.
            mLifeTime = 1.3f;
            m_vAccumulation = Vector3.zero;
            m_relPos.x = UnityEngine.Random.Range(-0.2f, 0.2f);
            m_relPos.y = UnityEngine.Random.Range(-1.0f, 0.0f);
            base.Init();
            if (m_ObjectRef != null)
            {
                // Zero scale keeps the label invisible until the next FollowActor call sets its
                // real size.
                m_ObjectRefTran.localScale = Vector3.zero;
            }
        }
        #endregion
        #region 基本操作接口

        public override string PREFAB_NAME
        {
            get { return HudPrefabName[1]; }
        }
        public override string TYPE_NAME
        {
            get { return HudTypeName[1]; }
        }
        public override void FollowActor()
        {
            ThirdPersonViewCamera pCamera = Singleton<Game>.Instance.GameCamera;
            if (!Util.CheckObjIsNull(pCamera) && m_ObjectRef && m_ActorGameObject)
            {
                Vector3 actorPos = m_ActorGameObject.transform.position;
                // The anchor sits TargetHeight above the actor but never more than 3 units: a
                // height of 8 gives +3, a height of 2 gives +2.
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
                    Vector3 vToCamera = pCamera.CurCamPos - vPos;
                    vToCamera.Normalize();
                    m_vAccumulation += Time.deltaTime * (new Vector3(0, -mSpeedY, 0) + vToCamera * 2.0f);
                }

            }
            // The countdown runs outside the camera and actor check, so the life still expires
            // while either is missing.
            mLifeTime -= Time.deltaTime;
            if (mLifeTime < 0.0f)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudAttack>(TYPE_NAME, this);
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
