/*
 * Assignment node that reads mFlashPathMoveSkillId, mFlashPathMoveSkillSegment,
 * mFlashPathMoveTargetId, mFlashPathMoveDes, mFlashPathMoveTime and mFlashPathMoveMode from the
 * "HPlayer" parent agent. It passes them in that order to the agent's PrepareFlashPathMoveAction.
 * It keeps the returned HPActionBase in mTempCreateAction, the field the push and remove action
 * nodes hand back to the agent.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node679 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node679()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The call target is resolved first, then the six arguments left to right, each
			// through its own GetParentAgent lookup. All six fields are therefore read before
			// PrepareFlashPathMoveAction runs.
			EvteVex.HPActionBase	CHECK = ((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent.PrepareFlashPathMoveAction(Agent.mFlashPathMoveSkillId, Agent.mFlashPathMoveSkillSegment, Agent.mFlashPathMoveTargetId, Agent.mFlashPathMoveDes, Agent.mFlashPathMoveTime, Agent.mFlashPathMoveMode)*/ /*PrepareFlashPathMoveAction(mFlashPathMoveSkillId, mFlashPathMoveSkillSegment, mFlashPathMoveTargetId, mFlashPathMoveDes, mFlashPathMoveTime, mFlashPathMoveMode)*/PrepareFlashPathMoveAction(((/*agent1*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent1.mFlashPathMoveSkillId*/mFlashPathMoveSkillId, ((/*agent2*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent2.mFlashPathMoveSkillSegment*/mFlashPathMoveSkillSegment, ((/*agent3*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent3.mFlashPathMoveTargetId*/mFlashPathMoveTargetId, ((/*agent4*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent4.mFlashPathMoveDes*/mFlashPathMoveDes, ((/*agent5*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent5.mFlashPathMoveTime*/mFlashPathMoveTime, ((/*agent6*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent6.mFlashPathMoveMode*/mFlashPathMoveMode);


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mTempCreateAction*/mTempCreateAction = CHECK;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
