/*
 * Keeps a character's animation state in fields and mirrors every change into the Animator's
 * parameters, so the state can be written again after the Animator has lost it. The setters and
 * the action methods update both the field and the parameter; ResetState replays all fields onto
 * the Animator, and CopyState moves the fields to the controller of a new model before replaying
 * them. Skills and simple actions are timed against Time.time by the length of their clip: Update
 * clears the skill layer once that time has passed, and HasSimpleActionWorking compares against a
 * stored end time. Parameter writes go through helpers that do nothing while no Animator is
 * present.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// Drives a character's Animator: the state values (speeds, dead, riding, flying ...) go to
    /// its parameters (named as ANIMATOR_PARAM), skills play their states on their layer.
    /// The values are kept here too, so a model that is reloaded or shown again gets them back.
    /// </summary>
    public class CharacterAnimatorController : IDisposable
    {
        private Animator mAnimator;
        private float mMoveSpeed, mXSpeed, mYSpeed, mZSpeed;
        /// <summary>
        /// mIsOnGround starts true, so a new controller writes a grounded state on Init.
        /// </summary>
        private bool mIsDead, mIsRiding, mIsFlying, mIsOnGround = true, mIsRooting, mIsGathering, mIsWeaponReady, mIsLockingTarget;
        private bool mIsHitFly, mIsHitDown, mAnimEnabled = true;
        private int mProfession, mSkillID;
        /// <summary>
        /// The layer index of the running skill, or -1 when no skill is running; InterruptCurSkill
        /// fires its trigger only while this is 0 or more.
        /// </summary>
        private int mSkillLayer = -1;
        /// <summary>
        /// Absolute Time.time values at which the current skill and the current simple action end.
        /// </summary>
        private float mSkillEndTime, mSimpleActionEndTime;

        public CharacterAnimatorController(Animator animator)
        {
            mAnimator = animator;
        }

        public Animator Animator { get { return mAnimator; } }

        /// <summary>
        /// Each setter keeps the value and writes the parameter whose name is the enum member's
        /// name, through the helpers at the end of the class.
        /// </summary>
        public float MoveSpeed { get { return mMoveSpeed; } set { mMoveSpeed = value; SetFloat(ANIMATOR_PARAM.SPEED, value); } }
        public float XSpeed { get { return mXSpeed; } set { mXSpeed = value; SetFloat(ANIMATOR_PARAM.XSPEED, value); } }
        public float YSpeed { get { return mYSpeed; } set { mYSpeed = value; SetFloat(ANIMATOR_PARAM.YSPEED, value); } }
        public float ZSpeed { get { return mZSpeed; } set { mZSpeed = value; SetFloat(ANIMATOR_PARAM.ZSPEED, value); } }
        public bool IsDead { get { return mIsDead; } set { mIsDead = value; SetBool(ANIMATOR_PARAM.ISDEAD, value); } }
        public bool IsRiding { get { return mIsRiding; } set { mIsRiding = value; SetBool(ANIMATOR_PARAM.ISRIDING, value); } }
        public bool IsFlying { get { return mIsFlying; } set { mIsFlying = value; SetBool(ANIMATOR_PARAM.ISFLYING, value); } }
        public bool IsOnGround { get { return mIsOnGround; } set { mIsOnGround = value; SetBool(ANIMATOR_PARAM.ISON_GROUND, value); } }
        public bool IsRooting { get { return mIsRooting; } set { mIsRooting = value; SetBool(ANIMATOR_PARAM.ISROOTING, value); } }
        public bool IsGathering { get { return mIsGathering; } set { mIsGathering = value; SetBool(ANIMATOR_PARAM.ISGATHERING, value); } }
        public bool IsWeaponReady { get { return mIsWeaponReady; } set { mIsWeaponReady = value; SetBool(ANIMATOR_PARAM.ISWEAPONREADY, value); } }
        public bool IsLockingTarget { get { return mIsLockingTarget; } set { mIsLockingTarget = value; SetBool(ANIMATOR_PARAM.ISLOCKING_TARGET, value); } }
        public int Profession { get { return mProfession; } set { mProfession = value; SetInteger(ANIMATOR_PARAM.PROFESSION, value); } }
        public int SkillID { get { return mSkillID; } set { mSkillID = value; SetInteger(ANIMATOR_PARAM.SKILLID, value); } }

        public void Init()
        {
            // Pushes the starting field values into the Animator.
            ResetState();
        }

        public void Dispose()
        {
            // Only the reference is dropped; afterwards the setters still change the fields, but
            // every Animator write is skipped.
            mAnimator = null;
        }

        /// <summary>
        /// Writes every kept value to the Animator again (an Animator loses them when its object
        /// is switched off).
        /// </summary>
        public void ResetState()
        {
            // A missing or destroyed Animator tests false in Unity, so nothing is written.
            if (!mAnimator)
                return;
            SetFloat(ANIMATOR_PARAM.SPEED, mMoveSpeed); SetFloat(ANIMATOR_PARAM.XSPEED, mXSpeed); SetFloat(ANIMATOR_PARAM.YSPEED, mYSpeed); SetFloat(ANIMATOR_PARAM.ZSPEED, mZSpeed);
            SetBool(ANIMATOR_PARAM.ISDEAD, mIsDead); SetBool(ANIMATOR_PARAM.ISRIDING, mIsRiding); SetBool(ANIMATOR_PARAM.ISFLYING, mIsFlying); SetBool(ANIMATOR_PARAM.ISON_GROUND, mIsOnGround);
            SetBool(ANIMATOR_PARAM.ISROOTING, mIsRooting); SetBool(ANIMATOR_PARAM.ISGATHERING, mIsGathering); SetBool(ANIMATOR_PARAM.ISWEAPONREADY, mIsWeaponReady);
            SetBool(ANIMATOR_PARAM.ISLOCKING_TARGET, mIsLockingTarget); SetBool(ANIMATOR_PARAM.ISHIT_FLY, mIsHitFly); SetBool(ANIMATOR_PARAM.ISHIT_DOWN, mIsHitDown);
            SetInteger(ANIMATOR_PARAM.PROFESSION, mProfession); SetInteger(ANIMATOR_PARAM.SKILLID, mSkillID);
            // The playback speed is restored as well, so a pose stopped by EnableAnim stays
            // stopped.
            mAnimator.speed = mAnimEnabled ? 1f : 0f;
        }

        /// <summary>
        /// Back to the standing state: no motion, no skill, no hit state.
        /// </summary>
        public void Reset()
        {
            // Riding, flying, weapon, target lock, profession and skill ID keep their values; only
            // motion, death, hit, rooting and gathering are cleared.
            mMoveSpeed = mXSpeed = mYSpeed = mZSpeed = 0f;
            mIsDead = mIsHitFly = mIsHitDown = mIsRooting = mIsGathering = false;
            mIsOnGround = true;
            // The skill is forgotten without firing its interrupt trigger.
            mSkillLayer = -1;
            mSimpleActionEndTime = 0f;
            ResetState();
        }

        public void Update()
        {
            // Once the clip time has passed the skill counts as ended, so a later
            // InterruptCurSkill fires no trigger.
            if (mSkillLayer >= 0 && Time.time >= mSkillEndTime)
                mSkillLayer = -1;
        }

        public void LateUpdate()
        {
        }

        public void Killed()
        {
            // A running skill is interrupted before the dead flag and the dying trigger are set.
            InterruptCurSkill();
            IsDead = true;
            SetTrigger(ANIMATOR_PARAM.DYING_TRIGGER);
        }

        public void Revive()
        {
            IsDead = false;
            // Both hit states are cleared, so a revived character does not go back to a knocked
            // state.
            mIsHitFly = mIsHitDown = false;
            SetBool(ANIMATOR_PARAM.ISHIT_FLY, false);
            SetBool(ANIMATOR_PARAM.ISHIT_DOWN, false);
            SetTrigger(ANIMATOR_PARAM.REVIVE_TRIGGER);
        }

        /// <summary>
        /// Plays the skill state on its layer; false when there is no state to play.
        /// </summary>
        public bool DoSkill(ANIMATOR_LAYER layer, string animName)
        {
            if (!mAnimator || string.IsNullOrEmpty(animName))
                return false;
            // Starts the state from its beginning (normalized time 0) on the layer given by the
            // enum's number.
            mAnimator.Play(animName, (int)layer, 0f);
            SetTrigger(ANIMATOR_PARAM.SKILL_TRIGGER);
            mSkillLayer = (int)layer;
            // Example: a 1.5-second clip started at Time.time 10 ends at 11.5; with no clip of
            // that name the length is 0, and the next Update clears the layer.
            mSkillEndTime = Time.time + GetActionTime(animName);
            return true;
        }

        public void InterruptCurSkill()
        {
            if (mSkillLayer < 0)
                return;
            SetTrigger(ANIMATOR_PARAM.SKILL_INTERRUPT_TRIGGER);
            mSkillLayer = -1;
        }

        public void HitFly() { mIsHitFly = true; SetBool(ANIMATOR_PARAM.ISHIT_FLY, true); SetTrigger(ANIMATOR_PARAM.HIT_FLY_TRIGGER); }
        public void EndHitFly() { mIsHitFly = false; SetBool(ANIMATOR_PARAM.ISHIT_FLY, false); }
        public void HitDown() { mIsHitDown = true; SetBool(ANIMATOR_PARAM.ISHIT_DOWN, true); SetTrigger(ANIMATOR_PARAM.HIT_DOWN_TRIGGER); }
        public void EndHitDown() { mIsHitDown = false; SetBool(ANIMATOR_PARAM.ISHIT_DOWN, false); }

        public void PlaySimpleAction(SIMPLE_ACTION action)
        {
            if (!mAnimator)
                return;
            SetInteger(ANIMATOR_PARAM.SIMPLE_ACTION, (int)action);
            SetTrigger(ANIMATOR_PARAM.SIMPLE_ACTION_TRIGGER);
            // Timing uses the clip named exactly like the enum member; without such a clip the end
            // time is now, so HasSimpleActionWorking is false at once.
            mSimpleActionEndTime = Time.time + GetActionTime(action.ToString());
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
            // The flag is kept even while no Animator is present, so ResetState or CopyState
            // applies it later.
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
            // Searches every clip of the controller in order; the first clip with exactly that
            // name gives the length.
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
            // Fields are copied directly rather than through the setters, and one ResetState call
            // then writes them all; the skill layer and the end times are not carried over.
            to.mMoveSpeed = from.mMoveSpeed; to.mXSpeed = from.mXSpeed; to.mYSpeed = from.mYSpeed; to.mZSpeed = from.mZSpeed;
            to.mIsDead = from.mIsDead; to.mIsRiding = from.mIsRiding; to.mIsFlying = from.mIsFlying; to.mIsOnGround = from.mIsOnGround;
            to.mIsRooting = from.mIsRooting; to.mIsGathering = from.mIsGathering; to.mIsWeaponReady = from.mIsWeaponReady;
            to.mIsLockingTarget = from.mIsLockingTarget; to.mIsHitFly = from.mIsHitFly; to.mIsHitDown = from.mIsHitDown;
            to.mProfession = from.mProfession; to.mSkillID = from.mSkillID; to.mAnimEnabled = from.mAnimEnabled;
            to.ResetState();
        }

        /// <summary>
        /// Parameters are addressed by the enum member's name as a string, e.g.
        /// ANIMATOR_PARAM.SPEED as "SPEED".
        /// </summary>
        private void SetFloat(ANIMATOR_PARAM name, float value) { if (mAnimator) mAnimator.SetFloat(name.ToString(), value); }
        private void SetBool(ANIMATOR_PARAM name, bool value) { if (mAnimator) mAnimator.SetBool(name.ToString(), value); }
        private void SetInteger(ANIMATOR_PARAM name, int value) { if (mAnimator) mAnimator.SetInteger(name.ToString(), value); }
        private void SetTrigger(ANIMATOR_PARAM name) { if (mAnimator) mAnimator.SetTrigger(name.ToString()); }
    }
}
