namespace EvteVex
{
    /// <summary>
    /// Scene values shared with the server's scene table.
    /// </summary>
    public static class SceneMgr
    {
        /// <summary>
        /// A scene's map_type; on a duel map the head panels hide the act-state icons.
        /// </summary>
        public enum ENTER_SCENE_TYPE
        {
            ENTER_SCENE_DUEL = 8,
        }
    }
}
