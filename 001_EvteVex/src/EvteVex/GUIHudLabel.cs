/*
 * Wraps one NGUI label instance, cloned from the prefab named by PREFAB_NAME, together with its
 * position, scale and alpha tweens. Init creates or reuses the GameObject and restarts the tweens,
 * and the setters change text and colors. Dispose hands the GameObject back to ResourceMan instead
 * of destroying it. Because OnRecycle does nothing here, a recycled label keeps its GameObject,
 * and Init on a reused instance skips cloning.
 */
using UnityEngine;


namespace EvteVex
{
    // 单个对象的动态数值HUD
    public class GUIHudLabel : GUIHudObject
    {
        public override string PREFAB_NAME
        {
            get { return HudPrefabName[0]; }
        }
        public override string TYPE_NAME
        {
            get { return HudTypeName[0]; }
        }
        /// <summary>
        /// Every lookup is guarded, so running Init again on a reused instance only restarts the
        /// tweens from their beginning. The label is searched among children including inactive
        /// ones, while the tweens are read from the label's own GameObject.
        /// </summary>
        public override void Init()
        {
            //临时这里克隆一个，为了释放方便
            if (!m_ObjectRef)
            {
                m_ObjectRef = Bean<ResourceMan>.Instance.CloneGameObj(PREFAB_NAME, true);
            }

            if (m_ObjectRef)
            {
                m_ObjectRefTran = m_ObjectRef.transform;
                if (!mLabel)
                {
                    mLabel = m_ObjectRef.GetComponentInChildren<UILabel>(true);
                }
                if (mLabel)
                {
                    if (!mTweenPos)
                    {
                        mTweenPos = mLabel.gameObject.GetComponent<TweenPosition>();
                    }
                    if (mTweenPos)
                    {
                        mTweenPos.ResetToBeginning();
                        mTweenPos.PlayForward();
                    }
                    if (!mTweenScale)
                    {
                        mTweenScale = mLabel.gameObject.GetComponent<TweenScale>();
                    }
                    if (mTweenScale)
                    {
                        mTweenScale.ResetToBeginning();
                        mTweenScale.PlayForward();
                    }
                    if (!mTweenAlpha)
                    {
                        mTweenAlpha = mLabel.gameObject.GetComponent<TweenAlpha>();
                    }
                    if (mTweenAlpha)
                    {
                        mTweenAlpha.ResetToBeginning();
                        mTweenAlpha.PlayForward();
                    }
                }

            }
        }
        /// <summary>
        /// This replaces the base version that destroys m_ObjectRef, so recycling a label neither
        /// destroys nor clears its object.
        /// </summary>
        public override void OnRecycle()
        {
           

        }
        public override void Dispose()
        {
            if (m_ObjectRef != null)
            {
                // The object goes back to the ResourceMan pool under its prefab name. The cached
                // components are dropped either way, so a later Init looks them up again.
                Bean<ResourceMan>.Instance.RecycleObject(PREFAB_NAME, m_ObjectRef, false);
                m_ObjectRef = null;
                m_ObjectRefTran = null;
            }
            mLabel = null;
            mTweenPos = null;
            mTweenScale = null;
            mTweenAlpha = null;
        }
        /// <summary>
        ///  设置文字
        /// </summary>
        public void SetString(string str)
        {
            if (mLabel)
            {
                mLabel.text = str;
            }
        }
        /// <summary>
        ///  特效
        /// </summary>
        public void Effect1()
        {
            // Grows the object to a scale of 0.02 over 0.1 s, once, and names Effect2 as the
            // finish callback on m_ObjectRef. Effect2 then shrinks it to 0.005 over 0.2 s.
            TweenScale ta = TweenScale.Begin(m_ObjectRef, 0.1f, new Vector3(0.02f, 0.02f, 1.0f));
            ta.eventReceiver = m_ObjectRef;
            ta.style = UITweener.Style.Once;
            ta.callWhenFinished = "Effect2";
        }

        /// <summary>
        ///  特效
        /// </summary>
        public void Effect2(UITweener tween)
        {
            TweenScale ta = TweenScale.Begin(m_ObjectRef, 0.2f, new Vector3(0.005f, 0.005f, 1.0f));
            ta.eventReceiver = m_ObjectRef;
            ta.style = UITweener.Style.Once;
        }
        public void SetColor(Color color)
        {
            if (mLabel != null)
                mLabel.color = color;
        }

        public void SetGradientColor(Color colorTop, Color colorBottom)
        {
            if (mLabel != null)
            {
                // Gradient colors only show when applyGradient is on, so it is switched on
                // together with both ends.
                mLabel.applyGradient = true;
                mLabel.gradientBottom = colorBottom;
                mLabel.gradientTop = colorTop;
             
            }
        }

        #region 成员属性
        protected UILabel mLabel;
        //位移
        protected TweenPosition mTweenPos;
        //缩放
        protected TweenScale mTweenScale;
        //透明度改变
        protected TweenAlpha mTweenAlpha;
        protected string m_str = "";
        #endregion
    }
}
