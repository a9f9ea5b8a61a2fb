namespace EvteVex
{
    /// <summary>Where the scripts' files are: Util.LuaPath (the lua folders of ConfPath).</summary>
    public partial class LuaScriptMgr
    {
        static partial void FindLuaFile(string name, ref string path)
        {
            path = Util.LuaPath(name);
        }
    }
}
