/*
 * Drives one pooled damage-effect floating number with the prefab and type name at index 4. Its
 * behaviour matches the other attack labels. Init randomizes the start offset, restarts a
 * 1.3-second life and hides the label at zero scale. Each FollowActor call anchors the label above
 * the actor (capped at 3 units), scales it by the camera coefficient, accumulates drift, and
 * recycles the instance to ResourceMan with the finished flag set once the life is below zero.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 伤害效果漂字
    /// </summary>
    internal class GUIHudNormalEffect : GUIHudStaticLabel
    {
        #region 构造与析构

        public GUIHudNormalEffect(GameObject actor, float targetHeight, bool bDirUp)
            : base(actor, targetHeight, bDirUp)
        {
        }
        public override void Init()
        {
            mLifeTime = 1.3f;
            m_vAccumulation = Vector3.zero;
            // x in [-0.2, 0.2] and y in [-1, 0] are chosen before base.Init, whose FollowActor
            // call uses them at once.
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
            get { return HudPrefabName[4]; }
        }
        public override string TYPE_NAME
        {
            get { return HudTypeName[4]; }
        }
        public override void FollowActor()
        {
            ThirdPersonViewCamera pCamera = Singleton<Game>.Instance.GameCamera;
            // Positioning is skipped when the camera, the label object or the actor is missing,
            // but the life countdown below still runs.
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
                // Position is anchor plus the scaled offset; with a coefficient of 1.5 and an
                // offset of (0.1, -0.4, 0), the label sits 0.15 right and 0.6 below the anchor.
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
                    // The direction is normalized, so the pull toward the camera is 2 units per
                    // second whatever the distance.
                    Vector3 vToCamera = pCamera.CurCamPos - vPos;
                    vToCamera.Normalize();
                    m_vAccumulation += Time.deltaTime * (new Vector3(0, -mSpeedY, 0) + vToCamera * 2.0f);
                }
            }
            mLifeTime -= Time.deltaTime;
            if (mLifeTime < 0.0f)
            {
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudNormalEffect>(TYPE_NAME, this);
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
