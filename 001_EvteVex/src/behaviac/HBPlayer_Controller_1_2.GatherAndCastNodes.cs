/*
 * Holds the node classes of one behaviac behavior tree. Each node finds the parent agent named
 * "HPlayer", casts it to EvteVex.HPlayerBehaviorAgentNew, and reads or writes that agent's fields.
 * Condition nodes compare a flag, or a method result, with a fixed boolean and return BT_SUCCESS
 * or BT_FAILURE. Assignment nodes either set a sign flag or store a computed value in
 * mTempCreateAction or mDescendPos, and always return BT_SUCCESS. Action nodes remove or push
 * whatever object mTempCreateAction holds at that moment, so a Prepare… assignment must fill that
 * slot before them, and a later assignment replaces it.
 */
using System;

namespace behaviac
{
	/// <summary>
	/// Gate that succeeds only while the agent's mServerGather flag is true; node131 clears that
	/// flag.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node99 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node99() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
				// The parent is looked up by the name "HPlayer" and cast twice to the same type.
				// If the object found is of another type, the cast throws InvalidCastException. If
				// the lookup yields null, the field read throws NullReferenceException.
				bool opl = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mServerGather;
				bool opr = true;
				// Comparing with true makes res equal to the flag itself. For example,
				// mServerGather true gives res true and BT_SUCCESS, and false gives BT_FAILURE.
				res = (opl == opr);
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Builds a gather action from mServerGatherId and stores it in mTempCreateAction. That is the
	/// shared slot read by the Remove and Push actions that follow.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node154 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node154() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			// The status is fixed at BT_SUCCESS, and the value PrepareGatherAction returns is
			// stored without any check, so this node never fails on its own.
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								// In the assignment below, the parent agent is looked up
								// separately for the target field, for the object whose method is
								// called, and for the argument. All three lookups use the name
								// "HPlayer".
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PrepareGatherAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mServerGatherId));
;
}
}
			
			return result;
		}
	}
	
	/// <summary>
	/// Removes the object currently in mTempCreateAction from the agent's sequence list. It does
	/// not clear mTempCreateAction, so a following Push action can still reach the same object.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node155 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node155() 
		{
			// m_resultOption is the status the node reports when result is not a failure that must
			// pass through. Here it is BT_SUCCESS.
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).RemoveActionFromSequenceList((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			// A failing result is returned as is unless m_resultOption is BT_RUNNING. result stays
			// BT_SUCCESS in this method, so the node returns m_resultOption, which is BT_SUCCESS
			// as set by the constructor.
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Pushes the object in mTempCreateAction onto the agent's sequence list. It reads the same
	/// slot that node154 fills and node155 removes from the list.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node156 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node156() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PushSequenceAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			// Same status rule as the removal node: a BT_FAILURE result would be returned only
			// when m_resultOption is not BT_RUNNING. Otherwise m_resultOption is returned.
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Sets mServerGatherSign to true. The node always succeeds, so it cannot stop a sequence that
	/// contains it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node101 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node101() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = true;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mServerGatherSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mClientCastSkillSign. Nodes 420, 478 and 484 write the same false value, and node168
	/// is the only one here that sets it to true.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node103 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node103() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mIsTraceCastSkillSign, which node182 sets to true before a trace cast skill action is
	/// prepared.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node104 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node104() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsTraceCastSkillSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mClientInteractNpcSign. No other node in this group writes it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node105 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node105() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientInteractNpcSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mIsTraceTalkSign. No other node in this group writes it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node106 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node106() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsTraceTalkSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mClientGatherSign. Note that this flag is distinct from mServerGatherSign, which
	/// node101 sets.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node107 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node107() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientGatherSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mIsTraceGatherSign. No other node in this group writes it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node102 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node102() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsTraceGatherSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mIsNewMoveMsgSign. No other node in this group writes it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node132 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node132() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsNewMoveMsgSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mIsJointMsgSign. Once it is false, node419, which needs it true, fails until the flag
	/// is set again.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node223 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node223() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsJointMsgSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mServerGather. Once it is false, node99 fails until the flag is set to true again.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node131 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node131() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mServerGather = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Succeeds only when mClientCastSkill is true. This reads mClientCastSkill, not the
	/// mClientCastSkillSign field that the assignments set and clear.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node166 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node166() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
				bool opl = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkill;
				bool opr = true;
				res = (opl == opr);
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Sets mClientCastSkillSign to true. It is the only node in this group that sets that flag;
	/// nodes 103, 420, 478 and 484 clear it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node168 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node168() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = true;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Succeeds when the target is NOT within the skill's radius. The boolean from
	/// IsTargetInSkillRadius is inverted before the status is chosen.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node171 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node171() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
												behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
													behaviac.Agent opr1 = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
													behaviac.Agent opr2 = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
// The arguments are the skill id, the skill segment and the target id, in that order. node183
// passes the same three fields to PrepareTraceCastSkillAction.
res = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).IsTargetInSkillRadius((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillId), (((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillSegment), (((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillTargetId));
;
}
				bool opr3 = false;
				
				
{
// Comparing with false inverts res. For example, a target inside the radius gives true, then res
// false and BT_FAILURE; a target outside gives BT_SUCCESS.
res = (res == opr3);
}
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Succeeds only while mIsJointMsgSign is true; node223 clears that flag.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node419 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node419() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
				bool opl = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsJointMsgSign;
				bool opr = true;
				res = (opl == opr);
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Clears mClientCastSkillSign, the same write as nodes 103, 478 and 484.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node420 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node420() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Succeeds only when IsHostPlayerFlying returns true. The method is called again on every
	/// tick, so the answer reflects the agent's state at that moment.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node174 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node174() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
				bool opl = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).IsHostPlayerFlying();
				bool opr = true;
				res = (opl == opr);
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Succeeds when the skill in mClientCastSkillId can NOT be cast while flying. For example,
	/// CanSkillBeCastInFly returning false makes res true and gives BT_SUCCESS.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node357 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node357() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
res = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).CanSkillBeCastInFly((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillId));
;
}
				bool opr1 = false;
				
				
{
// This comparison with false turns the method's answer around; without it the node would succeed
// on castable skills instead.
res = (res == opr1);
}
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Succeeds only while mImmobilizeSign is false. A true flag gives BT_FAILURE. node481 makes
	/// the same test.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node475 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node475() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
				bool opl = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mImmobilizeSign;
				bool opr = false;
				res = (opl == opr);
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Clears mClientCastSkillSign. This node's body is the same as nodes 103, 420 and 484.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node478 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node478() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mIsStraightMoveSign. This node's body is the same as node486, and node545 sets the
	/// flag back to true.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node79 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node79() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsStraightMoveSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Succeeds only when CanUseFlyPath returns true, evaluated afresh on each tick.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node227 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node227() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
				bool opl = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).CanUseFlyPath();
				bool opr = true;
				res = (opl == opr);
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Sets mIsStraightMoveSign to true. It is the counterpart of nodes 79 and 486, which clear it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node545 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node545() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = true;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsStraightMoveSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Builds a straight move action toward mDes and stores it in mTempCreateAction. This
	/// overwrites any action an earlier Prepare node left in that slot.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node713 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node713() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PrepareStraightMoveAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDes));
;
}
}
			
			return result;
		}
	}
	
	/// <summary>
	/// Removes the straight move action now in mTempCreateAction from the sequence list. The body
	/// is the same as the other removal nodes; only its place in the tree differs.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node714 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node714() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).RemoveActionFromSequenceList((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Pushes mTempCreateAction onto the sequence list. The status rule below matches every other
	/// action node in this group.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node715 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node715() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PushSequenceAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Sets mIsDescendSign to true. node779 performs the same write.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node734 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node734() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = true;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsDescendSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Stores in mDescendPos the point on the ground nearest to mDes. node775 then reads
	/// mDescendPos to build the descend action.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node743 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node743() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDescendPos = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).GetNearestPointOnGround((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDes));
;
}
}
			
			return result;
		}
	}
	
	/// <summary>
	/// Builds a descend action from mDescendPos. The result depends on a prior write to that field,
	/// either by node743 from mDes or by node780 and node781 from the current position.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node775 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node775() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PrepareDescendAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDescendPos));
;
}
}
			
			return result;
		}
	}
	
	/// <summary>
	/// Removes the descend action held in mTempCreateAction from the sequence list.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node776 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node776() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).RemoveActionFromSequenceList((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Pushes the descend action held in mTempCreateAction onto the sequence list.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node777 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node777() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PushSequenceAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Sets mIsDescendSign to true, the same write as node734.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node779 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node779() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = true;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsDescendSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Copies the agent's current position into mDescendPos. UnityEngine.Vector3 is a struct, so a
	/// value is stored, and later moves of the agent do not change it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node780 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node780() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				
				// The position is read once into opr, and then assigned.
				UnityEngine.Vector3 opr = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).GetPos();
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDescendPos = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Replaces mDescendPos with the ground point nearest to it. This reads the field and then
	/// overwrites it. For example, after node780 stores the current position, this step yields the
	/// ground point nearest to where the agent stands.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node781 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node781() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDescendPos = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).GetNearestPointOnGround((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDescendPos));
;
}
}
			
			return result;
		}
	}
	
	/// <summary>
	/// Builds a descend action from mDescendPos as adjusted by node781, and stores it in
	/// mTempCreateAction.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node782 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node782() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PrepareDescendAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mDescendPos));
;
}
}
			
			return result;
		}
	}
	
	/// <summary>
	/// Removes the descend action built by node782 from the sequence list.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node783 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node783() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).RemoveActionFromSequenceList((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Pushes the descend action built by node782 onto the sequence list.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node784 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node784() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PushSequenceAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
	
	/// <summary>
	/// Same test as node475: succeeds only while mImmobilizeSign is false.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_HBPlayer_Controller_1_2_node481 : behaviac.Condition
	{
		public   Condition_bt_HBPlayer_Controller_1_2_node481() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			bool res ;
			{
				bool opl = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mImmobilizeSign;
				bool opr = false;
				res = (opl == opr);
				
			}
			
			if (!res)
			{
				return EBTStatus.BT_FAILURE;
			}
			
			return EBTStatus.BT_SUCCESS;
		}
	}
	
	/// <summary>
	/// Clears mClientCastSkillSign, the same write as nodes 103, 420 and 478.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node484 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node484() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Clears mIsStraightMoveSign, the same write as node79.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node486 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node486() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = false;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsStraightMoveSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Sets mIsTraceCastSkillSign to true, the counterpart of node104, which clears it.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node182 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node182() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
				bool opr = true;
				((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mIsTraceCastSkillSign = opr;
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Builds a trace cast skill action from the skill id, segment and target id, the same three
	/// fields node171 tests. The action is stored in mTempCreateAction for the removal node that
	/// follows.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_HBPlayer_Controller_1_2_node183 : behaviac.Assignment
	{
		public   Assignment_bt_HBPlayer_Controller_1_2_node183() 
		{
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
													behaviac.Agent opr1 = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
													behaviac.Agent opr2 = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction = ((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).PrepareTraceCastSkillAction((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillId), (((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillSegment), (((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mClientCastSkillTargetId));
;
}
				
			}
			
			return result;
		}
	}
	
	/// <summary>
	/// Removes the trace cast skill action in mTempCreateAction from the sequence list. With result
	/// fixed at BT_SUCCESS, the node returns BT_SUCCESS from m_resultOption.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_HBPlayer_Controller_1_2_node184 : behaviac.Action
	{
		public   Action_bt_HBPlayer_Controller_1_2_node184() 
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}
		
		protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			
			
			{
								behaviac.Agent opr = 
((behaviac.Agent)((behaviac.Agent)Utils.GetParentAgent(pAgent,"HPlayer")))
;
{
((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).RemoveActionFromSequenceList((((EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent,"HPlayer"))).mTempCreateAction));
;
}
}
			
			if ((EBTStatus.BT_FAILURE == result) && (EBTStatus.BT_RUNNING != m_resultOption))
			{
				return result;
			}
			
			return this.m_resultOption;
		}
	}
}
