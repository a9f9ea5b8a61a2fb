/*
 * Plays the host player along a stream of path points while all dialogs are hidden. Each
 * UpdatePathDst sets a new target and a speed that covers the flat distance in the given time.
 * Update steps toward the target with Motor.DoMove, or snaps onto it when close, far off, or when
 * no speed was given. FinishParad and Cancel show the dialogs again.
 */
using UnityEngine;

namespace EvteVex
{
	class HPWorkParad : HPWork
	{
        bool mIsStopMove;
        float mMoveSpeed;
        Vector3 mLastPathPos;
        Vector3 mCurPathDest;
		public HPWorkParad(HPWorkManager workMan) : base(HP_WORK.PARAD, workMan)
		{
			mTransMask = 0U;
			Reset();
		}

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
            Singleton<Game>.Instance.HideAllDialog();
        }

        public void FinishParad()
        {
            // The guard keeps the dialogs from being shown twice; this path marks the work
            // finished without calling Finish, so no finish callback runs.
            if (mIsFinished) return;
            mIsFinished = true;
            mPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            Singleton<Game>.Instance.ReShowAllDialog();
        }

        public override void Cancel()
        {
            Singleton<Game>.Instance.ReShowAllDialog();
        }

        public void UpdatePathDst(Vector3 pathPos, bool isStart, float dur)
        {
            mLastPathPos = isStart ? mPlayer.GetPos() : mCurPathDest;
            mCurPathDest = pathPos;
            Vector3 vecMoveDir = mCurPathDest - mPlayer.GetPos();
            vecMoveDir.y = 0;
            if (dur > 0.00001f)
            {
                // Example: 3 units of flat distance with dur 1.5 give a speed of 2.
                mMoveSpeed = vecMoveDir.magnitude / dur;
            }
            else
            {
                mPlayer.SetPos(pathPos);  // 没找到路，或者同位置传送丝滑跳转
                mMoveSpeed = 0;
            }
        }

        public void SetStopMove(bool isStop)
        {
            mIsStopMove = isStop;
        }



        public override bool Update(float deltaTime)
		{
			base.Update(deltaTime);

            if (mIsFinished)
            {
                mPlayer.StopMoveAction();
                return true;
            }
            Vector3 vecMoveDir = mCurPathDest - mPlayer.GetPos();
            vecMoveDir.y = 0;
            float sqrDis = vecMoveDir.sqrMagnitude;
            // The squared flat distance is compared directly with the configured MaxLagDist;
            // beyond it the player is placed on the target.
            if (sqrDis > DataContainer.Instance.getConstCfg().MaxLagDist)
            {
                mPlayer.SetPos(mCurPathDest);  // 数据超出误差，传送
                return true;
            }
            float moveDis = mMoveSpeed * deltaTime;
            if (mMoveSpeed>0 &&
                sqrDis > moveDis*moveDis)  // 当距离足够时只用速度，放弃位置
            {
                mPlayer.Motor.DoMove(deltaTime, vecMoveDir, mMoveSpeed, true, null, false);
            }
            else
            {
                mPlayer.SetPos(mCurPathDest);  // 没找到路，或者同位置传送丝滑跳转
            }
            mPlayer.SetMoveActionSpeed(mMoveSpeed, 0.0f, 0.0f, 0.0f);

			return true;
		}
	}
}
