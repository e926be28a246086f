using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 21-30: equipment, artifacts, relics, mount, the lord skill tree and the formation.</summary>
    public class GearTests : CityTest
    {
        const string SkillTree = Anchor + "SkillTreeWnd/SkillTreeWnd(Clone)_SanguoWnd/";
        const string Embattle = Anchor + "EmbattleSceneWnd/EmbattleSceneWnd(Clone)_SanguoWnd/";
        const string Relics = Anchor + "RelicsWnd/RelicsWnd(Clone)_SanguoWnd/";
        const string AllHero = Anchor + "AllHeroWnd/AllHeroWnd(Clone)_SanguoWnd/";
        const string HeroScene = Anchor + "HeroSceneWnd/HeroSceneWnd(Clone)_SanguoWnd/";
        const string HeroArtifacts = HeroScene + "heroArtifactWnd/";
        const string SelectArtifact = Anchor + "SelectArtifactWnd/SelectArtifactWnd(Clone)_SanguoWnd/";
        const string ArtifactMain = Anchor + "HeroArtifactWnd/HeroArtifactWnd(Clone)_SanguoWnd/";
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
    
        /// <summary>Job 30: a hero taken off the main formation and the lineup saved; the saved lineup shows on reopening.</summary>
        [Fact]
        public void FormationTakesAHeroOffAndSaves()
        {
            Click(MainCity + "emBattleBtn");
            Wait(1f);
            Assert.Equal("2/3", Label(Embattle + "sumLab"));

            Click(EmbattleHeroes + GuanYuRow() + "/Item");
            Assert.Equal("1/3", Label(Embattle + "sumLab"));
            Click(Embattle + "DefendWnd/Lift/CombatBtn");
            Wait(1f);
            Assert.Contains("<- ReqHeroSaveCamp", Log);

            Click(MainCity + "emBattleBtn");
            Wait(1f);
            Assert.Equal("1/3", Label(Embattle + "sumLab"));
            Assert.Equal("[b]12", Label(Embattle + "DefendWnd/Lift/Embattle_1/heroItem(Clone)/Btn/newLv"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 30: a formation emptied of its heroes tips on saving and sends nothing.</summary>
        [Fact]
        public void FormationWithNoHeroTipsAndSendsNothing()
        {
            Click(MainCity + "emBattleBtn");
            Wait(1f);
            Click(EmbattleHeroes + "0/Item");
            Click(EmbattleHeroes + "1/Item");
            Assert.Equal("0/3", Label(Embattle + "sumLab"));

            Click(Embattle + "DefendWnd/Lift/CombatBtn");
            Assert.Equal("阵上至少要有一名武将", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqHeroSaveCamp", Log);
        }

        /// <summary>Job 30: a friend's hero hired into a campaign fight's formation goes with the fight's start; the same hero twice, or a second friend, tips.</summary>
        [Fact]
        public void FriendsHeroIsHiredIntoTheFightsFormation()
        {
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_PVEMu);
            Wait(2f);
            Click(Anchor + "PVEUIWnd/PVEUIWnd(Clone)_SanguoWnd/stateWnd/m_PUI/0/1/bgSprite");
            Wait(2f);
            Click(Anchor + "PVEUIWnd/PVEUIWnd(Clone)_SanguoWnd/chapterPointsWnd/mPointsAttachObj/ChpaterPoints101/points1/bigPointBtn");
            Wait(2f);
            Click(Anchor + "PVESceneWnd/PVESceneWnd(Clone)_SanguoWnd/chapterSceneWnd/battleBtn");
            Wait(1f);
            const string Friends = Embattle + "MainWnd/Right/FriendWnd/Scroll View/Items/0/";
            Assert.Equal("[b]Cao Cao", Label(Friends + "Item/Name"));
            Assert.Equal("[b]20", Label(Friends + "Item/Btn/newLv"));

            // Cao Cao lends Liu Bei, who is on already.
            Click(Friends + "Item");
            Assert.Equal("阵上已有相同的武将", Label(Anchor + "textTipsObj/contentLabel"));
            Click(Embattle + "MainWnd/Right/Scroll View/Items/" + (Label(Embattle + "MainWnd/Right/Scroll View/Items/0/Item/BtnIcon/newLv") == "[b]12" ? "0" : "1") + "/Item");
            Assert.Equal("1/3", Label(Embattle + "sumLab"));
            Click(Friends + "Item");
            Assert.Equal("2/3", Label(Embattle + "sumLab"));
            Wait(1f);
            Assert.Equal("[b]20", Label(Embattle + "MainWnd/Lift/Embattle_1/heroItem(Clone)/Btn/newLv"));
            Click(Friends + "Item0");
            Assert.Equal("只能上阵一名好友武将", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Equal("2/3", Label(Embattle + "sumLab"));

            Click(Embattle + "MainWnd/Lift/CombatBtn");
            Wait(2f);
            Assert.Contains("<- ReqEmployForm (0xEA06) NGReqEmployForm {mefs=[{heroID=10001, pos=0, uid=10002}], type=1}", Log);
            Assert.Contains("<- ReqCarbonBattleGround", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>The row of the formation's hero list that shows Guan Yu (level 10).</summary>
        static string GuanYuRow()
        {
            return Label(EmbattleHeroes + "0/Item/BtnIcon/newLv") == "[b]10" ? "0" : "1";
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
    
        /// <summary>The hero button, Liu Bei in the roster, then his artifact tab.</summary>
        void OpenArtifacts()
        {
            Click(MainCity + "heroBtn");
            Wait(3f);
            Click(AllHero + "TestsWrap/0/Item/Icon");
            Wait(3f);
            Click(HeroScene + "artifactBtn");
            Wait(1f);
        }

        /// <summary>Job 22: one-click wear fills the empty slot, take off empties both, and the picker wears one again.</summary>
        [Fact]
        public void ArtifactsAreWornTakenOffAndPicked()
        {
            OpenArtifacts();
            Assert.Equal("[b]2", Label(HeroArtifacts + "1/IconPar/BtnIcon/newLv"));
            Assert.NotNull(Find(HeroArtifacts + "2/AddSpr"));

            Click(HeroArtifacts + "autoEquipAllEquipBtn");
            Wait(0.3f);
            Assert.Equal("一键穿戴成功", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Equal("[b]1", Label(HeroArtifacts + "2/IconPar/BtnIcon/newLv"));

            Click(HeroArtifacts + "takeOffAllEquipBtn");
            Wait(1f);
            Assert.NotNull(Find(HeroArtifacts + "1/AddSpr"));
            Assert.NotNull(Find(HeroArtifacts + "2/AddSpr"));

            Click(HeroArtifacts + "2");
            Wait(1f);
            Assert.Equal("[9100ff]赤兔甲[-]", Label(SelectArtifact + "wrapContent/0/Item/Name"));
            Click(SelectArtifact + "wrapContent/0/Item");
            Wait(1f);
            Assert.Contains("<- ReqWearEquip (0xDD14) NGReqWearEquip {byWearFlag=1, dwHeroId=10001, dwPostion=2, qwEquipId=900002}", Log);
            Assert.Equal("[b]1", Label(HeroArtifacts + "2/IconPar/BtnIcon/newLv"));
            Assert.Null(global::UnityEngine.EngineHost.FindByPath(SelectArtifact));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 22: take off all with no one-click wear before it empties the blade's slot.</summary>
        [Fact]
        public void TakeOffAllWithoutAWearAllEmptiesTheSlots()
        {
            OpenArtifacts();
            Click(HeroArtifacts + "takeOffAllEquipBtn");
            Wait(1f);
            Assert.NotNull(Find(HeroArtifacts + "1/AddSpr"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 22: a locked slot and a one-click wear with nothing better tip and send nothing.</summary>
        [Fact]
        public void LockedSlotAndNothingBetterToWearTip()
        {
            OpenArtifacts();
            Click(HeroArtifacts + "5");
            Assert.Equal("主公30级开启", Label(Anchor + "textTipsObj/contentLabel"));

            Click(HeroArtifacts + "autoEquipAllEquipBtn");
            Wait(1f);
            Click(HeroArtifacts + "autoEquipAllEquipBtn");
            Assert.Equal("没有可以穿戴的更好神器", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqWearHeroAllEquip"));
            Assert.DoesNotContain("<- ReqWearEquip ", Log);
        }
    
        /// <summary>Job 23: the blade strengthened to level 3 and raised a star; the reply's level and the star window show.</summary>
        [Fact]
        public void ArtifactIsStrengthenedAndStarredUp()
        {
            OpenArtifacts();
            Click(HeroArtifacts + "1");
            Wait(1f);
            Assert.Equal("[ff9400]青龙偃月刀[-]", Label(ArtifactMain + "mainWnd/name"));
            Assert.Equal("Lv.2", Label(ArtifactMain + "mainWnd/level"));

            Click(ArtifactMain + "mainWnd/intensifyBtn");
            Click(ArtifactMain + "intensifyWnd/strengthBtn");
            Wait(1f);
            Assert.Equal("Lv.3", Label(ArtifactMain + "mainWnd/level"));

            Click(ArtifactMain + "mainWnd/starBtn");
            Click(ArtifactMain + "starWnd/starBtn");
            Wait(1f);
            Assert.Contains("<- ReqEquipStar (0xDD07) NGReqEquipStar {dwCurrentStar=1, dwStarType=2, qwEquipId=900001}", Log);
            Assert.Equal("[b]96", Label(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/ArtifactStar/ValuePar/ValueName(Clone)/NValue"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 23: a strengthen above the lord's level and a star without its stones tip and send nothing.</summary>
        [Fact]
        public void StrengthenAboveTheLordsLevelAndStarWithoutStonesTip()
        {
            OpenArtifacts();
            Click(HeroArtifacts + "1");
            Wait(1f);
            Click(ArtifactMain + "mainWnd/intensifyBtn");
            Click(ArtifactMain + "intensifyWnd/strengthBtn");
            Wait(1f);
            Click(ArtifactMain + "intensifyWnd/strengthBtn");
            Assert.Equal("主公等级不足，无法继续强化", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqEquipStrength"));

            Click(ArtifactMain + "mainWnd/starBtn");
            Click(ArtifactMain + "starWnd/starBtn");
            Wait(1f);
            Click(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/BG/BG");
            Click(ArtifactMain + "starWnd/starBtn");
            Assert.Equal("材料不足", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqEquipStar"));
        }

        /// <summary>Job 24: a wash rolls new values, saving them adds them to the blade; the auto wash lists its rounds.</summary>
        [Fact]
        public void ArtifactIsWashedSavedAndAutoWashed()
        {
            OpenArtifacts();
            Click(HeroArtifacts + "1");
            Wait(1f);
            Click(ArtifactMain + "mainWnd/washBtn");
            Click(ArtifactMain + "washWnd/washBtn");
            Wait(2f);
            const string SaveWash = Anchor + "HeroArtifactSaveWashWnd/HeroArtifactSaveWashWnd(Clone)_SanguoWnd/";
            Assert.Equal("[b][b]30(+[b]30)", Label(SaveWash + "property1/PropertyValue"));
            Click(SaveWash + "saveBtn");
            Wait(1f);
            Assert.Contains("<- ReqEquipSaveWashProperty", Log);
            Assert.Equal("[b]30", Label(ArtifactMain + "mainWnd/disPar/addProperty(Clone)/PropertyPar/propertyItem(Clone)/PropertyValue"));

            Click(ArtifactMain + "washWnd/autoWashBtn");
            Wait(1f);
            const string AutoWash = Anchor + "ArtifactAutoWashWnd/ArtifactAutoWashWnd(Clone)_SanguoWnd/";
            Click(AutoWash + "startBtn");
            Wait(1f);
            Assert.Equal("生命 200(+50) 攻击 40(+10) 防御 25(+5)", Label(AutoWash + "roundGrid/2/Property"));
            Assert.Equal("已保留", Label(AutoWash + "roundGrid/2/State"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    
        /// <summary>Job 25: the blade's levels pass to the twin swords for 200 diamonds; too few diamonds the second time ask to recharge and send nothing.</summary>
        [Fact]
        public void ArtifactLevelsAreInheritedUntilTheDiamondsRunOut()
        {
            OpenArtifacts();
            Click(HeroArtifacts + "1");
            Wait(1f);
            Click(ArtifactMain + "mainWnd/inheritEqupBtn");
            Wait(1f);
            const string Switch = Anchor + "ArtifactSwitchWnd/ArtifactSwitchWnd(Clone)_SanguoWnd/";
            const string Confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
            Assert.Equal("[b]200", Label(Switch + "costLabel"));
            Click(Switch + "toSelectItem");
            Wait(1f);
            Assert.Equal("[9100ff]雌雄双股剑[-]", Label(SelectArtifact + "wrapContent/0/Item/Name"));
            Click(SelectArtifact + "wrapContent/0/Item");
            Click(Switch + "switchBtn");
            Wait(0.5f);
            Assert.Equal("[F9F3C9][b]是否消耗200钻石进行继承？", Label(Confirm + "Text"));
            Click(Confirm + "Btn1");
            Wait(1f);
            Assert.Contains("<- ReqEquipInherit (0xDD12) NGReqEquipInherit {qwEquipIdInHeritBefore=900001, qwEquipIdInheritAfter=900003}", Log);
            Assert.Equal("Lv.1", Label(Switch + "fromInfoItem/level"));
            Assert.Equal("Lv.2", Label(Switch + "toInfoItem/level"));

            Click(Switch + "switchBtn");
            Wait(0.5f);
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Confirm + "Text"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqEquipInherit"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    
        /// <summary>Job 26: two artifacts fused into a new one; a fuse short of artifacts tips and sends nothing.</summary>
        [Fact]
        public void ArtifactsAreFused()
        {
            OpenArtifacts();
            Click(HeroArtifacts + "mergeEqupBtn");
            Wait(1f);
            Assert.Equal("[9100ff]赤兔甲[-]", Label(Fuse + "wrap1/0/Item/Buy1/Name"));
            Assert.Equal("[9100ff]雌雄双股剑[-]", Label(Fuse + "wrap1/0/Item0/Buy1/Name"));

            Click(Fuse + "wrap1/0/Item/Buy1");
            Click(Fuse + "PanelBg/WindegetBg1/BtnRefinery");
            Assert.Equal("请选择2件神兵", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.DoesNotContain("<- ReqEquipCompound", Log);

            Click(Fuse + "wrap1/0/Item0/Buy1");
            Assert.Equal("3000", Label(Fuse + "PanelBg/WindegetBg1/BtnRefinery/Cost"));
            Click(Fuse + "PanelBg/WindegetBg1/BtnRefinery");
            Wait(0.5f);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(3f);
            Assert.Contains("<- ReqEquipCompound (0xDD0D) NGReqEquipCompound {vecEquipId=[900002, 900003]}", Log);
            Assert.Null(global::UnityEngine.EngineHost.FindByPath(Fuse + "wrap1/0"));
            Assert.NotNull(Find(Anchor + "PlayerBagTipWnd/PlayerBagTipWnd(Clone)_SanguoWnd"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    
        /// <summary>Job 26: more fuse slots configured than the window holds (16) still open the fuse tab.</summary>
        [Fact]
        public void FuseTabOpensWithMoreSlotsConfiguredThanItHolds()
        {
            SanGuo.DB.DBStore.instance.getRoleBase(226).Value = "20";
            OpenArtifacts();
            Click(HeroArtifacts + "mergeEqupBtn");
            Wait(1f);
            Assert.Equal("[9100ff]赤兔甲[-]", Label(Fuse + "wrap1/0/Item/Buy1/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        const string Fuse = Anchor + "PlayerFuseWnd/PlayerFuseWnd(Clone)_SanguoWnd/";

        /// <summary>The artifact tab's fuse button, then the fuse window's tab of the given number.</summary>
        void OpenFuseTab(int tab)
        {
            OpenArtifacts();
            Click(HeroArtifacts + "mergeEqupBtn");
            Wait(1f);
            Click(Fuse + "PanelBg/BtnChoose" + tab);
            Wait(1f);
        }

        /// <summary>Job 26: ten pieces combined into the blade's drawing; with the pieces gone a second combine tips and sends nothing.</summary>
        [Fact]
        public void DrawingPiecesAreCombinedUntilTheyRunShort()
        {
            OpenFuseTab(3);
            Assert.Equal("[ff9400]青龙刀图纸[-]", Label(Fuse + "wrap3/0/Item/Buy3/Name"));
            Assert.Equal("10/10", Label(Fuse + "wrap3/0/Item/Buy3/Gold"));

            Click(Fuse + "wrap3/0/Item/Buy3");
            Assert.Equal("已拥有1件", Label(Fuse + "PlayerTipWnd/Have"));
            Click(Fuse + "PlayerTipWnd/BtnFuseTips");
            Wait(1f);
            Assert.Contains("<- ReqDrawingCombine (0xF909) NGReqDrawingCombine {drawid=60001}", Log);
            Assert.Equal("[ff9400]青龙刀图纸[-]", Label(Anchor + "PlayerBagTipWnd/PlayerBagTipWnd(Clone)_SanguoWnd/wrap/0/Item/Name"));
            Assert.Equal("0/10", Label(Fuse + "wrap3/0/Item/Buy3/Gold"));

            Click(Fuse + "wrap3/0/Item/Buy3");
            Click(Fuse + "PlayerTipWnd/BtnFuseTips");
            Assert.Equal("图纸碎片不足", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqDrawingCombine"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 26: the drawing forges a new blade once its artifact slot is filled; with the slot empty it tips and sends nothing.</summary>
        [Fact]
        public void DrawingIsForgedOnceItsSlotsAreFilled()
        {
            OpenFuseTab(2);
            Click(Fuse + "PanelBg/WindegetBg2/BtnChooseMap");
            Assert.Equal("[ff9400]青龙刀图纸[-]", Label(Fuse + "wrap2/0/Item/Buy2/Name"));
            Click(Fuse + "wrap2/0/Item/Buy2");
            Assert.Equal("[b]2000", Label(Fuse + "PanelBg/WindegetBg2/Cost"));
            Assert.Equal("3/1", Label(Fuse + "PanelBg/WindegetBg2/BtnMap0/Icon1/Icon1/BtnIcon/quantity"));
            Click(Fuse + "PanelBg/WindegetBg2/BtnDoMap");
            Assert.Equal("材料不足", Label(Anchor + "textTipsObj/contentLabel"));

            Click(Fuse + "PanelBg/WindegetBg2/BtnMap1");
            Assert.Equal("请选择一件紫色神兵", Label(Fuse + "PanelBg/WindegetBg2/Up/ChooseLabel"));
            Assert.Equal("[9100ff]赤兔甲[-]", Label(Fuse + "wrap2/0/Item/Buy2/Name"));
            Click(Fuse + "wrap2/0/Item/Buy2");
            Assert.DoesNotContain("<- ReqForge", Log);
            Click(Fuse + "PanelBg/WindegetBg2/BtnDoMap");
            Wait(0.5f);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(1f);
            Assert.Contains("<- ReqForge (0xF90B) NGReqForge {draw=60001, equiplist=[{cost=1, count=0, equipid=0}, {cost=2, count=1, equipid=900002}]}", Log);
            Assert.Equal("[ff9400]青龙偃月刀[-]", Label(Anchor + "PlayerBagTipWnd/PlayerBagTipWnd(Clone)_SanguoWnd/wrap/0/Item/Name"));
            Assert.Equal("[b]48000", Label(MainCity + "silver"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    
        /// <summary>The hero button, Liu Bei in the roster, his equipment tab, then the plate of the given part.</summary>
        void OpenPlate(int part)
        {
            Click(MainCity + "heroBtn");
            Wait(3f);
            Click(AllHero + "TestsWrap/0/Item/Icon");
            Wait(3f);
            Click(HeroScene + "equipTypeBtn");
            Click(HeroScene + "heroEquip/" + part);
            Wait(1f);
        }

        /// <summary>Job 21: an attack gem set in the first plate and the plate god-cast to its next stage.</summary>
        [Fact]
        public void PlateTakesAGemAndIsGodCast()
        {
            OpenPlate(1);
            const string Equipment = Anchor + "EquipmentWnd/EquipmentWnd(Clone)_SanguoWnd/";
            Assert.Equal("[029eff][b]青龙命格 +1[-]", Label(Equipment + "mainIcon/Name"));
            Assert.Equal("[b]1000", Label(Equipment + "consume"));

            Click(Equipment + "gem1");
            Wait(1f);
            Assert.Equal("攻击+20", Label(Equipment + "wrap/51001/PropertyValue"));
            Click(Equipment + "wrap/51001");
            Wait(1f);
            Assert.Contains("<- ReqEquipGemInsert (0xB507) NGReqEquipGemInsert {gems=[{gemID=51001, index=0, part=1}], hero=10001}", Log);
            Assert.Equal("[b][029eff]一级攻击宝石[-][-]", Label(Equipment + "gem1/name"));

            Click(Equipment + "primBtn");
            Wait(1f);
            Assert.Contains("<- ReqEquipUpgrade (0xB503) NGReqEquipUpgrade {hero=10001, part=1}", Log);
            Assert.Equal("[b]+1", Label(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/Equip/EquipItem_1/Grade"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 21: three attack gems of the bag compounded into a level-2 gem; with one left a second compound tips and sends nothing.</summary>
        [Fact]
        public void GemsAreCompoundedUntilTooFewAreLeft()
        {
            const string Bag = Anchor + "PlayerBagWnd/PlayerBagWnd(Clone)_SanguoWnd/";
            const string Compound = Anchor + "GemCompoundWnd/GemCompoundWnd(Clone)_SanguoWnd/";
            Click(MainCity + "bagButton");
            Wait(1f);
            Click(Bag + "wrap/3/Item/BtnIcon");
            Assert.Equal("拥有： 4", Label(Bag + "leftWnd/itemCount"));
            Click(Bag + "leftWnd/gemCombineBtn");
            Wait(1f);
            Assert.Equal("4/3", Label(Compound + "gemCount"));

            Click(Compound + "compoundBtn");
            Wait(1f);
            Assert.Contains("<- ReqBagItemCombine", Log);
            Assert.Equal("1/3", Label(Compound + "gemCount"));
            Click(Compound + "compoundBtn");
            Assert.Equal("宝石数量不足", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqBagItemCombine"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 21: a plate whose god-cast needs a higher hero level tips and sends nothing.</summary>
        [Fact]
        public void PlateAboveTheHerosLevelTipsAndSendsNothing()
        {
            OpenPlate(2);
            Click(Anchor + "EquipmentWnd/EquipmentWnd(Clone)_SanguoWnd/primBtn");

            Assert.Equal("武将15级才能托造", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.DoesNotContain("<- ReqEquipUpgrade", Log);
        }

        /// <summary>Job 21: the plate window opened for a hero whose uid is above the 32-bit range shows that hero's plate.</summary>
        [Fact]
        public void PlateOfAHeroWithALargeUidShows()
        {
            HeroProxy heroes = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroes.HeroDataDic[4294977297UL] = heroes.GetRecruitHero(10001);
            Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, "1,4294977297,1", EUILayer.MaxLayer);
            Wait(1f);

            Assert.Equal("[029eff][b]青龙命格 +1[-]", Label(Anchor + "EquipmentWnd/EquipmentWnd(Clone)_SanguoWnd/mainIcon/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    
        const string Mount = Anchor + "MountWnd/MountWnd(Clone)_SanguoWnd/";

        /// <summary>The mount's link (ModuleJumpManager, as a task's or the city's mount building's jump reaches it).</summary>
        void OpenMount()
        {
            Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_MOUNT, null);
            Wait(1f);
        }

        /// <summary>Job 28: the mount shows; the stirrups worn, a feed, two stars (to the top one, past which a tap tips) and a skin change redraw it from the replies.</summary>
        [Fact]
        public void MountWearsFeedsStarsAndChangesSkin()
        {
            OpenMount();
            Assert.Contains("<- ReqGetMount", Log);
            Assert.Equal("的卢", Label(Mount + "mountName"));
            Assert.Equal("1星", Label(Mount + "mountStar"));
            Assert.Equal("40/100", Label(Mount + "mountGrow"));
            Assert.Equal("已装备", Label(Mount + "equipGrid/1/State"));
            Assert.Equal("可装备", Label(Mount + "equipGrid/2/State"));

            Click(Mount + "equipGrid/2");
            Wait(1f);
            Assert.Contains("<- ReqUpMount", Log);
            Assert.Equal("已装备", Label(Mount + "equipGrid/2/State"));

            Click(Mount + "feedBtn");
            Wait(1f);
            Assert.Equal("60/100", Label(Mount + "mountGrow"));
            Assert.Equal("已装备", Label(Mount + "equipGrid/2/State"));

            Click(Mount + "starBtn");
            Wait(1f);
            Assert.Contains("<- ReqMountUpgradeStar", Log);
            Assert.Equal("2星", Label(Mount + "mountStar"));
            Click(Mount + "starBtn");
            Wait(1f);
            Assert.Equal("3星", Label(Mount + "mountStar"));
            Click(Mount + "starBtn");
            Assert.Equal("升星材料不足", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqMountUpgradeStar").Count);

            Click(Mount + "skinBtn");
            Click(Mount + "skinGrid/70002");
            Wait(1f);
            Assert.Equal("赤兔", Label(Mount + "mountName"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 28: a star that takes two items, both in the bag, is one upgrade on offer, as with one item.</summary>
        [Fact]
        public void MountStarTakingTwoHeldItemsCountsOneUpgrade()
        {
            OpenMount();
            MountProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
            int withOneItem = proxy.MountOperation;
            SanGuo.DB.DBStore.instance.getMountsStar(1).RequiredItem.Add(new SanGuo.DB.IDCount { id = 20002, count = 1 });
            proxy.SetMountOperation();
            Assert.Equal(withOneItem, proxy.MountOperation);
        }

        /// <summary>Job 28: a slot's equipment not in the bag is combined from its pieces in the compound window, and can then be worn.</summary>
        [Fact]
        public void MountEquipmentIsCombinedFromItsPieces()
        {
            OpenMount();
            Assert.Equal("未获得", Label(Mount + "equipGrid/3/State"));
            Click(Mount + "equipGrid/3");
            Wait(1f);
            const string Compound = Anchor + "EquipCompoundWnd/EquipCompoundWnd(Clone)_SanguoWnd/";
            Assert.Equal("马铠", Label(Compound + "equipName"));
            Assert.Equal("5/5", Label(Compound + "materialCount"));

            Click(Compound + "compoundBtn");
            Wait(1f);
            Assert.Contains("<- ReqBagItemCombine", Log);
            Assert.Equal("1", Label(Compound + "equipCount"));
            Assert.Equal("0/5", Label(Compound + "materialCount"));
            Click(Compound + "compoundBtn");
            Assert.Equal("材料不足", Label(Anchor + "textTipsObj/contentLabel"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqBagItemCombine"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>Job 28: a slot above the lord's level and a grade rise with slots not worn tip and send nothing.</summary>
        [Fact]
        public void MountSlotAboveTheLordsLevelAndGradeTip()
        {
            OpenMount();
            Click(Mount + "equipGrid/4");
            Assert.Equal("主公等级不足，无法装备", Label(Anchor + "textTipsObj/contentLabel"));
            Click(Mount + "gradeBtn");
            Assert.Equal("装备未穿齐，无法升阶", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.DoesNotContain("<- ReqUpMount", Log);
            Assert.DoesNotContain("<- ReqMountUpgradeGrade", Log);
        }
    }
}
