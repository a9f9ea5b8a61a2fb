/*
 * Drives one pooled healing floating number using the cure prefab and type name at index 3; its
 * motion matches the attack and crit labels. Init seeds a random offset and a 1.3-second life.
 * FollowActor is then called each frame through Update to reposition, rescale and drift the label.
 * On expiry the object returns itself to ResourceMan and raises its finished flag.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 治疗漂字
    /// </summary>
    internal class GUIHudCure : GUIHudStaticLabel
    {
        #region 构造与析构

        public GUIHudCure(GameObject actor, float targetHeight, bool bDirUp)
            : base(actor, targetHeight, bDirUp)
        {

        }
        public override void Init()
        {
            // Life and offset are set before base.Init because that call ends in FollowActor,
            // which already subtracts one frame's Time.deltaTime from the new life.
            mLifeTime = 1.3f;
            m_vAccumulation = Vector3.zero;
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
            get { return HudPrefabName[3]; }
        }
        public override string TYPE_NAME
        {
            get { return HudTypeName[3]; }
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
                // The coefficient is recomputed every frame from the camera position and forward
                // vector, so the label's world size and offset follow the camera. Multiplying by
                // 0.03 gives twice the factor used by GUIHudStaticLabel.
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
                    // Upward labels only rise, at mSpeedY per second. A 0.016 s frame at speed 2
                    // adds 0.032 to the drift.
                    m_vAccumulation += Time.deltaTime * new Vector3(0, mSpeedY, 0);

                }
                else
                {
                    Vector3 vToCamera = pCamera.CurCamPos - vPos;
                    vToCamera.Normalize();
                    m_vAccumulation += Time.deltaTime * (new Vector3(0, -mSpeedY, 0) + vToCamera * 2.0f);
                }
            }
            mLifeTime -= Time.deltaTime;
            if (mLifeTime < 0.0f)
            {
                // After this call the finished flag lets the owner stop updating the instance.
                Bean<ResourceMan>.Instance.RecycleDisposable<GUIHudCure>(TYPE_NAME, this);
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
