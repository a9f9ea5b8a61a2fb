/*
 * Base for labels tied to an actor in the world. It stores the actor, an anchor height and a drift
 * direction; on each visible Update, after the base billboard step, it calls FollowActor to place
 * and scale the label from the camera. Reset rebinds a pooled instance to a new actor and reruns
 * Init, and OnRecycle clears those bindings. This base FollowActor ignores TargetHeight and
 * direction.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 头顶文字显示，静止不动的
    /// </summary>
    public class GUIHudStaticLabel : GUIHudLabel
    {
        #region 变量
        protected Vector3 m_relPos = new Vector3(0, 0, 0); //相对自身的相对偏移    

        protected GameObject m_ActorGameObject;
        protected float mTargetHeight;
        protected bool bUp;
        #endregion
        #region 属性
        public float TargetHeight
        {
            get { return mTargetHeight; }
            set { mTargetHeight = value; }
        }
        #endregion
        #region 函数
        public GUIHudStaticLabel(GameObject actor, float targetHeight, bool bDirUp)
        {
            // The base constructor has already run Init, and with it FollowActor, before these are
            // stored, so that first FollowActor call finds no actor and leaves the position alone.
            m_ActorGameObject = actor;
            mTargetHeight = targetHeight;
            bUp = bDirUp;
        }
        public virtual void Reset(GameObject actor, float targetHeight, bool bDirUp)
        {
            // These fields are stored before Init so that its FollowActor call sees the new actor.
            // The object is then made a root for DontDestroyOnLoad and reparented under
            // HudContainer at zero scale, just as in the GUIHudObject constructor.
            m_ActorGameObject = actor;
            mTargetHeight = targetHeight;
            bUp = bDirUp;
            Init();
            if (m_ObjectRef != null)
            {
                m_ObjectRefTran.parent = null;
                Object.DontDestroyOnLoad(m_ObjectRef);
                //加到hud容器中
                m_ObjectRefTran.parent = HudContainer.transform;
                m_ObjectRefTran.localPosition = Vector3.zero;
                m_ObjectRefTran.localScale = Vector3.zero;
                m_ObjectRefTran.localRotation = Quaternion.identity;
            }
        }
        public void SetRelativePosition(Vector3 v)
        {
            m_relPos = v;
        }
        public override void Init()
        {
            base.Init();
            FollowActor();
        }
        public virtual void FollowActor()
        {
            ThirdPersonViewCamera pCamera = Singleton<Game>.Instance.GameCamera;
            if (!Util.CheckObjIsNull(pCamera) && m_ObjectRef && m_ActorGameObject)
            {
                Vector3 actorPos = m_ActorGameObject.transform.position;
                float scaleCoefficient = 1.0f;
                scaleCoefficient = GUIHudHelper.GetScaleCoefficient(pCamera.CurCamPos, pCamera.CurCamForward, actorPos);
                Vector3 vPos = actorPos + m_relPos * scaleCoefficient;

                // This is half the 0.03 factor used by the moving labels, so a coefficient of 2
                // gives a scale of 0.03.
                scaleCoefficient *= 0.015f;

                Vector3 vScale = Vector3.one * scaleCoefficient;

                Transform trans = m_ObjectRef.transform;
                if (trans.position != vPos)
                {
                    trans.position = vPos;
                }
                if (trans.localScale != vScale)
                {
                    trans.localScale = vScale;
                }
            }
        }
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }
            FollowActor();
            return true;
        }
        public override void Dispose()
        {
            base.Dispose();
            m_ActorGameObject = null;
        }
        public override void OnRecycle()
        {
            base.OnRecycle();
            m_ActorGameObject = null;
            // Offset, height and direction are cleared so a pooled instance carries nothing over
            // until Reset supplies new values.
            m_relPos = Vector3.zero;
            mTargetHeight = 0.0f;
            bUp = false;
        }
        #endregion

    }

}
