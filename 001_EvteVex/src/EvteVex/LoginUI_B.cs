namespace EvteVex
{
    /// <summary>
    /// The login dialog (a Lua dialog); Game tells it through UIManager.LoginExternalCall where
    /// to go: to the role selection, or on into the main game.
    /// </summary>
    public class LoginUI_B
    {
        public enum ExternalAction
        {
            EXT_TO_SELECTROLE = 1,
            EXT_CON_MAIN = 2,
        }
    }
}
