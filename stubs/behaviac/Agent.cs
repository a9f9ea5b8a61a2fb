// behaviac stand-in: the agent (a MonoBehaviour that owns and ticks its trees), the tree
// root, the workspace that loads trees from their compiled builder classes, and Utils.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace behaviac
{
    public class BehaviorTree : BehaviorNode
    {
        private string m_name;

        public bool IsFSM;

        public void SetName(string name) { m_name = name; }

        protected override BehaviorTask createTask() { return new BehaviorTreeTask(); }
    }

    /// <summary>The task of a tree root: it runs the root's child.</summary>
    public class BehaviorTreeTask : BranchTask
    {
        protected override EBTStatus update(Agent pAgent, EBTStatus childStatus)
        {
            return m_children.Count == 0 ? EBTStatus.BT_SUCCESS : m_children[0].exec(pAgent);
        }
    }

    /// <summary>Holds the trees by name, each built once by its exported builder class.</summary>
    public class Workspace
    {
        public enum EFileFormat
        {
            EFF_xml = 1,
            EFF_bson = 2,
            EFF_cs = 4
        }

        private static Workspace ms_instance;
        private readonly Dictionary<string, BehaviorTree> m_behaviortrees = new Dictionary<string, BehaviorTree>();

        public static Workspace Instance
        {
            get
            {
                if (ms_instance == null)
                {
                    ms_instance = new Workspace();
                }
                return ms_instance;
            }
        }

        public EFileFormat FileFormat = EFileFormat.EFF_cs;

        public double TimeSinceStartupMs { get { return Time.time * 1000.0; } }

        /// <summary>
        /// Loads a tree exported as C#: the class behaviac.bt_&lt;name&gt; builds it with its
        /// build_behavior_tree. Returns null when no such class exists.
        /// </summary>
        public BehaviorTree Load(string relativePath, bool bForce)
        {
            BehaviorTree bt;
            if (!bForce && m_behaviortrees.TryGetValue(relativePath, out bt))
            {
                return bt;
            }
            if (FileFormat != EFileFormat.EFF_cs)
            {
                return null;
            }
            Type builder = typeof(Workspace).Assembly.GetType("behaviac.bt_" + relativePath.Replace('/', '_'));
            MethodInfo build = builder == null ? null : builder.GetMethod("build_behavior_tree", BindingFlags.Public | BindingFlags.Static);
            if (build == null)
            {
                return null;
            }
            bt = new BehaviorTree();
            if (!(bool)build.Invoke(null, new object[] { bt }))
            {
                return null;
            }
            m_behaviortrees[relativePath] = bt;
            return bt;
        }
    }

    public class Agent : MonoBehaviour
    {
        private static readonly Dictionary<string, Agent> ms_instances = new Dictionary<string, Agent>();

        private readonly Dictionary<string, BehaviorTreeTask> m_behaviorTreeTasks = new Dictionary<string, BehaviorTreeTask>();
        private BehaviorTreeTask m_currentBT;
        private uint m_idFlag = 0xffffffff;
        private bool m_bInited;

        public void Init()
        {
            m_bInited = true;
        }

        public bool IsInited() { return m_bInited; }

        public void SetIdFlag(uint idMask) { m_idFlag = idMask; }

        /// <summary>Makes the agent the one that trees reach under instanceName.</summary>
        public static bool BindInstance(Agent agentInstance, string instanceName)
        {
            ms_instances[instanceName] = agentInstance;
            return true;
        }

        public static Agent GetInstance(string instanceName)
        {
            Agent agent;
            return ms_instances.TryGetValue(instanceName, out agent) ? agent : null;
        }

        public bool btload(string relativePath, bool bForce = false)
        {
            BehaviorTree bt = Workspace.Instance.Load(relativePath, bForce);
            if (bt == null)
            {
                return false;
            }
            if (bForce || !m_behaviorTreeTasks.ContainsKey(relativePath))
            {
                m_behaviorTreeTasks[relativePath] = (BehaviorTreeTask)bt.CreateAndInitTask();
            }
            return true;
        }

        public void btsetcurrent(string relativePath)
        {
            if (m_currentBT != null)
            {
                m_currentBT.abort(this);
            }
            if (!m_behaviorTreeTasks.TryGetValue(relativePath, out m_currentBT) && btload(relativePath))
            {
                m_currentBT = m_behaviorTreeTasks[relativePath];
            }
        }

        /// <summary>Ticks the current tree once.</summary>
        public EBTStatus btexec()
        {
            return m_currentBT == null ? EBTStatus.BT_INVALID : m_currentBT.exec(this);
        }
    }

    public static class Utils
    {
        /// <summary>The agent bound under instanceName, or pAgent itself for "Self" or an unbound name.</summary>
        public static Agent GetParentAgent(Agent pAgent, string instanceName)
        {
            if (!string.IsNullOrEmpty(instanceName) && instanceName != "Self")
            {
                Agent agent = Agent.GetInstance(instanceName);
                if (agent != null)
                {
                    return agent;
                }
            }
            return pAgent;
        }
    }
}
