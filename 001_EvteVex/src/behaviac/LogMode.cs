namespace behaviac
{
    // the definition of the Log modes
    public enum LogMode
    {
        /// <summary>
        /// ELM_tick is 0, so it is the mode of an unset field.
        /// </summary>
        ELM_tick,
        ELM_breaked,
        ELM_continue,
        ELM_jump,
        ELM_return,
        ELM_log
    }
}
