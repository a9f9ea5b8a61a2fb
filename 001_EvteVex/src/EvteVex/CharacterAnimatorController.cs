using System;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Drives a character's Animator: the state values (speeds, dead, riding, flying ...) go to
    /// the Animator parameters of the same name, skills and simple actions play their states.
    /// The values are kept here too, so a model that is reloaded or shown again gets them back.
    /// </summary>
    public class CharacterAnimatorController : IDisposable
    {
        private Animator mAnimator;
        private float mMoveSpeed, mXSpeed, mYSpeed, mZSpeed;
        private bool mIsDead, mIsRiding, mIsFlying, mIsOnGround = true, mIsRooting, mIsGathering, mIsWeaponReady, mIsLockingTarget;
        private bool mIsHitFly, mIsHitDown, mAnimEnabled = true;
        private int mProfession, mSkillID;
        private int mSkillLayer = -1;
        private float mSkillEndTime, mSimpleActionEndTime;

        public CharacterAnimatorController(Animator animator)
        {
            mAnimator = animator;
        }

        public Animator Animator { get { return mAnimator; } }

        public float MoveSpeed { get { return mMoveSpeed; } set { mMoveSpeed = value; SetFloat("MoveSpeed", value); } }
        public float XSpeed { get { return mXSpeed; } set { mXSpeed = value; SetFloat("XSpeed", value); } }
        public float YSpeed { get { return mYSpeed; } set { mYSpeed = value; SetFloat("YSpeed", value); } }
        public float ZSpeed { get { return mZSpeed; } set { mZSpeed = value; SetFloat("ZSpeed", value); } }
        public bool IsDead { get { return mIsDead; } set { mIsDead = value; SetBool("IsDead", value); } }
        public bool IsRiding { get { return mIsRiding; } set { mIsRiding = value; SetBool("IsRiding", value); } }
        public bool IsFlying { get { return mIsFlying; } set { mIsFlying = value; SetBool("IsFlying", value); } }
        public bool IsOnGround { get { return mIsOnGround; } set { mIsOnGround = value; SetBool("IsOnGround", value); } }
        public bool IsRooting { get { return mIsRooting; } set { mIsRooting = value; SetBool("IsRooting", value); } }
        public bool IsGathering { get { return mIsGathering; } set { mIsGathering = value; SetBool("IsGathering", value); } }
        public bool IsWeaponReady { get { return mIsWeaponReady; } set { mIsWeaponReady = value; SetBool("IsWeaponReady", value); } }
        public bool IsLockingTarget { get { return mIsLockingTarget; } set { mIsLockingTarget = value; SetBool("IsLockingTarget", value); } }
        public bool IsHitFly { get { return mIsHitFly; } }
        public bool IsHitDown { get { return mIsHitDown; } }
        public int Profession { get { return mProfession; } set { mProfession = value; SetInteger("Profession", value); } }
        public int SkillID { get { return mSkillID; } set { mSkillID = value; SetInteger("SkillID", value); } }
        public bool IsSkillWorking { get { return mSkillLayer >= 0 && Time.time < mSkillEndTime; } }

        public void Init()
        {
            ResetState();
        }

        public void Dispose()
        {
            mAnimator = null;
        }

        /// <summary>
        /// Writes every kept value to the Animator again (an Animator loses them when its object
        /// is switched off).
        /// </summary>
        public void ResetState()
        {
            if (!mAnimator)
                return;
            SetFloat("MoveSpeed", mMoveSpeed); SetFloat("XSpeed", mXSpeed); SetFloat("YSpeed", mYSpeed); SetFloat("ZSpeed", mZSpeed);
            SetBool("IsDead", mIsDead); SetBool("IsRiding", mIsRiding); SetBool("IsFlying", mIsFlying); SetBool("IsOnGround", mIsOnGround);
            SetBool("IsRooting", mIsRooting); SetBool("IsGathering", mIsGathering); SetBool("IsWeaponReady", mIsWeaponReady);
            SetBool("IsLockingTarget", mIsLockingTarget); SetBool("HitFly", mIsHitFly); SetBool("HitDown", mIsHitDown);
            SetInteger("Profession", mProfession); SetInteger("SkillID", mSkillID);
            mAnimator.speed = mAnimEnabled ? 1f : 0f;
        }

        /// <summary>
        /// Back to the standing state: no motion, no skill, no hit state.
        /// </summary>
        public void Reset()
        {
            mMoveSpeed = mXSpeed = mYSpeed = mZSpeed = 0f;
            mIsDead = mIsHitFly = mIsHitDown = mIsRooting = mIsGathering = false;
            mIsOnGround = true;
            mSkillLayer = -1;
            mSimpleActionEndTime = 0f;
            ResetState();
        }

        public void Update()
        {
            if (mSkillLayer >= 0 && Time.time >= mSkillEndTime)
                mSkillLayer = -1;
        }

        public void LateUpdate()
        {
        }

        public void Killed()
        {
            InterruptCurSkill();
            IsDead = true;
            SetTrigger("Killed");
        }

        public void Revive()
        {
            IsDead = false;
            mIsHitFly = mIsHitDown = false;
            SetBool("HitFly", false);
            SetBool("HitDown", false);
            SetTrigger("Revive");
        }

        /// <summary>
        /// Plays the skill state on its layer; false when there is no state to play.
        /// </summary>
        public bool DoSkill(ANIMATOR_LAYER layer, string animName)
        {
            if (!mAnimator || string.IsNullOrEmpty(animName))
                return false;
            mAnimator.Play(animName, (int)layer, 0f);
            mSkillLayer = (int)layer;
            mSkillEndTime = Time.time + GetActionTime(animName);
            return true;
        }

        public void InterruptCurSkill()
        {
            if (mSkillLayer < 0)
                return;
            if (mAnimator)
                mAnimator.Play("Empty", mSkillLayer, 0f);
            mSkillLayer = -1;
        }

        public void HitFly() { mIsHitFly = true; SetBool("HitFly", true); }
        public void EndHitFly() { mIsHitFly = false; SetBool("HitFly", false); }
        public void HitDown() { mIsHitDown = true; SetBool("HitDown", true); }
        public void EndHitDown() { mIsHitDown = false; SetBool("HitDown", false); }

        public void PlaySimpleAction(SIMPLE_ACTION action)
        {
            if (!mAnimator)
                return;
            string stateName = action.ToString();
            mAnimator.Play(stateName, (int)ANIMATOR_LAYER.SIMPLE_ACTION, 0f);
            mSimpleActionEndTime = Time.time + GetActionTime(stateName);
        }

        public bool HasSimpleActionWorking()
        {
            return Time.time < mSimpleActionEndTime;
        }

        /// <summary>
        /// A stopped animation holds its pose (forbidden animation, a demo's still pose).
        /// </summary>
        public void EnableAnim(bool enable)
        {
            mAnimEnabled = enable;
            if (mAnimator)
                mAnimator.speed = enable ? 1f : 0f;
        }

        /// <summary>
        /// The length in seconds of the clip of that name, 0 when the controller has none.
        /// </summary>
        public float GetActionTime(string animName)
        {
            if (!mAnimator || string.IsNullOrEmpty(animName) || mAnimator.runtimeAnimatorController == null)
                return 0f;
            AnimationClip[] clips = mAnimator.runtimeAnimatorController.animationClips;
            for (int i = 0; i < clips.Length; ++i)
            {
                if (clips[i] != null && clips[i].name == animName)
                    return clips[i].length;
            }
            return 0f;
        }

        /// <summary>
        /// Gives a newly loaded model the state of the one it replaces.
        /// </summary>
        public static void CopyState(CharacterAnimatorController from, CharacterAnimatorController to)
        {
            if (from == null || to == null)
                return;
            to.mMoveSpeed = from.mMoveSpeed; to.mXSpeed = from.mXSpeed; to.mYSpeed = from.mYSpeed; to.mZSpeed = from.mZSpeed;
            to.mIsDead = from.mIsDead; to.mIsRiding = from.mIsRiding; to.mIsFlying = from.mIsFlying; to.mIsOnGround = from.mIsOnGround;
            to.mIsRooting = from.mIsRooting; to.mIsGathering = from.mIsGathering; to.mIsWeaponReady = from.mIsWeaponReady;
            to.mIsLockingTarget = from.mIsLockingTarget; to.mIsHitFly = from.mIsHitFly; to.mIsHitDown = from.mIsHitDown;
            to.mProfession = from.mProfession; to.mSkillID = from.mSkillID; to.mAnimEnabled = from.mAnimEnabled;
            to.ResetState();
        }

        private void SetFloat(string name, float value) { if (mAnimator) mAnimator.SetFloat(name, value); }
        private void SetBool(string name, bool value) { if (mAnimator) mAnimator.SetBool(name, value); }
        private void SetInteger(string name, int value) { if (mAnimator) mAnimator.SetInteger(name, value); }
        private void SetTrigger(string name) { if (mAnimator) mAnimator.SetTrigger(name); }
    }
}
