/*
 * Assignment node that reads mFlashMoveSkillId, mFlashMoveTime, mFlashMoveDes and mFlashMoveMode
 * from the "HPlayer" parent agent and passes them to that agent's PrepareFlashMoveAction. It
 * stores the returned HPActionBase in mTempCreateAction, which the push and remove action nodes
 * hand back to the agent.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node663 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node663()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The call target is resolved first, then the four arguments left to right, each
			// through its own GetParentAgent lookup.
			EvteVex.HPActionBase	CHECK = ((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent.PrepareFlashMoveAction(Agent.mFlashMoveSkillId, Agent.mFlashMoveTime, Agent.mFlashMoveDes, Agent.mFlashMoveMode)*/ /*PrepareFlashMoveAction(mFlashMoveSkillId, mFlashMoveTime, mFlashMoveDes, mFlashMoveMode)*/PrepareFlashMoveAction(((/*agent1*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent1.mFlashMoveSkillId*/mFlashMoveSkillId, ((/*agent2*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent2.mFlashMoveTime*/mFlashMoveTime, ((/*agent3*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent3.mFlashMoveDes*/mFlashMoveDes, ((/*agent4*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent4.mFlashMoveMode*/mFlashMoveMode);


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mTempCreateAction*/mTempCreateAction = CHECK;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
