/*
 * Slides an NPC to a knock-down point at a speed that makes the slide take the given time, then
 * finishes there.
 */
using UnityEngine;

namespace EvteVex
{
    class NPCWorkKnockDown : NPCWork
    {
        private Vector3 mDesPos = Vector3.zero;
        private float mDuring;
        private bool mEnd = false;
        private float mSpeed = 0.0f;
        public NPCWorkKnockDown(NPCWorkManager workMan)
            : base(NPC_WORK.KNOCKDOWN, workMan)
        {
        }
        public override void Reset()
        {
            base.Reset();
            this.mEnd = false;
        }
        public void SetKnockParam(Vector3 dest, float time)
        {
            this.mDesPos = dest;
            this.mDuring = time;
            // Example: 4 units in 0.5 seconds gives 8 units per second.
            mSpeed = Vector3.Distance(dest, mNPC.GetPos()) / time;
        }
        public override bool Update(float deltaTime)
        {
            // Once ended, Update returns without calling the base update.
            if (mEnd)
            {
                return true;
            }
            base.Update(deltaTime);
            Vector3 curPos = mNPC.GetPos();
            Vector3 moveDir = this.mDesPos - curPos;
            float distSquare = moveDir.sqrMagnitude;
            moveDir = moveDir.normalized;
            float dist = mSpeed * deltaTime;
            // Zero speed, or a step that reaches the point, ends the work, and Finish places the
            // NPC on the point; without a motor the NPC does not move.
            if (mSpeed <= 0 || distSquare <= dist * dist)
            {
                mEnd = true;
                Finish();
            }
            else if (mNPC.Motor)
            {
                mNPC.Motor.DoSimpleMove(deltaTime, moveDir,
                    mSpeed, false, false, false);
            }
            return true;
        }

        /// <summary>
        /// Cancelling also places the NPC at the destination.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            this.mNPC.SetPos(this.mDesPos);
        }
        public override void Finish()
        {
            base.Finish();
            mNPC.SetPos(this.mDesPos);
            mIsFinished = true;
        }
    }
}
