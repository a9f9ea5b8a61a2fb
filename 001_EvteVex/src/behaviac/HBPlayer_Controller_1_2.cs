/*
 * Holds behavior-tree node classes for a player controller, plus a helper that reads, writes and
 * calls agent members by name through reflection. AgentExtra_Generated keeps one static cache per
 * member kind, keyed on the agent's runtime type and the member name. Apart from two parallel
 * nodes that only set policies in their constructors, each node class overrides a single hook. A
 * loop decorator supplies its count. Conditions test a flag or query on the agent that
 * Utils.GetParentAgent returns for "HPlayer", assignments write a flag, position or prepared
 * action into that agent, and actions push or remove that prepared action on its parallel or
 * sequence list. Nodes share data only through that agent's fields, chiefly mTempCreateAction and
 * mDescendPos, so a node that fills one of them has to run before any node that reads it.
 */
namespace behaviac
{
	/// <summary>
	/// Name-based access to agent members with one reflection cache per member kind. Each method
	/// gets the agent's runtime type and checks its cache first. On a miss it searches that type
	/// and then each base type in turn, and stores the first match under a key built from the
	/// runtime type's full name and the member name.
	/// </summary>
	internal class AgentExtra_Generated
	{
		/// <summary>
		/// Returns the named field's or property's value, or null when neither exists anywhere up
		/// the hierarchy, so a null result can't tell a missing member from a member holding null.
		/// A field wins over a property with the same name because fields are checked first, both
		/// in the caches and at each level of the walk.
		/// </summary>
		public static object GetProperty(Agent agent, string property)
		{
			// The runtime type is used, not the declared Agent type, so a subclass gets its own
			// cache entries even when the member lives on a base class. A null agent throws at
			// this call.
			System.Type agentType = agent.GetType();
			// The key is plain concatenation: for a type whose full name is N.Player and a member
			// mFlag, the key is N.PlayermFlag.
			string propertyKey = agentType.FullName + property;

			if (_fields.ContainsKey(propertyKey))
			{
				// A cached static field is read the same way, because reflection ignores the
				// instance argument for static members.
				return _fields[propertyKey].GetValue(agent);
			}
			else if (_properties.ContainsKey(propertyKey))
			{
				// The null index argument means only non-indexed properties can be read through
				// this path.
				return _properties[propertyKey].GetValue(agent, null);
			}
			else
			{
				// The code walks up by hand because GetField and GetProperty without DeclaredOnly
				// still skip private members, and static members without FlattenHierarchy,
				// declared on base types. The loop stops when the chain reaches object, whose own
				// members are never searched.
				while (agentType != typeof(object))
				{
					System.Reflection.FieldInfo field = agentType.GetField(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
					if (field != null)
					{
						// The entry is stored before the value is read, under the runtime type's
						// key rather than the declaring type's, so the next call for this agent
						// type skips the walk.
						_fields[propertyKey] = field;
						return field.GetValue(agent);
					}

					System.Reflection.PropertyInfo propertyinfo = agentType.GetProperty(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
					if (propertyinfo != null)
					{
						// Property matches go into their own cache, so later calls take the
						// property branch directly without retrying GetField.
						_properties[propertyKey] = propertyinfo;
						return propertyinfo.GetValue(agent, null);
					}

					agentType = agentType.BaseType;
				}
			}

			// This is reached only when the walk found nothing. A miss writes no cache entry, so
			// every later call with the same name repeats the full walk.
			return null;
		}


		/// <summary>
		/// Writes a named member the same way GetProperty reads one: same key, same cache order and
		/// same base-type walk. When no member matches, the call returns without writing anything
		/// or reporting the miss. The value must be assignable to the member's type, otherwise the
		/// reflection setter throws.
		/// </summary>
		public static void SetProperty(Agent agent, string property, object value)
		{
			System.Type agentType = agent.GetType();
			string propertyKey = agentType.FullName + property;

			if (_fields.ContainsKey(propertyKey))
			{
				// A cache hit writes straight through, so a field resolved once for this agent
				// type is used for every later write with that name.
				_fields[propertyKey].SetValue(agent, value);
			}
			else if (_properties.ContainsKey(propertyKey))
			{
				// Writing goes through PropertyInfo.SetValue, so a property without a setter
				// throws here instead of falling back to a field.
				_properties[propertyKey].SetValue(agent, value, null);
			}
			else
			{
				// The search matches the read path, so a name that GetProperty resolved to a field
				// resolves to that same field here.
				while (agentType != typeof(object))
				{
					System.Reflection.FieldInfo field = agentType.GetField(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
					if (field != null)
					{
						_fields[propertyKey] = field;
						field.SetValue(agent, value);
						// Returning right after the first write means a member with the same name
						// on a base type is never also written.
						return;
					}

					System.Reflection.PropertyInfo propertyinfo = agentType.GetProperty(property, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
					if (propertyinfo != null)
					{
						_properties[propertyKey] = propertyinfo;
						propertyinfo.SetValue(agent, value, null);
						return;
					}

					agentType = agentType.BaseType;
				}
			}
		}


		/// <summary>
		/// Invokes the named method with args and returns its result. It returns null when no
		/// method of that name exists up the chain, and a void method also yields null, so callers
		/// see the two cases the same way.
		/// </summary>
		public static object ExecuteMethod(Agent agent, string method, object[] args)
		{
			System.Type agentType = agent.GetType();
			// The key holds only the type and the method name, not argument types, so the first
			// MethodInfo found is reused for every later call with that name.
			string methodKey = agentType.FullName + method;

			if (_methods.ContainsKey(methodKey))
			{
				// Invoke checks args against the cached method's parameters and throws when their
				// count or types don't fit.
				return _methods[methodKey].Invoke(agent, args);
			}
			else
			{
				while (agentType != typeof(object))
				{
					// GetMethod by name alone throws AmbiguousMatchException when the searched
					// type has more than one method with this name.
					System.Reflection.MethodInfo methodInfo = agentType.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public);
					if (methodInfo != null)
					{
						_methods[methodKey] = methodInfo;
						// The method is cached before the call, so the entry stays even when
						// Invoke throws.
						return methodInfo.Invoke(agent, args);
					}

					agentType = agentType.BaseType;
				}
			}

			return null;
		}
		/// <summary>
		/// These caches are shared by all agents and all calls. An entry is added on the first
		/// successful lookup and never removed, so the caches grow with the number of distinct type
		/// and member-name pairs used.
		/// </summary>
		static private System.Collections.Generic.Dictionary<string, System.Reflection.FieldInfo> _fields = new System.Collections.Generic.Dictionary<string, System.Reflection.FieldInfo>();
		static private System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo> _properties = new System.Collections.Generic.Dictionary<string, System.Reflection.PropertyInfo>();
		/// <summary>
		/// The method cache is keyed like the other two but is filled only by ExecuteMethod.
		/// </summary>
		static private System.Collections.Generic.Dictionary<string, System.Reflection.MethodInfo> _methods = new System.Collections.Generic.Dictionary<string, System.Reflection.MethodInfo>();
	}
}


namespace behaviac
{
	/// <summary>
	/// Loop decorator whose repeat count comes from GetCount rather than a stored value.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class DecoratorLoop_bt_HBPlayer_Controller_1_2_node0 : DecoratorLoop
	{
		public DecoratorLoop_bt_HBPlayer_Controller_1_2_node0() {
			m_bDecorateWhenChildEnds = true;
		}


		/// <summary>
		/// Returns the constant -1 for every agent, so the count never depends on agent state.
		/// </summary>
		protected override int GetCount(Agent pAgent)
		{
			int	result = (int)(-1);
			return result;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Parallel node configured entirely by the four policies set in its constructor. It adds no
	/// update logic, so ticking children and combining their results come from the Parallel base
	/// class.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Parallel_bt_HBPlayer_Controller_1_2_node1 : Parallel
	{
		public Parallel_bt_HBPlayer_Controller_1_2_node1() {
			// The policies are written on every construction and belong to this node alone; node2
			// sets its own copies.
			m_failPolicy = FAILURE_POLICY.FAIL_ON_ALL;
			m_succeedPolicy = SUCCESS_POLICY.SUCCEED_ON_ALL;
			m_exitPolicy = EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
			m_childFinishPolicy = CHILDFINISH_POLICY.CHILDFINISH_LOOP;
		}

	}
}


namespace behaviac
{
	/// <summary>
	/// Sets the same four policies as node1. The two classes differ only by name, so each tree
	/// position has its own type.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Parallel_bt_HBPlayer_Controller_1_2_node2 : Parallel
	{
		public Parallel_bt_HBPlayer_Controller_1_2_node2() {
			m_failPolicy = FAILURE_POLICY.FAIL_ON_ALL;
			m_succeedPolicy = SUCCESS_POLICY.SUCCEED_ON_ALL;
			m_exitPolicy = EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
			m_childFinishPolicy = CHILDFINISH_POLICY.CHILDFINISH_LOOP;
		}

	}
}

//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsJointMsg
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Succeeds only when mIsJointMsg on the HPlayer agent is true and fails otherwise. It reads
	/// the flag without clearing it; node17 is the node that clears it.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node5 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node5() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The result of Utils.GetParentAgent is cast directly. If it isn't an
			// HPlayerBehaviorAgentNew the cast throws InvalidCastException, and if it is null the
			// field read throws NullReferenceException. Every node below relies on the same cast.
			bool isJointMsg = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsg;
			bool bIsTrue = true;
			// The test is written as a comparison with a constant, so the same shape serves checks
			// against both true and false; here, true succeeds.
			if (!(isJointMsg == bIsTrue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsJointMsg
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsJointMsg, the flag node5 tests, so node5 fails on later ticks until the flag is
	/// set again.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node17 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node17() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The returned status is the constant 1 cast to EBTStatus, fixed whatever was written.
			// Every assignment node in this file returns the same value.
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsg = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool ImmobilizeSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Succeeds only while mImmobilizeSign is false. node631 and node722 perform the identical
	/// test.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node490 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node490() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool ImmobilizeSign = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;
			bool bIsTrue = false;
			if (!(ImmobilizeSign == bIsTrue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		HPActionBase TempCreateAction
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Builds a direction-move action from mJointDir and stores it in mTempCreateAction, the field
	/// that node7 and node10 read.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node6 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node6() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			// agentTmpObj3 is a separate lookup of the same parent agent, used only to read
			// mJointDir; GetParentAgent is called three times in this method.
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			// Whatever PrepareDirectionMoveAction returns, null included, is stored unchanged;
			// nothing here checks it.
			EvteVex.HPActionBase LeftValue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDirectionMoveAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mJointDir);
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = LeftValue;
			return (EBTStatus)result;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Removes the action held in mTempCreateAction from the agent's parallel list. The field is
	/// read at tick time, so this acts on whatever the most recent prepare node stored.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node7 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node7() {
			// m_resultOption is success and update_impl also returns success unconditionally, so
			// this node never reports failure or running.
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromParallelList(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Passes the current mTempCreateAction to PushParallelAction. If no prepare node has written
	/// the field, its earlier value is pushed.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node10 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node10() {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushParallelAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsJointMsgSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Sets mIsJointMsgSign to true; node609 succeeds only while that flag is true.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node11 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node11() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsTraceTalkSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// One of several nodes that each clear a single sign flag. They write different fields and
	/// return the same fixed status, so their order relative to each other doesn't change the
	/// agent's final state.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node12 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node12() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsTraceGatherSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsTraceGatherSign; no node in this file sets it back to true.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node13 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node13() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsTraceCastSkillSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsTraceCastSkillSign, which, like the trace talk and trace gather flags, is only
	/// ever cleared in this file.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node14 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node14() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsNewMoveMsgSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsNewMoveMsgSign. node624, node710 and node725 write the same false value, and no
	/// node in this file sets it to true.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node15 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node15() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsStraightMoveSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsStraightMoveSign. node378 is the only node here that sets it to true, while node75
	/// and node726 also clear it.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node393 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node393() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsDescend
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// The parameter block names IsDescend, but the field written is mIsDescendSign; node546 and
	/// node793 set that same field to true.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node394 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node394() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsRide
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsRideSign, which the parameter block lists as IsRide; no node here sets it to true.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node396 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node396() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsRideSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsNewMoveMsg
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Succeeds only while mIsNewMoveMsg is true; node31 is the node that clears this flag.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node19 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node19() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool isNewMoveMsg = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsg;
			bool bIsTrue = true;
			if (!(isNewMoveMsg == bIsTrue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsNewMoveMsg
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Writes false to mIsNewMoveMsg, not to mIsNewMoveMsgSign, so it resets the flag node19 tests
	/// rather than the sign flag cleared elsewhere.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node31 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node31() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsg = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsJointMsgSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Succeeds only while mIsJointMsgSign is true, the flag that node11 sets.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node609 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node609() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool isJointMsgSign = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign;
			bool bIsTrue = true;
			if (!(isJointMsgSign == bIsTrue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsNewMoveMsgSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Another clear of mIsNewMoveMsgSign, with the same body as node15.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node624 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node624() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsHostPlayerFlying
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Unlike the field checks, this calls IsHostPlayerFlying on each tick, so the result reflects
	/// the agent's state at that moment rather than a stored flag.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node628 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node628() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool isHostPlayerFlying = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsHostPlayerFlying();
			bool bIsTrue = true;
			if (!(isHostPlayerFlying == bIsTrue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool ImmobilizeSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Same test as node490: succeeds only while mImmobilizeSign is false.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node631 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node631() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool ImmobilizeSign = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;
			bool bIsTrue = false;
			if (!(ImmobilizeSign == bIsTrue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}

//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsNewMoveMsgSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Same body as node624; it is duplicated so that each tree position has its own class.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node710 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node710() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsStraightMoveSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsStraightMoveSign, like node393 and node726.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node75 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node75() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool CanUseFlyPath
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Tests CanUseFlyPath with a plain if instead of the compare-with-constant form. The outcome
	/// matches the other conditions: true succeeds and false fails.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node217 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node217() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool bIsTrue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanUseFlyPath();
			if (bIsTrue) {
				return EBTStatus.BT_SUCCESS;
			} else {
				return EBTStatus.BT_FAILURE;
			}
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsStraightMoveSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Sets mIsStraightMoveSign to true, the only node in this file that does.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node378 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node378() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		HPActionBase TempCreateAction
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Prepares a straight move toward mDes and stores it in mTempCreateAction, overwriting any
	/// action another prepare node left there.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node379 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node379() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			// agentTmpObj2 supplies mDes; as in the other prepare nodes, it is a separate lookup
			// of the same parent agent.
			Agent agentTmpObj2 = Utils.GetParentAgent(pAgent, "HPlayer");
			EvteVex.HPActionBase LeftValue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareStraightMoveAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj2).mDes);
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = LeftValue;
			return (EBTStatus)result;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Removes mTempCreateAction from the sequence list, whereas node7 works on the parallel list.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node515 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node515() {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Pushes mTempCreateAction onto the sequence list. The action pushed is whatever the last
	/// prepare node stored, whether a straight move or a descend.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node518 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node518() {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsDescend
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Sets mIsDescendSign to true; node793 does the same and node394 clears it.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node546 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node546() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = RightValue;
			return (EBTStatus)result;
		}
	}
}

//----------------------------------------------------------------------
// ReferencedParameters
//
//		Vector3 DescendPos
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Stores the nearest ground point to mDes as mDescendPos. node744 builds its descend action
	/// from that field, so it uses this point only if this node ran before it.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node741 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node741() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			UnityEngine.Vector3 LeftValue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mDes);
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = LeftValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		HPActionBase TempCreateAction
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Builds a descend action from mDescendPos and stores it in mTempCreateAction for the
	/// sequence-list nodes to use.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node744 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node744() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			EvteVex.HPActionBase LeftValue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mDescendPos);
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = LeftValue;
			return (EBTStatus)result;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Removes mTempCreateAction from the sequence list, with the same body as node515.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node748 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node748() {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Same body as node518: pushes mTempCreateAction onto the sequence list.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node749 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node749() {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsDescend
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Sets mIsDescendSign to true, the same write as node546.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node793 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node793() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = true;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		Vector3 DescendPos
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Fills mDescendPos from the agent's current position rather than from mDes, giving a second
	/// source for the descend target.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node794 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node794() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			UnityEngine.Vector3 LeftValue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetPos();
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = LeftValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		Vector3 DescendPos
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Replaces mDescendPos with the nearest ground point to its current value, so it depends on
	/// node794 or node741 having written the field first. For example, if node794 stored the
	/// agent's position, the field ends up holding the point that GetNearestPointOnGround returns
	/// for that position.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node795 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node795() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			// The same field is read and then written: the argument is evaluated before the
			// assignment on the next line, so the old value is the input.
			UnityEngine.Vector3 LeftValue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mDescendPos);
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = LeftValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		HPActionBase TempCreateAction
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Builds the descend action from the ground-snapped mDescendPos, with the same body as
	/// node744.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node796 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node796() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			EvteVex.HPActionBase LeftValue = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mDescendPos);
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = LeftValue;
			return (EBTStatus)result;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Removes mTempCreateAction from the sequence list, the same body as node515 and node748.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node797 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node797() {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}


namespace behaviac
{
	/// <summary>
	/// Pushes mTempCreateAction onto the sequence list, the third node with this body.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Action_bt_HBPlayer_Controller_1_2_node798 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node798() {
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent agentTmpObj3 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)agentTmpObj3).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool ImmobilizeSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Third copy of the immobilize check: succeeds only while mImmobilizeSign is false.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Condition_bt_HBPlayer_Controller_1_2_node722 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node722() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool ImmobilizeSign = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;
			bool bIsTrue = false;
			if (!(ImmobilizeSign == bIsTrue)) {
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsNewMoveMsgSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsNewMoveMsgSign, the fourth node that writes false to that field.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node725 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node725() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
//----------------------------------------------------------------------
// ReferencedParameters
//
//		bool IsStraightMoveSign
// 		
//----------------------------------------------------------------------


namespace behaviac
{
	/// <summary>
	/// Clears mIsStraightMoveSign, undoing the true value that node378 writes.
	/// </summary>
	[behaviac.GeneratedTypeMetaInfoAttribute()]
	class Assignment_bt_HBPlayer_Controller_1_2_node726 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node726() {
		}


		protected override	EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			int		result = 1;
			bool RightValue = false;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = RightValue;
			return (EBTStatus)result;
		}
	}
}
