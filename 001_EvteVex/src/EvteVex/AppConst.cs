using UnityEngine;

namespace EvteVex
{
    /// <summary>Fixed settings of the Lua bridge.</summary>
    public class AppConst
    {
        /// <summary>The uLua folder of the project in the editor: its lua/ scripts and Source/LuaWrap/.</summary>
        public static string uLuaPath
        {
            get { return Application.dataPath + "/Code/ClientScript/ulua"; }
        }
    }
}
