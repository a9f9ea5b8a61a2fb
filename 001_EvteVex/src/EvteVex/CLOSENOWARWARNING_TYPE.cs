namespace EvteVex
{
    /// <summary>Why the no-war warning is closed (UIManager.CloseNoWarWarning): gathering a mine or an NPC.</summary>
    public enum CLOSENOWARWARNING_TYPE
    {
        CNT_GATHER = 1,
        CNT_GATHERNPC,
    }
}
