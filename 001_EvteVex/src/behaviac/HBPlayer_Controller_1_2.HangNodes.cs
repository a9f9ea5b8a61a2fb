/*
 * Defines the behavior tree nodes for the "HPlayer" hang logic: conditions, actions, assignments,
 * waits, parallels and one effector. Every node body looks up the agent named "HPlayer" with
 * Utils.GetParentAgent and casts it to EvteVex.HPlayerBehaviorAgentNew. It then does one of three
 * things: compares a query result with a constant, calls a Hang method, or stores a query result
 * in a field. The nodes pass state to each other only through the agent's fields mHangTargetId,
 * mHangSkillId and mClientGatherId. So an assignment node has to run before any node that reads
 * the field it writes, or the reader gets whatever value was stored last.
 */
using System;
using behaviac;
namespace behaviac
{
    /// <summary>
    /// Action that calls HangCastRecoverySkill with the agent's mClientCastSpecialSkillId and
    /// ignores any result from that call.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node448 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node448() {
            // Because the method's outcome is not used, this fixed success is the result the node
            // reports.
            this.m_resultOption = EBTStatus.BT_SUCCESS;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                // The cast throws InvalidCastException if the agent found under "HPlayer" is
                // another type. If no agent is found, the cast of null succeeds and the call on
                // the next line throws NullReferenceException instead.
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // The agent is looked up a second time to read the skill id, so the value passed
                // is the field's value at the moment of the call.
                self_.HangCastRecoverySkill(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mClientCastSpecialSkillId);
            }
            // Reached after every call that does not throw, so this node never reports failure or
            // running.
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Parallel that fails as soon as any one child fails and succeeds only once all children have
    /// succeeded. When it exits, it aborts children that are still running, and a child that
    /// finishes early is restarted while the others keep running.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Parallel_bt_HBPlayer_Controller_1_2_node453 : Parallel {
        public Parallel_bt_HBPlayer_Controller_1_2_node453() {
            // FAIL_ON_ONE: a single failing child, such as a condition that stops holding, ends
            // the whole parallel with failure.
            this.m_failPolicy = FAILURE_POLICY.FAIL_ON_ONE;
            this.m_succeedPolicy = SUCCESS_POLICY.SUCCEED_ON_ALL;
            // Aborting running siblings on exit stops a long action, such as a cast or a wait,
            // from carrying on once a guard child has failed.
            this.m_exitPolicy = EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
            // CHILDFINISH_LOOP reruns a finished child, so a guard condition is checked again on
            // each tick instead of only once.
            this.m_childFinishPolicy = CHILDFINISH_POLICY.CHILDFINISH_LOOP;
        }
    }
    /// <summary>
    /// Condition that succeeds only while HangIsPaused() returns false. For example, true is
    /// compared NE with false, the test holds, and the node fails.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node452 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node452() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                bool opl_ = self_.HangIsPaused();
                bool opr_ = (bool)(false);
                // op_compare with CMP_NE is true when the two sides differ, so failure is returned
                // on a mismatch and success only on an exact match with the constant.
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Same test as node452: succeeds only while HangIsPaused() is false, and fails while paused.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node450 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node450() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                bool opl_ = self_.HangIsPaused();
                bool opr_ = (bool)(false);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Condition that succeeds only when HangIsTargetEffective returns false for the current
    /// mHangTargetId, so it holds while there is no effective target.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node736 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node736() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // Reads mHangTargetId as it stands, which is the value last written by the
                // HangSelectTarget assignment, or whatever the agent held before that ran.
                bool opl_ = self_.HangIsTargetEffective(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId);
                bool opr_ = (bool)(false);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Condition that succeeds only when HangNeedGoBack returns exactly BT_SUCCESS. A BT_RUNNING,
    /// BT_FAILURE or BT_INVALID result all differ from BT_SUCCESS, so all of them make this node
    /// fail.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node728 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node728() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                EBTStatus opl_ = self_.HangNeedGoBack();
                EBTStatus opr_ = (EBTStatus)(EBTStatus.BT_SUCCESS);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Action that returns whatever status HangGoBasePosition reports for mHangOriginPos. A
    /// BT_RUNNING result therefore keeps the node running across ticks.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node729 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node729() {
            // BT_INVALID here pairs with the override returning the called method's own status,
            // instead of a fixed outcome.
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // The origin position is read fresh on each tick, so a change to mHangOriginPos
                // while the node is running is passed on the next call.
                return  self_.HangGoBasePosition(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangOriginPos);
            }
        }
    }
    /// <summary>
    /// Action whose status is exactly the status HangWaitingMovingBack returns on each tick.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node733 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node733() {
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                return  self_.HangWaitingMovingBack();
            }
        }
    }
    /// <summary>
    /// Action whose status is exactly the status HangWaitingCastSkill returns on each tick.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node737 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node737() {
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                return  self_.HangWaitingCastSkill();
            }
        }
    }
    /// <summary>
    /// Assignment that calls HangSelectTarget and stores the id in mHangTargetId, which later
    /// condition and cast nodes read.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node738 : Assignment {
        public Assignment_bt_HBPlayer_Controller_1_2_node738() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                // The old target id read here is not used for anything; it is overwritten a few
                // lines below.
                ulong opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId;
                EvteVex.HPlayerBehaviorAgentNew opr_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // The id is stored whatever it is, zero included. This node does not check whether
                // a target was found; it is left to a later condition such as node736.
                ulong result_ = opr_.HangSelectTarget();
                // return Success
                int rvr_ = (int)(1);
                ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId = result_;
                // The cast of 1 gives BT_SUCCESS in EBTStatus, so the assignment always succeeds
                // once the call returns.
                return (EBTStatus)(rvr_);
            }
        }
    }
    /// <summary>
    /// Parallel with the same policies as node453: it fails on the first failing child, succeeds
    /// only when all children succeed, aborts running siblings on exit and restarts finished
    /// children.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Parallel_bt_HBPlayer_Controller_1_2_node433 : Parallel {
        public Parallel_bt_HBPlayer_Controller_1_2_node433() {
            this.m_failPolicy = FAILURE_POLICY.FAIL_ON_ONE;
            this.m_succeedPolicy = SUCCESS_POLICY.SUCCEED_ON_ALL;
            this.m_exitPolicy = EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
            this.m_childFinishPolicy = CHILDFINISH_POLICY.CHILDFINISH_LOOP;
        }
    }
    /// <summary>
    /// Condition that succeeds only when GetCurrentHangReason() equals EHR_GATHER. Any other
    /// reason, EHR_BATTLE for example, makes it fail.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node440 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node440() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                EvteVex.EHangReason opl_ = self_.GetCurrentHangReason();
                EvteVex.EHangReason opr_ = (EvteVex.EHangReason)(EvteVex.EHangReason.EHR_GATHER);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Same gather-reason test as node440. Both can stand in different branches, since each node
    /// instance is evaluated on its own.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node432 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node432() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                EvteVex.EHangReason opl_ = self_.GetCurrentHangReason();
                EvteVex.EHangReason opr_ = (EvteVex.EHangReason)(EvteVex.EHangReason.EHR_GATHER);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Condition that succeeds only while HangIsGathering() returns true, which is the reverse of
    /// the false-checks used by the pause and target conditions.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node436 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node436() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                bool opl_ = self_.HangIsGathering();
                bool opr_ = (bool)(true);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Action that passes through the status of HangWaitingGather, so the node stays running for as
    /// long as that method reports running.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node435 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node435() {
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                return  self_.HangWaitingGather();
            }
        }
    }
    /// <summary>
    /// Wait whose duration is the constant 1000, in whatever time unit the Wait base class
    /// measures. It is not read from the agent, so every entry waits the same amount.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Wait_bt_HBPlayer_Controller_1_2_node409 : Wait {
        public Wait_bt_HBPlayer_Controller_1_2_node409() {}
       
        protected override double GetTime(Agent pAgent) {
            double t = (double)(1000);
            return  t;
        }
    }
    /// <summary>
    /// Assignment that stores the result of HangGetGatherableObjectId in mClientGatherId, which
    /// node438 then passes to HangBeginGather.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node439 : Assignment {
        public Assignment_bt_HBPlayer_Controller_1_2_node439() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                ulong opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mClientGatherId;
                EvteVex.HPlayerBehaviorAgentNew opr_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // The id is stored unchecked, so a zero or stale result reaches HangBeginGather as
                // it is.
                ulong result_ = opr_.HangGetGatherableObjectId();
                // return Success
                int rvr_ = (int)(1);
                ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mClientGatherId = result_;
                // Always BT_SUCCESS: the cast of 1 maps to success, so this node never fails,
                // whatever the id turns out to be.
                return (EBTStatus)(rvr_);
            }
        }
    }
    /// <summary>
    /// Action that starts gathering on mClientGatherId and always reports success. Whether the
    /// gather actually takes place shows up later through HangIsGathering and HangWaitingGather.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node438 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node438() {
            this.m_resultOption = EBTStatus.BT_SUCCESS;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // Reads mClientGatherId at call time, so it depends on node439 having already
                // written the id it should use.
                self_.HangBeginGather(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mClientGatherId);
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Second fixed wait of 1000 units, with the same behavior as node409.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Wait_bt_HBPlayer_Controller_1_2_node410 : Wait {
        public Wait_bt_HBPlayer_Controller_1_2_node410() {}
       
        protected override double GetTime(Agent pAgent) {
            double t = (double)(1000);
            return  t;
        }
    }
    /// <summary>
    /// Parallel with the same policies as node453 and node433: it fails on one, succeeds on all,
    /// aborts running siblings and loops finished children.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Parallel_bt_HBPlayer_Controller_1_2_node441 : Parallel {
        public Parallel_bt_HBPlayer_Controller_1_2_node441() {
            this.m_failPolicy = FAILURE_POLICY.FAIL_ON_ONE;
            this.m_succeedPolicy = SUCCESS_POLICY.SUCCEED_ON_ALL;
            this.m_exitPolicy = EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS;
            this.m_childFinishPolicy = CHILDFINISH_POLICY.CHILDFINISH_LOOP;
        }
    }
    /// <summary>
    /// Condition that succeeds only when GetCurrentHangReason() equals EHR_BATTLE.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node422 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node422() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                EvteVex.EHangReason opl_ = self_.GetCurrentHangReason();
                EvteVex.EHangReason opr_ = (EvteVex.EHangReason)(EvteVex.EHangReason.EHR_BATTLE);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Effector that clears mClientCastSkillTargetId by setting it to 0 when the node it is
    /// attached to ends in failure.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Effector_bt_HBPlayer_Controller_1_2_attach407 : Effector {
        public Effector_bt_HBPlayer_Controller_1_2_attach407() {
            // E_FAILURE limits this effector to the failure outcome, so a successful run of the
            // attached node leaves the target id unchanged.
            this.Phase = behaviac.Effector.EPhase.E_FAILURE;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                ulong opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mClientCastSkillTargetId;
                // return Success
                int rvr_ = (int)(1);
                // Zero is the value written into the target id.
                ulong method_p0_ = (ulong)(0);
                ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mClientCastSkillTargetId = method_p0_;
                // The effector itself reports BT_SUCCESS, which is the cast of 1.
                return (EBTStatus)(rvr_);
            }
        }
    }
    /// <summary>
    /// Battle-reason test, the same as node422: success only for EHR_BATTLE.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node375 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node375() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                EvteVex.EHangReason opl_ = self_.GetCurrentHangReason();
                EvteVex.EHangReason opr_ = (EvteVex.EHangReason)(EvteVex.EHangReason.EHR_BATTLE);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Action returning HangWaitingCastSkill's status each tick, the same as node737.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node386 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node386() {
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                return  self_.HangWaitingCastSkill();
            }
        }
    }
    /// <summary>
    /// Condition that succeeds only when HangCanCastSkill(mHangSkillId) is false, so it holds when
    /// the stored skill cannot be cast.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node368 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node368() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // mHangSkillId is read as last assigned by node404 or node390.
                bool opl_ = self_.HangCanCastSkill(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId);
                bool opr_ = (bool)(false);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Condition that succeeds only when HangIsSkillCD(mHangSkillId) returns false.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node392 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node392() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                bool opl_ = self_.HangIsSkillCD(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId);
                bool opr_ = (bool)(false);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Condition that succeeds only when HangIsNormalAttack(mHangSkillId) returns true.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node402 : Condition {
        public Condition_bt_HBPlayer_Controller_1_2_node402() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                bool opl_ = self_.HangIsNormalAttack(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId);
                bool opr_ = (bool)(true);
                if (op_compare(opl_, CMPTYPE.CMP_NE, opr_)) {
                    return EBTStatus.BT_FAILURE;
                }
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
    /// <summary>
    /// Assignment that stores the result of HangGetReadySkill in mHangSkillId and always returns
    /// BT_SUCCESS. The stored id is what the skill conditions and the HangCastSkill actions read.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node404 : Assignment {
        public Assignment_bt_HBPlayer_Controller_1_2_node404() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                int opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId;
                EvteVex.HPlayerBehaviorAgentNew opr_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // The returned skill id is written without any check, so the conditions that
                // follow decide whether it is usable.
                int result_ = opr_.HangGetReadySkill();
                // return Success
                int rvr_ = (int)(1);
                ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId = result_;
                return (EBTStatus)(rvr_);
            }
        }
    }
    /// <summary>
    /// Action that casts mHangSkillId at mHangTargetId and reports HangCastSkill's own status,
    /// which may be running, success or failure.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node406 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node406() {
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                int opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId;
                ulong opr_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId;
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // Both arguments are read again from the agent at call time, so they reflect the
                // latest assignments rather than the locals read above.
                return  self_.HangCastSkill(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId, ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId);
            }
        }
    }
    /// <summary>
    /// Same cast action as node406: it casts mHangSkillId at mHangTargetId and returns the method's
    /// status.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node403 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node403() {
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                int opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId;
                ulong opr_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId;
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                return  self_.HangCastSkill(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId, ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId);
            }
        }
    }
    /// <summary>
    /// Same as node404: it writes HangGetReadySkill's result into mHangSkillId and always succeeds.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node390 : Assignment {
        public Assignment_bt_HBPlayer_Controller_1_2_node390() {
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                int opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId;
                EvteVex.HPlayerBehaviorAgentNew opr_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                int result_ = opr_.HangGetReadySkill();
                // return Success
                int rvr_ = (int)(1);
                ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId = result_;
                return (EBTStatus)(rvr_);
            }
        }
    }
    /// <summary>
    /// Same cast action as node406 and node403, used in another branch of the tree.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node401 : Action {
        public Action_bt_HBPlayer_Controller_1_2_node401() {
            this.m_resultOption = EBTStatus.BT_INVALID;
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                int opl_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId;
                ulong opr_ = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId;
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                return  self_.HangCastSkill(((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangSkillId, ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).mHangTargetId);
            }
        }
    }
    /// <summary>
    /// Action that calls HangPickUp with the constant 0 and always reports success.
    /// </summary>
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_HBPlayer_Controller_1_2_node405 : Action {
        /// <summary>
        /// Set once in the constructor and never changed, so every call passes 0.
        /// </summary>
        private ulong method_p0;
        public Action_bt_HBPlayer_Controller_1_2_node405() {
            this.m_resultOption = EBTStatus.BT_SUCCESS;
            method_p0 = (ulong)(0);
        }
       
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) {
            {
                EvteVex.HPlayerBehaviorAgentNew self_ = (EvteVex.HPlayerBehaviorAgentNew)((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"));
                // Any status or value from HangPickUp is ignored, and the node's result is fixed
                // at BT_SUCCESS.
                self_.HangPickUp(method_p0);
            }
            return EBTStatus.BT_SUCCESS;
        }
    }
}
