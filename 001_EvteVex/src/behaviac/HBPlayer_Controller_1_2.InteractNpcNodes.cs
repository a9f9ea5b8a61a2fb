/*
 * Behaviour-tree leaf nodes for the "HPlayer" parent agent. They gate a client NPC interaction
 * request and queue the movement, descent, trace-talk and send-interaction actions that follow
 * from it, then clear the related request and trace flags. Every node looks up the agent with
 * Utils.GetParentAgent(pAgent, "HPlayer") and casts it to HPlayerBehaviorAgentNew. Condition nodes
 * compare one agent flag or method result with a fixed boolean. Assignment nodes write a constant
 * or computed value into an agent field. Action nodes pass the shared mTempCreateAction field to
 * the agent's sequence or parallel list methods, so a preparing Assignment must run before the
 * Action nodes that remove and push its result.
 */
using System;
using behaviac;
using UnityEngine;
using EvteVex;

namespace behaviac
{
	/// <summary>
	/// Clears mIsJointMsgSign. Within these nodes it is the only writer of that flag, and node414
	/// succeeds only while the flag is true, so after this runs node414 fails until something else
	/// sets the flag back to true.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node706 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node706()
		{
		}

		/// <summary>
		/// The explicit cast throws InvalidCastException if the "HPlayer" parent is a different
		/// agent type. If GetParentAgent yields null, the cast gives null and the field write
		/// throws NullReferenceException. Either way the node never reaches its BT_SUCCESS return.
		/// </summary>
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Resets mScrollAhead to false and always reports success. None of the nodes here read that
	/// field back.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node707 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node707()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mScrollAhead = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Entry gate for the interaction branch: succeeds only while the agent's mClientInteractNpc
	/// request flag is set. Node21 is the only node here that writes this flag, and it sets it to
	/// false.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Condition_bt_HBPlayer_Controller_1_2_node65 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node65()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_p1 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpc;
			bool opr_p2 = true;

			// Comparing with true reduces to the flag itself. A false flag gives BT_FAILURE and a
			// true flag gives BT_SUCCESS.
			if (!(opr_p1 == opr_p2))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Raises mClientInteractNpcSign. Nodes 398, 455 and 460 each lower the same flag, so its value
	/// depends on which of these ran last.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node74 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node74()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	[GeneratedTypeMetaInfo()]
	class Condition_bt_HBPlayer_Controller_1_2_node69 : Condition
	{
		/// <summary>
		/// Fixed per node instance and passed as the second argument of CanTouchTarget, so this
		/// check always asks about the TALK reason.
		/// </summary>
		private EvteVex.TRACE_REASON opl_p1 = EvteVex.TRACE_REASON.TALK;

		public Condition_bt_HBPlayer_Controller_1_2_node69()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// GetParentAgent is called twice with the same arguments. One call supplies the agent
			// whose CanTouchTarget runs, the other reads mClientInteractNpcId, the NPC id that
			// nodes 87, 90 and 157 also use.
			bool opr_p1 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanTouchTarget(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcId, opl_p1);
			bool opr_p2 = false;

			// The test is inverted: the node succeeds only when CanTouchTarget returns false. For
			// example, a result of true compares unequal to false and yields BT_FAILURE, while
			// false yields BT_SUCCESS.
			if (!(opr_p1 == opr_p2))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only while mIsJointMsgSign is true. Node706 is the node here that clears that flag.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Condition_bt_HBPlayer_Controller_1_2_node414 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node414()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_p1 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign;
			bool opr_p2 = true;

			if (!(opr_p1 == opr_p2))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Lowers mClientInteractNpcSign, undoing node74. Its body is identical to nodes 455 and 460.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node398 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node398()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only while IsHostPlayerFlying() returns true. It is re-evaluated on every tick,
	/// with no caching between ticks.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Condition_bt_HBPlayer_Controller_1_2_node72 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node72()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_p1 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsHostPlayerFlying();
			bool opr_p2 = true;

			if (!(opr_p1 == opr_p2))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only while mImmobilizeSign is false, that is, when the flag is not set. Node457
	/// performs the identical check.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Condition_bt_HBPlayer_Controller_1_2_node411 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node411()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_p1 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;
			bool opr_p2 = false;

			if (!(opr_p1 == opr_p2))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Another reset of mClientInteractNpcSign to false, with the same effect as nodes 398 and 460.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node455 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node455()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Clears mIsStraightMoveSign. Node517 sets it true and node488 clears it again.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node76 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node76()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when CanUseFlyPath() returns true. Any false result becomes BT_FAILURE.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Condition_bt_HBPlayer_Controller_1_2_node123 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node123()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_p1 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanUseFlyPath();
			bool opr_p2 = true;

			if (!(opr_p1 == opr_p2))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Marks a straight move as started by setting mIsStraightMoveSign to true.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node517 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node517()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Builds a straight-move action toward the agent's mDes target and parks it in
	/// mTempCreateAction. Nothing is queued here; node543 and node544 act on the stored reference
	/// afterwards.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node519 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node519()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The returned action is stored without inspection, so a null result from
			// PrepareStraightMoveAction would be passed on unchanged to the list calls that
			// follow.
			EvteVex.HPActionBase action_obj_prepare_variable = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareStraightMoveAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDes);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = action_obj_prepare_variable;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Passes mTempCreateAction to RemoveActionFromSequenceList. Because it reads the shared field
	/// rather than a value of its own, it must run after node519. Otherwise it acts on whichever
	/// action any preparing node stored last.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node543 : Action
	{
		/// <summary>
		/// m_resultOption is fixed to BT_SUCCESS and update_impl also returns BT_SUCCESS, so the
		/// node reports success once the call returns, whatever that call did.
		/// </summary>
		public Action_bt_HBPlayer_Controller_1_2_node543()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes the action held in mTempCreateAction onto the agent's sequence list. Running node543
	/// just before it applies the remove and the push to the same reference.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node544 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node544()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mIsDescendSign to true. Node750 has an identical body.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node742 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node742()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Computes the descent target as the ground point nearest to mDes and writes it into
	/// mDescendPos, which node222 then reads.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node732 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node732()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			UnityEngine.Vector3 var_GetNearestPointOnGround_Call_node739 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDes);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = var_GetNearestPointOnGround_Call_node739;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Builds a descent action from mDescendPos and stores it in mTempCreateAction. It depends on
	/// node732, or on nodes 751 and 755, having filled mDescendPos first; otherwise it descends
	/// toward whatever position that field last held.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node222 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node222()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.HPActionBase var_PrepareDescendAction_Call_node49 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = var_PrepareDescendAction_Call_node49;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Removes mTempCreateAction from the sequence list. This is the same call as node543, here
	/// applied to the descent action that node222 prepared.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node224 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node224()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes the prepared descent action onto the sequence list after node224 has passed it to the
	/// remove call.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node225 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node225()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mIsDescendSign to true, like node742. It belongs to the branch that descends from the
	/// agent's current position.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node750 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node750()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Seeds mDescendPos with the agent's current position from GetPos(), instead of deriving it
	/// from mDes as node732 does.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node751 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node751()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			UnityEngine.Vector3 opl_return = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetPos();
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Reads mDescendPos and overwrites it with the nearest ground point, so the order matters.
	/// After node751 the field holds the ground point below or nearest the current position.
	/// Running this node alone would instead project whatever mDescendPos already held.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node755 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node755()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			UnityEngine.Vector3 var_GetNearestPointOnGround_Call_node761 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = var_GetNearestPointOnGround_Call_node761;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Same preparation as node222: a descent action built from the ground-projected mDescendPos
	/// and stored in mTempCreateAction for nodes 753 and 754.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node752 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node752()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.HPActionBase var_PrepareDescendAction_Call_node59 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = var_PrepareDescendAction_Call_node59;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Removes the descent action stored by node752 from the sequence list. It relies on node752
	/// having run first.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node753 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node753()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes the descent action stored by node752 onto the sequence list, completing the prepare,
	/// remove and push order.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node754 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node754()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when mImmobilizeSign is false. It repeats the check of node411.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Condition_bt_HBPlayer_Controller_1_2_node457 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node457()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opr_p1 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;
			bool opr_p2 = false;

			if (!(opr_p1 == opr_p2))
			{
				return EBTStatus.BT_FAILURE;
			}

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Lowers mClientInteractNpcSign, like nodes 398 and 455.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node460 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node460()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Clears mIsStraightMoveSign, with the same body as node76.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node488 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node488()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Sets mIsTraceTalkSign to true. No node in this group clears it.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node81 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node81()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Prepares a trace-talk action for the NPC id in mClientInteractNpcId and stores it in
	/// mTempCreateAction. That id is the one node69 passes to CanTouchTarget.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node87 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node87()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.HPActionBase action_obj_prepare_variable = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareTraceTalkAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcId);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = action_obj_prepare_variable;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Removes the trace-talk action prepared by node87 from the sequence list. It reads the shared
	/// field, so node87 must run before it.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node88 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node88()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes the trace-talk action onto the sequence list after node88's remove call on the same
	/// reference.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node89 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node89()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Prepares the send-interaction action for mClientInteractNpcId into mTempCreateAction.
	/// Node157 has the same body but feeds the parallel-list nodes.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node90 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node90()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.HPActionBase action_obj_prepare_variable = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendInteractNpcAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcId);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = action_obj_prepare_variable;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Removes node90's send-interaction action from the sequence list before node93 pushes it.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node92 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node92()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}


	/// <summary>
	/// Pushes node90's send-interaction action onto the sequence list.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node93 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node93()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Stores a send-interaction action for mClientInteractNpcId in mTempCreateAction, exactly as
	/// node90 does. Nodes 158, 355 and 159 then act on it.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node157 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node157()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.HPActionBase action_obj_prepare_variable = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendInteractNpcAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcId);

			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = action_obj_prepare_variable;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Passes the current mTempCreateAction to RemoveActionFromSequenceList, even though node159
	/// queues that action on the parallel list. Node355 calls the parallel-list remove as well.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node158 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node158()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Removes mTempCreateAction from the parallel list, so that node159's push follows a remove on
	/// the same list and the same reference.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node355 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node355()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromParallelList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Pushes mTempCreateAction onto the parallel list instead of the sequence list used by nodes
	/// 544, 225, 754, 89 and 93.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Action_bt_HBPlayer_Controller_1_2_node159 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node159()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushParallelAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Clears mClientInteractNpc, the request flag that node65 tests. Once this runs, node65 fails
	/// until the flag is set true again.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node21 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node21()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpc = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Resets mIsTraceGatherSign to false. The node always reports success.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node84 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node84()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Resets mIsTraceCastSkillSign to false. Along with nodes 84, 160 and 161, it turns off a
	/// group of other trace and client request flags.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node86 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node86()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}


	/// <summary>
	/// Resets mClientCastSkillSign to false and returns BT_SUCCESS unconditionally.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node160 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node160()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Resets mClientGatherSign to false and returns BT_SUCCESS unconditionally.
	/// </summary>
	[GeneratedTypeMetaInfo()]
	class Assignment_bt_HBPlayer_Controller_1_2_node161 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node161()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_return = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = opl_return;

			return EBTStatus.BT_SUCCESS;
		}
	}
}
