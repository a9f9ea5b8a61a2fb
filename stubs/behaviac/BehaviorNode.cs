// behaviac stand-in: the node and task bases. A tree of BehaviorNode (shared, built once per
// tree name) gives each agent its own tree of BehaviorTask, which keeps the run state.
using System.Collections.Generic;

namespace behaviac
{
    public abstract class BehaviorNode
    {
        private string m_className;
        private int m_id;
        private bool m_bHasEvents;
        protected List<BehaviorNode> m_children;
        private List<Effector> m_effectors;

        public void SetClassNameString(string className) { m_className = className; }

        public void SetId(int id) { m_id = id; }

        public bool HasEvents() { return m_bHasEvents; }

        public void SetHasEvents(bool hasEvents) { m_bHasEvents = hasEvents; }

        public int GetChildrenCount() { return m_children == null ? 0 : m_children.Count; }

        public BehaviorNode GetChild(int index) { return m_children[index]; }

        public virtual void AddChild(BehaviorNode child)
        {
            if (m_children == null)
            {
                m_children = new List<BehaviorNode>();
            }
            m_children.Add(child);
        }

        /// <summary>
        /// Attaches a node that is not a step of this one. Effectors run when this node ends
        /// in the phase they name; preconditions and transitions are not used by these trees.
        /// </summary>
        public void Attach(BehaviorNode attachment, bool bIsPrecondition, bool bIsEffector, bool bIsTransition)
        {
            Effector effector = attachment as Effector;
            if (bIsEffector && effector != null)
            {
                if (m_effectors == null)
                {
                    m_effectors = new List<Effector>();
                }
                m_effectors.Add(effector);
            }
        }

        internal void ApplyEffectors(Agent pAgent, EBTStatus status)
        {
            if (m_effectors == null)
            {
                return;
            }
            foreach (Effector effector in m_effectors)
            {
                if (effector.Phase == Effector.EPhase.E_BOTH
                    || (effector.Phase == Effector.EPhase.E_SUCCESS && status == EBTStatus.BT_SUCCESS)
                    || (effector.Phase == Effector.EPhase.E_FAILURE && status == EBTStatus.BT_FAILURE))
                {
                    effector.Apply(pAgent, status);
                }
            }
        }

        /// <summary>Makes this node's task and, below it, the tasks of its children.</summary>
        public BehaviorTask CreateAndInitTask()
        {
            BehaviorTask task = createTask();
            task.Init(this);
            return task;
        }

        protected abstract BehaviorTask createTask();
    }

    public abstract class BehaviorTask
    {
        protected BehaviorNode m_node;
        protected EBTStatus m_status = EBTStatus.BT_INVALID;

        public EBTStatus GetStatus() { return m_status; }

        public virtual void Init(BehaviorNode node)
        {
            m_node = node;
        }

        /// <summary>
        /// One tick: enters the task when it is not running, updates it and, when it ends,
        /// leaves it and applies the node's effectors.
        /// </summary>
        public EBTStatus exec(Agent pAgent, EBTStatus childStatus = EBTStatus.BT_RUNNING)
        {
            if (m_status != EBTStatus.BT_RUNNING)
            {
                if (!onenter(pAgent))
                {
                    m_status = EBTStatus.BT_FAILURE;
                    m_node.ApplyEffectors(pAgent, m_status);
                    return m_status;
                }
            }

            m_status = update(pAgent, childStatus);

            if (m_status != EBTStatus.BT_RUNNING)
            {
                onexit(pAgent, m_status);
                m_node.ApplyEffectors(pAgent, m_status);
            }
            return m_status;
        }

        /// <summary>Stops a running task and the running tasks below it.</summary>
        public virtual void abort(Agent pAgent)
        {
            if (m_status == EBTStatus.BT_RUNNING)
            {
                onexit(pAgent, EBTStatus.BT_FAILURE);
            }
            m_status = EBTStatus.BT_INVALID;
        }

        protected virtual bool onenter(Agent pAgent) { return true; }

        protected virtual void onexit(Agent pAgent, EBTStatus status) { }

        protected abstract EBTStatus update(Agent pAgent, EBTStatus childStatus);
    }

    /// <summary>The task of a node with children: one child task per child node.</summary>
    public abstract class BranchTask : BehaviorTask
    {
        protected List<BehaviorTask> m_children = new List<BehaviorTask>();

        public override void Init(BehaviorNode node)
        {
            base.Init(node);
            for (int i = 0; i < node.GetChildrenCount(); ++i)
            {
                m_children.Add(node.GetChild(i).CreateAndInitTask());
            }
        }

        public override void abort(Agent pAgent)
        {
            if (m_status == EBTStatus.BT_RUNNING)
            {
                foreach (BehaviorTask child in m_children)
                {
                    child.abort(pAgent);
                }
            }
            base.abort(pAgent);
        }
    }

    /// <summary>The task of a leaf: its node's update_impl does the work.</summary>
    public class LeafTask : BehaviorTask
    {
        protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
        {
            return ((LeafNode)m_node).Execute(pAgent, childStatus);
        }
    }

    /// <summary>Action, Assignment, Condition, True, False: a node that acts on one tick.</summary>
    public abstract class LeafNode : BehaviorNode
    {
        internal EBTStatus Execute(Agent pAgent, EBTStatus childStatus)
        {
            return update_impl(pAgent, childStatus);
        }

        protected virtual EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            return EBTStatus.BT_FAILURE;
        }

        protected override BehaviorTask createTask()
        {
            return new LeafTask();
        }
    }
}
