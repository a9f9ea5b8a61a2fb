/*
 * Base class of Skill that checks whether a skill section can be cast against a SkillInterface and
 * sends skill data to Lua through reused argument arrays. CheckCastSkill first sends the talent id
 * to Lua, then checks the target and then the premises.
 */
using EvteVex;

namespace DFSkill
{
    //功能：技能检查，包括条件检查，目标类型检查等几个检查
    public class SkillClient
    {
        //检查目标距离
        private bool CheckDistance(long targetid, SkillSection skillSection, SkillInterface si)
        {
            if (skillSection == null)
            {
                return false;
            }

            // Compares squared values to avoid a square root; range 5 passes targets under a
            // squared distance of 25, with the bound excluded.
            int iRange = skillSection.GetRange();
            float fDis = si.GetSquareDistance(targetid);
            if (fDis < iRange * iRange)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks run in order: null inputs, then the interface's cooldown check (for
        /// SkillImplement, Skill.ReadToCast), then a dead target, then a missing section.
        /// </summary>
        public bool CheckSkillPremise(long targetid, SkillTempl templ, int sectIdx, SkillInterface si)
        {
            if (templ == null || si == null)
            {
                return false;
            }

            //冷却时间
            if (!si.CheckCoolDown(templ.skill_id, sectIdx))
            {
                return false;
            }

            if (si.IsDeath(targetid))
            {
                return false;
            }

            SkillSection skillSection = templ.GetSection(sectIdx);
            if (skillSection == null)
            {
                return false;
            }

            return true;
        }

        public bool CheckSkillTarget(long targetid, SkillTempl templ, int sectIdx, SkillInterface si)
        {
            // Passes whenever the section exists; templ is not null-checked here.
            SkillSection skillSection = templ.GetSection(sectIdx);
            if (skillSection == null)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Reused for every call, so each call overwrites the previous arguments.
        /// </summary>
        private EvteVex.LuaNumArg[] mFourNumArgs = new EvteVex.LuaNumArg[4];
        private EvteVex.LuaNumArg[] mOneNumArgs = new EvteVex.LuaNumArg[1];

        public void InitSkillData2Lua(int skillId, byte skillLv, sbyte curSec, sbyte nextSce)
        {
            mFourNumArgs[0] = new EvteVex.LuaNumArg(skillId);
            mFourNumArgs[1] = new EvteVex.LuaNumArg(skillLv);
            mFourNumArgs[2] = new EvteVex.LuaNumArg(curSec);
            mFourNumArgs[3] = new EvteVex.LuaNumArg(nextSce);
            // Any Lua result other than 1 is logged as an error; the call itself is not retried.
            if (Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.InitSkillDataFromCs", true, mFourNumArgs) != 1)
            {
                LogMan.Logout(LogMan.Tag.Error, "CheckCastSkill SetSkillTalent Failed skillId = {0}", skillId);
            }
        }

        public void UpdateSkillData2Lua(int skillId, byte skillLv, sbyte curSec, sbyte nextSce)
        {
            mFourNumArgs[0] = new EvteVex.LuaNumArg(skillId);
            mFourNumArgs[1] = new EvteVex.LuaNumArg(skillLv);
            mFourNumArgs[2] = new EvteVex.LuaNumArg(curSec);
            mFourNumArgs[3] = new EvteVex.LuaNumArg(nextSce);
            if (Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.UpdateSkillDataFromCs", true, mFourNumArgs) != 1)
            {
                LogMan.Logout(LogMan.Tag.Error, "CheckCastSkill SetSkillTalent Failed skillId = {0}", skillId);
            }
        }

        public void SetSkillTalent(int skill_id)
        {
            mOneNumArgs[0] = new EvteVex.LuaNumArg(skill_id);
            if (Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.SetSkillTalent", true, mOneNumArgs) != 1)
            {
                LogMan.Logout(LogMan.Tag.Error, "CheckCastSkill SetSkillTalent Failed skillId = {0}", skill_id);
            }
        }

        public bool CheckCastSkill(long targetid, SkillTempl templ, int sectIdx, SkillInterface si)
        {
            // Runs before any check, so Lua receives the talent id even when the cast is rejected;
            // a null templ throws here.
            SetSkillTalent(templ.skill_id);
            if (!CheckSkillTarget(targetid, templ, sectIdx, si))
            {
                return false;
            }

            if (!CheckSkillPremise(targetid, templ, sectIdx, si))
            {
                return false;
            }

            return true;

        }
    }
}
