// behaviac stand-in: the node kinds the HBPlayer_Controller trees are made of, each ticking
// as its name and policies say.
using System.Collections.Generic;

namespace behaviac
{
    /// <summary>
    /// This stub's Action holds only its result option and names no method, while behaviac's Action
    /// calls an agent method when it is ticked.
    /// </summary>
    public class Action : LeafNode
    {
        protected EBTStatus m_resultOption = EBTStatus.BT_INVALID;
    }

    /// <summary>
    /// This stub's Assignment declares no target or value of its own, while behaviac's Assignment
    /// node writes a value to an agent property.
    /// </summary>
    public class Assignment : LeafNode { }

    public class Condition : LeafNode
    {
        public enum CMPTYPE
        {
            CMP_EQ,
            CMP_NE,
            CMP_GT,
            CMP_GE,
            CMP_LT,
            CMP_LE
        }

        protected static bool op_compare<T>(T left, CMPTYPE comparisonType, T right)
        {
            int c = Comparer<T>.Default.Compare(left, right);
            switch (comparisonType)
            {
                case CMPTYPE.CMP_EQ: return c == 0;
                case CMPTYPE.CMP_NE: return c != 0;
                case CMPTYPE.CMP_GT: return c > 0;
                case CMPTYPE.CMP_GE: return c >= 0;
                case CMPTYPE.CMP_LT: return c < 0;
                default: return c <= 0;
            }
        }
    }

    public class True : LeafNode
    {
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) { return EBTStatus.BT_SUCCESS; }
    }

    public class False : LeafNode
    {
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) { return EBTStatus.BT_FAILURE; }
    }

    /// <summary>Attached to a node; runs when that node ends in its Phase.</summary>
    public class Effector : LeafNode
    {
        public enum EPhase
        {
            E_SUCCESS,
            E_FAILURE,
            E_BOTH
        }

        public EPhase Phase = EPhase.E_SUCCESS;

        internal void Apply(Agent pAgent, EBTStatus status)
        {
            update_impl(pAgent, status);
        }
    }

    /// <summary>Succeeds when every child condition succeeds, checked in order.</summary>
    public class And : BehaviorNode
    {
        protected override BehaviorTask createTask() { return new AndTask(); }

        private class AndTask : BranchTask
        {
            protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
            {
                foreach (BehaviorTask child in m_children)
                {
                    if (child.exec(pAgent) == EBTStatus.BT_FAILURE)
                    {
                        return EBTStatus.BT_FAILURE;
                    }
                }
                return EBTStatus.BT_SUCCESS;
            }
        }
    }

    /// <summary>Runs children in order; Sequence stops at the first failure, Selector at the first success.</summary>
    public class Sequence : BehaviorNode
    {
        protected virtual EBTStatus StopStatus { get { return EBTStatus.BT_FAILURE; } }

        protected override BehaviorTask createTask() { return new OrderTask(); }

        private class OrderTask : BranchTask
        {
            private int m_activeChildIndex;

            protected override bool onenter(Agent pAgent)
            {
                m_activeChildIndex = 0;
                return true;
            }

            protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
            {
                EBTStatus stop = ((Sequence)m_node).StopStatus;
                while (m_activeChildIndex < m_children.Count)
                {
                    EBTStatus status = m_children[m_activeChildIndex].exec(pAgent);
                    if (status == EBTStatus.BT_RUNNING || status == stop)
                    {
                        return status;
                    }
                    ++m_activeChildIndex;
                }
                return stop == EBTStatus.BT_FAILURE ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
            }
        }
    }

    public class Selector : Sequence
    {
        protected override EBTStatus StopStatus { get { return EBTStatus.BT_SUCCESS; } }
    }

    /// <summary>Child 0 is the condition, child 1 runs when it succeeds, child 2 when it fails.</summary>
    public class IfElse : BehaviorNode
    {
        protected override BehaviorTask createTask() { return new IfElseTask(); }

        private class IfElseTask : BranchTask
        {
            private int m_activeChildIndex;

            protected override bool onenter(Agent pAgent)
            {
                m_activeChildIndex = 0;
                return m_children.Count == 3;
            }

            protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
            {
                if (m_activeChildIndex == 0)
                {
                    EBTStatus conditionStatus = m_children[0].exec(pAgent);
                    if (conditionStatus == EBTStatus.BT_RUNNING)
                    {
                        return EBTStatus.BT_RUNNING;
                    }
                    m_activeChildIndex = conditionStatus == EBTStatus.BT_SUCCESS ? 1 : 2;
                }
                return m_children[m_activeChildIndex].exec(pAgent);
            }
        }
    }

    /// <summary>Ticks every child each time; the policies say when it ends.</summary>
    public partial class Parallel : BehaviorNode
    {
        protected FAILURE_POLICY m_failPolicy;
        protected SUCCESS_POLICY m_succeedPolicy;
        protected EXIT_POLICY m_exitPolicy;
        protected CHILDFINISH_POLICY m_childFinishPolicy;

        protected override BehaviorTask createTask() { return new ParallelTask(); }

        private class ParallelTask : BranchTask
        {
            protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
            {
                Parallel node = (Parallel)m_node;
                bool loop = node.m_childFinishPolicy == CHILDFINISH_POLICY.CHILDFINISH_LOOP;
                bool sawSuccess = false, sawFail = false, sawRunning = false;
                bool sawAllFails = true, sawAllSuccess = true;

                foreach (BehaviorTask child in m_children)
                {
                    EBTStatus status = child.GetStatus();
                    if (loop || status == EBTStatus.BT_RUNNING || status == EBTStatus.BT_INVALID)
                    {
                        status = child.exec(pAgent);
                    }

                    if (status == EBTStatus.BT_FAILURE)
                    {
                        sawFail = true;
                        sawAllSuccess = false;
                    }
                    else if (status == EBTStatus.BT_SUCCESS)
                    {
                        sawSuccess = true;
                        sawAllFails = false;
                    }
                    else
                    {
                        sawRunning = true;
                        sawAllFails = false;
                        sawAllSuccess = false;
                    }
                }

                EBTStatus result = sawRunning ? EBTStatus.BT_RUNNING : EBTStatus.BT_FAILURE;
                if ((node.m_failPolicy == FAILURE_POLICY.FAIL_ON_ALL && sawAllFails)
                    || (node.m_failPolicy == FAILURE_POLICY.FAIL_ON_ONE && sawFail))
                {
                    result = EBTStatus.BT_FAILURE;
                }
                else if ((node.m_succeedPolicy == SUCCESS_POLICY.SUCCEED_ON_ALL && sawAllSuccess)
                    || (node.m_succeedPolicy == SUCCESS_POLICY.SUCCEED_ON_ONE && sawSuccess))
                {
                    result = EBTStatus.BT_SUCCESS;
                }

                if (result != EBTStatus.BT_RUNNING)
                {
                    if (node.m_exitPolicy == EXIT_POLICY.EXIT_ABORT_RUNNINGSIBLINGS)
                    {
                        foreach (BehaviorTask child in m_children)
                        {
                            child.abort(pAgent);
                        }
                    }
                }
                return result;
            }

            protected override bool onenter(Agent pAgent)
            {
                foreach (BehaviorTask child in m_children)
                {
                    child.abort(pAgent);
                }
                return true;
            }
        }
    }

    /// <summary>Repeats its child GetCount times; -1 repeats it without end.</summary>
    public class DecoratorLoop : BehaviorNode
    {
        protected bool m_bDecorateWhenChildEnds;

        protected virtual int GetCount(Agent pAgent) { return 0; }

        protected override BehaviorTask createTask() { return new LoopTask(); }

        private class LoopTask : BranchTask
        {
            private int m_n;

            protected override bool onenter(Agent pAgent)
            {
                m_n = ((DecoratorLoop)m_node).GetCount(pAgent);
                return m_children.Count == 1;
            }

            protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
            {
                EBTStatus status = m_children[0].exec(pAgent);
                if (status == EBTStatus.BT_RUNNING && ((DecoratorLoop)m_node).m_bDecorateWhenChildEnds)
                {
                    return EBTStatus.BT_RUNNING;
                }
                if (m_n > 0)
                {
                    --m_n;
                    return m_n == 0 ? EBTStatus.BT_SUCCESS : EBTStatus.BT_RUNNING;
                }
                return m_n == -1 ? EBTStatus.BT_RUNNING : EBTStatus.BT_SUCCESS;
            }
        }
    }

    /// <summary>Runs until GetTime milliseconds have passed since it was entered.</summary>
    public class Wait : BehaviorNode
    {
        protected virtual double GetTime(Agent pAgent) { return 0; }

        protected override BehaviorTask createTask() { return new WaitTask(); }

        private class WaitTask : BehaviorTask
        {
            private double m_start;
            private double m_time;

            protected override bool onenter(Agent pAgent)
            {
                m_start = Workspace.Instance.TimeSinceStartupMs;
                m_time = ((Wait)m_node).GetTime(pAgent);
                return m_time >= 0;
            }

            protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
            {
                return Workspace.Instance.TimeSinceStartupMs - m_start >= m_time ? EBTStatus.BT_SUCCESS : EBTStatus.BT_RUNNING;
            }
        }
    }

    /// <summary>Runs until its custom condition holds, then runs its child (if any) to its end.</summary>
    public class WaitforSignal : BehaviorNode
    {
        private BehaviorNode m_customCondition;

        public void SetCustomCondition(BehaviorNode condition) { m_customCondition = condition; }

        protected override BehaviorTask createTask() { return new WaitforSignalTask(); }

        private class WaitforSignalTask : BranchTask
        {
            private BehaviorTask m_condition;
            private bool m_bTriggered;

            public override void Init(BehaviorNode node)
            {
                base.Init(node);
                BehaviorNode condition = ((WaitforSignal)node).m_customCondition;
                m_condition = condition == null ? null : condition.CreateAndInitTask();
            }

            protected override bool onenter(Agent pAgent)
            {
                m_bTriggered = false;
                return true;
            }

            protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
            {
                if (!m_bTriggered)
                {
                    m_bTriggered = m_condition == null || m_condition.exec(pAgent) == EBTStatus.BT_SUCCESS;
                    if (!m_bTriggered)
                    {
                        return EBTStatus.BT_RUNNING;
                    }
                }
                return m_children.Count == 0 ? EBTStatus.BT_SUCCESS : m_children[0].exec(pAgent);
            }
        }
    }
}
