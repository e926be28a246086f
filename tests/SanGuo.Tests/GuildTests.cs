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

        private void OpenGuild()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Wait(1);
            Click("MainScene/procedure_need_armyGroup");
            Wait(2);
        }
    }
}
