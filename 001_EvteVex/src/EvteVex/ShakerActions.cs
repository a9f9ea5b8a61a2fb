using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Shakes a transform after its owner has placed it for the frame: Update moves it by the
    /// current offset. The offset swings to the other side every interval (or to a random side),
    /// along the transform's right (EST_LEFT_RIGHT), up (EST_TOP_BOTTOM) or a random direction
    /// (EST_RANDOM); with rotation on, the transform also rolls by amplitude * rotScale degrees.
    /// The amplitude falls by decay per second; the shake ends when it reaches 0.
    /// </summary>
    public class ShakerActions
    {
        Transform mTrans;
        float mAmplitude;
        float mDecay;
        bool mRot;
        float mRotScale;
        EShakeType mType;
        bool mRandom;
        float mInterval;
        float mNextSwing;
        float mSide = 1f;
        Vector3 mRandomDir = Vector3.up;

        public ShakerActions(Transform trans)
        {
            mTrans = trans;
        }

        public bool IsShake()
        {
            return mAmplitude > 0f;
        }

        public void StartShake(float amplitude, float decay, bool rot, float rotScale, int type, bool random, float interval)
        {
            mAmplitude = amplitude;
            mDecay = decay;
            mRot = rot;
            mRotScale = rotScale;
            mType = (EShakeType)type;
            mRandom = random;
            mInterval = interval;
            mNextSwing = 0f;
            mSide = 1f;
        }

        public void Update()
        {
            if (!IsShake() || mTrans == null)
                return;

            mNextSwing -= Time.deltaTime;
            if (mNextSwing <= 0f)
            {
                mNextSwing = mInterval;
                mSide = mRandom ? (Random.value < 0.5f ? -1f : 1f) : -mSide;
                mRandomDir = Random.onUnitSphere;
            }

            Vector3 dir;
            switch (mType)
            {
                case EShakeType.EST_LEFT_RIGHT: dir = mTrans.right; break;
                case EShakeType.EST_TOP_BOTTOM: dir = mTrans.up; break;
                case EShakeType.EST_RANDOM: dir = mRandomDir; break;
                default: dir = Vector3.zero; break;
            }
            mTrans.position += dir * (mAmplitude * mSide);
            if (mRot)
                mTrans.rotation = mTrans.rotation * Quaternion.Euler(0f, 0f, mAmplitude * mRotScale * mSide);

            mAmplitude = Mathf.Max(0f, mAmplitude - mDecay * Time.deltaTime);
        }
    }
}
