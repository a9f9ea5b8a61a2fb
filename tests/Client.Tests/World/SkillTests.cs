using DFSkill;
using Xunit;

namespace Client.Tests.WorldStart
{
    /// <summary>
    /// Skill templates and sections as the program's Lua (GetSkillTemplById, ConstConfig.skills) gives
    /// them, on the same start as the others' jobs.
    /// </summary>
    public partial class WorldJobTests
    {
        [Fact]
        public void SkillTemplatesComeFromLuaOnceAndKeepTheirSections()
        {
            var man = new SkillTemplMananger();
            SkillTempl t = man.GetSkillTemplById(2001);
            Assert.Same(t, man.GetSkillTemplById(2001));
            Assert.Equal(1, t.skill_type);
            Assert.Equal("skill01", t.GetSection(0).motion);
            Assert.Equal(2001, t.GetSection(0).mSkillId);
            Assert.Equal(0, t.GetSection(0).mSectionId);
            // A section's range is asked of Lua by its skill and section ids (the row's 3 m).
            Assert.Equal(3, t.GetSection(0).GetRange());
            Assert.Null(t.GetSection(1));
        }

        [Fact]
        public void ASkillIdLuaDoesNotKnowStaysAnEmptyTemplateAndIsNotAskedAgain()
        {
            var man = new SkillTemplMananger();
            SkillTempl t = man.GetSkillTemplById(9001);
            Assert.Equal(-1, t.skill_type);
            Assert.Null(t.GetSection(0));
            Assert.Same(t, man.GetSkillTemplById(9001));
        }
    }
}
