namespace EvteVex
{
    /// <summary>One shake's settings, kept by CameraShakeHandler until its delay ends.</summary>
    public class CameraShakeParams
    {
        public float mAmplitude;
        public float mDecay;
        public bool mRot;
        public float mRotScale;
        public int mType;
        public bool mRandom;
        public float mInterval;
    }
}
