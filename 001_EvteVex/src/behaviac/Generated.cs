/*
 * Implements leaf nodes of a behaviac behavior tree that drives a player agent. Each class
 * overrides update_impl to perform one step and return a status. Every node looks up the parent
 * agent registered as "HPlayer", casts it to EvteVex.HPlayerBehaviorAgentNew, and works only
 * through that object's fields and methods, so the nodes share state through the agent and never
 * through each other. Assignment nodes either build an action with a Prepare* method and park it
 * in mTempCreateAction, or write flags and positions. Action nodes push the parked action into a
 * sequence or parallel list, or remove it from one. Condition nodes compare one flag or query
 * against a fixed boolean. Because mTempCreateAction is a single slot, a push or remove acts on
 * whatever the most recent Prepare node stored there.
 */
using System;
using UnityEngine;
using behaviac;

namespace behaviac
{
	/// <summary>
	/// Pushes the action currently held in mTempCreateAction onto the agent's sequence list. The
	/// constructor stores BT_SUCCESS in m_resultOption, and update_impl also returns BT_SUCCESS
	/// itself, so the node reports success on every tick.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node185 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node185()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// par_0 and the agent that receives the call come from two separate GetParentAgent
			// lookups of the same name. Either cast throws InvalidCastException if the agent found
			// is a different Agent type, and a null lookup fails at the member access.
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			// The status does not depend on the push. Whatever mTempCreateAction holds when this
			// ticks, including an action pushed earlier, is handed to PushSequenceAction as is.
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Builds a cast-skill send action from the agent's three client cast-skill fields and stores
	/// it in mTempCreateAction. This overwrites any action parked there before, which a later push
	/// or remove node then consumes.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node186 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node186()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// opl_p0 is the integer 1 cast to EBTStatus at the return. The node therefore reports
			// that same fixed status whatever PrepareSendCastSkillAction returns, even null.
			int opl_p0 = 1;
			// One lookup per argument: par_0 supplies the skill id, par_1 the segment and par_2
			// the target id. The call itself goes through a fourth lookup.
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent par_1 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent par_2 = Utils.GetParentAgent(pAgent, "HPlayer");

			// The three fields are read at tick time, so they must be set before this node runs.
			// Whatever they hold is forwarded unchanged, the target id as the ulong it is.
			EvteVex.HPActionBase opr_3 = (EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendCastSkillAction((int)((EvteVex.HPlayerBehaviorAgentNew)par_0).mClientCastSkillId, (int)((EvteVex.HPlayerBehaviorAgentNew)par_1).mClientCastSkillSegment, (ulong)((EvteVex.HPlayerBehaviorAgentNew)par_2).mClientCastSkillTargetId);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = (EvteVex.HPActionBase)(opr_3);
			// The result is never checked for null before being stored, so a failed preparation
			// still leaves the slot written and the status unchanged.
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Removes the action held in mTempCreateAction from the sequence list. This node does not
	/// write mTempCreateAction itself.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node187 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node187()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			// The node reports success whether or not the action was actually in the sequence
			// list.
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes onto the sequence list whatever mTempCreateAction holds at tick time. To queue a
	/// freshly built action, it has to tick after the Prepare node that built it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node188 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node188()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when IsHostPlayerFlying() returns true and fails otherwise. update_impl
	/// returns only BT_SUCCESS or BT_FAILURE, so the node settles within one tick.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node191 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node191()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_0 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsHostPlayerFlying();

			bool opr_1 = (bool)(true);

			// Comparing with a constant true is the same test as opr_0 itself. For example, flying
			// gives true == true, the branch is skipped, and the node returns BT_SUCCESS.
			if (!(((bool)(opr_0) == (bool)(opr_1))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Inverted test: succeeds only when CanSkillBeCastInFly reports false for mClientCastSkillId,
	/// meaning the skill is not castable while flying.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node193 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node193()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			bool opr_1 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanSkillBeCastInFly((int)((EvteVex.HPlayerBehaviorAgentNew)par_0).mClientCastSkillId);

			bool opr_2 = (bool)(false);

			// Example: the query returns true, true == false is false, the negation enters the
			// branch, and the node returns BT_FAILURE.
			if (!(((bool)(opr_1) == (bool)(opr_2))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mIsDescendSign to true unconditionally and returns the fixed status from opl_p0.
	/// Repeated ticks leave the flag true until some other node writes it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node195 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node195()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(true);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Copies the agent's current position from GetPos() into mDescendPos. Nodes that snap or
	/// descend read mDescendPos exactly as stored, so it has to be written before they tick.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node739 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node739()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			UnityEngine.Vector3 opr_0 = (UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetPos();

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = (UnityEngine.Vector3)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Replaces mDescendPos with GetNearestPointOnGround(mDescendPos) in place. The argument is
	/// read before the assignment, so a second run feeds the first snapped point back in as its
	/// input.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node77 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node77()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			// The position argument is read through par_0, while the query runs on a separate
			// lookup of the same agent name.
			UnityEngine.Vector3 opr_1 = (UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround((UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)par_0).mDescendPos);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = (UnityEngine.Vector3)(opr_1);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Builds a descend action aimed at mDescendPos and parks it in mTempCreateAction, replacing
	/// the previous action in that slot. The target is whatever Vector3 the field holds at this
	/// tick, snapped or not.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node229 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node229()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			EvteVex.HPActionBase opr_1 = (EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction((UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)par_0).mDescendPos);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = (EvteVex.HPActionBase)(opr_1);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Removes the parked action from the sequence list. It pairs with a PushSequenceAction of the
	/// same mTempCreateAction, provided no other Prepare node overwrote the slot in between.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node230 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node230()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes the parked action onto the sequence list. It reads the same slot as the remove node
	/// above, so the two act on one action only while the slot is unchanged.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node231 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node231()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Same construction as the first cast-skill assignment. It rebuilds the send action from the
	/// current field values and overwrites mTempCreateAction, so whichever of the two ran last
	/// decides what the next push or remove sees.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node199 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node199()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent par_1 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent par_2 = Utils.GetParentAgent(pAgent, "HPlayer");

			EvteVex.HPActionBase opr_3 = (EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendCastSkillAction((int)((EvteVex.HPlayerBehaviorAgentNew)par_0).mClientCastSkillId, (int)((EvteVex.HPlayerBehaviorAgentNew)par_1).mClientCastSkillSegment, (ulong)((EvteVex.HPlayerBehaviorAgentNew)par_2).mClientCastSkillTargetId);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = (EvteVex.HPActionBase)(opr_3);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Removes mTempCreateAction from the parallel list, not the sequence list. It is the
	/// counterpart of PushParallelAction, not PushSequenceAction.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node200 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node200()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromParallelList((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			// Success is reported whether or not the action was found in the parallel list.
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Removes the parked action from the sequence list, with the same slot dependency as the other
	/// remove nodes.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node353 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node353()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes mTempCreateAction onto the parallel list, the list that the parallel-remove node
	/// takes it out of.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node201 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node201()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushParallelAction((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Clears mClientCastSkill. Writing false is idempotent, so repeated ticks leave the same state
	/// and return the fixed status in opl_p0.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node113 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node113()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkill = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Clears mIsTraceGatherSign, with the same unconditional write and fixed status as the other
	/// flag resets.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node202 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node202()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Clears mIsTraceTalkSign. The write does not depend on the flag's previous value.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node203 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node203()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Clears mClientGatherSign and reports the fixed status from opl_p0.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node204 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node204()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Clears mClientInteractNpcSign unconditionally.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node205 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node205()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Clears mIsNewMoveMsgSign. After this node ticks, any condition that tests this flag for true
	/// sees false.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node206 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node206()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Succeeds only when the field mClientCastSpecialSkill is true. It reads the field directly
	/// rather than calling a query method.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node316 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node316()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_0 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkill;

			bool opr_1 = (bool)(true);

			if (!(((bool)(opr_0) == (bool)(opr_1))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mClientCastSpecialSkillSign to true. The two assignment nodes further down write false
	/// to the same flag.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node493 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node493()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(true);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkillSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Inverted range check: succeeds only when IsTargetInSkillRadius returns false for the
	/// special-skill id, segment and target id, so the node passes while the target is out of
	/// range.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node496 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node496()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// Each of the three arguments comes from its own lookup, cast separately. A lookup
			// that yields a different Agent type throws at its cast.
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent par_1 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent par_2 = Utils.GetParentAgent(pAgent, "HPlayer");

			bool opr_3 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsTargetInSkillRadius((int)((EvteVex.HPlayerBehaviorAgentNew)par_0).mClientCastSpecialSkillId, (int)((EvteVex.HPlayerBehaviorAgentNew)par_1).mClientCastSpecialSkillSegment, (ulong)((EvteVex.HPlayerBehaviorAgentNew)par_2).mClientCastSpecialSkillTargetId);

			bool opr_4 = (bool)(false);

			// Example: the target is in range, so opr_3 is true, true == false is false, and the
			// node returns BT_FAILURE.
			if (!(((bool)(opr_3) == (bool)(opr_4))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when mIsJointMsgSign is true. This node only reads the flag and never clears
	/// it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node499 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node499()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_0 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign;

			bool opr_1 = (bool)(true);

			if (!(((bool)(opr_0) == (bool)(opr_1))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Clears mClientCastSpecialSkillSign, undoing the true written by the assignment node that
	/// sets it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node501 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node501()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkillSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Same flying check as the earlier condition: BT_SUCCESS only when IsHostPlayerFlying()
	/// returns true.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node505 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node505()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_0 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsHostPlayerFlying();

			bool opr_1 = (bool)(true);

			if (!(((bool)(opr_0) == (bool)(opr_1))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Inverted fly check for the special skill: succeeds only when CanSkillBeCastInFly returns
	/// false for mClientCastSpecialSkillId, not for mClientCastSkillId.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node507 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node507()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			bool opr_1 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanSkillBeCastInFly((int)((EvteVex.HPlayerBehaviorAgentNew)par_0).mClientCastSpecialSkillId);

			bool opr_2 = (bool)(false);

			if (!(((bool)(opr_1) == (bool)(opr_2))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only while mImmobilizeSign is false. For example, a true flag gives true == false,
	/// which is false, so the node returns BT_FAILURE.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node510 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node510()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_0 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;

			bool opr_1 = (bool)(false);

			if (!(((bool)(opr_0) == (bool)(opr_1))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Clears mClientCastSpecialSkillSign again. The same write appears in two nodes, so the flag
	/// ends up false whichever of them ticks.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node513 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node513()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkillSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Clears mIsStraightMoveSign. The node that sets it true is below.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node118 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node118()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(false);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Succeeds only when CanUseFlyPath() returns true. The result is not stored on the agent, so
	/// it is queried afresh on every tick.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node178 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node178()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_0 = (bool)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanUseFlyPath();

			bool opr_1 = (bool)(true);

			if (!(((bool)(opr_0) == (bool)(opr_1))))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mIsStraightMoveSign to true unconditionally, the opposite of the reset node above.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node196 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node196()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(true);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Builds a straight-move action toward mDes and parks it in mTempCreateAction, overwriting
	/// whatever action was there.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node213 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node213()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			// mDes is read at tick time through par_0, so the action targets the destination held
			// at that moment.
			EvteVex.HPActionBase opr_1 = (EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareStraightMoveAction((UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)par_0).mDes);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = (EvteVex.HPActionBase)(opr_1);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Removes the parked action from the sequence list. It acts on the straight-move action only
	/// if no other Prepare node has overwritten the slot since.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node214 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node214()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes the parked action onto the sequence list, the same push as the other sequence-push
	/// nodes.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node215 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node215()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mIsDescendSign to true. Three nodes in this file make this same write.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node716 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node716()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(true);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Sets mDescendPos to the ground point nearest mDes. The source is mDes, not mDescendPos, so
	/// any earlier descend position is discarded rather than refined.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node735 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node735()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			UnityEngine.Vector3 opr_1 = (UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround((UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)par_0).mDes);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = (UnityEngine.Vector3)(opr_1);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Builds a descend action toward mDescendPos and parks it in mTempCreateAction. When ticked
	/// after the node above, that target is the ground point nearest mDes.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node745 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node745()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			EvteVex.HPActionBase opr_1 = (EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction((UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)par_0).mDescendPos);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = (EvteVex.HPActionBase)(opr_1);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Removes the parked descend action from the sequence list, if the slot still holds it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node746 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node746()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes the parked action onto the sequence list and reports success regardless.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node747 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node747()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent par_0 = Utils.GetParentAgent(pAgent, "HPlayer");

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction((EvteVex.HPActionBase)((EvteVex.HPlayerBehaviorAgentNew)par_0).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mIsDescendSign to true, with the same unconditional write and fixed status as the other
	/// setters.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node786 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node786()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			bool opr_0 = (bool)(true);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = (bool)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}

	/// <summary>
	/// Stores the agent's current GetPos() in mDescendPos, replacing any earlier value. A following
	/// ground snap then works from where the agent stands rather than from mDes.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node787 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node787()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int opl_p0 = 1;
			UnityEngine.Vector3 opr_0 = (UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetPos();

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = (UnityEngine.Vector3)(opr_0);
			return (EBTStatus)(opl_p0);
		}
	}
}
