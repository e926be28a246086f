using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 21-30: equipment, artifacts, relics, mount, the lord skill tree and the formation.</summary>
    public class GearTests : CityTest
    {
        const string SkillTree = Anchor + "SkillTreeWnd/SkillTreeWnd(Clone)_SanguoWnd/";
        const string Embattle = Anchor + "EmbattleSceneWnd/EmbattleSceneWnd(Clone)_SanguoWnd/";
        const string Relics = Anchor + "RelicsWnd/RelicsWnd(Clone)_SanguoWnd/";
        const string EmbattleHeroes = Embattle + "DefendWnd/Right/Scroll View/Items/";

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
    
        /// <summary>Job 30: a hero placed in the main formation and saved; the saved lineup shows on reopening.</summary>
        [Fact]
        public void FormationPlacesAHeroAndSaves()
        {
            Click(MainCity + "emBattleBtn");
            Wait(1f);
            Assert.Equal("1/2", Label(Embattle + "sumLab"));

            Click(EmbattleHeroes + "1/Item");
            Assert.Equal("2/2", Label(Embattle + "sumLab"));
            Click(EmbattleHeroes + "2/Item");
            Assert.Equal("15级可上阵3人", Label(Anchor + "textTipsObj/contentLabel"));

            Click(Embattle + "DefendWnd/Lift/CombatBtn");
            Wait(1f);
            Assert.Contains("<- ReqHeroSaveCamp", Log);
            Click(MainCity + "emBattleBtn");
            Wait(1f);
            Assert.Equal("2/2", Label(Embattle + "sumLab"));
            Assert.Equal("[b]10", Label(Embattle + "DefendWnd/Lift/Embattle_2/heroItem(Clone)/Btn/newLv"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 30: a formation emptied of its heroes tips on saving and sends nothing.</summary>
        [Fact]
        public void FormationWithNoHeroTipsAndSendsNothing()
        {
            Click(MainCity + "emBattleBtn");
            Wait(1f);
            Click(EmbattleHeroes + "0/Item");
            Assert.Equal("0/2", Label(Embattle + "sumLab"));

            Click(Embattle + "DefendWnd/Lift/CombatBtn");
            Assert.Equal("阵上至少要有一名武将", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqHeroSaveCamp", Log);
        }
    
        /// <summary>Job 27: the relics show; a strengthen, an advance and an unlock redraw them from the replies.</summary>
        [Fact]
        public void RelicsStrengthenAdvanceAndUnlock()
        {
            Click(MainCity + "artifactBtn");
            Wait(1f);
            Assert.Equal("1阶", Label(Relics + "relicsLevel"));
            Assert.Equal("Lv1", Label(Relics + "strongGrid/2/Level"));

            Click(Relics + "strongBtn");
            Wait(1f);
            Assert.Equal("Lv2", Label(Relics + "strongGrid/2/Level"));
            Assert.Equal("[b]攻击+20", Label(Relics + "strongGrid/2/Name"));
            Click(Relics + "gradeBtn");
            Wait(1f);
            Assert.Equal("2阶", Label(Relics + "relicsLevel"));

            Click(Relics + "relicsGrid/2");
            Assert.Equal("12/10", Label(Relics + "taskGrid/1/Num"));
            Click(Relics + "unlockBtn");
            Wait(1f);
            Assert.Equal("0阶", Label(Relics + "relicsLevel"));
            Assert.Contains("<- ReqRelicsStrong", Log);
            Assert.Contains("<- ReqRelicsGrade", Log);
            Assert.Contains("<- ReqRelicsUnlock", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 27: a relic whose slots are below the next grade's level tips on advancing and sends nothing.</summary>
        [Fact]
        public void RelicBelowTheGradeConditionTipsAndSendsNothing()
        {
            Click(MainCity + "artifactBtn");
            Wait(1f);
            Click(Relics + "gradeBtn");

            Assert.Equal("未满足进阶条件", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqRelicsGrade", Log);
        }
    }
}
