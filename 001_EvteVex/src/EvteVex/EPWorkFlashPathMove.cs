#if UNITY_EDITOR
#define _DEBUG_MOVE_
#endif

using System;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 冲刺移动，一次性冲刺到目的点
    /// 
    /// NOTE:
    ///     短时间内执行超短距离闪现的话，可能导致效果非常差，代码不做过多处理
    /// </summary>
    internal class EPWorkFlashPathMove : EPWork
    {
        private int mIDSkill;//技能id
        private Vector3 mDestPos;//目的位置
        private Vector3 mDirDest;
        private float mSpeed;//速度
        private ulong mTargetId;
        private bool mStraightFlash;

        protected List<Vector3> mPathNodes;//路径点


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pWorkMan"></param>
        public EPWorkFlashPathMove(EPWorkManager pWorkMan)
            : base(EP_WORK.FLASHPATHMOVE, pWorkMan)
        {
            this.mTransMask = UInt32.MaxValue;
            this.Reset();
        }

        /// <summary>
        /// 重置
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            mStraightFlash = false;
            if (mPathNodes != null)
            {
                mPathNodes.Clear();
            }
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="idSkill"></param>
        /// <param name="sectionIdx"></param>
        /// <param name="targetId"></param>
        /// <param name="dest"></param>
        /// <param name="execTime"></param>
        /// <param name="mode"></param>
        public void SetMoveParam(int idSkill, int sectionIdx, ulong targetId, Vector3 dest, float execTime, GNET.MOVE_MODE mode)
        {
            this.mIDSkill = idSkill;
            this.mDestPos = dest;
            this.mTargetId = targetId;

            if (mPathNodes == null)
            {
                mPathNodes = new List<Vector3>();
            }


            if (mPlayer.IsFlying)
            {
                mPathNodes.Add(dest);
                mStraightFlash = true;
            }
            else
            {
                Action<List<Vector3>> callback = (res) =>
                    {
                        for (int i=0; i< (res == null ? 0 : res.Count); ++i)
                        {
                            mPathNodes.Add(res[i]);
                        }
                    };

                if (!NavmeshPathFinder.Instance.FindWay(mPlayer.GetPos(), dest, callback, true))
                {
                    _currNode = this.mPlayer.GetPos();
                    this.mDirDest = dest - this.mPlayer.GetPos();
                    this.mDirDest.y = 0;

                    this.Finish();
                    return;
                }
            }//end if(this.mPlayer.IsFlying)

            if (this.mPathNodes != null && this.mPathNodes.Count > 0)
            {
                this.mSpeed = MathUtil.CalPolygonLength(this.mPathNodes, this.mPlayer.GetPos()) / execTime;
            
                _currNode = this.mPathNodes[0];
                this.mPathNodes.RemoveAt(0);

                if (mPathNodes.Count > 0)
                {
                    this.mDirDest = this.mPathNodes[this.mPathNodes.Count - 1] - this.mPlayer.GetPos();
                }
                else
                {
                    Vector3 tmpdir = _currNode - this.mPlayer.GetPos();
                    if (tmpdir != Vector3.zero)
                    {
                        this.mDirDest = tmpdir;
                    }
                    else
                    {
                        this.mDirDest = this.mPlayer.GetDirection();
                    }
                }
                this.mDirDest.y = 0;
            }
            else
            {
                _currNode = this.mPlayer.GetPos();
                this.mDirDest = dest - this.mPlayer.GetPos();
                this.mDirDest.y = 0;

                this.Finish();
            }
        }

        /// <summary>
        /// 第一次tick回调
        /// </summary>
        protected override void OnFirstTick()
        {
            base.OnFirstTick();

            this.mPlayer.TurnFaceTo(this.mTargetId);

            if (Game.Instance.IsInWorld && mPlayer.IsModelHide == false && !Bean<Config>.Instance.GameSetting.HideOtherGFX && mPlayer.GhostEffectRenderer != null)
            {
                mPlayer.GhostEffectRenderer.Play(0.1f, 0.5f);
            }
        }


        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            this.Update_PathMove(deltaTime);

            return true;
        }

        private Vector3 _currNode;

        private void Update_PathMove(float deltaTime)
        {
            if (mPathNodes == null) return;

            Vector3 curpos = mPlayer.GetPos();

            //是否到达当前节点
            Vector3 delta = _currNode - curpos;
            float deltaPow = delta.sqrMagnitude;
            delta = delta.normalized;
            float fRun = this.mSpeed * deltaTime;

            if (deltaPow <= fRun * fRun)
            {
                if (mPathNodes.Count > 0)
                {
                    mPlayer.Motor.DoSimpleMoveDelta(deltaTime, delta, true);
                    _currNode = mPathNodes[0];
                    mPathNodes.RemoveAt(0);
                }
                else
                {
                    // 结束
                    Finish();
                }
            }
            else
            {
                mPlayer.Motor.DoSimpleMove(deltaTime, 
                    delta,
                    this.mSpeed, 
                    !mStraightFlash, 
                    !mPlayer.IsModelHide, 
                    mPlayer.IsFlying);
            }
        }


        /// <summary>
        /// 立刻完成
        /// </summary>
        public override void Finish()
        {
            mIsFinished = true;
            this.mPlayer.SetPos(this.mDestPos);
            if (this.mDirDest != Vector3.zero)
            {
                this.mPlayer.SetDirection(this.mDirDest);
            }
            
            if (this.mPlayer.GhostEffectRenderer != null)
            {
                this.mPlayer.GhostEffectRenderer.Stop();
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        public override void Cancel()
        {
            this.mPlayer.SetPos(this.mDestPos);
            if (this.mDirDest != Vector3.zero)
            {
                this.mPlayer.SetDirection(this.mDirDest);
            }

            if (this.mPlayer.GhostEffectRenderer != null)
            {
                this.mPlayer.GhostEffectRenderer.Stop();
            }
        }



    }//end of class EPWorkFlashPathMove
}//end of namespace
