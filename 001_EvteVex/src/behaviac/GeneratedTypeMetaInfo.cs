/*
 * Builds the nodes of one behavior tree for a player agent's automatic "Hang" play. Every node
 * looks up the agent named "HPlayer" from the ticking agent, casts it to HPlayerBehaviorAgentNew,
 * and then either calls one of its Hang methods or reads or writes one of its fields. Nodes pass
 * data to each other only through those agent fields. Assignment nodes store a recovery skill id,
 * a ready skill id, a gatherable object id and a destination, and later conditions and actions
 * read the same field back, so in a tick each assignment must run before the nodes that read it.
 * Condition nodes turn a query into success or failure, actions with a BT_INVALID result option
 * pass on the agent's own status, and the Parallel nodes set how their children's results combine.
 */
#pragma warning disable 1591

namespace behaviac
{
	/// <summary>
	/// Stores the id returned by HangGetRecoverySkillId in mClientCastSpecialSkillId, which the
	/// node264, node577 and node578 classes read. The node always reports success, so this step
	/// cannot fail the branch.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node576 : behaviac.Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node576()
		{
		}

		/// <summary>
		/// childStatus is ignored here and in every update_impl below, so each node's result
		/// depends only on the agent's state and methods.
		/// </summary>
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			// If the "HPlayer" lookup returns an object that is not an HPlayerBehaviorAgentNew,
			// the cast throws InvalidCastException. If it returns null, the member access throws
			// NullReferenceException. The same holds for every node in this block.
			int p0 = ((int)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangGetRecoverySkillId());
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkillId = p0;
			return result;
		}
	}

	/// <summary>
	/// Succeeds only when HangIsHpLow() returns true.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node575 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node575()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsHpLow();
			bool opr_r = true;
			// The query is compared with a fixed constant, and any mismatch becomes BT_FAILURE at
			// the branch below. For example, HangIsHpLow() returning false gives opl_equal false,
			// so the node fails. A condition built this way never reports running.
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when HangCanCastSkill returns true for the id currently held in
	/// mClientCastSpecialSkillId. That id is whatever the last recovery-skill assignment (node576
	/// or node446) wrote to the field.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node264 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node264()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// p0 supplies the field used as the argument, and a second lookup of the same name
			// supplies the object the method is called on.
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangCanCastSkill(((EvteVex.HPlayerBehaviorAgentNew)p0).mClientCastSpecialSkillId);
			bool opr_r = true;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// This test is inverted relative to node264: it succeeds only when HangIsSkillCD returns false
	/// for mClientCastSpecialSkillId. A true result makes the node fail.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node577 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node577()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsSkillCD(((EvteVex.HPlayerBehaviorAgentNew)p0).mClientCastSpecialSkillId);
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Calls HangCastRecoverySkill with the stored recovery skill id and finishes in a single tick.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node578 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node578()
		{
			// With a fixed result option of BT_SUCCESS, and update_impl also returning BT_SUCCESS,
			// the outcome of the cast is never seen by the tree. The BT_INVALID actions further
			// down instead pass on the agent's status.
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangCastRecoverySkill(((EvteVex.HPlayerBehaviorAgentNew)p0).mClientCastSpecialSkillId);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// It fails as soon as any child fails and succeeds only after every child has succeeded. When
	/// it finishes it aborts children that are still running. Children that finish are started
	/// again while the parallel keeps going.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Parallel_bt_HBPlayer_Controller_1_2_node579 : behaviac.Parallel
	{
		public Parallel_bt_HBPlayer_Controller_1_2_node579()
		{
			m_failPolicy = behaviac.Parallel.FAILURE_POLICY.FAIL_ON_ONE;
			m_succeedPolicy = behaviac.Parallel.SUCCESS_POLICY.SUCCEED_ON_ALL;
			m_exitPolicy = behaviac.Parallel.EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
			m_childFinishPolicy = behaviac.Parallel.CHILDFINISH_POLICY.CHILDFINISH_LOOP;
		}
	}

	/// <summary>
	/// Succeeds only while HangIsPaused() returns false. A paused agent makes this node fail.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node580 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node580()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsPaused();
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Same pause test as node580: success only while HangIsPaused() is false.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node582 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node582()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsPaused();
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Uses the same four policies as node579: fail on any child's failure, succeed only when all
	/// children succeed, abort running siblings on exit, and loop finished children.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Parallel_bt_HBPlayer_Controller_1_2_node584 : behaviac.Parallel
	{
		public Parallel_bt_HBPlayer_Controller_1_2_node584()
		{
			m_failPolicy = behaviac.Parallel.FAILURE_POLICY.FAIL_ON_ONE;
			m_succeedPolicy = behaviac.Parallel.SUCCESS_POLICY.SUCCEED_ON_ALL;
			m_exitPolicy = behaviac.Parallel.EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
			m_childFinishPolicy = behaviac.Parallel.CHILDFINISH_POLICY.CHILDFINISH_LOOP;
		}
	}

	/// <summary>
	/// Succeeds only when GetCurrentHangReason() equals EHR_GATHER. Any other reason value,
	/// including EHR_BATTLE, fails.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node585 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node585()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.EHangReason opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetCurrentHangReason();
			EvteVex.EHangReason opr_r = EvteVex.EHangReason.EHR_GATHER;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Repeats the node585 check for EHR_GATHER.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node587 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node587()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.EHangReason opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetCurrentHangReason();
			EvteVex.EHangReason opr_r = EvteVex.EHangReason.EHR_GATHER;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when HangIsGathering() returns true.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node589 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node589()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsGathering();
			bool opr_r = true;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Because the result option is BT_INVALID, the status returned by the agent method is the
	/// node's own status.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node591 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node591()
		{
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// Whatever HangWaitingGather reports is returned unchanged. A running status keeps
			// this node active on later ticks, and success or failure ends it.
			return ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangWaitingGather();
		}
	}

	/// <summary>
	/// Delays for the span GetTime returns, measured in the Wait node's time unit.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Wait_bt_HBPlayer_Controller_1_2_node592 : Wait
	{
		public Wait_bt_HBPlayer_Controller_1_2_node592()
		{
		}

		/// <summary>
		/// pAgent is unused, so every agent gets the same fixed 500.0 span.
		/// </summary>
		protected override double GetTime(Agent pAgent)
		{
			return 500.0;
		}
	}

	/// <summary>
	/// Stores HangGetGatherableObjectId() in mClientGatherId, the field node595 passes to
	/// HangBeginGather. The node always succeeds.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node594 : behaviac.Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node594()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			ulong p0 = ((ulong)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangGetGatherableObjectId());
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherId = p0;
			return result;
		}
	}

	/// <summary>
	/// Starts gathering the object whose id is in mClientGatherId. It returns success at once, so
	/// the gather's progress is not tracked by this node.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node595 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node595()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangBeginGather(((EvteVex.HPlayerBehaviorAgentNew)p0).mClientGatherId);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Uses the same fixed 500.0 span as node592, independent of the agent.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Wait_bt_HBPlayer_Controller_1_2_node596 : Wait
	{
		public Wait_bt_HBPlayer_Controller_1_2_node596()
		{
		}

		protected override double GetTime(Agent pAgent)
		{
			return 500.0;
		}
	}

	/// <summary>
	/// Succeeds only when HangIsEnemySurround() returns true. Node615 and node618 test the opposite
	/// value.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node262 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node262()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsEnemySurround();
			bool opr_r = true;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Uses the same policies as node579, so a single failing child ends it with failure and aborts
	/// its running siblings.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Parallel_bt_HBPlayer_Controller_1_2_node345 : behaviac.Parallel
	{
		public Parallel_bt_HBPlayer_Controller_1_2_node345()
		{
			m_failPolicy = behaviac.Parallel.FAILURE_POLICY.FAIL_ON_ONE;
			m_succeedPolicy = behaviac.Parallel.SUCCESS_POLICY.SUCCEED_ON_ALL;
			m_exitPolicy = behaviac.Parallel.EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
			m_childFinishPolicy = behaviac.Parallel.CHILDFINISH_POLICY.CHILDFINISH_LOOP;
		}
	}

	/// <summary>
	/// Succeeds only when GetCurrentHangReason() equals EHR_BATTLE.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node372 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node372()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.EHangReason opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetCurrentHangReason();
			EvteVex.EHangReason opr_r = EvteVex.EHangReason.EHR_BATTLE;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Clears mClientCastSkillTargetId by writing zero to it.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Effector_bt_HBPlayer_Controller_1_2_attach380 : behaviac.Effector
	{
		public Effector_bt_HBPlayer_Controller_1_2_attach380()
		{
			// E_FAILURE limits this effector to the case where the node it is attached to ends in
			// failure. On success it does not run, and the field keeps its value.
			Phase = EPhase.E_FAILURE;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			// The long literal 0L converts implicitly to ulong, so the stored value is 0.
			ulong p0 = 0L;
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillTargetId = p0;
			return result;
		}
	}

	/// <summary>
	/// Repeats the node372 check for EHR_BATTLE.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node383 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node383()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EvteVex.EHangReason opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetCurrentHangReason();
			EvteVex.EHangReason opr_r = EvteVex.EHangReason.EHR_BATTLE;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Passes on the status of HangWaitingCastSkill, so the node stays running for as long as that
	/// method reports running.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node562 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node562()
		{
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangWaitingCastSkill();
		}
	}

	/// <summary>
	/// Succeeds only when HangCanCastSkill returns true for the ready skill held in mHangSkillId.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node598 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node598()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangCanCastSkill(((EvteVex.HPlayerBehaviorAgentNew)p0).mHangSkillId);
			bool opr_r = true;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when HangIsSkillCD returns false for mHangSkillId.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node599 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node599()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsSkillCD(((EvteVex.HPlayerBehaviorAgentNew)p0).mHangSkillId);
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when HangIsNormalAttack returns true for mHangSkillId.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node601 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node601()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsNormalAttack(((EvteVex.HPlayerBehaviorAgentNew)p0).mHangSkillId);
			bool opr_r = true;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Stores HangGetReadySkill() in mHangSkillId. The conditions node598, node599, node601 and
	/// node571 read this field, and so do the cast actions node604, node607 and node611.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node603 : behaviac.Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node603()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			int p0 = ((int)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangGetReadySkill());
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHangSkillId = p0;
			return result;
		}
	}

	/// <summary>
	/// Casts the ready skill at the target and returns HangCastSkill's status as the node's own.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node604 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node604()
		{
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// p0 and p1 both resolve "HPlayer". The skill id comes from p0 and the target from p1.
			// None of these nodes writes mHangTargetId, so the target is whatever value the agent
			// already holds in that field.
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent p1 = Utils.GetParentAgent(pAgent, "HPlayer");
			return ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangCastSkill(((EvteVex.HPlayerBehaviorAgentNew)p0).mHangSkillId, ((EvteVex.HPlayerBehaviorAgentNew)p1).mHangTargetId);
		}
	}

	/// <summary>
	/// Same test as node599: success only when HangIsSkillCD returns false for mHangSkillId.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node571 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node571()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsSkillCD(((EvteVex.HPlayerBehaviorAgentNew)p0).mHangSkillId);
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Same cast as node604: mHangSkillId at mHangTargetId, with the agent's status passed on.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node607 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node607()
		{
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent p1 = Utils.GetParentAgent(pAgent, "HPlayer");
			return ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangCastSkill(((EvteVex.HPlayerBehaviorAgentNew)p0).mHangSkillId, ((EvteVex.HPlayerBehaviorAgentNew)p1).mHangTargetId);
		}
	}

	/// <summary>
	/// Refreshes mHangSkillId from HangGetReadySkill() in the same way as node603, and always
	/// succeeds.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node610 : behaviac.Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node610()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			int p0 = ((int)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangGetReadySkill());
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHangSkillId = p0;
			return result;
		}
	}

	/// <summary>
	/// Same cast as node604, using whatever mHangSkillId holds after the latest ready-skill
	/// assignment.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node611 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node611()
		{
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			Agent p1 = Utils.GetParentAgent(pAgent, "HPlayer");
			return ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangCastSkill(((EvteVex.HPlayerBehaviorAgentNew)p0).mHangSkillId, ((EvteVex.HPlayerBehaviorAgentNew)p1).mHangTargetId);
		}
	}

	/// <summary>
	/// Calls HangPickUp with a fixed argument and reports success whatever the call does.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node613 : behaviac.Action
	{
		/// <summary>
		/// This is the argument passed to HangPickUp. The constructor sets it to zero and nothing
		/// in this class assigns it again, so every call passes 0.
		/// </summary>
		private ulong method_p0;

		public Action_bt_HBPlayer_Controller_1_2_node613()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
			method_p0 = 0L;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangPickUp(this.method_p0);
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Same policies as node579: fail on the first failing child, succeed only when every child
	/// succeeds.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Parallel_bt_HBPlayer_Controller_1_2_node614 : behaviac.Parallel
	{
		public Parallel_bt_HBPlayer_Controller_1_2_node614()
		{
			m_failPolicy = behaviac.Parallel.FAILURE_POLICY.FAIL_ON_ONE;
			m_succeedPolicy = behaviac.Parallel.SUCCESS_POLICY.SUCCEED_ON_ALL;
			m_exitPolicy = behaviac.Parallel.EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
			m_childFinishPolicy = behaviac.Parallel.CHILDFINISH_POLICY.CHILDFINISH_LOOP;
		}
	}

	/// <summary>
	/// Succeeds only when HangIsEnemySurround() returns false, the inverse of node262.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node615 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node615()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsEnemySurround();
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only when HangIsMovingBack() returns false, so it fails while the agent is moving
	/// back.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node616 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node616()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsMovingBack();
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Same check as node615: success only when no enemy surround is reported.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node618 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node618()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsEnemySurround();
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Same check as node616: success only when the agent is not moving back.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node619 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node619()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsMovingBack();
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Succeeds only while HangIsReachedInstanceEndPoint() returns false. Once the end point is
	/// reported as reached, the node fails.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node620 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node620()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsReachedInstanceEndPoint();
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Stores HangGetNextInstanceKeyPoint() in mDes, the destination that node622 passes to
	/// HangGoBasePosition.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node621 : behaviac.Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node621()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			UnityEngine.Vector3 p0 = ((UnityEngine.Vector3)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangGetNextInstanceKeyPoint());
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDes = p0;
			return result;
		}
	}

	/// <summary>
	/// Moves toward mDes and returns HangGoBasePosition's status, so the node keeps running for as
	/// long as that method reports running.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node622 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node622()
		{
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			return ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangGoBasePosition(((EvteVex.HPlayerBehaviorAgentNew)p0).mDes);
		}
	}

	/// <summary>
	/// Passes on HangWaitingMovingBack's status unchanged, so the movement's own result decides
	/// when the node ends.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Action_bt_HBPlayer_Controller_1_2_node632 : behaviac.Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node632()
		{
			m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			return ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangWaitingMovingBack();
		}
	}

	/// <summary>
	/// Its policies are the reverse of the other parallels: it succeeds as soon as one child
	/// succeeds and fails only after every child has failed. For example, with three children, if
	/// the first succeeds while the other two are still running, the parallel succeeds and aborts
	/// those two.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Parallel_bt_HBPlayer_Controller_1_2_node261 : behaviac.Parallel
	{
		public Parallel_bt_HBPlayer_Controller_1_2_node261()
		{
			m_failPolicy = behaviac.Parallel.FAILURE_POLICY.FAIL_ON_ALL;
			m_succeedPolicy = behaviac.Parallel.SUCCESS_POLICY.SUCCEED_ON_ONE;
			m_exitPolicy = behaviac.Parallel.EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
			m_childFinishPolicy = behaviac.Parallel.CHILDFINISH_POLICY.CHILDFINISH_LOOP;
		}
	}

	/// <summary>
	/// Repeats node576: stores HangGetRecoverySkillId() in mClientCastSpecialSkillId and always
	/// succeeds.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node446 : behaviac.Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node446()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;
			int p0 = ((int)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangGetRecoverySkillId());
			((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkillId = p0;
			return result;
		}
	}

	/// <summary>
	/// Repeats node575: success only when HangIsHpLow() returns true.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node445 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node445()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsHpLow();
			bool opr_r = true;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Repeats node264: success only when HangCanCastSkill returns true for
	/// mClientCastSpecialSkillId.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node263 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node263()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangCanCastSkill(((EvteVex.HPlayerBehaviorAgentNew)p0).mClientCastSpecialSkillId);
			bool opr_r = true;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}

	/// <summary>
	/// Repeats node577: success only when HangIsSkillCD returns false for
	/// mClientCastSpecialSkillId.
	/// </summary>
	[GeneratedTypeMetaInfo]
	internal class Condition_bt_HBPlayer_Controller_1_2_node447 : behaviac.Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node447()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			Agent p0 = Utils.GetParentAgent(pAgent, "HPlayer");
			bool opl_r = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).HangIsSkillCD(((EvteVex.HPlayerBehaviorAgentNew)p0).mClientCastSpecialSkillId);
			bool opr_r = false;
			bool opl_equal = (opl_r == opr_r);

			if (!(opl_equal))
			{
				return EBTStatus.BT_FAILURE;
			}
			return EBTStatus.BT_SUCCESS;
		}
	}
}

#pragma warning restore 1591
