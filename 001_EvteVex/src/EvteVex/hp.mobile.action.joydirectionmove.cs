/*
 * Moves the host player from joystick input relative to the camera. Each frame the stick vector is
 * rotated into world space. Off flight it is tilted onto the player's up axis and passed to the
 * motor, with animation speed set from the player-local direction. Releasing the stick stops
 * movement, clears the joystick flag, resumes the agent's hang logic and succeeds.
 */
using System.Linq;
using behaviac;
using UnityEngine;

namespace EvteVex
{
    public class HPActionMoveDirection : HPActionBase
    {
        public HPActionMoveDirection(behaviac.Agent pAgent)
            : base(pAgent)
        {

        }

        /// <summary>
        /// Interrupted once the agent's joystick flag is cleared.
        /// </summary>
        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return (!pAgent.mIsJointMsgSign);
        }

        /// <summary>
        /// Stops movement and resumes the agent so hang logic paused in OnFirstUpdate does not stay
        /// paused.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();

			HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;

			pAgent.mIsJointMsgSign = false;

            mHostPlayer.StopMoveAction();
            mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

			pAgent.HangResume();
        }

        public void SetDirection(Vector3 dir)
        {
        }

        /// <summary>
        /// Sets zero move direction before the first step and pauses hang logic for the action's
        /// duration.
        /// </summary>
        protected override void OnFirstUpdate()
        {
            base.OnFirstUpdate();
            mHostPlayer.SetMoveActionSpeed(mHostPlayer.Speed, 0, 0, 0);
			HPlayerBehaviorAgentNew pAgent = ( HPlayerBehaviorAgentNew ) mAgent;
			pAgent.HangPause();
        }

        public override behaviac.EBTStatus Update()
        {
            base.Update();
            // Frame time is capped at 1 second to bound a single move after a stall.
            float mDelta = Mathf.Min(TimeMan.DeltaTime, 1.0f);
            float fSpeed = mHostPlayer.Speed;

            // The stick's 2D y becomes world z, giving a horizontal vector.
            Vector3 inputVec = new Vector3(mHostPlayer.JoyDirection.x, 0, mHostPlayer.JoyDirection.y);
            if (inputVec != Vector3.zero)
            {
                // Normalising drops stick deflection: (0.3, 0, 0.4) becomes (0.6, 0, 0.8), so
                // speed comes from the player, not the stick.
                inputVec = inputVec.normalized;
                Camera cam = Singleton <Game>.Instance.GameCamera.MainCamera;
                if (cam==null)
                {
                    return EBTStatus.BT_FAILURE;
                }
               
                Transform camTran = cam.transform;
                Vector3 moveDirection = camTran.rotation * inputVec; // 局部转全局
                //  飞行状态不需要考虑朝向
                if(!mHostPlayer.IsFlying)
                {
                    // Off flight, the camera-relative direction is rotated so the camera's up maps
                    // onto the player's up, which keeps a tilted camera from pushing the player
                    // into or off the ground.
                    moveDirection = Quaternion.FromToRotation(camTran.up, mAgent.transform.up) * moveDirection;
                }
                //视角和人物转向可能不是一致，目标速度应该是前后左右的速度
                Vector3 playeForward = mHostPlayer.RootTran.worldToLocalMatrix * new Vector4(moveDirection.x, moveDirection.y, moveDirection.z, 0.0f);
                // While locked on a target on foot, speed is scaled by the local move direction.
                if (!mHostPlayer.IsFlying && mHostPlayer.IsLockingTarget)
                {
                    fSpeed = MathUtil.GetMoveSpeedByDirection(playeForward, mHostPlayer.Speed);
                }

                mHostPlayer.Motor.DoMove(mDelta, moveDirection, fSpeed, !mHostPlayer.IsLockingTarget, mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
                mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);
                playeForward = playeForward.normalized;
                mHostPlayer.SetMoveActionSpeed(mHostPlayer.Speed, playeForward.x, playeForward.z,playeForward.y);
                
                return EBTStatus.BT_RUNNING;
            }
            // Zero input ends the action with success after stopping and restoring the agent.
            mHostPlayer.StopMoveAction();
            mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            pAgent.mIsJointMsgSign = false;
			pAgent.HangResume();
            return EBTStatus.BT_SUCCESS;
        }
    }
}
