/*
 * Records camera shake settings and, after the requested delay on a TimeMan timer, makes the game
 * camera shake with them. Nothing happens when the shake setting is off.
 */
using UnityEngine;

namespace EvteVex {
    public class CameraShakeHandler: Bean<CameraShakeHandler> {

        private CameraShakeParams mShakeParam = new CameraShakeParams();
        
        public void Shake(float fDelayTime, float amplitude, float decay, bool bRot, float rotScale, int iType, bool rdm, float interval) {

            if (!Bean<Config>.Instance.GameSetting.ShakeHint)
                return;
            
            // One shared parameter object is filled in here, so a second call before the delay
            // ends replaces the values that the earlier timer will use.
            mShakeParam.mAmplitude = amplitude;
            mShakeParam.mDecay = decay;
            mShakeParam.mRot = bRot;
            mShakeParam.mRotScale = rotScale;
            mShakeParam.mType = iType;
            mShakeParam.mRandom = rdm;
            mShakeParam.mInterval = interval;
            TimeMan.StartTimer((int)(fDelayTime * 1000f),StartShakeCallBack);
        }

        void StartShakeCallBack(ulong id)
        {
            TimeMan.RemoveTimer (id);
            ThirdPersonViewCamera camera = Singleton<Game>.Instance.GameCamera; 
            if (camera != null)
                camera.Shake(mShakeParam);
        }
    }
}
