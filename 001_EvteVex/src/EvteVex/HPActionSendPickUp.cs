
/*
 * Sends a pick-up request for the dynamic object set by SetPickUpMatterId in one Update that
 * always succeeds and clears the agent's client-pick-up flag.
 */
namespace EvteVex
{
	public class HPActionSendPickUp : HPActionBase
	{
		private ulong mMatterId;

		public HPActionSendPickUp(behaviac.Agent pAgent): base(pAgent) { }

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mClientPickUpSign;
		}

		public override void Cancel()
		{
			base.Cancel();

			((HPlayerBehaviorAgentNew)mAgent).mClientPickUpSign = false;
		}

		public void SetPickUpMatterId(ulong id)
		{
			mMatterId = id;
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();

			if (mHostPlayer != null)
			{
				DynamicObject mat = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mMatterId);
                if (null != mat)
                {
                    object[]param = new object[1];
                    param[0] = mat.TID;

                    // The Lua backpack check gets the object's template id, and the request is
                    // sent only if its first return value is true; a missing object sends nothing.
                    if ((bool)Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("UIManager.BpCanAddOneItemExternalCall", param)[0])
                    {
                        Bean<GameSession>.Instance.CmdCache.CmdPickUpMatter(mMatterId, mat.TID);
                    }
                }
			}

			((HPlayerBehaviorAgentNew)mAgent).mClientPickUpSign = false;
			
			return behaviac.EBTStatus.BT_SUCCESS;
		}
	}

}
