namespace EvteVex
{
    /// <summary>
    /// Base for app states. Destroy runs the exit cleanup exactly once per call and then marks the
    /// state dead.
    /// </summary>
    public abstract class AppState
    {
        protected AppState()
        {
            IsDead = false;
        }

        public virtual void Destroy()
        {
            // Cleanup runs before IsDead is set, so during OnExitState the state still reports
            // itself as alive.
            OnExitState();
            IsDead = true;
        }

        public void EnterState(object[] parameters)
        {
            OnEnterState(parameters);
        }

        /// <summary>
        /// When entering this state 
        /// our responsibility is to initialize all things 
        /// needed. If we meet some error, we will lose some 
        /// components. Thus we shall throw DF-Exception
        /// to outer component, and the outer 
        /// component should never continue once there is 
        /// an exception.
        /// </summary>
        /// <param name="parameters">Parameter list</param>
        protected virtual void OnEnterState(object[] parameters)
        {
        }

        /// <summary>
        /// When exiting a state
        /// we need to do the cleanup 
        /// during OnExitState() 
        /// and shall NEVER throw exception.
        /// </summary>
        protected virtual void OnExitState()
        {
        }

        public bool IsDead { get; private set; }
    }
}
