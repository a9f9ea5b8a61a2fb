namespace EvteVex
{
    /// <summary>
    /// The first object of the program: build flags of the app and the boot-up signal.
    /// bProgramAPP: the app ships code only, so resources already extracted are kept.
    /// bUpdateCorebundle: the boot compares ClientCore.assetbundle with the server's MD5.
    /// </summary>
    public class Index : Singleton<Index>
    {
        public bool bProgramAPP = false;
        public bool bUpdateCorebundle = true;

        public void OnBootUp()
        {
            LogMan.Logout(LogMan.Tag.Log, "Index OnBootUp bProgramAPP = {0} bUpdateCorebundle = {1}", bProgramAPP, bUpdateCorebundle);
        }
    }
}
