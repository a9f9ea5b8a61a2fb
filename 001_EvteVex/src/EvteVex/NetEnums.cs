namespace EvteVex
{
    /// <summary>
    /// How the link to the game server was lost, as GameSession.IOCallBack records it.
    /// </summary>
    public enum NET_LINKBROKEN_STATE
    {
        NLS_NO,
        NLS_YES,
        NLS_NOCONNECT,
        NLS_CONNECT
    }

    /// <summary>
    /// 0 no relogin, 1 full relogin after a lost link, 2 relogin without the account check.
    /// </summary>
    public enum RELOGIN
    {
        NONE = 0,
        FULL = 1,
        Secure = 2
    }
}
