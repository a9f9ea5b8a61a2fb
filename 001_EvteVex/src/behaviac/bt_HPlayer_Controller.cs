/*
 * Holds the leaf nodes of a behaviac behavior tree that drive an EvteVex.HPlayerBehaviorAgentNew.
 * Each class overrides update_impl, looks up the parent agent named "HPlayer" from the agent
 * passed in, casts it to that type, and then reads a flag, writes a field or calls one of its
 * methods. The three condition nodes compare a bool field with true and return BT_FAILURE on a
 * mismatch, so they gate whatever the tree places after them. Every assignment and action node
 * returns BT_SUCCESS. The nodes share state only through the agent's fields, chiefly
 * mTempCreateAction: an assignment node stores the result of PrepareReviveAction,
 * PrepareCastSkillAction or PrepareParalMoveSkillAction there, and action nodes then push that
 * value onto, or remove it from, the sequence or parallel list.
 */
namespace behaviac
{
    /// <summary>
    /// Action node that empties the agent's sequence list through ClearSequenceActions; it takes no
    /// parameters, so its effect does not depend on any field of the agent.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node36 : Action
    {
/// <summary>
/// m_resultOption is set to BT_SUCCESS, the same status update_impl returns unconditionally.
/// </summary>
public Action_bt_HBPlayer_Controller_1_2_node36()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        /// <summary>
        /// The agent that is modified is the one GetParentAgent finds under the name "HPlayer", not
        /// pAgent itself. The cast requires that agent to be an EvteVex.HPlayerBehaviorAgentNew;
        /// any other type raises InvalidCastException during the tick.
        /// </summary>
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).ClearSequenceActions();

            // The returned status ignores whatever ClearSequenceActions did, so a parent composite
            // always sees success from this node.
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Action node that pushes the agent's mTempCreateAction onto the sequence list. It reads the
    /// field's value at the moment of the update, so an assignment node must have stored the
    /// intended action there first; otherwise the node pushes whatever was stored last.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node37 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node37()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        /// <summary>
        /// local_0 and the agent the method is called on come from two separate GetParentAgent
        /// calls with the same arguments. The pushed argument is therefore read from the agent that
        /// lookup returns.
        /// </summary>
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
{
Agent local_0 = (Utils.GetParentAgent(pAgent,"HPlayer"));
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)local_0).mTempCreateAction);

}
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Assignment node that sets mIsDeadSign to true; node66 writes false to the same field.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node38 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node38()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            // result starts as BT_SUCCESS and is never changed, so the node reports success once
            // the write completes.
            int result = (int)EBTStatus.BT_SUCCESS;
            // The literal is parsed on every update. bool.Parse accepts "true" or "false" in any
            // letter case and throws FormatException for anything else.
            bool opr2 = bool.Parse("true");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDeadSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mClientCastSkillSign. Each of the assignment nodes from
    /// here through node56 resets exactly one field of the same agent, either a flag to false or an
    /// id to zero.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node9 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node9()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            // Parsing "false" yields false, which overwrites any earlier value of the flag.
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mServerCastSkillSign, the counterpart of the client
    /// flag cleared by node9; node636 sets this flag to true.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node46 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node46()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerCastSkillSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mClientGatherSign; node641 performs the same write.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node23 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node23()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mServerGatherSign, paired with the client flag cleared
    /// by node23.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node47 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node47()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerGatherSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mClientInteractNpcSign; node639 performs the same
    /// write.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node48 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node48()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mServerInteractNpcSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node49 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node49()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerInteractNpcSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mHitEffectSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node35 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node35()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHitEffectSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mTrusteeShipSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node45 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node45()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTrusteeShipSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mImmobilizeSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node39 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node39()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsFlashPathMoveSign, a separate field from the
    /// mIsFlashMoveSign that node50 clears.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node40 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node40()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashPathMoveSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsFlashMoveSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node50 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node50()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsFlashMoveSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsNewMoveMsgSign; node643 performs the same write.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node41 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node41()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsJointMsgSign; node644 performs the same write.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node42 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node42()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsReviveSign; node64 is the node that sets it to true.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node51 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node51()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsReviveSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsTraceCastSkillSign; node638 performs the same write.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node52 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node52()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsTraceGatherSign; node642 performs the same write.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node53 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node53()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsTraceTalkSign; node640 performs the same write.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node54 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node54()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsDead. This is a different field from mIsDeadSign,
    /// which node38 sets to true.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node43 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node43()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDead = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that resets mHangSkillId to zero.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node55 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node55()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            // int.Parse("0") gives 0. The parsed type matches the int field being assigned.
            int opr2 = int.Parse("0");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHangSkillId = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that resets mHangTargetId to zero.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node56 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node56()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            // The literal is parsed as ulong so the value matches the type of mHangTargetId
            // without a conversion.
            ulong opr2 = ulong.Parse("0");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mHangTargetId = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Action node that calls ChangeRunMode with fixed arguments: false, EHangReason.EHR_BATTLE and
    /// 0.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node83 : Action
    {
        /// <summary>
        /// These three parameters are initialised once, when the node object is constructed, and
        /// the same values are reused on every update.
        /// </summary>
        private bool method_p0 = bool.Parse("false");
        /// <summary>
        /// System.Enum.Parse resolves the member by its name. It throws ArgumentException at
        /// construction if EHangReason has no member named "EHR_BATTLE".
        /// </summary>
        private EvteVex.EHangReason method_p1 = (EvteVex.EHangReason)(System.Enum.Parse(typeof(EvteVex.EHangReason), "EHR_BATTLE"));
        private ulong method_p2 = ulong.Parse("0");

public Action_bt_HBPlayer_Controller_1_2_node83()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).ChangeRunMode(this.method_p0, this.method_p1, this.method_p2);

            // Success is returned without looking at any result of ChangeRunMode.
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Condition node that passes only while the agent's mIsRevive flag is true.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node58 : Condition
    {
public Condition_bt_HBPlayer_Controller_1_2_node58()
{
}

        /// <summary>
        /// No child status is used. The node's outcome depends only on the agent's flag at the
        /// moment it is evaluated.
        /// </summary>
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opl = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsRevive;

            bool opr = bool.Parse("true");

            // Comparing with a parsed true is the same as testing the flag directly: true gives
            // BT_SUCCESS and false gives BT_FAILURE.
            if (!(opl == opr))
            {
                return EBTStatus.BT_FAILURE;
            }

            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Assignment node that builds a revive action through PrepareReviveAction and stores it in
    /// mTempCreateAction. Nodes 61 and 62 then read the field.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node60 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node60()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
{
// The prepared action replaces any action still held in mTempCreateAction, so a previously
// prepared action is no longer reachable through that field.
EvteVex.HPActionBase opr2 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareReviveAction();
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr2;

}

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Action node that removes the action currently held in mTempCreateAction from the sequence
    /// list, using the same field that node62 pushes.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node61 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node61()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        /// <summary>
        /// The removal uses the field's current reference. If another Prepare assignment ran in
        /// between, a different action is removed.
        /// </summary>
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
{
Agent local_0 = (Utils.GetParentAgent(pAgent,"HPlayer"));
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)local_0).mTempCreateAction);

}
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Action node that pushes mTempCreateAction onto the sequence list, in the same way as node37
    /// and node635.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node62 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node62()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
{
Agent local_1 = (Utils.GetParentAgent(pAgent,"HPlayer"));
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)local_1).mTempCreateAction);

}
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Assignment node that sets mIsReviveSign to true, the opposite of the reset done by node51.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node64 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node64()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("true");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsReviveSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsDeadSign, undoing the true written by node38.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node66 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node66()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDeadSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsRevive, the flag tested by node58. While the flag
    /// stays false, node58 returns BT_FAILURE.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node82 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node82()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsRevive = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Condition node that passes only while mServerCastSkill is true; node645 writes false to that
    /// flag.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node385 : Condition
    {
public Condition_bt_HBPlayer_Controller_1_2_node385()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            // The flag is read directly from the agent on each evaluation, so a change made by
            // another node is seen on the next tick.
            bool opl = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerCastSkill;

            bool opr = bool.Parse("true");

            if (!(opl == opr))
            {
                return EBTStatus.BT_FAILURE;
            }

            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Assignment node that builds a cast-skill action from the agent's mServerCastSkillId,
    /// mServerCastSkillSegment and mServerCastSkillTargetIds fields and stores it in
    /// mTempCreateAction.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node633 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node633()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
{
// local_2, local_3 and local_4 each repeat the same GetParentAgent lookup. The three arguments
// below are read from whatever agent those lookups return.
Agent local_2 = (Utils.GetParentAgent(pAgent,"HPlayer"));
Agent local_3 = (Utils.GetParentAgent(pAgent,"HPlayer"));
Agent local_4 = (Utils.GetParentAgent(pAgent,"HPlayer"));
// The arguments are evaluated left to right, and all of them are read before
// PrepareCastSkillAction runs.
EvteVex.HPActionBase opr2 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareCastSkillAction(((EvteVex.HPlayerBehaviorAgentNew)local_2).mServerCastSkillId,((EvteVex.HPlayerBehaviorAgentNew)local_3).mServerCastSkillSegment,((EvteVex.HPlayerBehaviorAgentNew)local_4).mServerCastSkillTargetIds);
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr2;

}

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Action node that removes mTempCreateAction from the sequence list, mirroring node61 for the
    /// cast-skill branch.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node634 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node634()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
{
Agent local_5 = (Utils.GetParentAgent(pAgent,"HPlayer"));
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)local_5).mTempCreateAction);

}
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Action node that empties the sequence list, the same operation as node36.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node207 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node207()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).ClearSequenceActions();

            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Action node that pushes mTempCreateAction onto the sequence list. It relies on node633, or
    /// another Prepare assignment, having stored an action there first.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node635 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node635()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
{
Agent local_6 = (Utils.GetParentAgent(pAgent,"HPlayer"));
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)local_6).mTempCreateAction);

}
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Assignment node that sets mServerCastSkillSign to true; node46 writes false to the same
    /// field.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node636 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node636()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("true");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerCastSkillSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mClientCastSkillSign, the same write node9 performs.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node637 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node637()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsTraceCastSkillSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node638 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node638()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mClientInteractNpcSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node639 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node639()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsTraceTalkSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node640 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node640()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mClientGatherSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node641 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node641()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsTraceGatherSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node642 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node642()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsNewMoveMsgSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node643 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node643()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mIsJointMsgSign.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node644 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node644()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Assignment node that writes false to mServerCastSkill. Once it is false, node385 returns
    /// BT_FAILURE until some other code sets the flag again.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node645 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node645()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            bool opr2 = bool.Parse("false");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mServerCastSkill = opr2;

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Condition node that passes only while mParalMoveSkill is true.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node647 : Condition
    {
public Condition_bt_HBPlayer_Controller_1_2_node647()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opl = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mParalMoveSkill;

            bool opr = bool.Parse("true");

            // A false flag gives BT_FAILURE; true gives BT_SUCCESS.
            if (!(opl == opr))
            {
                return EBTStatus.BT_FAILURE;
            }

            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Assignment node that builds an action from mParalMoveSkillId, mParalMoveSkillSegment and
    /// mParalMoveSkillTargetIds through PrepareParalMoveSkillAction and stores it in
    /// mTempCreateAction.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node649 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node649()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
{
// Each of local_7, local_8 and local_9 comes from its own lookup of the "HPlayer" parent; the
// three fields are all read before the Prepare call runs.
Agent local_7 = (Utils.GetParentAgent(pAgent,"HPlayer"));
Agent local_8 = (Utils.GetParentAgent(pAgent,"HPlayer"));
Agent local_9 = (Utils.GetParentAgent(pAgent,"HPlayer"));
// The result shares mTempCreateAction with the revive and cast-skill actions, so it overwrites
// whichever of them was stored last.
EvteVex.HPActionBase opr2 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareParalMoveSkillAction(((EvteVex.HPlayerBehaviorAgentNew)local_7).mParalMoveSkillId,((EvteVex.HPlayerBehaviorAgentNew)local_8).mParalMoveSkillSegment,((EvteVex.HPlayerBehaviorAgentNew)local_9).mParalMoveSkillTargetIds);
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr2;

}

            return (EBTStatus)result;
        }
    }

    /// <summary>
    /// Action node that removes mTempCreateAction from the parallel list; node61 and node634, by
    /// contrast, remove from the sequence list.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node650 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node650()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        /// <summary>
        /// The removal targets the parallel list, so an action that was pushed onto the sequence
        /// list is not the one affected here.
        /// </summary>
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
{
Agent local_10 = (Utils.GetParentAgent(pAgent,"HPlayer"));
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromParallelList(((EvteVex.HPlayerBehaviorAgentNew)local_10).mTempCreateAction);

}
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Action node that pushes mTempCreateAction onto the parallel list through PushParallelAction,
    /// the counterpart of node650.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node651 : Action
    {
public Action_bt_HBPlayer_Controller_1_2_node651()
{
								m_resultOption = EBTStatus.BT_SUCCESS;
}

        /// <summary>
        /// local_11 and the call target come from separate lookups of the same parent. The value
        /// pushed is whatever mTempCreateAction holds at this moment.
        /// </summary>
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
{
Agent local_11 = (Utils.GetParentAgent(pAgent,"HPlayer"));
((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushParallelAction(((EvteVex.HPlayerBehaviorAgentNew)local_11).mTempCreateAction);

}
            return EBTStatus.BT_SUCCESS;
        }
    }

    /// <summary>
    /// Assignment node that sets mParalMoveSkillSign to true on the parent agent.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node652 : Assignment
    {
public Assignment_bt_HBPlayer_Controller_1_2_node652()
{
}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            int result = (int)EBTStatus.BT_SUCCESS;
            // bool.Parse("true") yields true; the result is assigned directly to the flag.
            bool opr2 = bool.Parse("true");
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mParalMoveSkillSign = opr2;

            return (EBTStatus)result;
        }
    }
}
