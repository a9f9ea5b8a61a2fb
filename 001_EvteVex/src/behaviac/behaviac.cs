/*
 * Holds the leaf nodes of one behavior tree that drives a player agent: condition nodes test a
 * flag or query on the player and turn the answer into BT_SUCCESS or BT_FAILURE, assignment nodes
 * write flags, positions or a freshly prepared action onto the player, and action nodes hand that
 * prepared action to the player's sequence or parallel action lists. Every node reaches the player
 * the same way, by asking Utils.GetParentAgent for the "HPlayer" agent and casting it to
 * HPlayerBehaviorAgentNew, so an agent of any other type makes the cast throw
 * InvalidCastException. The nodes share state only through the player's fields; mTempCreateAction
 * in particular is written by a Prepare assignment and then read by the Remove and Push actions
 * that follow it, so those steps must run in that order. No node reads childStatus; each result
 * depends only on the player's current fields or query results.
 */
using UnityEngine;
using System;
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node85 : Assignment
    {
        /// <summary>
        /// Clears mIsNewMoveMsgSign and always reports success, so a parent sequence carries on
        /// past it; node130 near the end writes the same false value to the same field.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node85()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            // The constant is kept in a local and then assigned; the node has no input, so every
            // run writes false regardless of the player's state.
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node44 : Condition
    {
        /// <summary>
        /// Succeeds only while mClientGather is true, letting a parent sequence stop before any
        /// gather steps run when the flag is off.
        /// </summary>
        public Condition_bt_HBPlayer_Controller_1_2_node44()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGather;

            bool opr_p1_c = true;

            // Example: mClientGather true gives true == true, op1 true and BT_SUCCESS;
            // mClientGather false gives op1 false and BT_FAILURE.
            bool op1 = opl_p0 == opr_p1_c;

            if (!op1)
                return EBTStatus.BT_FAILURE;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node112 : Assignment
    {
        /// <summary>
        /// Sets mClientGatherSign to true; nodes 418, 466 and 472 write false to the same field, so
        /// whichever of them ran last decides what a later reader sees.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node112()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = true;
 
            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node138 : Condition
    {
        /// <summary>
        /// Reason handed to CanTouchTarget; it is fixed to GATHER in the constructor and never
        /// reassigned, so every evaluation asks the same kind of question.
        /// </summary>
        private EvteVex.TRACE_REASON opl_p1;
        public Condition_bt_HBPlayer_Controller_1_2_node138()
        {
            opl_p1 = EvteVex.TRACE_REASON.GATHER;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            // opl_p0 and the receiver of the call below come from two identical GetParentAgent
            // lookups; opl_p0 is used only to read mClientGatherId as the target to test.
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            bool opr_p2_c = false;

            bool opl_result = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanTouchTarget(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mClientGatherId, opl_p1);

            // The test is inverted: the node succeeds when CanTouchTarget returns false. Example:
            // a false result gives false == false, op1 true and BT_SUCCESS; a true result gives
            // true == false and BT_FAILURE.
            bool op1 = opl_result == opr_p2_c;

            if (!op1)
                return EBTStatus.BT_FAILURE;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node413 : Condition
    {
        /// <summary>
        /// Succeeds only while mIsJointMsgSign is true; the flag is read and not cleared here, so
        /// it stays set for later evaluations until something else writes it.
        /// </summary>
        public Condition_bt_HBPlayer_Controller_1_2_node413()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsJointMsgSign;

            bool opr_p1_c = true;

            bool op1 = opl_p0 == opr_p1_c;

            if (!op1)
                return EBTStatus.BT_FAILURE;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node418 : Assignment
    {
        /// <summary>
        /// Writes false to mClientGatherSign, undoing the true that node112 stores; it reports
        /// success whatever the previous value was.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node418()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node116 : Condition
    {
        /// <summary>
        /// Passes only when IsHostPlayerFlying returns true.
        /// </summary>
        public Condition_bt_HBPlayer_Controller_1_2_node116()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
 
            // The method is called on every evaluation rather than read from a stored flag, so the
            // answer can change between runs without any node writing player state.
            bool opl_result = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsHostPlayerFlying();

            bool opr_p0_c = true;

            bool op1 = opl_result == opr_p0_c;

            if (!op1)
                return EBTStatus.BT_FAILURE;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node463 : Condition
    {
        /// <summary>
        /// Guard that passes while mImmobilizeSign is false and fails as soon as the flag is set;
        /// node469 performs the same check in another branch of the tree.
        /// </summary>
        public Condition_bt_HBPlayer_Controller_1_2_node463()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;

            bool opr_p1_c = false;

            // Example: mImmobilizeSign true gives true == false, op1 false and BT_FAILURE,
            // blocking whatever the parent sequence would run next.
            bool op1 = opl_p0 == opr_p1_c;

            if (!op1)
                return EBTStatus.BT_FAILURE;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node466 : Assignment
    {
        /// <summary>
        /// Another writer of false to mClientGatherSign, matching nodes 418 and 472.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node466()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node78 : Assignment
    {
        /// <summary>
        /// Clears mIsStraightMoveSign; node759 sets it to true and node487 clears it again, so its
        /// value reflects whichever of these ran last.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node78()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node757 : Condition
    {
        /// <summary>
        /// Passes only when CanUseFlyPath returns true, gating the straight-move steps that follow
        /// in nodes 759 to 762.
        /// </summary>
        public Condition_bt_HBPlayer_Controller_1_2_node757()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanUseFlyPath();

            bool opr_p1_c = true;

            bool op1 = opl_p0 == opr_p1_c;

            if (!op1)
                return EBTStatus.BT_FAILURE;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node759 : Assignment
    {
        /// <summary>
        /// Marks the straight move as started by setting mIsStraightMoveSign to true before the
        /// action itself is prepared.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node759()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = true;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node760 : Assignment
    {
        /// <summary>
        /// First step of a three-node chain: builds a straight-move action toward the player's mDes
        /// and keeps it in mTempCreateAction for nodes 761 and 762.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node760()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            // The prepared action is only stored here, not scheduled; nothing reaches the player's
            // lists until the following Push node runs.
            EvteVex.HPActionBase opr_p1_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareStraightMoveAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mDes);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr_p1_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node761 : Action {
        /// <summary>
        /// Takes the action just prepared by node760 out of the player's sequence list; it must run
        /// after node760, otherwise it acts on whatever action an earlier Prepare node left in
        /// mTempCreateAction.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node761()
        {
            // m_resultOption is set to BT_SUCCESS here, as in every Action node of this tree,
            // matching the BT_SUCCESS that update_impl returns, so the node reports success unless
            // the player call throws.
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node762 : Action {
        /// <summary>
        /// Adds the prepared straight-move action to the player's sequence list, after node761 has
        /// removed it from that list.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node762()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node763 : Assignment
    {
        /// <summary>
        /// Sets mIsDescendSign to true; node769 performs the same write in the other descend
        /// branch.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node763()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = true;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node764 : Assignment
    {
        /// <summary>
        /// Projects the destination mDes onto the ground with GetNearestPointOnGround and stores
        /// the result as mDescendPos.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node764()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            // mDes itself is left unchanged; only mDescendPos receives the ground point, and
            // node765 reads it next.
            UnityEngine.Vector3 opr_p1_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mDes);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = opr_p1_a;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node765 : Assignment
    {
        /// <summary>
        /// Builds a descend action toward mDescendPos, so it depends on node764 having already
        /// filled that field in this pass.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node765()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            // The new action replaces whatever was in mTempCreateAction; the field holds only the
            // most recent prepared action.
            EvteVex.HPActionBase opr_p1_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mDescendPos);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr_p1_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node766 : Action {
        /// <summary>
        /// Takes the prepared descend action out of the player's sequence list before node767 adds
        /// it.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node766()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node767 : Action {
        /// <summary>
        /// Adds the descend action from node765 to the player's sequence list; this completes the
        /// prepare, remove and push chain.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node767()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node769 : Assignment
    {
        /// <summary>
        /// Sets mIsDescendSign to true at the start of the branch that descends from the current
        /// position instead of from mDes.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node769()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = true;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node770 : Assignment
    {
        /// <summary>
        /// Seeds mDescendPos with the player's current position from GetPos; node771 then replaces
        /// it with a ground point.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node770()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            UnityEngine.Vector3 opr_p1_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetPos();

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = opr_p1_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node771 : Assignment
    {
        public Assignment_bt_HBPlayer_Controller_1_2_node771()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            // Reads the value node770 just wrote and overwrites it with the nearest ground point,
            // so node770 must run first. Example: the current position goes in, the ground point
            // below or near it comes out, and node772 uses that point.
            UnityEngine.Vector3 opr_p1_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mDescendPos);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = opr_p1_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node772 : Assignment
    {
        public Assignment_bt_HBPlayer_Controller_1_2_node772()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            // Same preparation as node765 but fed from the position chain of nodes 770 and 771;
            // the result again lands in mTempCreateAction.
            Agent opl_p1 = Utils.GetParentAgent(pAgent, "HPlayer");

            EvteVex.HPActionBase opr_p3_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p1).mDescendPos);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr_p3_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node773 : Action {
        /// <summary>
        /// Removes the descend action from node772 from the player's sequence list before it is
        /// pushed again.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node773()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node774 : Action {
        /// <summary>
        /// Adds that descend action to the sequence list, after node773's removal.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node774()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node469 : Condition
    {
        /// <summary>
        /// Same guard as node463: passes only while mImmobilizeSign is false.
        /// </summary>
        public Condition_bt_HBPlayer_Controller_1_2_node469()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;

            bool opr_p1_c = false;

            bool op1 = opl_p0 == opr_p1_c;

            if (!op1)
                return EBTStatus.BT_FAILURE;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node472 : Assignment
    {
        /// <summary>
        /// Clears mClientGatherSign in this branch as well; it reports success whatever the
        /// previous value was.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node472()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node487 : Assignment
    {
        /// <summary>
        /// Clears mIsStraightMoveSign, the same write as node78.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node487()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node140 : Assignment
    {
        /// <summary>
        /// Sets mIsTraceGatherSign to true before the trace-gather action is prepared in node141.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node140()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = true;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node141 : Assignment
    {
        /// <summary>
        /// Builds an action that traces the gather target named by mClientGatherId and stores it in
        /// mTempCreateAction for nodes 142 and 143.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node141()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            // mClientGatherId is read from the player at call time, so a change to it before this
            // node runs changes which target the action uses.
            EvteVex.HPActionBase opr_p2_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareTraceGatherAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mClientGatherId);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr_p2_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node142 : Action {
        /// <summary>
        /// Removes the trace-gather action from the sequence list; it relies on node141 having
        /// stored it first.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node142()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node143 : Action {
        /// <summary>
        /// Adds the trace-gather action to the player's sequence list, after node142's removal.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node143()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node144 : Assignment
    {
        /// <summary>
        /// Builds a send-gather action for the same mClientGatherId; this overwrites the
        /// trace-gather action in mTempCreateAction, so nodes 142 and 143 must already have used
        /// it.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node144()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            EvteVex.HPActionBase opr_p2_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendGatherAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mClientGatherId);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr_p2_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node145 : Action {
        /// <summary>
        /// Removes the send-gather action from node144 from the sequence list.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node145()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node146 : Action {
        /// <summary>
        /// Adds the send-gather action to the sequence list, placing it in the same list that holds
        /// the trace-gather action from node143.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node146()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node148 : Assignment
    {
        /// <summary>
        /// Same call as node144, starting a chain that ends in the parallel list instead of the
        /// sequence list.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node148()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            EvteVex.HPActionBase opr_p2_a = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendGatherAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mClientGatherId);

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = opr_p2_a;

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node149 : Action {
        /// <summary>
        /// Removes the send-gather action from the sequence list as the first of two removals.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node149()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node354 : Action {
        /// <summary>
        /// Also removes the same action from the parallel list, so nodes 149 and 354 clear it from
        /// both lists before node150 adds it.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node354()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromParallelList(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node150 : Action {
        /// <summary>
        /// Adds the send-gather action from node148 to the player's parallel list rather than the
        /// sequence list used by node146.
        /// </summary>
        public Action_bt_HBPlayer_Controller_1_2_node150()
        {
            m_resultOption = EBTStatus.BT_SUCCESS;
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            Agent opl_p0 = Utils.GetParentAgent(pAgent, "HPlayer");

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushParallelAction(((EvteVex.HPlayerBehaviorAgentNew)opl_p0).mTempCreateAction);

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node91 : Assignment
    {
        /// <summary>
        /// Clears mClientGather, so on later evaluations node44 returns BT_FAILURE until something
        /// sets the flag to true again.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node91()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGather = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node128 : Assignment
    {
        /// <summary>
        /// Clears mIsTraceCastSkillSign; like the other reset nodes below it, it ignores the old
        /// value and always succeeds.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node128()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node129 : Assignment
    {
        /// <summary>
        /// Clears mIsTraceTalkSign in the same unconditional way.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node129()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node163 : Assignment
    {
        /// <summary>
        /// Clears mClientCastSkillSign.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node163()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSkillSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node164 : Assignment
    {
        /// <summary>
        /// Clears mClientInteractNpcSign.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node164()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
namespace behaviac
{    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node130 : Assignment
    {
        /// <summary>
        /// Clears mIsNewMoveMsgSign, the same write as node85, so both nodes leave the flag false
        /// whichever runs.
        /// </summary>
        public Assignment_bt_HBPlayer_Controller_1_2_node130()
        {
        }        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            bool opr_p1_c = false;

            ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = opr_p1_c;

            return EBTStatus.BT_SUCCESS;
        }    }
}
