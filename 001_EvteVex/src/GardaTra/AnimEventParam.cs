using System;
using UnityEngine;

namespace GardaTra
{
    /// <summary>
    /// The stored parameters of one animation event: what effect it makes (mType is a
    /// GameEffectType) and how. The effects read them (ParseParameterData) and write them
    /// (ExportToEventParam).
    /// </summary>
    [Serializable]
    public class AnimEventParam
    {
        public int mType;

        // general effect
        public string mEffectPrefabPath;
        public string mEffectBirthObjectPath;
        public bool mFixPoint;
        public bool mUILayer;
        public bool mAudioOnlyHost;
        public float mDestroyTime;
        public Vector3 mPos = Vector3.zero;
        public Vector3 mRot = Vector3.zero;
        public Vector3 mScale = Vector3.one;
        public string mEffectClipPath;
        public float mEffectClipDelay;
        public bool mBaseBirthRotation;

        // skill (flying) effect
        public float mSpeed;
        public string mEffectOnHitPrefabPath;
        public string mEffectOnGroundPrefabPath;
        public int mSkillFlyType;
        public int mMaxFlyDistance;
        public float mHitEffectStayTime;
        public bool mFollowUp;
        public int mEmitCount;
        public string mHitAudioPath;
        public float mHitAudioDelay;
        public string mGroundAudioPath;
        public float mGroundAudioDelay;
        public float mFlyEndStayTime;
        public bool mStartFromTargetHead;
        public float mHeadHeight;
        public bool mFlyHorizen;
        public bool mFlyFromTwoSide;
        public float mFlyStartAccerlation;
    }
}
