/*
 * Moves the host player each tick toward the current parade path point while the agent's parade
 * flag stays set, and reports an interrupt once that flag is cleared. It snaps the host onto the
 * point when it is far off or within one frame's step.
 */
using UnityEngine;
namespace EvteVex
{
	public class HPActionParad : HPActionBase
	{
		private  bool   mIsStopMove;
        //当前执行移动的速度
		private  float  mMoveSpeed;
        //玩家走到的上一个路径点的坐标
		private  Vector3 mLastPathPos;
        //当前目标路径点的坐标
		private  Vector3 mCurPathDest;

		public HPActionParad(behaviac.Agent pAgent):
			base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mIsParadeSign;
		}

        protected override void OnFirstUpdate()
		{
            base.OnFirstUpdate();

            //强行隐藏所有NPC对话框
			Singleton<Game>.Instance.HideAllDialog();
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();

			Vector3 dest = mCurPathDest - mHostPlayer.GetPos();
			dest.y = 0;

			// Squared horizontal distance; y is zeroed first so height differences never count.
			float dist = dest.sqrMagnitude;

			if (dist > DataContainer.Instance.getConstCfg().MaxLagDist)
			{
				mHostPlayer.SetPos(mCurPathDest);
				// Only the far-off snap ends the action; reaching the point normally still returns
				// BT_RUNNING below.
				return behaviac.EBTStatus.BT_SUCCESS;
			}            

			float dt = Mathf.Min(TimeMan.DeltaTime, 1.0f);
			float fStep = mMoveSpeed * dt;
            
			// Example: speed 5 and dt 0.1 give a 0.5 step, so DoMove runs only while the squared
			// distance exceeds 0.25; a zero speed always snaps.
			if (mMoveSpeed > 0 && dist > fStep * fStep)
			{
				mHostPlayer.Motor.DoMove(dt, dest, mMoveSpeed, true, null, false);                
			}
			else
            {
                //走到了目的地
				mHostPlayer.SetPos(mCurPathDest);
			}

			mHostPlayer.SetMoveActionSpeed(mMoveSpeed, 0.0f, 0.0f, 0.0f);

			return behaviac.EBTStatus.BT_RUNNING;
		}
        
		public void StopParad()
		{
			if(mHostPlayer != null)
				mHostPlayer.StopMoveAction();
		}

	}
}
