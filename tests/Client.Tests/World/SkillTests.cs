using DFSkill;
using EvteVex;
using GameServer;
using proto.S2CPROTO;
using Xunit;

namespace Client.Tests.WorldStart
{
    /// <summary>
    /// Skill templates and sections as the program's Lua (GetSkillTemplById, ConstConfig.skills) gives
    /// them, and the host's skills as the server's commands and the user's keys reach them, on the same
    /// start as the others' jobs.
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

        [Fact]
        public void TheHostsNormalAttack_AtADeadMonster_IsRefused()
        {
            long id = Server.MonsterId + 11;
            w.Server.SendGSCmd(351, new Server.Pb().Varint(2, id).Varint(3, 1).Float(4, 2).Float(5, 0).Float(6, 2).Varint(9, 1).Varint(10, 2).Varint(13, 100).ToArray());
            NPC wolf = Entered(() => w.Game.NPCMan.GetNPC((ulong)id));
            w.Send(353, new NpcDeath { npcid = id, killer = (long)w.Host.CID, corpseRemain = true });
            Assert.True(w.Frames(() => wolf.IsDead()));
            // Its corpse still selected when the user's key comes: 6, the cast check refuses it.
            w.Host.SelTargetID = (ulong)id;
            Assert.Equal(6, w.Host.ApplyShortCut(SHORT_CUT_TYPE.SKILL_NORMAL_ATTACK));
            w.Send(21, new LeaveCell { id = id });
        }

        [Fact]
        public void SkillDataFromTheServerAgain_KeepsASkillsRunningCooldown()
        {
            Skill before = w.Host.GetSkill(2001);
            var cd = new SelfCoolDownData();
            cd.data.Add(new CDInfo { index = 0x400 + 2001, interval = 60000, ms = 60000 });
            w.Send(410, cd);
            Assert.True(w.Frames(() => before.IsCDing()));
            // The server's 50 once more, as at the start: skills 1001 and 2001, each at level 1.
            w.Send(50, new SelfSkillData { count = 2, data = new byte[] { 0xE9, 0x03, 0, 0, 1, 0xD1, 0x07, 0, 0, 1 } });
            Assert.True(w.Frames(() => w.Host.GetSkill(2001) != before));
            Assert.True(w.Host.GetSkill(2001).IsCDing());
        }
    }
}
