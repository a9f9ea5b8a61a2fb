using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Put on an effect prefab to shake the game camera when the effect appears. The effects pass
    /// these values to CameraShakeHandler.Shake; mForce shakes for every caster, not only the
    /// host player.
    /// </summary>
    public class CameraShakeController : MonoBehaviour
    {
        public float mDelayShakeTime = 0f;
        public float mAmplitude = 0.1f;
        public float mDecay = 0.2f;
        public bool mRot = false;
        public float mRotScale = 1f;
        /// <summary>An EShakeType value.</summary>
        public int mType = (int)EShakeType.EST_RANDOM;
        public bool mRandom = false;
        public float mInterval = 0.05f;
        public bool mForce = false;
    }
}
