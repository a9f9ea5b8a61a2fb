/*
 * Callback run per task with agent and user data, plus trigger modes.
 */
namespace behaviac
{
    public delegate bool NodeHandler_t(BehaviorTask task, Agent agent, object user_data);

    public enum TriggerMode
    {
        TM_Transfer,
        TM_Return
    }
}
