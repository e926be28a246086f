/*
 * Drives the city UI by scene paths built from the constants below: it clicks, types and lets time
 * pass, then checks label texts and the lines in Log. Every test starts from the same seeded state
 * and reaches its window through a chain of helpers. OpenGuild opens the guild list from the main
 * scene. OpenHall creates a guild named 蜀汉 so the hall appears. OpenCheckpoint goes on from the
 * hall into the first difficulty. Most tests end by asserting that no "[Exception]" line was
 * logged, and the refusal tests assert that the matching request never appears in Log.
 */
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// Jobs 54-58: the guild list (find, apply, create), the guild hall (members, applications,
    /// offices, donations, log), the guild checkpoint, the guild war and the guild dungeon, as the
    /// sample seed's player reaches them from the city building.
    /// </summary>
    public class GuildTests : CityTest
    {
        /// <summary>
        /// Anchor must be a constant, since these fields are const expressions built on it. Tests
        /// read the tip straight after the click that raises it, then wait before the next action.
        /// </summary>
        private const string Tip = Anchor + "textTipsObj/contentLabel";
        /// <summary>
        /// Windows are addressed by their instantiated '(Clone)_SanguoWnd' object, so a renamed
        /// prefab or hierarchy node makes the lookup fail.
        /// </summary>
        private const string Pre = Anchor + "GuildPreWnd/GuildPreWnd(Clone)_SanguoWnd/";
        /// <summary>
        /// Points only at the first row of the found-guild grid, so after a search it shows
        /// whichever guild that search put first.
        /// </summary>
        private const string Row = Pre + "findGuildWnd/guildListGrid/proItem/";
        private const string Create = Pre + "createGuildWnd/";
        private const string Hall = Anchor + "GuildPreLobbyWnd/GuildPreLobbyWnd(Clone)_SanguoWnd/";
        /// <summary>
        /// The memberManage panel lists both members and applications. Rows are addressed by wrap
        /// index, and the child Member or New tells which list is showing.
        /// </summary>
        private const string Members = Hall + "memberManage/";

        [Fact]
        public void TheGuildListAppliesFindsAndCreatesAGuild()
        {
            OpenGuild();
            Assert.Equal("桃园", Label(Row + "teamName"));
            Assert.Equal("[b]12/30", Label(Row + "num"));
            Assert.Equal("无需审核", Label(Row + "condition"));
            // The first row needs no review, so applying sends operation=1 with leagueID 3001. The
            // addBtn must then be absent from the hierarchy and an applyLabel present.
            Click(Row + "addBtn");
            Wait(1);
            Assert.Contains("<- ReqLeagueMemberOP (0xCB15) NGReqLeagueMemberOP {leagueID=3001, operation=1}", Log);
            Assert.Null(EngineHost.FindByPath(Row + "addBtn"));
            Find(Row + "applyLabel");

            // Searching for 魏 replaces the first row with a guild that has a level condition.
            Type(Pre + "findGuildWnd/inputFindName", "魏");
            Click(Pre + "findGuildWnd/findBtn");
            Wait(1);
            Assert.Equal("魏武", Label(Row + "teamName"));
            Assert.Equal("需要20级", Label(Row + "condition"));

            Click(Pre + "createGuildBtn");
            // Creating a guild costs 200, read from the create panel before anything is sent.
            Assert.Equal("200", Label(Create + "createCostLabel"));
            Click(Create + "editFlagBtn");
            Wait(1);
            // This picks cell 3 of Item2. The sprite becomes Flag004 and the create request
            // carries shape=3, so here the value sent is one less than the sprite number.
            Click(Anchor + "GuildFlagEditWnd/GuildFlagEditWnd(Clone)_SanguoWnd/m_puiWrap/0/Item2/3");
            Assert.Equal("Flag004", Find(Create + "flagIcon").GetComponent<UISprite>().spriteName);
            Type(Create + "guildName", "蜀汉");
            Click(Create + "createGuildBtn");
            Wait(2);
            // autoAgree=1 is expected although this test never touches an approval setting.
            Assert.Contains("<- ReqCreateLeague (0xCB03) NGReqCreateLeague {autoAgree=1, flag={shape=3}, name=\"蜀汉\"}", Log);
            Assert.Equal("[b]蜀汉[-]", Label(Hall + "guildName"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheGuildListsRankTabOpensWithoutTheRankingsOpenedFirst()
        {
            // The rank tab is opened straight from the guild list. It must send the rank request
            // with type 10 and the league list request for page 0 without an exception.
            OpenGuild();
            Click(Pre + "rankGuildBtn");
            Wait(2);
            Assert.Contains("<- ReqRankList (0xE301) NGReqRankList {from=0, to=0, type=10}", Log);
            Find(Pre + "rankGuildWnd");
            Assert.Contains("<- ReqLeagueList (0xCB01) NGReqLeagueList {page=0, version=1}", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AGuildIsNotCreatedUnderABadNameNorAppliedToBelowItsLevel()
        {
            // Each refusal here happens on the client. The tips are checked right after each
            // click, and the last two assertions show that no apply or create request reached Log.
            OpenGuild();
            Type(Pre + "findGuildWnd/inputFindName", "魏");
            Click(Pre + "findGuildWnd/findBtn");
            Wait(1);
            // The searched guild needs level 20, so the add button only raises the level tip.
            Click(Row + "addBtn");
            Assert.Equal("等级不足，无法申请加入该军团", Label(Tip));
            Wait(1.5f);

            Click(Pre + "createGuildBtn");
            // An empty name is refused first.
            Click(Create + "createGuildBtn");
            Assert.Equal("请输入军团名称", Label(Tip));
            Wait(1.5f);
            // Thirteen characters, enough to trigger the length tip.
            Type(Create + "guildName", "一二三四五六七八九十一二三");
            Click(Create + "createGuildBtn");
            Assert.Equal("姓名长度不能超过{0}个字符。", Label(Tip));
            Wait(1.5f);
            // The trailing '!' is the only character that is not a letter or digit.
            Type(Create + "guildName", "蜀汉!");
            Click(Create + "createGuildBtn");
            Assert.Equal("军团名称只能由文字和数字组成", Label(Tip));
            Wait(1.5f);
            // This name passes the length and character checks, so only the blocked-word check can
            // reject it.
            Type(Create + "guildName", "GM之家");
            Click(Create + "createGuildBtn");
            Assert.Equal("军团名称含有屏蔽字", Label(Tip));
            Wait(1);
            Assert.DoesNotContain("<- ReqLeagueMemberOP", Log);
            Assert.DoesNotContain("<- ReqCreateLeague", Log);
        }

        [Fact]
        public void TheHallShowsTheGuildAndItsLeaderAppointsExpelsAndAccepts()
        {
            // OpenHall leaves the player as leader of the new guild. The hall shows the seeded
            // level, 3 of 30 members, experience 150 of 600 and the bulletin.
            OpenHall();
            Assert.Equal("[b]LV1[-]", Label(Hall + "guildLevel"));
            Assert.Equal("[b]3/30[-]", Label(Hall + "guildSum"));
            Assert.Equal("[b]150/600[-]", Label(Hall + "guildExp"));
            Assert.Equal("[b]兴复汉室[-]", Label(Hall + "guildBulletin"));

            Click(Hall + "memberManageBtn");
            Wait(1);
            Assert.Equal("[b]Zhang Fei", Label(Members + "wrap/2/Member/Name"));
            Assert.Equal("士兵", Label(Members + "wrap/2/Member/Oposition"));
            Assert.Equal("团长", Label(Members + "wrap/0/Member/Office"));
            // Row 2 holds Zhang Fei, a plain soldier, and is selected before the office button.
            // The request carries operation=4, rights=1 and uid 20002, and the row's Office label
            // then changes.
            Click(Members + "wrap/2/Member");
            Click(Members + "guildMember/brainmanBtn");
            Wait(2);
            Assert.Contains("NGReqLeagueLeaderOP {autoAgree=0, condition={lmin=10, lmax=100, battle_power=0}, operation=4, reason=0, rights=1, uid=20002}", Log);
            Assert.Equal("智囊", Label(Members + "wrap/2/Member/Office"));

            // Expelling opens a confirmation with reasons. reasonGrid index 2 goes out as reason=2
            // with operation=3, and afterwards wrap/2 no longer exists.
            Click(Members + "wrap/2/Member");
            Click(Members + "guildMember/expelBtn");
            Assert.Equal("[b]Zhang Fei[-]", Label(Members + "affirmWnd/memberName"));
            Assert.Equal("不参加军团活动", Label(Members + "affirmWnd/reasonGrid/2/Label"));
            Click(Members + "affirmWnd/reasonGrid/2");
            Click(Members + "affirmWnd/sureBtn");
            Wait(2);
            Assert.Contains("operation=3, reason=2, rights=0, uid=20002}", Log);
            Assert.Null(EngineHost.FindByPath(Members + "wrap/2"));

            Click(Members + "close");
            // The application list reuses the members panel with New rows. Accepting Zhao Yun
            // sends operation=1 for uid 20003, and the reopened member list shows him in slot 2,
            // the slot Zhang Fei left.
            Click(Hall + "memberApplyBtn");
            Wait(1);
            Assert.Equal("[b]Zhao Yun", Label(Members + "wrap/0/New/Name"));
            Click(Members + "wrap/0/New/AcceptBtn");
            Wait(2);
            Assert.Contains("operation=1, reason=0, rights=0, uid=20003}", Log);
            Click(Members + "close");
            Click(Hall + "memberManageBtn");
            Wait(1);
            Assert.Equal("[b]Zhao Yun", Label(Members + "wrap/2/Member/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheHallTakesASilverDonationAndShowsTheLog()
        {
            OpenHall();
            // One silver donation costs 10000 and uses one of three turns (3/3 becomes 2/3). The
            // request is type=2, and the hall's guild money then reads 600.
            Click(Hall + "guildBuildBtn");
            Assert.Equal("[b]10000[-]", Label(Hall + "donateWnd/consumeMoney"));
            Assert.Equal("[b]3/3[-]", Label(Hall + "donateWnd/moneyDonateBtnSum"));
            Click(Hall + "donateWnd/moneyDonateBtn");
            Wait(1);
            Assert.Contains("<- ReqLeagueDonate (0xCB2C) NGReqLeagueDonate {type=2}", Log);
            Assert.Equal("[b]2/3[-]", Label(Hall + "donateWnd/moneyDonateBtnSum"));
            Assert.Equal("[b]600[-]", Label(Hall + "guildMoney"));

            Click(Hall + "donateWnd/close");
            // Log row 2 holds the guild's creation entry.
            Click(Hall + "guildLogBtn");
            Wait(1);
            Assert.Equal("创建了军团", Label(Hall + "logWnd/wrap/2/Content"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void NoExpelGoesWithoutAReasonNorADonationWithoutTheDiamondsNorTheLeaderLeavesHisMembers()
        {
            // Exiting is refused while other members remain.
            OpenHall();
            Click(Hall + "exitBtn");
            Assert.Equal("军团还有其他成员，团长不能退出", Label(Tip));
            Wait(1.5f);

            Click(Hall + "memberManageBtn");
            Wait(1);
            Click(Members + "wrap/2/Member");
            Click(Members + "guildMember/expelBtn");
            // Pressing sure with no reason chosen only raises a tip. The panel is closed without
            // waiting for that tip to clear.
            Click(Members + "affirmWnd/sureBtn");
            Assert.Equal("请选择驱逐理由", Label(Tip));
            Click(Members + "close");

            Click(Hall + "guildBuildBtn");
            // Without diamonds, the diamond donation opens the recharge confirmation and sends no
            // request.
            Click(Hall + "donateWnd/goldDonateBtn");
            Wait(1);
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Text"));
            Assert.DoesNotContain("operation=3", Log);
            Assert.DoesNotContain("<- ReqLeagueDonate", Log);
            Assert.DoesNotContain("<- ReqLeagueMemberOP", Log);
        }

        private const string Checkpoint = Anchor + "PlayerLegionCheckpointWnd/PlayerLegionCheckpointWnd(Clone)_SanguoWnd/";
        /// <summary>
        /// Btn1 of the shared confirmation window. The checkpoint flow clicks it after choosing a
        /// difficulty and again to start a fight.
        /// </summary>
        private const string Confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1";

        [Fact]
        public void TheCheckpointOpensADifficultyFightsASpotAndSavesItsStars()
        {
            // The first spot on the first page starts at 2 stars and shows a power of 600 in its
            // ready panel.
            OpenCheckpoint();
            Assert.Equal("黄巾营寨", Label(Checkpoint + "MainPanel/wrap/0/0/Spot"));
            Assert.Equal("2", Label(Checkpoint + "MainPanel/wrap/0/0/Stars"));

            Click(Checkpoint + "MainPanel/wrap/0/0");
            Assert.Equal("[b]600", Label(Checkpoint + "BattleReadyPanel/PanelBg/fightNun"));
            Click(Checkpoint + "BattleReadyPanel/battleBtn");
            Wait(2);
            Click(Anchor + "EmbattleSceneWnd/EmbattleSceneWnd(Clone)_SanguoWnd/AttackWnd/Lift/CombatBtn");
            Wait(1);
            Click(Confirm);
            // Twelve seconds let the battle reach its result window. By then both the
            // battle-ground request for spot 101 with heroes 10001 and 10002 and the commit
            // request are in Log.
            Wait(12);
            Assert.Contains("<- ReqGetCommPveBattleGround (0xF205) NGReqGetCommPveBattleGround {heros={id1=10001, id2=10002, id3=0, id4=0, id5=0, id6=0}, spotid=101}", Log);
            Assert.Contains("<- ReqCommitCommPveBattle", Log);
            Assert.Equal("[b]2", Label(Anchor + "PVEResultWnd/PVEResultWnd(Clone)_SanguoWnd/rewardAttachObj/20001/quantity"));

            Click(Anchor + "PVEResultWnd/PVEResultWnd(Clone)_SanguoWnd/nextCoustomBtn");
            // Going on from the result opens the save panel offering 3 stars. ReqSaveSpotStars
            // writes them back, and the spot's label changes from 2 to 3.
            Wait(3);
            Assert.Equal("3", Label(Checkpoint + "SavePanel/starsLabel"));
            Click(Checkpoint + "SavePanel/saveBtn");
            Wait(2);
            Assert.Contains("<- ReqSaveSpotStars (0xF209) NGReqSaveSpotStars {spotid=101, stars=3}", Log);
            Assert.Equal("3", Label(Checkpoint + "MainPanel/wrap/0/0/Stars"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheCheckpointBossTipsWithTodaysChallengeUsedAndAHardDifficultyIsLocked()
        {
            OpenHall();
            Click(Hall + "guildTollgateBtn");
            Wait(2);
            // Difficulty 2 shows its level requirement, and UICamera must also report it as not
            // touchable.
            Assert.Equal("30级开启", Label(Checkpoint + "EnterPanel/Difficult2/Difficult/ErrorLab"));
            Assert.False(UICamera.IsTouchable(Find(Checkpoint + "EnterPanel/Difficult2/Difficult")));
            Click(Checkpoint + "EnterPanel/Difficult1/Difficult");
            Wait(1);
            Click(Confirm);
            Wait(2);

            // The boss has 3000 of 5000 HP and zero challenges left. The battle button therefore
            // only raises a tip: no embattle window opens and no boss fight request is sent.
            Click(Checkpoint + "MainPanel/bossBtn");
            Assert.Equal("[b]3000/5000", Label(Checkpoint + "BossPanel/PanelBg/HP"));
            Assert.Equal("[b]剩余挑战次数：0", Label(Checkpoint + "BossPanel/PanelBg/LessTime"));
            Assert.Equal("[b]5", Label(Checkpoint + "BossPanel/PanelShow/PanelShow/Items/0/Item/Icon/BtnIcon/quantity"));
            Assert.Equal("[b]1", Label(Checkpoint + "BossPanel/PanelShow/PanelShow/Items/0/Item0/Icon/BtnIcon/quantity"));
            Click(Checkpoint + "BossPanel/battleBtn");
            Assert.Equal("今日挑战次数已用完", Label(Tip));
            Wait(1);
            Assert.Null(EngineHost.FindByPath(Anchor + "EmbattleSceneWnd"));
            Assert.DoesNotContain("<- ReqFightPvebossBattleGround", Log);
        }

        [Fact]
        public void TheGuildDungeonTaskOpensTheGuildListWithoutAGuildAndTheCheckpointWithOne()
        {
            // Dismissed here by hand, since this test does not go through OpenGuild.
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Wait(1);
            OpenGrowthTasks();
            Assert.Equal("军团副本", Label(TaskRows + "2/Child0/m_taskName"));
            // Without a guild, the task's go button lands on the guild list and sends no boss info
            // request.
            Click(TaskRows + "2/Child0/m_goBtn");
            Wait(8);
            Assert.Equal("桃园", Label(Row + "teamName"));
            Assert.DoesNotContain("<- ReqPvebossBaseInfo", Log);

            Click(Pre + "createGuildBtn");
            Type(Create + "guildName", "蜀汉");
            Click(Create + "createGuildBtn");
            Wait(3);
            // Once 蜀汉 exists, the same button sends ReqPvebossBaseInfo and opens the checkpoint
            // entry panel, showing difficulty 1's power of 800.
            OpenGrowthTasks();
            Click(TaskRows + "2/Child0/m_goBtn");
            Wait(8);
            Assert.Contains("<- ReqPvebossBaseInfo (0xF201)", Log);
            Assert.Equal("[b]800", Label(Checkpoint + "EnterPanel/Difficult1/pow"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>
        /// Rows of the task list. In the seed, row 2's first child is the guild dungeon task.
        /// </summary>
        private const string TaskRows = Anchor + "TaskWnd/TaskWnd(Clone)_SanguoWnd/m_taskMgr/m_resultWrapContent/";

        /// <summary>
        /// Opens the task window from the main city and switches to its taskBtn tab. The dungeon
        /// test calls it twice, before and after the guild exists.
        /// </summary>
        private void OpenGrowthTasks()
        {
            Click(MainCity + "taskBtn");
            Wait(2);
            Click(Anchor + "TaskWnd/TaskWnd(Clone)_SanguoWnd/taskBtn");
            Wait(1);
        }
        private const string War = Anchor + "GuildWarMainWnd/GuildWarMainWnd(Clone)_SanguoWnd/";

        [Fact]
        public void TheGuildWarMapShowsItsCitiesRanksAndRecordsAndGivesTheDefenceAward()
        {
            OpenHall();
            // Entering the war map sends LFReqSelfInfo. City 1 is under attack with 黄巾 as its
            // legion, and city 3 is held by 蜀汉.
            Click(Hall + "leagueFightBtn");
            Wait(5);
            Assert.Contains("<- LFReqSelfInfo (0xDB01)", Log);
            Assert.Equal("许昌", Label(War + "cityLabelPar/1/CityName"));
            Assert.Equal("攻城中", Label(War + "cityLabelPar/1/EmbattleType"));
            Assert.Equal("[b]黄巾", Label(War + "cityLabelPar/1/LegionName"));
            Assert.Equal("[b]蜀汉", Label(War + "cityLabelPar/3/LegionName"));

            Click(War + "BottomRight/Anchor/Panel/Box");
            Assert.Equal("城池守卫奖励", Label(War + "boxObj/titleLabel"));
            // The defence award is claimed with byCityId=3, the city the player's guild holds, and
            // the award box is then gone from the hierarchy.
            Click(War + "getRewar");
            Wait(2);
            Assert.Contains("<- LFReqAwardDefend (0xDB34) NGLFReqAwardDefend {byCityId=3}", Log);
            Assert.Null(EngineHost.FindByPath(War + "BottomRight/Anchor/Panel/Box"));

            // The ranking lists Cao Cao (520) first and Liu Bei second. After it is closed, the
            // refresh button leads to the record window, whose first entry is the capture of 许昌.
            Click(War + "mUILegionWarCommonPart/RankingButton");
            Wait(2);
            Assert.Equal("[b]Cao Cao", Label(Anchor + "GuildWarRankWnd/GuildWarRankWnd(Clone)_SanguoWnd/wrap/0/Item/m_name"));
            Assert.Equal("[b]520", Label(Anchor + "GuildWarRankWnd/GuildWarRankWnd(Clone)_SanguoWnd/wrap/0/Item/m_score"));
            Assert.Equal("[b]Liu Bei", Label(Anchor + "GuildWarRankWnd/GuildWarRankWnd(Clone)_SanguoWnd/wrap/1/Item/m_name"));
            Click(Anchor + "GuildWarRankWnd/GuildWarRankWnd(Clone)_SanguoWnd/m_close");
            Click(War + "mUILegionWarCommonPart/RefleshButton");
            Wait(2);
            Assert.Equal("蜀汉攻占了许昌", Label(Anchor + "GuildWarRecordWnd/GuildWarRecordWnd(Clone)_SanguoWnd/wrap/0/Item/Text"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheWarShopListsItsGoodsAndSellsOneForMerits()
        {
            // Merits show in mLabelShowGold. One item costs 100, taking merits from 300 to 200,
            // and the daily limit drops from 5 to 4.
            const string Shop = Anchor + "PlayerShopLegionWnd/PlayerShopLegionWnd(Clone)_SanguoWnd/";
            OpenHall();
            Click(Hall + "leagueFightBtn");
            Wait(5);
            Click(War + "shopBtn");
            Wait(3);
            Assert.Equal("[9100ff][b]精炼石[-]", Label(Shop + "mGameObjectItems/0/Item/Icon/Label"));
            Assert.Equal("[b]每日限购5次", Label(Shop + "mGameObjectItems/0/Item/Gold/Text"));
            Assert.Equal("[b]300", Label(Shop + "mLabelShowGold"));

            // Five of them (500) are beyond the merits held: a tip and nothing sent; then one.
            Click(Shop + "mGameObjectItems/0/Item/Buy");
            Click(Shop + "PanelBuy/PanelBuy/Add5");
            Click(Shop + "mPanelBuy/Yes");
            Assert.Equal("功勋不足", Label(Tip));
            Assert.DoesNotContain("<- 0xBD09", Log);
            Click(Shop + "mGameObjectItems/0/Item/Buy");
            Click(Shop + "mPanelBuy/Yes");
            Wait(2);
            // This request is logged under its code 0xBD09 instead of a message name, so the
            // earlier DoesNotContain also matches on the code.
            Assert.Contains("<- 0xBD09 (0xBD09) NGReqShoping {nBuyCount=1, nShopType=8, unItemID=20005}", Log);
            Assert.Equal("[b]200", Label(Shop + "mLabelShowGold"));
            Assert.Equal("[b]每日限购4次", Label(Shop + "mGameObjectItems/0/Item/Gold/Text"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void TheHallShowsTheWarStorage()
        {
            OpenHall();
            // Opening storage sends LFReqLeagueStore, and the first item shows quantity 10.
            Click(Hall + "storageBtn");
            Wait(2);
            Assert.Contains("<- LFReqLeagueStore (0xDB24)", Log);
            Assert.Equal("[b]10", Label(Anchor + "GuildStorageWnd/GuildStorageWnd(Clone)_SanguoWnd/wrap/0/Item/BtnIcon/quantity"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ACityIsNotEnteredBeforeTheMapsCountdownEndsNorItsListRefreshedTooSoon()
        {
            OpenHall();
            Click(Hall + "leagueFightBtn");
            // Instead of a fixed Wait, this steps one frame at a time, for at most 5 seconds, only
            // until city 1's label exists. The click then lands while the map's entry countdown
            // still runs, so the tip says 1 second remains and no city info request goes out.
            for (float waited = 0f; waited < 5f && EngineHost.FindByPath(War + "cityLabelPar/1") == null; waited += EngineHost.FrameStep)
            {
                EngineHost.Step();
            }
            Click(War + "cityLabelPar/1");
            Assert.Equal("1秒后才能进入城池", Label(Tip));
            Wait(1);
            Assert.DoesNotContain("<- LFReqCityInfo", Log);

            // After 4 more seconds the countdown is over and the city's gate window opens.
            Wait(4);
            Click(War + "cityLabelPar/1");
            Wait(5);
            // A refresh right after opening is refused with a tip.
            Click(Gate + "refreshBtn");
            Assert.Equal("刷新太频繁，请稍后再试", Label(Tip));
            Wait(1);
            // Regex.Matches counts every occurrence, so Single fails if the refused refresh had
            // sent a second LFReqUserList.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- LFReqUserList"));
        }

        /// <summary>
        /// Gate is the city's outer window, Inner the inner-city window that city 2 opens, and
        /// Fight the battle result window that both lead to.
        /// </summary>
        private const string Gate = Anchor + "LeagueCityWnd/LeagueCityWnd(Clone)_SanguoWnd/";
        private const string Inner = Anchor + "PlayerLegionCityBattleWnd/PlayerLegionCityBattleWnd(Clone)_SanguoWnd/";
        private const string Fight = Anchor + "LeagueBattleWnd/LeagueBattleWnd(Clone)_SanguoWnd/";

        [Fact]
        public void AFightAtACitysGateRunsToItsResultAndClearsTheDefender()
        {
            OpenHall();
            Click(Hall + "leagueFightBtn");
            Wait(5);
            // City 1's gate stands at 6000 of 10000 HP, and Sun Quan is the first attacker listed.
            Click(War + "cityLabelPar/1");
            Wait(5);
            Assert.Equal("[b]6000/10000", Label(Gate + "gateObj/CityHP"));
            Assert.Equal("[b]Sun Quan", Label(Gate + "offensiveWrap/0/NPC/Name"));

            // The fight targets user 10003 at step 1 with no strong point. The result shows a win
            // with award X3, and after dismissing it the row shows an Occupation marker.
            Click(Gate + "offensiveWrap/0/NPC/Buy");
            Wait(3);
            Assert.Contains("<- LFReqFightTarget (0xDB1C) NGReqFightTarget {byCityId=1, byCityStep=1, byStrongPointId=0, dwMonsterId=0, dwTargetCopyId=0, dwTargetUserId=10003}", Log);
            Assert.Equal("[b]Liu Bei", Label(Fight + "MainWnd/Attack/ValuePar/Name"));
            Assert.Equal("[b]Sun Quan", Label(Fight + "MainWnd/Defend/ValuePar/Name"));
            Assert.Equal("胜利", Label(Fight + "Flag/Name"));
            Assert.Equal("[b]X3", Label(Fight + "Flag/AwardSpr/AwardNum"));
            Click(Fight + "BG");
            Wait(1);
            Find(Gate + "offensiveWrap/0/Occupation");
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void InsideACityABuildingsDefenderIsFought()
        {
            OpenHall();
            Click(Hall + "leagueFightBtn");
            Wait(5);
            // City 2 opens its inner view instead of the gate, and the doorplate reports 4
            // defenders.
            Click(War + "cityLabelPar/2");
            Wait(5);
            Assert.Contains("<- LFReqInnerCityInfo (0xDB07) NGReqInnerCityInfo {byCityId=2}", Log);
            Assert.Equal("魏武驻守4人", Label(Inner + "MainPanel/Doorplate/procedure_need_neifu/LabelGong"));

            // A world scene object rather than a UI path under Anchor. Clicking it lists strong
            // point 3's defenders, and fighting Sun Quan there sends step 3 and strong point 3.
            Click("Build/SG_Env_neifu");
            Wait(2);
            Assert.Contains("<- LFReqUserList (0xDB05) NGReqUserList {byCityId=2, byPage=0, byStrongPoint=3}", Log);
            Assert.Equal("大殿", Label(Inner + "MainPanel/popPanel/BG/Label"));
            Assert.Equal("[b][FF4238]Sun Quan", Label(Inner + "wrap/0/NPC/Name"));
            Click(Inner + "wrap/0/NPC/Buy");
            Wait(3);
            Assert.Contains("NGReqFightTarget {byCityId=2, byCityStep=3, byStrongPointId=3, dwMonsterId=0, dwTargetCopyId=0, dwTargetUserId=10003}", Log);
            Assert.Equal("胜利", Label(Fight + "Flag/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        /// <summary>
        /// Builds on OpenHall, then enters difficulty 1 and confirms, leaving the checkpoint's main
        /// panel open for the caller.
        /// </summary>
        private void OpenCheckpoint()
        {
            OpenHall();
            Click(Hall + "guildTollgateBtn");
            Wait(2);
            Click(Checkpoint + "EnterPanel/Difficult1/Difficult");
            Wait(1);
            Click(Confirm);
            Wait(2);
        }

        /// <summary>
        /// Creates 蜀汉 with only a name and the default flag, so every hall test starts as the
        /// leader of a fresh guild.
        /// </summary>
        private void OpenHall()
        {
            OpenGuild();
            Click(Pre + "createGuildBtn");
            Type(Create + "guildName", "蜀汉");
            Click(Create + "createGuildBtn");
            Wait(3);
        }

        /// <summary>
        /// Dismisses the login notice, then clicks procedure_need_armyGroup, a main scene object
        /// rather than a UI path under Anchor.
        /// </summary>
        private void OpenGuild()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Wait(1);
            Click("MainScene/procedure_need_armyGroup");
            Wait(2);
        }
    }
}
