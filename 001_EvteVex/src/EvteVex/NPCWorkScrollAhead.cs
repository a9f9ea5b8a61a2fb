/*
 * Moves an NPC in a straight line to a destination within a given time, then places it exactly
 * there. SetMoveParam must run before Update, because it sets the target, speed and facing that
 * Update, Finish and Cancel all read.
 */
using UnityEngine;

namespace EvteVex
{
    // 单向移动
    class NPCWorkScrollAhead : NPCWork
    {
        public NPCWorkScrollAhead(NPCWorkManager pWorkMan) : base(NPC_WORK.SCROLLAHEAD, pWorkMan)
        {
            mTransMask = 0xffffffff;
            Reset();
        }

        private int mIDSkill;
        private int mSectId;
        private Vector3 mDestPos;
        private Vector3 mDirection;
        private float mSpeed;

        public void SetMoveParam( int idSkill, int sectionIdx, Vector3 dest, float execTime)
        {
            mIDSkill = idSkill;
            mSectId = sectionIdx;
            mDestPos = dest;
            mDirection = dest - mNPC.GetPos();
            // Speed uses the full 3D distance, before y is cleared. For example, 6 units over an
            // execTime of 2 gives 3 units per second.
            mSpeed = mDirection.magnitude / execTime;

            // Only the stored facing is flattened, so the direction set at Finish or Cancel is
            // horizontal.
            mDirection.y = 0.0f;
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            Vector3 current = mNPC.GetPos();
            Vector3 delta = mDestPos - current;

            float sqrBreadth = delta.sqrMagnitude;
            float speed = mSpeed * deltaTime;

            // Comparing squared lengths avoids a square root. The move ends once the remaining
            // distance fits within one frame's step, such as 0.06 units at 3 units per second with
            // a deltaTime of 0.02.
            if (sqrBreadth <= speed * speed || mNPC.Motor == null)
            {
                Finish();
            }
 
            else
            {
                delta = delta.normalized;
                mNPC.Motor.DoSimpleMove(deltaTime, delta, mSpeed, true, !mNPC.IsModelHide, false);
            }

            return true;
        }

        public override void Finish()
        {
            base.Finish();

            mIsFinished = true;
            // Snapping to the destination absorbs the leftover partial step.
            mNPC.SetPos(mDestPos);
            mNPC.SetDirection(mDirection);
        }

        public override void Cancel()
        {
            base.Cancel();

            mNPC.SetPos(mDestPos);
            mNPC.SetDirection(mDirection);
        }
    }
}
