/*
 * Throws an NPC to a point, then waits out its fall-down and get-up actions before finishing.
 * SetMoveParam splits the given time into travel time and the two action times; Update moves the
 * NPC until it arrives, then counts the action time down. HitFly runs on the first tick, and
 * EndHitFly runs on arrival, on finish and on cancel.
 */
using UnityEngine;

namespace EvteVex
{
    class NPCWorkHitEffect : NPCWork
    {
        private float mSpeed;
        private float mTime;
        private float mFallDownGetUpTime;

        private Vector3 mDest;
        private bool mIsHitFly;
        private bool mReachDest;

        public NPCWorkHitEffect(NPCWorkManager workMan)
            : base(NPC_WORK.HIT_EFFECT, workMan)
        {
            mTransMask = uint.MaxValue;

            mReachDest = false;
        }

        public void SetMoveParam(Vector3 dest, float time, bool isHitFly)
        {
            this.mDest = dest;
            // Keeps the larger of the time left and the new time, so a new hit does not shorten
            // the throw.
            this.mTime = Mathf.Max(mTime, time);

            float fallDownTime = mNPC.ActiveCharacter != null ? mNPC.ActiveCharacter.GetActionTime("hit_down01_c") : 0.0f;
            float getupTime = mNPC.ActiveCharacter != null ? mNPC.ActiveCharacter.GetActionTime("hit_getup01") : 0.0f;
            mFallDownGetUpTime = fallDownTime + getupTime;
            // Travel time is what remains after the two actions. Example: a time of 1.5 with
            // actions of 0.4 and 0.6 leaves 0.5; a 3 unit distance then gives speed 6.
            this.mTime -= mFallDownGetUpTime;

            // Under 0.01 seconds of travel, speed is 0 and the first move tick puts the NPC at the
            // destination; mIsHitFly is set only in this branch.
            if (mTime >= 0.01f)
            {
                Vector3 moveDir = dest - mNPC.GetPos();
                float moveDistance = moveDir.magnitude;
                this.mSpeed = moveDistance / this.mTime;

                //是否击飞
                this.mIsHitFly = isHitFly;

                this.mReachDest = false;
            }
            else
            {
                this.mSpeed = 0f;
                this.mReachDest = false;
            }
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
            mNPC.HitFly();
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            this.mTime = Mathf.Max(this.mTime - deltaTime, 0f);

            if (!mReachDest)
            {
                this.UpdateMove(deltaTime);
            }
            else
            {
                this.UpdateFallDownGetUp(deltaTime);
            }
            return true;
        }

        /// <summary>
        /// 倒地起身
        /// </summary>
        /// <param name="deltaTime"></param>
        private void UpdateFallDownGetUp(float deltaTime)
        {
            if (!mReachDest)
            {
                return;
            }

            mFallDownGetUpTime -= deltaTime;
            if (mFallDownGetUpTime <= 0f)
            { 
                Finish();
            }
        }

        private void UpdateMove(float deltaTime)
        {
            if (mReachDest)
            {
                return;
            }

            Vector3 curPos = mNPC.GetPos();
            Vector3 moveDir = mDest - curPos;
            float distSquare = moveDir.sqrMagnitude;
            moveDir = moveDir.normalized;
            float dist = mSpeed * deltaTime;
            // On arrival the NPC is placed on mDest and Update switches to the action countdown;
            // without a motor the NPC does not move.
            if (mSpeed <= 0 || distSquare <= dist * dist)
            {
                mNPC.SetPos(mDest);
                mReachDest = true;
                mNPC.EndHitFly();
            }
            else if (mNPC.Motor)
            {
                mNPC.Motor.DoSimpleMove(deltaTime, moveDir,
                    mSpeed, false, false, false);
            }
        }

        /// <summary>
        /// Places the NPC on mDest and ends the hit flight even if the countdown never ran.
        /// </summary>
        public override void Finish()
        {
            mNPC.SetPos(mDest);
            mReachDest = true;
            mNPC.EndHitFly();
            mIsFinished = true;
            base.Finish();
        }

        public override void Cancel()
        {
            mNPC.EndHitFly();
            base.Cancel();
        }
    }
}
