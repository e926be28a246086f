/*
 * Drives the game's hero, recruit and office screens by clicking scene paths, then checks the text
 * the UI shows and the log of requests sent to the server. Both classes inherit Click, Wait,
 * Label, Find, Log and the Anchor and MainCity roots. Each Fact opens its windows from the main
 * city in a fixed order and waits after a click so the next window or reply can arrive before a
 * path is read. Many tests repeat an action until the client refuses it, then count that request
 * in Log to show the refused click sent nothing. The second class logs in itself, against its own
 * seed file.
 */
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 9-20: the sample seed's heroes, from the main city's hero and recruit buttons.</summary>
    public class HeroTests : CityTest
    {
        /// <summary>
        /// Each window root is the instantiated window's path under Anchor. Info nests under
        /// HeroScene, so changing either prefix moves every path built from it.
        /// </summary>
        const string AllHero = Anchor + "AllHeroWnd/AllHeroWnd(Clone)_SanguoWnd/";
        const string HeroScene = Anchor + "HeroSceneWnd/HeroSceneWnd(Clone)_SanguoWnd/";
        const string Info = HeroScene + "currentHeroInfo/";

        /// <summary>The hero button, then the hero in the given row of the roster.</summary>
        void OpenHero(int row)
        {
            // Opens the hero roster, then a row's icon. Rows 0 and 1 are heroes the player owns,
            // while row 2 holds fragments only, so callers pass 0 or 1.
            Click(MainCity + "heroBtn");
            Wait(3);
            // The row number is pasted straight into the path, so it names a child of TestsWrap
            // and nothing checks its range.
            Click(AllHero + "TestsWrap/" + row + "/Item/Icon");
            Wait(3);
        }

        [Fact]
        public void TheRosterShowsTheHeroesTheirDetailsAndFetters()
        {
            Click(MainCity + "heroBtn");
            Wait(3);
            // Labels are compared with their markup, such as bold and closing tags, so a change in
            // formatting fails these asserts just as a change in text would.
            Assert.Equal("[b]刘备[-]", Label(AllHero + "TestsWrap/0/Item/Icon/nameLabel"));
            Assert.Equal("[b]关羽[-]", Label(AllHero + "TestsWrap/1/Item/Icon/nameLabel"));
            // Row 2 shows a fragment count, 30 held of 30 needed, where the owned rows show a
            // name.
            Assert.Equal("[b]30/30[-][-]", Label(AllHero + "TestsWrap/2/Item/Icon/sum"));
            Click(AllHero + "TestsWrap/0/Item/Icon");
            Wait(3);
            Assert.Equal("[b]12[b]", Label(Info + "lv"));
            Assert.Equal("[b]0/1200", Label(Info + "expLab"));
            Assert.Equal("[ab3e13]生命", Label(HeroScene + "heroDetailsWnd/propertyWnd/ItemPar/propertyItem(Clone)/Name"));
            Click(HeroScene + "fettersBtn");
            Wait(2);
            Assert.Equal("刘备与关羽、张飞同时上阵", Label(Anchor + "HeroFettersWnd/HeroFettersWnd(Clone)_SanguoWnd/fetterDes"));
            // Opening the roster must have asked the server for the hero list, and no step may
            // have logged an exception.
            Assert.Contains("<- ReqHeroList", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void LevelUpRaisesTheHerosLevelUntilTheHeroExpRunsOut()
        {
            // Row 1 is the hero below the player's level, so one level-up can succeed.
            OpenHero(1);
            Click(Info + "upgradeBtn");
            Click(Info + "heroUpgradeLevelWnd/Upgrade");
            Wait(2);
            // The whole request line is matched, fields and values included, so any change in what
            // the client sends breaks it.
            Assert.Contains("<- ReqHeroLevelUp (0xB109) NGReqHeroLevelUp {max_lv=0, uid=10002}", Log);
            Assert.Equal("[b]11[b]", Label(Info + "lv"));
            // The window now shows hero level 11 against 12, and 30 experience held against the
            // 110 the next level needs, so the next click has too little experience.
            Assert.Equal("[b]11/12", Label(Info + "heroUpgradeLevelWnd/Sprite/Level"));
            Assert.Equal("[b]30/110", Label(Info + "heroUpgradeLevelWnd/GameObject/Consume"));

            Click(Info + "heroUpgradeLevelWnd/Upgrade");
            // No Wait comes before this read, because the tip appears at once without a server
            // reply.
            Assert.Equal("武将经验不足", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1);
            // Exactly one match shows the second, refused click sent no request.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqHeroLevelUp"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AHeroAtThePlayersLevelCannotLevelUp()
        {
            // Row 0 already stands at level 12, as the roster test shows, so the client tips and
            // never sends.
            OpenHero(0);
            Click(Info + "upgradeBtn");
            Click(Info + "heroUpgradeLevelWnd/Upgrade");
            Assert.Equal("武将等级不能超过主公等级", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1);
            Assert.DoesNotContain("<- ReqHeroLevelUp", Log);
        }

        [Fact]
        public void BreakthroughRaisesTheStageUntilTheLastOne()
        {
            OpenHero(0);
            // The break button is on the equipment tab, so that tab is chosen first.
            Click(HeroScene + "equipTypeBtn");
            Click(HeroScene + "heroEquip/breakBtn");
            Wait(3);
            Assert.Contains("<- ReqHeroEvolve (0xB126) NGReqHeroEvolve {dwHeroID=10001}", Log);
            Assert.Equal("[029eff][b]刘备+1[-]", Label(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/HeroGrade/HeroName"));
            // Clicking the popup's background closes it so the break button can be reached again.
            Click(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/BG/BG");

            // The hero is now at its top stage, so this second break only tips, and the log keeps
            // a single evolve request.
            Click(HeroScene + "heroEquip/breakBtn");
            Assert.Equal("武将已达最高阶", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqHeroEvolve"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void StarUpSpendsTheFragmentsUntilTooFewAreLeft()
        {
            OpenHero(1);
            // 25 fragments are held against 20 needed. The star-up spends 20, leaving 5, and the
            // next star asks for 30.
            Assert.Equal("[b]25/20", Label(Info + "starLab"));
            Click(Info + "starBtn");
            // The star button first opens a cost confirmation, and its Btn1 accepts.
            Click(Anchor + "TipsConsumWnd/TipsConsumWnd(Clone)_SanguoWnd/Btn1");
            Wait(2);
            Assert.Contains("<- ReqHeroStarUp (0xB117) NGReqHeroStarUp {uid=10002}", Log);
            Assert.Equal("[b]5/30", Label(Info + "starLab"));
            Assert.Equal("[b]49000", Label(HeroScene + "sliver/Sliver"));
            // The star flies to its place, then the star-up popup shows the growth.
            Wait(8);
            Assert.Equal("武将升星", Label(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/BG/Name"));
            Click(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/BG/BG");

            // With 5 fragments of the 30 needed, the star button opens the where-to-get window for
            // this hero's fragments instead of sending.
            Click(Info + "starBtn");
            Wait(1);
            Assert.Equal("[b]关羽碎片", Label(Anchor + "ItemCoinGetWnd/ItemCoinGetWnd(Clone)_SanguoWnd/nameLabel"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqHeroStarUp"));
            Assert.DoesNotContain("[Exception]", Log);
            Assert.DoesNotContain("Not find", Log);
        }

        [Fact]
        public void SkillUpgradeRaisesTheSkillsLevel()
        {
            OpenHero(0);
            Click(HeroScene + "skillTypeBtn");
            // Before the upgrade the skill's label is read from the child named 1, and afterwards
            // the level 2 label is read from the child named 2. Both child names are part of the
            // expected result.
            Assert.Equal("[b][fffaf5]仁德 Lv.1", Label(HeroScene + "heroSkillwnd/PUIWC/1/Name"));
            Click(HeroScene + "heroSkillwnd/PUIWC/1/Btn");
            Wait(2);
            Assert.Contains("<- ReqGiftLevelUp (0xB124) NGReqGiftLevelUp {dwGiftId=1001, dwHeroID=10001, times=1}", Log);
            Assert.Equal("[b][fffaf5]仁德 Lv.2", Label(HeroScene + "heroSkillwnd/PUIWC/2/Name"));
            Assert.Equal("[b]49500", Label(HeroScene + "sliver/Sliver"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void UpgradingAllSkillsWithNoneLeftToRaiseTipsAndSendsNothing()
        {
            // Row 1 has no skill left to raise, so the auto-upgrade button tips at once and no
            // request is logged.
            OpenHero(1);
            Click(HeroScene + "skillTypeBtn");
            Click(HeroScene + "heroSkillwnd/autoUpgradeBtn");
            Assert.Equal("没有可升级的技能", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1);
            Assert.DoesNotContain("<- ReqGiftAutoLevelUp", Log);
        }

        const string Talent = Anchor + "HeroTalentWnd/HeroTalentWnd(Clone)_SanguoWnd/";
        const string Awake = Anchor + "HeroAwakeWnd/HeroAwakeWnd(Clone)_SanguoWnd/";

        [Fact]
        public void TalentPillsRaiseTheTalentAndThenTheHeroAwakens()
        {
            OpenHero(0);
            Click(HeroScene + "talentBtn");
            Click(HeroScene + "heroTalentWnd/Scroll View/HeroTalentSkillWnd/TalentSkill/Btn");
            Wait(1);
            Assert.Equal("[b]等级 0", Label(Talent + "LevelPar/Level"));
            // Picks the first pill in the grid, then two Add clicks set its count to 2, which the
            // request carries as count=2 for item 22003.
            Click(Talent + "TalentPar/TalentPar/Scroll View/Grid/0/Item/Btn");
            Click(Talent + "LevelPar/Select/Add");
            Click(Talent + "LevelPar/Select/Add");
            Click(Talent + "TalentPar/TalentBtn");
            Wait(2);
            Assert.Contains("<- ReqTalentLevelUp (0xB12A) NGReqTalentLevelUp {heroID=10001, useItem=[{id=22003, count=2}]}", Log);
            // One talent level is gained, with 100 of the 300 experience needed for the next.
            Assert.Equal("[b]等级 1", Label(Talent + "LevelPar/Level"));
            Assert.Equal("[b]100/300", Label(Talent + "LevelPar/ExpSlide/ExpLabel"));

            // The talent window is closed so the awaken button under the hero scene can be
            // clicked.
            Click(Talent + "BG/Close");
            Wait(1);
            // The child named 101 is the awaken entry, and the failing test below uses the same
            // one.
            Click(HeroScene + "heroTalentWnd/Scroll View/HeroAwakeWnd/101/AwakeBtn");
            Wait(1);
            Click(Awake + "ConsumeNum/AwakeBtn");
            Wait(3);
            Assert.Contains("<- ReqHeroAwake (0xB12C) NGReqHeroAwake {heroID=10001}", Log);
            Assert.Equal("武将觉醒", Label(Anchor + "UpgradeWnd/UpgradeWnd(Clone)_SanguoWnd/BG/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AwakeningBelowItsTalentLevelAndTrainingWithoutPillsTipAndSendNothing()
        {
            // Same path as the talent test, but the talent is never raised, so awakening is
            // refused while the talent level is still 0.
            OpenHero(0);
            Click(HeroScene + "talentBtn");
            Click(HeroScene + "heroTalentWnd/Scroll View/HeroAwakeWnd/101/AwakeBtn");
            Wait(1);
            Click(Awake + "ConsumeNum/AwakeBtn");
            Assert.Equal("天赋等级不足，无法觉醒", Label(Anchor + "textTipsObj/contentLabel"));
            Click(Awake + "BG/Close");
            Wait(1);
            Click(HeroScene + "heroTalentWnd/Scroll View/HeroTalentSkillWnd/TalentSkill/Btn");
            Wait(1);
            // Training with no pill chosen is also stopped on the client, so neither request
            // appears in the log.
            Click(Talent + "TalentPar/TalentBtn");
            Assert.Equal("请先选择天赋丹", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1);
            Assert.DoesNotContain("<- ReqHeroAwake", Log);
            Assert.DoesNotContain("<- ReqTalentLevelUp", Log);
        }

        const string Soul = Anchor + "HeroSoulWnd/HeroSoulWnd(Clone)_SanguoWnd/";

        [Fact]
        public void FightSoulRisesUntilTheFragmentsRunShort()
        {
            OpenHero(0);
            Click(Info + "heroSoulBtn");
            Wait(1);
            // The soul starts at 0 of 3 levels. One level-up sends current level 0 and leaves 1/3
            // with 10 fragments shown.
            Assert.Equal("[b]0/3", Label(Soul + "PUIWC/1/Level"));
            Click(Soul + "PUIWC/1/Btn");
            Wait(2);
            Assert.Contains("<- ReqHeroFightSoulUpLevel (0xB119) NGReqFightSoulLevelUp {dwCurrentLevel=0, dwHeroId=10001, dwSkillId=1}", Log);
            Assert.Equal("[b]1/3", Label(Soul + "PUIWC/1/Level"));
            Assert.Equal("[b]10", Label(Soul + "PUIWC/1/DebrisNum"));

            // The fragments now fall short, so the click opens the where-to-get window for the
            // hero's fragments and only one request is logged.
            Click(Soul + "PUIWC/1/Btn");
            Wait(1);
            Assert.Equal("[b]刘备碎片", Label(Anchor + "ItemCoinGetWnd/ItemCoinGetWnd(Clone)_SanguoWnd/nameLabel"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqHeroFightSoulUpLevel"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        const string Arms = HeroScene + "HeroArmsAnchor/HeroArmsWnd/MainHeroArmsWnd/";

        [Fact]
        public void TroopTypeRisesItsNewSkillIsChosenAndTheBooksRunShort()
        {
            OpenHero(1);
            // Row 1's troop type page is reached through the hero window's arms button.
            Click(Info + "HeroWnd/Anchor/ArmsBtn");
            Wait(1);
            Click(Arms + "ArmsUpLevelWnd/LevelUpBtn");
            Wait(2);
            Assert.Contains("<- ReqHeroArmsLevelUp (0xB130) NGReqHeroArmsLevelUp {hid=10002}", Log);
            Assert.Equal("兵种升级成功", Label(Anchor + "HeroArmsUpGradeWnd/HeroArmsUpGradeWnd(Clone)_SanguoWnd/Tips"));

            Click(Arms + "ArmsSkillWnd/SkillSelBtn");
            Wait(1);
            // The child named 602 in the selection list matches skillid=602 in the request.
            Click(Anchor + "HeroArmsSkillSelWnd/HeroArmsSkillSelWnd(Clone)_SanguoWnd/SkillPar/SkillScroll/602/SelBtn");
            Wait(2);
            Assert.Contains("<- ReqHeroArmsSkillSel (0xB132) NGReqHeroArmsSkillSel {hid=10002, skillid=602}", Log);
            Assert.Equal("突击", Label(Arms + "ArmsSkillWnd/Name"));

            // One war book is left of the six the next level asks for: the button is off and the
            // book's icon shows where to get more.
            Assert.False(UICamera.Click(Find(Arms + "ArmsUpLevelWnd/LevelUpBtn")));
            // 22002 is the war book's icon child, and clicking it opens the where-to-get window
            // named for the book.
            Click(Arms + "ArmsUpLevelWnd/ConsumePar/IconPar/22002");
            Wait(1);
            Assert.Equal("[b]兵书", Label(Anchor + "ItemCoinGetWnd/ItemCoinGetWnd(Clone)_SanguoWnd/nameLabel"));
            // Only one level-up request was logged, so the disabled button sent nothing.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqHeroArmsLevelUp"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        const string Rebirth = Anchor + "HeroRebirthWnd/HeroRebirthWnd(Clone)_SanguoWnd/";
        const string Confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";

        [Fact]
        public void RebirthTakesTheHeroBackToLevelOneUntilTheDiamondsRunShort()
        {
            OpenHero(1);
            Click(Info + "HeroWnd/CurrentHero/Anchor/RebirthBtn");
            Wait(1);
            // The rebirth price, 200 diamonds, appears again in the confirmation text below.
            Assert.Equal("[b]200", Label(Rebirth + "Gold"));
            Click(Rebirth + "RebirthBtn");
            Wait(1);
            Assert.Equal("[F9F3C9][b]确定花费200钻石重生关羽吗？", Label(Confirm + "Text"));
            Click(Confirm + "Btn1");
            Wait(3);
            Assert.Contains("<- ReqHeroRebirth (0xB12E) NGReqHeroRebirth {heroID=10002}", Log);
            // Rebirth returns the hero to level 1 with 0 of 100 experience.
            Assert.Equal("[b]1[b]", Label(Info + "lv"));
            Assert.Equal("[b]0/100", Label(Info + "expLab"));

            // 100 diamonds are left of the 200 a rebirth costs: the recharge dialog instead.
            Click(Info + "HeroWnd/CurrentHero/Anchor/RebirthBtn");
            Wait(1);
            Click(Rebirth + "RebirthBtn");
            Wait(1);
            // The same confirmation window now asks about recharging instead of stating a cost,
            // and no second rebirth request is sent.
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Confirm + "Text"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqHeroRebirth"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ASkinBoughtIsOwnedAndWorn()
        {
            OpenHero(0);
            Click(HeroScene + "skinBtn");
            Wait(2);
            // Opening skins first fetches the hero's skin info from the server.
            Assert.Contains("<- ReqHeroFashionInfo (0xB11B) NGReqFashionBuyInfo {dwHeroId=10001}", Log);
            Click(HeroScene + "skinWrapContent/1/BtnIcon");
            Wait(1);
            Assert.Equal("刘备·皇袍", Label(HeroScene + "heroSkinPar/Name/Label"));
            Assert.Equal("[b]100", Label(HeroScene + "heroSkinPar/BuyBtn/Sum"));
            Click(HeroScene + "heroSkinPar/BuyBtn");
            Wait(2);
            Assert.Contains("<- ReqBuyHeroFashion (0xB11D) NGReqBuyHeroFashion {dwHeroId=10001, dwPaimaryKey=1}", Log);
            // After the purchase the buy button no longer exists in the scene, which FindByPath
            // reports as null.
            Assert.Null(UnityEngine.EngineHost.FindByPath(HeroScene + "heroSkinPar/BuyBtn"));
            // Closing the panel on an owned skin is what sends the wear request with skin id
            // 10011. The hero's name label then shows the skin name.
            Click(HeroScene + "heroSkinPar/CloseBtn");
            Wait(3);
            Assert.Contains("<- ReqWearHeroFashion (0xB120) NGReqWearHeroFashion {dwFashionID=10011, dwHeroID=10001}", Log);
            Assert.Equal("[b][029eff]刘备·皇袍[-][-]", Label(Info + "name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ASkinOnlyLookedAtIsNotWorn()
        {
            OpenHero(0);
            Click(HeroScene + "skinBtn");
            Wait(2);
            Click(HeroScene + "skinWrapContent/1/BtnIcon");
            // The skin is chosen but not bought, so closing sends no wear request and the name
            // stays unchanged.
            Click(HeroScene + "heroSkinPar/CloseBtn");
            Wait(2);
            Assert.DoesNotContain("<- ReqWearHeroFashion", Log);
            Assert.Equal("[b][029eff]刘备[-][-]", Label(Info + "name"));
        }

        [Fact]
        public void FullFragmentsMakeTheirHero()
        {
            Click(MainCity + "heroBtn");
            Wait(3);
            // Row 2 is opened by hand because OpenHero is only called for owned heroes.
            Click(AllHero + "TestsWrap/2/Item/Icon");
            Wait(3);
            Assert.Equal("[b]30/30", Label(Info + "starLab"));
            // At 30 of 30 fragments the star button combines them into the hero instead of raising
            // a star, sending one combine for fragment 21003.
            Click(Info + "starBtn");
            Wait(3);
            Assert.Contains("<- ReqCombineFrag (0xB407) NGReqCombineFrag {tid=21003, count=1}", Log);
            Assert.Equal("[b][029eff]张飞[-][-]", Label(Info + "name"));
            Assert.Equal("[b]1[b]", Label(Info + "lv"));
            // Gaining the hero also opens the fetter activation window showing the fetter's bonus.
            Assert.Equal("桃园结义 生命+50", Label(Anchor + "ActivateHeroFetterWnd/ActivateHeroFetterWnd(Clone)_SanguoWnd/fetterLabel"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void UniversalFragmentsTurnIntoTheHerosUntilTooFewAreLeft()
        {
            const string Convert = Anchor + "HeroFragConvertWnd/HeroFragConvertWnd(Clone)_SanguoWnd/";
            OpenHero(1);
            Click(Info + "fragConvert");
            Wait(1);
            // 25 of the hero's fragments are held against 20. One conversion adds one, giving 26,
            // and what is left afterwards is too little for another, so the second click tips.
            Assert.Equal("[b]25/20", Label(Convert + "fragProgressLabel"));
            Click(Convert + "oneTransBtn");
            Wait(2);
            Assert.Contains("<- ReqChangeFragConvert (0xD00F) ReqAckChangeFragConvert {fragmentID=21002, count=1}", Log);
            Assert.Equal("[b]26/20", Label(Convert + "fragProgressLabel"));

            Click(Convert + "oneTransBtn");
            Assert.Equal("万能碎片不足", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqChangeFragConvert"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void RecruitGivesItsCardAndWithoutDiamondsOpensTheRechargeDialog()
        {
            const string Recruit = Anchor + "HeroRecruitWnd/HeroRecruitWnd(Clone)_SanguoWnd/";
            // The recruit link of the war book's where-to-get window.
            OpenHero(1);
            Click(Info + "HeroWnd/Anchor/ArmsBtn");
            Wait(1);
            Click(HeroScene + "HeroArmsAnchor/HeroArmsWnd/MainHeroArmsWnd/ArmsUpLevelWnd/ConsumePar/IconPar/22002");
            Wait(1);
            Click(Anchor + "ItemCoinGetWnd/ItemCoinGetWnd(Clone)_SanguoWnd/grid/gridItem");
            Wait(3);
            // Opening the recruit window first asks the server for recruit info. The balance shown
            // is 300 diamonds.
            Assert.Contains("<- ReqGetRecruitInfo", Log);
            Assert.Equal("[b]300", Label(Recruit + "diamondAll"));
            Click(Recruit + "oneBtn");
            Wait(3);
            // ten=0 marks a single recruit, while the ten-recruit test sends ten=1.
            Assert.Contains("<- ReqRecruit (0xCA03) NGReqHeroRecruit {ten=0}", Log);
            Assert.Equal("[b]张飞碎片X5", Label(Recruit + "one/Item/name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TenRecruitsSpendTheVoucherAndThenWantDiamonds()
        {
            const string Recruit = Anchor + "HeroRecruitWnd/HeroRecruitWnd(Clone)_SanguoWnd/";
            // The main menu's recruit button walks to the recruit NPC, which opens the window.
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click(MainCity + "recruitBtn");
            Wait(8);
            // The ten-recruit cost shows 1, paid with the voucher rather than diamonds.
            Assert.Equal("[b][FFFFFF]1", Label(Recruit + "diaUseTen"));
            Click(Recruit + "tenBtn");
            Wait(10);
            Assert.Contains("<- ReqRecruit (0xCA03) NGReqHeroRecruit {ten=1}", Log);
            var cards = new System.Collections.Generic.List<string>();
            // The ten cards sit in children infoPosList0 to infoPosList9, and each name is read
            // into the list.
            for (int i = 0; i < 10; i++)
            {
                cards.Add(Label(Recruit + "ten/infoPosList" + i + "/InfoItem/name"));
            }
            Assert.Contains("[b]张飞碎片X5", cards);
            Assert.Contains("[b]武将经验X10", cards);
            // Ten entries in the set means no two slots show the same card name.
            Assert.Equal(10, new System.Collections.Generic.HashSet<string>(cards).Count);

            // The voucher is spent and 500 diamonds are more than the 300 held.
            Click(Recruit + "ten/retureBtn");
            Wait(2);
            Click(Recruit + "tenBtn");
            Wait(1);
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Text"));
            // The trailing space keeps out of the count any logged name that merely begins with
            // ReqRecruit.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqRecruit "));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheLegendRecruitGivesItsCardAndWithoutDiamondsAsksToRecharge()
        {
            const string Limit = Anchor + "HeroRecruitWnd/HeroRecruitWnd(Clone)_SanguoWnd/limitRecruitWnd/";
            Click(MainCity + "starPavilionBtn");
            Wait(3);
            Assert.Contains("<- ID_GSTReqLegendRecruitInfo", Log);
            Assert.Equal("张飞限时招募", Label(Limit + "m_title"));
            Assert.Equal("[b][ffdb00]100", Label(Limit + "diaUseOne"));
            // The ten-recruit price carries a red color tag, while the single price carries a
            // different one.
            Assert.Equal("[b][ff0000]900", Label(Limit + "diaUseTen"));
            Assert.Equal("再招募10次必得张飞", Label(Limit + "purpleTimeLable"));
            Click(Limit + "oneBtn");
            Wait(3);
            // type=1 marks a single legend recruit. Of the 300 diamonds, 200 remain afterwards,
            // and the recruit count reads 1.
            Assert.Contains("<- ID_GSTReqLegendRecruit (0xD72B) GSTReqLegendRecruit {type=1}", Log);
            Assert.Equal("[b]张飞碎片X5", Label(Limit + "one/Item/name"));
            Assert.Equal("当前招募次数：1", Label(Limit + "m_curTime"));

            // Ten recruits cost 900 diamonds and 200 are left.
            Click(Limit + "tenBtn");
            Wait(1);
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Text"));
            // The trailing space leaves out the info request logged on opening, whose name begins
            // the same way. Without it the count would be two.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ID_GSTReqLegendRecruit "));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AnOfficeOpensAndTakesItsHolderUntilTheSealsRunShort()
        {
            const string Appoint = Anchor + "AppointWnd/AppointWnd(Clone)_SanguoWnd/";
            Click(MainCity + "appointBtn");
            Wait(2);
            Assert.Equal("太守", Label(Appoint + "detailPanel/1/Name"));
            // Office 1 starts at level 0. Opening it sends level 1, after which both its level and
            // the office count read 1.
            Assert.Equal("0", Label(Appoint + "detailPanel/1/Level"));
            Click(Appoint + "detailPanel/1/OpenBtn");
            Wait(2);
            Assert.Contains("<- ReqOfficeOpen (0xF903) NGReqOfficeOpen {officeid=1, officelv=1}", Log);
            Assert.Equal("1", Label(Appoint + "detailPanel/1/Level"));
            Assert.Equal("1", Label(Appoint + "officeCount"));
            // Appointing puts hero 10001 into the office, with type 0 in the request.
            Click(Appoint + "detailPanel/1/AppointBtn");
            Wait(2);
            Assert.Contains("<- ReqOfficialPosition (0xF905) NGReqOfficialPosition {heroId=10001, officeid=1, type=0}", Log);
            Assert.Equal("刘备", Label(Appoint + "detailPanel/1/Hero"));

            // Level 2 asks for three seals and none is left: where to get them instead.
            Click(Appoint + "detailPanel/1/OpenBtn");
            Wait(1);
            Assert.Equal("[b]官印", Label(Anchor + "ItemCoinGetWnd/ItemCoinGetWnd(Clone)_SanguoWnd/nameLabel"));
            // The second open only shows where to get seals, so no further open request is logged.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqOfficeOpen"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>Job 19's legend recruit with rank awards listed for ranks 2 and 4 only (Data/Hero/seed-legend-ranks.json).</summary>
    public class LegendRankAwardTests : StandInSession
    {
        /// <summary>
        /// Passes its own seed file to the base, so this class runs against different data than
        /// HeroTests. xUnit builds a new instance for each Fact, so this constructor logs in before
        /// every test.
        /// </summary>
        public LegendRankAwardTests() : base("Hero/seed-legend-ranks.json")
        {
            EnterGame("tester01");
        }

        [Fact]
        public void TheRankAwardsFillEveryRankUpToTheLastListedOne()
        {
            const string Wrap = Anchor + "HeroRecruitWnd/HeroRecruitWnd(Clone)_SanguoWnd/limitRecruitWnd/Wrap/";
            Click(MainCity + "starPavilionBtn");
            Wait(3);
            // The first slot carries the rank 1 sprite and no award icons, since rank 1 has no
            // award listed. Slots Item0 and Item1 carry the next two rank sprites.
            Assert.Equal("Sanguo_UI_Bleitai_nb1", Find(Wrap + "0/Item/levelTop").GetComponent<UISprite>().spriteName);
            Assert.Equal(0, Find(Wrap + "0/Item/awardGrid").transform.childCount);
            Assert.Equal("Sanguo_UI_Bleitai_nb2", Find(Wrap + "0/Item0/levelTop").GetComponent<UISprite>().spriteName);
            Assert.Equal("Sanguo_UI_Bleitai_nb3", Find(Wrap + "0/Item1/levelTop").GetComponent<UISprite>().spriteName);
            // The third slot still shows an award of 10, although only ranks 2 and 4 are listed,
            // so unlisted ranks below the last listed one are filled too.
            Assert.Equal("[b]10", Label(Wrap + "0/Item1/awardGrid/Icon(Clone)/BtnIcon/quantity"));
            // The fourth slot's level reads 4, the last listed rank.
            Assert.Equal("[b]4", Label(Wrap + "0/Item2/Level"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
