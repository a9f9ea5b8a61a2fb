/*
 * Caches skill templates by id and fills each one on first request through the Lua function
 * GetSkillTemplById, which receives the id and an empty template to populate. The template is
 * cached whatever Lua did with it, so later requests for that id never call Lua again; Dispose
 * empties the cache.
 */
using System.Collections.Generic;


namespace DFSkill
{
    public class SkillTemplMananger
        : System.IDisposable
    {
        public bool Init()
        {
            return true;
        }

        public void Dispose()
        {
            mDicSkillTempl.Clear();
        }

        public SkillTempl GetSkillTemplById(int id)
        {
            SkillTempl s = null;
            if (mDicSkillTempl.TryGetValue(id, out s))
            {
                return s;
            }

            s = new SkillTempl();
            object[] arrParam = new object[2];
            arrParam[0] = id;
            arrParam[1] = s;
            EvteVex.Bean<EvteVex.LuaScriptMgr>.Instance.CallLuaFunction("GetSkillTemplById", arrParam);
            mDicSkillTempl.Add(id, s);
            return s;

        }

        private Dictionary<int, SkillTempl> mDicSkillTempl = new Dictionary<int, SkillTempl>();
    }
}
