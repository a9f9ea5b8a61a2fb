
/*
 * Sends a single gather request for the id set by SetGatherId and then succeeds, always clearing
 * the agent's client-gather flag. The id is first looked up as a dynamic object; if none is found
 * it is looked up as an NPC the host may capture.
 */
namespace EvteVex
{
	public class HPActionSendGather : HPActionBase
	{
		private ulong mMatterId;

		public HPActionSendGather(behaviac.Agent pAgent): base(pAgent) { }

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mClientGatherSign;
		}

		public override void Cancel()
		{
			base.Cancel();

			((HPlayerBehaviorAgentNew)mAgent).mClientGatherSign = false;
		}

		public void SetGatherId(ulong id)
		{
			mMatterId = id;
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();

			if (mHostPlayer != null)
			{
				DynamicObject mat = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mMatterId);
                if (null == mat)
                {
                    NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(mMatterId);
                    if (mHostPlayer.CanCaptureByNPC(npc))
                    {
                        mHostPlayer.SendRideUnRide(false);
                        // Dismounts before the request, and passes the NPC's template id.
                        Bean<GameSession>.Instance.CmdCache.CmdGatherMine(mMatterId, npc.TID);
                    }
                }
                else
                {
                    TransformConfig tc = DataContainer.Instance.getTransformConfigById(mHostPlayer.TransId);
                    if (mHostPlayer.CanGatherDyObj(mat))
				    {
                        // Gathering goes ahead only when the host has no transform config or that
                        // config's if_collection_mine is 0; the dismount request is sent first.
                        if (null == tc || 0 == tc.if_collection_mine)
                        {
                           mHostPlayer.SendRideUnRide(false);
					       Bean<GameSession>.Instance.CmdCache.CmdGatherMine(mMatterId, mat.TID);
                        }
				    }
                }
			}
			((HPlayerBehaviorAgentNew)mAgent).mClientGatherSign = false;

			return behaviac.EBTStatus.BT_SUCCESS;
		}
	}
}
