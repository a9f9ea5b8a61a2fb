namespace EvteVex
{
    /// <summary>The host player's riding state, told to the Lua skill bar (SkillManager.OnChangeState).</summary>
    public enum RIDE_STATE
    {
        RIDE_STATE_NORMAL,
        RIDE_STATE_FLY,
        RIDE_STATE_TRANSFORM,
        RIDE_STATE_AUTO,
    }
}
