namespace EvteVex
{
    /// <summary>
    /// Values shared by the head panels and their Lua callers.
    /// </summary>
    public static class HeadPanel
    {
        /// <summary>
        /// Which HP bar PlayerHeadPanel.SetHp shows: a friend's, an activity's, or an enemy's.
        /// </summary>
        public enum ENUM_HEADPANEL_HP_TYPE
        {
            HEADPANEL_HP_TYPE_ENEMY = 0,
            HEADPANEL_HP_TYPE_FRIEND = 1,
            HEADPANEL_HP_TYPE_ACT = 2,
        }
    }
}
