/*
 * Steers the host player toward a point, or along the joystick, on each tick. SetDestination picks
 * the mode, OnFirstTick sets the move animation speed, and Update_Walk moves the player through
 * Motor.DoMove and refreshes the host move stamp. Finish and Cancel both stamp the move with true
 * and stop the move action. Only Finish marks the work finished and runs the finish callback.
 */
using System;
using UnityEngine;

namespace EvteVex
{
	class HPWorkMove : HPWork
	{
		protected Vector3 m_vMoveDest;
		protected MOVE_DEST m_iDestType;
        protected Vector3 mCurDir;

		public HPWorkMove(HPWorkManager pWorkMan) : base(HP_WORK.MOVETOPOS, pWorkMan)
		{
			// Every bit of the mask is set.
			mTransMask = 4294967295U;
			Reset();
		}
		
		protected override void OnFirstTick()
		{
			base.OnFirstTick();
            mPlayer.SetMoveActionSpeed(mPlayer.Speed, 0.0f, 0.0f, 0.0f);
		}

		public void SetDestination(MOVE_DEST iDestType, Vector3 vMoveDest)
		{
			m_iDestType = iDestType;
			m_vMoveDest = vMoveDest;

            if (iDestType == MOVE_DEST.DEST_2D)
		    {
                this.mCurDir = vMoveDest - mPlayer.GetPos();
		        this.mCurDir.y = 0.0f;
                this.mCurDir.Normalize();
		    }
		}

        public void PlayMoveTargetGFX(Vector3 vPos,Vector3 vNormal)
        {

        }

        public override bool Update(float deltaTime)
		{
			base.Update(deltaTime);
			Update_Walk(deltaTime);
			return true;
		}

		private bool Update_Walk(float deltaTime)
		{
            float vMoveSpeed = this.mPlayer.Speed;
		    Vector3 curPos = this.mPlayer.GetPos();
            // Joystick input switches the work to push mode even part-way to a point, and nothing
            // here switches it back.
            if (mPlayer.JoyDirection != Vector2.zero) // 如果通过摇杆控制角色移动
            {
                m_iDestType = MOVE_DEST.DEST_PUSH;
            }

            if (m_iDestType == MOVE_DEST.DEST_2D)
            {
                this.mCurDir = this.m_vMoveDest - curPos;
                this.mCurDir.y = 0.0f;
                // Squared distances avoid a square root. Example: speed 5 and deltaTime 0.02 give
                // a 0.1 step, so once within 0.1 (squared 0.01) and on the ground, the player
                // snaps onto the destination and the work finishes.
                float maxMag = mCurDir.sqrMagnitude;
                this.mCurDir = mCurDir.normalized;
                float dt = vMoveSpeed*deltaTime;

                if (maxMag <= dt*dt && mPlayer.Motor.grounded)
                {
                    this.mPlayer.SetPos(m_vMoveDest);
                    this.Finish();
                }
                else
                {
                    bool bAllowRot = !mPlayer.IsLockingTarget;
                    this.mPlayer.Motor.DoMove(deltaTime, mCurDir, vMoveSpeed, bAllowRot, mPlayer.LockTargetObject, false);
                    this.mPlayer.HostMoveCtrl.UpdateMoveStamp();
                    this.mPlayer.SetMoveActionSpeed(vMoveSpeed, 0.0f, 0.0f, 0.0f);
                }
            }
            else if (this.m_iDestType == MOVE_DEST.DEST_PUSH)
            {
                Vector3 vCamDir = new Vector3(mPlayer.JoyDirection.x, 0, mPlayer.JoyDirection.y);
                // Zero input while airborne still calls DoMove with a zero direction, so the motor
                // keeps handling the fall.
                if (vCamDir != Vector3.zero || !mPlayer.Motor.grounded)
                {
                    vCamDir = vCamDir.normalized;
                    Transform camTaran = Singleton<Game>.Instance.GameCamera.MainCamera.transform;
                    // 相机坐标转到模型空间
                    vCamDir = camTaran.rotation*vCamDir;
                    // 重力方向坐标转到模型空间
                    vCamDir = Quaternion.FromToRotation(camTaran.up, mPlayer.RootTran.up)*vCamDir;
                    // 世界坐标转到模型坐标
                    Vector3 localDir = mPlayer.RootTran.worldToLocalMatrix*vCamDir;
                    // localDir is the input direction in the player's own axes; the matrix
                    // multiply goes through an implicit Vector4 with w = 0, so position is
                    // ignored. While the player is locked on a target and not flying, speed
                    // depends on that direction.
                    if (!mPlayer.IsFlying && mPlayer.IsLockingTarget)
                    {
                        vMoveSpeed = MathUtil.GetMoveSpeedByDirection(localDir, mPlayer.Speed);
                    }
                    bool bAllowRot = !mPlayer.IsLockingTarget;
                    this.mPlayer.Motor.DoMove(deltaTime, vCamDir, vMoveSpeed, bAllowRot, mPlayer.LockTargetObject, false);
                    this.mPlayer.HostMoveCtrl.UpdateMoveStamp();

                    localDir = localDir.normalized;
                    this.mPlayer.SetMoveActionSpeed(mPlayer.Speed, localDir.x, localDir.z, 0.0f);
                }
                else
                {
                    // Releasing the joystick on the ground ends the work where the player stands.
                    this.mPlayer.SetPos(mPlayer.GetPos());
                    this.Finish();
                }
            }
		    return true;
		}

		public override void Finish()
		{
			this.mIsFinished = true;
			this.mPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            this.mPlayer.StopMoveAction();
			base.Finish();
		}

		public override void Cancel()
		{
            this.mPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            this.mPlayer.StopMoveAction();
		}
	}
}
