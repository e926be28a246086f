using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 21-30: equipment, artifacts, relics, mount, the lord skill tree and the formation.</summary>
    public class GearTests : CityTest
    {
        const string SkillTree = Anchor + "SkillTreeWnd/SkillTreeWnd(Clone)_SanguoWnd/";

        /// <summary>Job 29: the skill tree shows the seed's skills; learning one and the reset redraw it.</summary>
        [Fact]
        public void SkillTreeLearnsASkillAndResets()
        {
            Click(MainCity + "skillBtn");
            Wait(1f);
            Assert.Equal("计策点：1", Label(SkillTree + "pointLab"));
            Assert.Equal("1/3", Label(SkillTree + "skillGrid/1/Level"));

            Click(SkillTree + "skillGrid/1");
            Wait(1f);
            Assert.Contains("<- ReqUpdateRoleSkills", Log);
            Assert.Equal("2/3", Label(SkillTree + "skillGrid/1/Level"));
            Assert.Equal("计策点：0", Label(SkillTree + "pointLab"));

            Click(SkillTree + "resetBtn");
            Wait(1f);
            Assert.Contains("<- ReqResetRoleSkills", Log);
            Assert.Equal("0/3", Label(SkillTree + "skillGrid/1/Level"));
            Assert.Equal("计策点：4", Label(SkillTree + "pointLab"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 29: a skill that costs more points than are left tips and sends nothing.</summary>
        [Fact]
        public void SkillWithoutEnoughPointsTipsAndSendsNothing()
        {
            Click(MainCity + "skillBtn");
            Wait(1f);
            Click(SkillTree + "skillGrid/2");

            Assert.Equal("计策点不足", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqUpdateRoleSkills", Log);
        }
    }
}
