/*
 * Load lifecycle states; Idle and None share value zero and cannot be told apart.
 */
namespace EvteVex
{
    public enum Status
    {
        None,
        Idle = None,
        Loading,
        Loaded,
        Failed,
        Error,
        ErrorAndBreak,
        LoadError,
        UnLoad,
        Cancel,
    }
};
