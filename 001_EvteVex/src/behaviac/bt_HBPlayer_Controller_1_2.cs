/*
 * Supplies the leaf nodes of a behaviac behavior tree that drives a player agent. Each class
 * overrides update_impl, finds the parent agent named "HPlayer" through Utils.GetParentAgent,
 * casts it to EvteVex.HPlayerBehaviorAgentNew, and then reads or writes that agent's public fields
 * or calls its methods. Assignment nodes write one field, and most of them clear a boolean sign
 * back to false. Condition nodes test one boolean field against true, and Action nodes call one
 * agent method. The hit-effect and knock-down paths share mTempCreateAction: an assignment stores
 * a prepared action there, and separate actions later remove it from, or push it to, the agent's
 * sequence list, so the store has to happen first. No node keeps state of its own; all of it lives
 * on the agent.
 */
#pragma warning disable 292,219,162
namespace behaviac
{
	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node309 : Assignment
	{
			/// <summary>
			/// The constructor only calls the Assignment base. The node has no fields, so it
			/// carries nothing from one run to the next, and everything it changes lives on the
			/// agent.
			/// </summary>
			public Assignment_bt_HBPlayer_Controller_1_2_node309() : base()
			{
			}

			/// <summary>
			/// Ignores childStatus and the flag's old value. It writes false to
			/// mClientCastSkillSign and returns result cast to EBTStatus, so every run returns the
			/// same status. If the agent found is not an EvteVex.HPlayerBehaviorAgentNew, the
			/// explicit cast throws InvalidCastException instead of returning a status.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				// This is false here and in every other 强制取消 node in this file, so those nodes can
				// only turn a sign off, never on.
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node310 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node310() : base()
			{
			}

			/// <summary>
			/// Clears the server-side cast-skill sign. The client sign and the server sign are
			/// separate fields, so node309 clearing the client one leaves this one unchanged until
			/// this node runs.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				// This is the same constant false as node309; only the target field differs.
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node311 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node311() : base()
			{
			}

			/// <summary>
			/// Writes false to mClientGatherSign without reading it first. A flag that is already
			/// false stays false, and the returned status is the same either way.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node312 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node312() : base()
			{
			}

			/// <summary>
			/// This is the server half of the gather pair. With node311, it clears both gather
			/// signs, one field per node.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node313 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node313() : base()
			{
			}

			/// <summary>
			/// Clears mClientInteractNpcSign. Because result is a constant, the status this node
			/// returns never depends on anything it reads.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node314 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node314() : base()
			{
			}

			/// <summary>
			/// This is the last of the six 强制取消 resets in this group. They cover cast-skill, gather
			/// and interact-NPC, each in a client and a server version.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerInteractNpcSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 击飞击倒中断条件
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node315 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node315() : base()
			{
			}

			/// <summary>
			/// Writes false to mHitEffectSign. node279 writes true to the same field, so the value
			/// other nodes see depends on which of the two ran last.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				// A false here undoes the true that node279 writes.
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitEffectSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// Starts a run of resets with no summary comment. Each class from here through node326 writes
	/// false to one field on the agent.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node317 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node317() : base()
			{
			}

			/// <summary>
			/// Clears mImmobilizeSign. Nothing here checks whether the sign was set before.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node318 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node318() : base()
			{
			}

			/// <summary>
			/// mIsFlashPathMoveSign and mIsFlashMoveSign (node319) are separate fields, so each one
			/// needs its own reset node.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashPathMoveSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node319 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node319() : base()
			{
			}

			/// <summary>
			/// This is the second of the two flash-move resets; it pairs with node318.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashMoveSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node320 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node320() : base()
			{
			}

			/// <summary>
			/// Clears mIsNewMoveMsgSign and returns the same fixed status as the other assignments.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node321 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node321() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				// Because the value is false, the joint-message sign ends up off whatever it held
				// before.
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node323 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node323() : base()
			{
			}

			/// <summary>
			/// Clears the trace-cast-skill sign. This is the first of three trace signs reset in
			/// this run; node324 and node325 clear the gather and talk ones.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// The number in the class name is out of sequence here: 272 sits between 323 and 324. Nothing
	/// in these classes orders them by that number; it is only part of the name.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node272 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node272() : base()
			{
			}

			/// <summary>
			/// Clears mIsLockTimeSign in the same way as the sign resets around it.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsLockTimeSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node324 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node324() : base()
			{
			}

			/// <summary>
			/// Clears the trace-gather sign, the second of the three trace resets.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node325 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node325() : base()
			{
			}

			/// <summary>
			/// Clears the trace-talk sign, which completes the three trace resets of this run.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node326 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node326() : base()
			{
			}

			/// <summary>
			/// Writes false to mTrusteeShip, the one field in this run without the Sign suffix. It
			/// is still reset exactly like the sign flags.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTrusteeShip = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// Reports success only while the agent's mHitEffect flag is true.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node274 : Condition
	{
			public Condition_bt_HBPlayer_Controller_1_2_node274() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				// Reads the field directly with no side effect, so the condition gives the same
				// answer however often it is evaluated, as long as the field is unchanged.
				bool left = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitEffect;
				// Because the comparison is against the constant true, left == right is the same
				// as testing left on its own.
				bool right = true;

				// For example, mHitEffect true gives BT_SUCCESS and false gives BT_FAILURE. Once
				// node298 has written false to mHitEffect, this test fails until other code sets
				// the field to true again.
				return left == right ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
			}
	}

	/// <summary>
	/// Builds the hit-effect action and stores it in mTempCreateAction, the slot that node277 and
	/// node278 read.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node276 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node276() : base()
			{
			}

			/// <summary>
			/// The agent is looked up five times in one statement, once for each member access,
			/// rather than kept in a local. C# evaluates the arguments mHitDesPos, mHitTime and
			/// mHitIsFly left to right before PrepareHitEffectAction runs. The method's return
			/// value then replaces whatever mTempCreateAction held, including an action node241
			/// stored there.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareHitEffectAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitDesPos, ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitTime, ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitIsFly);



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// Removes the action that mTempCreateAction refers to at the moment it runs from the agent's
	/// sequence list.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node277 : Action
	{
			public Action_bt_HBPlayer_Controller_1_2_node277() : base()
			{
				// Sets m_resultOption to the same BT_SUCCESS that update_impl returns.
				this.m_resultOption = EBTStatus.BT_SUCCESS;
			}

			/// <summary>
			/// The field is read at call time, so node276 (or node241, which writes the same field)
			/// must already have stored the action. Otherwise this call passes an older action or
			/// the field's default value.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);


				// The status is fixed. Nothing from the removal call is checked, so the node
				// succeeds whatever the call did.
				return EBTStatus.BT_SUCCESS;
			}
	}

	/// <summary>
	/// Hands the stored action to PushSequenceAction; this is the counterpart of node277.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node278 : Action
	{
			public Action_bt_HBPlayer_Controller_1_2_node278() : base()
			{
				this.m_resultOption = EBTStatus.BT_SUCCESS;
			}

			/// <summary>
			/// Reads mTempCreateAction at call time, just as node277 does, so the action has to be
			/// prepared before this node pushes it.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);


				// Returns a fixed success that does not depend on the push call.
				return EBTStatus.BT_SUCCESS;
			}
	}

	/// <summary>
	/// 击飞击倒中断条件
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node279 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node279() : base()
			{
			}

			/// <summary>
			/// Sets mHitEffectSign to true, the reverse of node315. This is the only assignment in
			/// this file that writes true to that field.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = true;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitEffectSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node282 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node282() : base()
			{
			}

			/// <summary>
			/// Starts the second 强制取消 group. Nodes 282 to 287 repeat the six client and server
			/// resets of nodes 309 to 314, field for field.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node283 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node283() : base()
			{
			}

			/// <summary>
			/// Writes the same field as node310 and node246. Each reset is its own class rather
			/// than shared code, so a change to this reset has to be made in all three.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node284 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node284() : base()
			{
			}

			/// <summary>
			/// Client gather reset, the same as node311.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node285 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node285() : base()
			{
			}

			/// <summary>
			/// Server gather reset, the same as node312.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node286 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node286() : base()
			{
			}

			/// <summary>
			/// Client interact-NPC reset, the same as node313.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node287 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node287() : base()
			{
			}

			/// <summary>
			/// Server interact-NPC reset, which ends this group of six.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerInteractNpcSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// The second run of unsummarised resets, nodes 289 to 297, matches nodes 317 to 325 field for
	/// field, with node295 in the place of node272. It has no mTrusteeShip reset and ends instead
	/// with node298.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node289 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node289() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node290 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node290() : base()
			{
			}

			/// <summary>
			/// The flash-path-move reset, paired with node291 as node318 is paired with node319.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashPathMoveSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node291 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node291() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashMoveSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node292 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node292() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node293 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node293() : base()
			{
			}

			/// <summary>
			/// Clears mIsJointMsgSign, the same as node321.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node294 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node294() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node295 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node295() : base()
			{
			}

			/// <summary>
			/// Clears the lock-time sign; it takes the place node272 has in the first run.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsLockTimeSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node296 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node296() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node297 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node297() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node298 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node298() : base()
			{
			}

			/// <summary>
			/// Writes false to mHitEffect itself, not to mHitEffectSign. This is the flag node274
			/// tests, so after this node runs that condition fails.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				// This is the only write to mHitEffect in this file, and it only ever clears the
				// flag.
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitEffect = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// Reports success only while the agent's mKnockDown flag is true.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Condition_bt_HBPlayer_Controller_1_2_node236 : Condition
	{
			public Condition_bt_HBPlayer_Controller_1_2_node236() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				// Reads mKnockDown without changing it, just as node274 reads mHitEffect.
				bool left = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mKnockDown;
				bool right = true;

				// For example, mKnockDown true gives BT_SUCCESS and false gives BT_FAILURE. No
				// node in this file writes mKnockDown, so only other code can change the result.
				return left == right ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node816 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node816() : base()
			{
			}

			/// <summary>
			/// Sets mKnockDownSign to true whatever it held before.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				// node244 writes the same true to the same field, so running either node, or both,
				// leaves the sign set.
				bool value = true;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mKnockDownSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// Builds the knock-down action and stores it in the same mTempCreateAction slot that node276
	/// uses for hit effects.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node241 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node241() : base()
			{
			}

			/// <summary>
			/// PrepareKnockDownAction takes two arguments, mKnockDownPos and mKnockDownTime. Unlike
			/// the hit-effect version, it gets no fly flag. Its result overwrites any hit-effect
			/// action still held in mTempCreateAction.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareKnockDownAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mKnockDownPos, ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mKnockDownTime);



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node242 : Action
	{
			public Action_bt_HBPlayer_Controller_1_2_node242() : base()
			{
				// Sets m_resultOption to the same BT_SUCCESS that update_impl returns.
				this.m_resultOption = EBTStatus.BT_SUCCESS;
			}

			/// <summary>
			/// This is the same removal as node277. Because the slot is shared, it removes
			/// whichever action was stored last, whether that was a knock-down action or a
			/// hit-effect action.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);


				// Returns a fixed success; the removal call is not checked.
				return EBTStatus.BT_SUCCESS;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Action_bt_HBPlayer_Controller_1_2_node243 : Action
	{
			public Action_bt_HBPlayer_Controller_1_2_node243() : base()
			{
				this.m_resultOption = EBTStatus.BT_SUCCESS;
			}

			/// <summary>
			/// Pushes the action currently held in mTempCreateAction, so node241 has to store it
			/// first, or the push uses an earlier action.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction);


				// Returns a fixed success that does not depend on the push call.
				return EBTStatus.BT_SUCCESS;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node244 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node244() : base()
			{
			}

			/// <summary>
			/// This is a second node that sets mKnockDownSign to true, with the same effect as
			/// node816.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = true;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mKnockDownSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node245 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node245() : base()
			{
			}

			/// <summary>
			/// Starts the third 强制取消 group. Nodes 245 to 250 repeat the six client and server
			/// resets once more, in the same order.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node246 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node246() : base()
			{
			}

			/// <summary>
			/// Server cast-skill reset, the same as node310 and node283.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerCastSkillSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node247 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node247() : base()
			{
			}

			/// <summary>
			/// Client gather reset.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node248 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node248() : base()
			{
			}

			/// <summary>
			/// Server gather reset.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerGatherSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node249 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node249() : base()
			{
			}

			/// <summary>
			/// Client interact-NPC reset.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	/// <summary>
	/// 强制取消
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node250 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node250() : base()
			{
			}

			/// <summary>
			/// Server interact-NPC reset, which ends the third group.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerInteractNpcSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node251 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node251() : base()
			{
			}

			/// <summary>
			/// This run clears only three fields: immobilize here, then flash path move and flash
			/// move. The message, trace, lock-time and trustee fields are not touched by these
			/// classes.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node252 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node252() : base()
			{
			}

			/// <summary>
			/// Clears mIsFlashPathMoveSign, the same as node318 and node290.
			/// </summary>
			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashPathMoveSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}

	[GeneratedTypeMetaInfoAttribute]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node253 : Assignment
	{
			public Assignment_bt_HBPlayer_Controller_1_2_node253() : base()
			{
			}

			protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
			{
				//------------------
				int result = 1;
				// Clears mIsFlashMoveSign, the last reset in this file. Like the other
				// assignments, it returns the constant status.
				bool value = false;

				((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashMoveSign = value;



				//End------------------
				return (EBTStatus)result;
			}
	}
}
