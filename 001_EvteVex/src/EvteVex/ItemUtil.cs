/*
 * Fetches the equipment id shown for a slot by calling a Lua function with the slot and parsing
 * its first result as an int, falling back to 0.
 */
using UnityEngine;

namespace EvteVex
{
    public class ItemUtil
    {
        public static int GetShowEquipBySlot(int slot)
        {
            var equipId = 0;
            object[] memos = {slot};
            var results = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.GetPlayerIllusionData_CS", memos);
            // Null or empty results leave the default 0.
            if (results != null && results.Length > 0)
            {
                try
                {
                    equipId = int.Parse(results[0].ToString());
                }
                catch
                {
                    LogMan.Logout(LogMan.Tag.Log, "GetShowEquipBySlot Error: " + results[0]);
                    equipId = 0;
                }
            }

            return equipId;
        }
    }
}
