/*
 * Idle behaviour for a standing host, and Update always returns success. While the motor is not
 * grounded it applies zero-direction, zero-speed motion, stamps the grounded state and stops the
 * move action. On the ground it plays an idle animation after a random 10000 to 19999 ticks, later
 * intervals also adding the idle01 clip time times 1000. Every 20 seconds it runs a Lua guide
 * check when the host's level is in the Lua-supplied range and the agent's action time exceeds the
 * stand time.
 */
using UnityEngine;

namespace EvteVex
{
public class HPActionStand : HPActionBase
{
    private int mIdleTick;
    private int mNextIdleTick;
    private float mUpdateStandCheckTime;

    int minLevel;
    int maxLevel;
    int standTime;

	public HPActionStand(behaviac.Agent pAgent):
		base(pAgent)
	{
        mUpdateStandCheckTime = 0.0f;
        // Lua returns the level range and stand time as doubles; a null entry leaves that field at
        // 0.
        object[] obj = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.Stand10SDataInfo_CS");

        if(null != obj[0])
            minLevel = (int)(double)obj[0];

        if (null != obj[1])
            maxLevel = (int)(double)obj[1];

        if (null != obj[2])
            standTime = (int)(double)obj[2];
	}

    protected override void OnFirstUpdate()
	{
	    base.OnFirstUpdate();

        mNextIdleTick = Random.Range(10000, 20000);
        mIdleTick = 0;
	}

	public override behaviac.EBTStatus Update()
	{
		base.Update();

        mUpdateStandCheckTime += TimeMan.DeltaTime;

        float dt = Mathf.Min(TimeMan.DeltaTime, 1.0f);
        
		if(mHostPlayer.Motor && !mHostPlayer.Motor.grounded)
		{
			mHostPlayer.Motor.DoMove(dt, Vector3.zero, 0.0f, !mHostPlayer.IsLockingTarget, 
				mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
			mHostPlayer.HostMoveCtrl.UpdateMoveStamp(mHostPlayer.Motor.grounded);
            mHostPlayer.StopMoveAction();
		}
		else
		{
            mIdleTick += (int)TimeMan.DeltaTick;
            if (mIdleTick >= mNextIdleTick && mHostPlayer.ActiveCharacter != null)
			{
                // Example: a roll of 12000 and a 2.5 second idle01 clip set the next threshold to
                // 14500.
                mNextIdleTick = Random.Range(10000, 20000) + (int)(mHostPlayer.ActiveCharacter.GetActionTime("idle01")*1000);
                mIdleTick = 0;

				mHostPlayer.PlaySimpleAction(SIMPLE_ACTION.ACT_IDLE);
			}
		}

        if (mUpdateStandCheckTime >= 20.0f)
        {
            mUpdateStandCheckTime = 0.0f;

            // Both level bounds are inclusive.
            if (mHostPlayer.Level >= minLevel && mHostPlayer.Level <= maxLevel)
            {
                if (((HPlayerBehaviorAgentNew)mAgent).ActionExecTime > standTime)
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.Stand10SGuideCheck_CS");
                }
            }
        }

        return behaviac.EBTStatus.BT_SUCCESS;
	}
}
}
