using DFSkill;
using EvteVex;
using Xunit;

namespace Client.Tests.World
{
    /// <summary>Skill templates and sections as the Lua skill tables give them.</summary>
    public class SkillTests : System.IDisposable
    {
        readonly LuaScriptMgr mgr = Bean<LuaScriptMgr>.Instance;

        public SkillTests()
        {
            mgr.Start();
            mgr.lua.DoString(@"
                asked = 0
                SkillManager = {}
                function SkillManager.GetRange(skill, sect) return skill % 100 + sect end
                function GetSkillTemplById(id, t)
                    asked = asked + 1
                    if id >= 9000 then return end
                    t:SetSkillId(id)
                    t:SetSkillName('Slash')
                    t:SetSkillTyep(1)
                    t:NewSectionByNum(2)
                    for i = 0, 1 do
                        local s = DFSkill.SkillSection.New()
                        s:SetSkillMotion('attack0' .. i)
                        s:SetTimeType(i)
                        t:SetSectionArr(i, s)
                    end
                end");
        }

        public void Dispose()
        {
            mgr.Clear();
        }

        [Fact]
        public void TemplatesComeFromLuaOnceAndKeepTheirSections()
        {
            var man = new SkillTemplMananger();
            SkillTempl t = man.GetSkillTemplById(1203);
            Assert.Same(t, man.GetSkillTemplById(1203));
            Assert.Equal(1.0, mgr.lua["asked"]);
            Assert.Equal("Slash", t.skill_name);
            Assert.Equal("attack01", t.GetSection(1).motion);
            Assert.Equal(1203, t.GetSection(1).mSkillId);
            Assert.Equal(1, t.GetSection(1).mSectionId);
            // A section's range is asked of Lua by its skill and section ids.
            Assert.Equal(4, t.GetSection(1).GetRange());
            Assert.Null(t.GetSection(2));
        }

        [Fact]
        public void AnIdLuaDoesNotKnowStaysAnEmptyTemplateAndIsNotAskedAgain()
        {
            var man = new SkillTemplMananger();
            SkillTempl t = man.GetSkillTemplById(9001);
            Assert.Equal(-1, t.skill_type);
            Assert.Null(t.GetSection(0));
            man.GetSkillTemplById(9001);
            Assert.Equal(1.0, mgr.lua["asked"]);
        }
    }
}
