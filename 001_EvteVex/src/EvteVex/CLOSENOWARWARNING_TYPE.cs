namespace EvteVex
{
    /// <summary>Why the no-war warning is closed (UIManager.CloseNoWarWarning): gathering a mine or an NPC; the
    /// literal callers use 1 (the hang-up) and 3 (a shortcut).</summary>
    public enum CLOSENOWARWARNING_TYPE
    {
        CNT_GATHER = 4,
        CNT_GATHERNPC,
    }
}
