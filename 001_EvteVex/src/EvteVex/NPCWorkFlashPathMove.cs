/*
 * Moves an NPC along a navmesh path within a set time for a skill, with a ghost trail effect.
 * SetMoveParam requests the path, sets the speed that covers it in execTime and queues its nodes.
 * Update_PathMove steps toward each node in turn. Finish and Cancel both put the NPC at the
 * requested destination and facing; if no path is found, the work finishes inside SetMoveParam.
 */
using GNET;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    class NPCWorkFlashPathMove : NPCWork
    {
        //技能id
        private int mIDSkill;

        //目标地点
        private Vector3 mDestPos;
        /// <summary>
        /// Facing applied at the end, flattened onto the ground plane; it is skipped when zero.
        /// </summary>
        private Vector3 mDirDest;
        private float mSpeed;
        /// <summary>
        /// Node being approached; later nodes wait in mPathNodes.
        /// </summary>
        private Vector3 _currNode;

        //目标
        private ulong mTargetId;

        protected List<Vector3> mPathNodes;

        public NPCWorkFlashPathMove(NPCWorkManager pWorkMan)
            : base(NPC_WORK.FLASHPATHMOVE, pWorkMan)
        {
            mTransMask = uint.MaxValue;
            this.Reset();
        }

        /// <summary>
        /// Only the node queue is cleared; the other fields keep their values until the next
        /// SetMoveParam.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            if (mPathNodes != null)
            {
                mPathNodes.Clear();
            }
        }

        public void SetMoveParam(int idSkill, int sectionIdx, ulong targetId,
            Vector3 dest, float execTime, MOVE_MODE mode)
        {
            mIDSkill = idSkill;

            // Stored before the search because Finish, which may run inside this call, moves the
            // NPC to mDestPos.
            mDestPos = dest;

            mTargetId = targetId;

            if (mPathNodes == null)
            {
                mPathNodes = new List<Vector3>();
            }
            // Appends any nodes found; a null result adds nothing.
            System.Action<System.Collections.Generic.List<Vector3>> OnFindCallback = delegate(List<Vector3> res) 
            {
                for (int i = 0; i < (res != null ? res.Count : 0); ++i)
                {
                    mPathNodes.Add(res[i]);
                }
            };
            if(!NavmeshPathFinder.Instance.FindWay(mNPC.GetPos(), dest, OnFindCallback, true))
            {
                _currNode = mNPC.GetPos();
                mDirDest = dest - mNPC.GetPos();
                mDirDest.y = 0.0f;
                this.Finish();
                return;
            }

            // The count is read straight after FindWay returns, so only nodes delivered by then
            // are used; with none, the move ends at once.
            if (mPathNodes != null && mPathNodes.Count > 0)
            {
                // Speed is path length over execTime. Example: a 12 unit path with an execTime of
                // 0.6 gives 20 units per second.
                mSpeed = MathUtil.CalPolygonLength(mPathNodes, mNPC.GetPos());
                mSpeed /= execTime;

                _currNode = mPathNodes[0];
                mPathNodes.RemoveAt(0);

                // The final facing points from the NPC toward the last node; with only one node,
                // the current direction is kept.
                if (mPathNodes.Count > 0)
                {
                    mDirDest = mPathNodes[mPathNodes.Count - 1] - mNPC.GetPos();
                }
                else
                {
                    mDirDest = mNPC.GetDirection();
                }

                mDirDest.y = 0.0f;
            }
            else
            {
                _currNode = mNPC.GetPos();
                mDirDest = dest - mNPC.GetPos();
                mDirDest.y = 0.0f;
                this.Finish();
            }
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();

            mNPC.TurnFaceTo(mTargetId);

            // The trail plays only in the world, with the model shown, NPC effects not hidden by
            // settings, and a renderer present.
            if (Singleton<Game>.Instance.IsInWorld
                    && !mNPC.IsModelHide
                    && !Bean<Config>.Instance.GameSetting.HideNPCGFX
                    && mNPC.GhostEffectRenderer != null)
            {
                mNPC.GhostEffectRenderer.Play(0.1f, 0.5f);
            }
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            this.Update_PathMove(deltaTime);

            return true;
        }

        private void Update_PathMove(float deltaTime)
        {
            // Nothing runs before SetMoveParam has created the list.
            if (mPathNodes == null)
            {
                return;
            }
            // Without a motor (an NPC player whose body is not there) the move ends at the target.
            if (mNPC.Motor == null)
            {
                this.Finish();
                return;
            }

            Vector3 curPos = mNPC.GetPos();
            Vector3 moveDir = _currNode - curPos;
            float distSquare = moveDir.sqrMagnitude;
            moveDir = moveDir.normalized;
            float dist = mSpeed * deltaTime;
            // A node counts as reached within one step. With nodes left, the motor takes a delta
            // move and the next node is dequeued; otherwise Finish runs.
            if (distSquare <= dist * dist)
            {
                if (mPathNodes.Count > 0)
                {
                    mNPC.Motor.DoSimpleMoveDelta(deltaTime, moveDir, true);
                    _currNode = mPathNodes[0];
                    mPathNodes.RemoveAt(0);
                }
                else
                {
                    this.Finish();
                }
            }
            else
            {
                mNPC.Motor.DoSimpleMove(
                    deltaTime, moveDir, mSpeed, true, !mNPC.IsModelHide, false);
            }
        }

        /// <summary>
        /// Moves the NPC to the requested destination, not to the last node reached, and stops the
        /// trail. Cancel does the same but does not set mIsFinished.
        /// </summary>
        public override void Finish()
        {
            mIsFinished = true;

            mNPC.SetPos(mDestPos);
            if (mDirDest != Vector3.zero)
            {
                mNPC.SetDirection(mDirDest);
            }

            if (mNPC.GhostEffectRenderer != null)
            {
                mNPC.GhostEffectRenderer.Stop();
            }
        }


        public override void Cancel()
        {
            mNPC.SetPos(mDestPos);
            if (mDirDest != Vector3.zero)
            {
                mNPC.SetDirection(mDirDest);
            }
            if (mNPC.GhostEffectRenderer != null)
            {
                mNPC.GhostEffectRenderer.Stop();
            }
        }
    }
}
