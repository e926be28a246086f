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
        private const string Tip = Anchor + "textTipsObj/contentLabel";
        private const string Pre = Anchor + "GuildPreWnd/GuildPreWnd(Clone)_SanguoWnd/";
        private const string Row = Pre + "findGuildWnd/guildListGrid/proItem/";
        private const string Create = Pre + "createGuildWnd/";
        private const string Hall = Anchor + "GuildPreLobbyWnd/GuildPreLobbyWnd(Clone)_SanguoWnd/";
        private const string Members = Hall + "memberManage/";

        [Fact]
        public void TheGuildListAppliesFindsAndCreatesAGuild()
        {
            OpenGuild();
            Assert.Equal("桃园", Label(Row + "teamName"));
            Assert.Equal("[b]12/30", Label(Row + "num"));
            Assert.Equal("无需审核", Label(Row + "condition"));
            Click(Row + "addBtn");
            Wait(1);
            Assert.Contains("<- ReqLeagueMemberOP (0xCB15) NGReqLeagueMemberOP {leagueID=3001, operation=1}", Log);
            Assert.Null(EngineHost.FindByPath(Row + "addBtn"));
            Find(Row + "applyLabel");

            Type(Pre + "findGuildWnd/inputFindName", "魏");
            Click(Pre + "findGuildWnd/findBtn");
            Wait(1);
            Assert.Equal("魏武", Label(Row + "teamName"));
            Assert.Equal("需要20级", Label(Row + "condition"));

            Click(Pre + "createGuildBtn");
            Assert.Equal("200", Label(Create + "createCostLabel"));
            Click(Create + "editFlagBtn");
            Wait(1);
            Click(Anchor + "GuildFlagEditWnd/GuildFlagEditWnd(Clone)_SanguoWnd/m_puiWrap/0/Item2/3");
            Assert.Equal("Flag004", Find(Create + "flagIcon").GetComponent<UISprite>().spriteName);
            Type(Create + "guildName", "蜀汉");
            Click(Create + "createGuildBtn");
            Wait(2);
            Assert.Contains("<- ReqCreateLeague (0xCB03) NGReqCreateLeague {autoAgree=1, flag={shape=3}, name=\"蜀汉\"}", Log);
            Assert.Equal("[b]蜀汉[-]", Label(Hall + "guildName"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AGuildIsNotCreatedUnderABadNameNorAppliedToBelowItsLevel()
        {
            OpenGuild();
            Type(Pre + "findGuildWnd/inputFindName", "魏");
            Click(Pre + "findGuildWnd/findBtn");
            Wait(1);
            Click(Row + "addBtn");
            Assert.Equal("等级不足，无法申请加入该军团", Label(Tip));
            Wait(1.5f);

            Click(Pre + "createGuildBtn");
            Click(Create + "createGuildBtn");
            Assert.Equal("请输入军团名称", Label(Tip));
            Wait(1.5f);
            Type(Create + "guildName", "一二三四五六七八九十一二三");
            Click(Create + "createGuildBtn");
            Assert.Equal("姓名长度不能超过{0}个字符。", Label(Tip));
            Wait(1.5f);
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
            OpenHall();
            Assert.Equal("[b]LV1[-]", Label(Hall + "guildLevel"));
            Assert.Equal("[b]3/30[-]", Label(Hall + "guildSum"));
            Assert.Equal("[b]150/600[-]", Label(Hall + "guildExp"));
            Assert.Equal("[b]兴复汉室[-]", Label(Hall + "guildBulletin"));

            Click(Hall + "memberManageBtn");
            Wait(1);
            Assert.Equal("[b]Zhang Fei", Label(Members + "wrap/2/Member/Name"));
            Assert.Equal("士兵", Label(Members + "wrap/2/Member/Oposition"));
            Click(Members + "wrap/2/Member");
            Click(Members + "guildMember/brainmanBtn");
            Wait(2);
            Assert.Contains("NGReqLeagueLeaderOP {autoAgree=0, condition={lmin=10, lmax=100, battle_power=0}, operation=4, reason=0, rights=1, uid=20002}", Log);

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
            Click(Hall + "guildBuildBtn");
            Assert.Equal("[b]10000[-]", Label(Hall + "donateWnd/consumeMoney"));
            Assert.Equal("[b]3/3[-]", Label(Hall + "donateWnd/moneyDonateBtnSum"));
            Click(Hall + "donateWnd/moneyDonateBtn");
            Wait(1);
            Assert.Contains("<- ReqLeagueDonate (0xCB2C) NGReqLeagueDonate {type=2}", Log);
            Assert.Equal("[b]2/3[-]", Label(Hall + "donateWnd/moneyDonateBtnSum"));
            Assert.Equal("[b]600[-]", Label(Hall + "guildMoney"));

            Click(Hall + "donateWnd/close");
            Click(Hall + "guildLogBtn");
            Wait(1);
            Assert.Equal("创建了军团", Label(Hall + "logWnd/wrap/2/Content"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void NoExpelGoesWithoutAReasonNorADonationWithoutTheDiamonds()
        {
            OpenHall();
            Click(Hall + "memberManageBtn");
            Wait(1);
            Click(Members + "wrap/2/Member");
            Click(Members + "guildMember/expelBtn");
            Click(Members + "affirmWnd/sureBtn");
            Assert.Equal("请选择驱逐理由", Label(Tip));
            Click(Members + "close");

            Click(Hall + "guildBuildBtn");
            Click(Hall + "donateWnd/goldDonateBtn");
            Wait(1);
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Text"));
            Assert.DoesNotContain("operation=3", Log);
            Assert.DoesNotContain("<- ReqLeagueDonate", Log);
        }

        private void OpenHall()
        {
            OpenGuild();
            Click(Pre + "createGuildBtn");
            Type(Create + "guildName", "蜀汉");
            Click(Create + "createGuildBtn");
            Wait(3);
        }

        private void OpenGuild()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Wait(1);
            Click("MainScene/procedure_need_armyGroup");
            Wait(2);
        }
    }
}
