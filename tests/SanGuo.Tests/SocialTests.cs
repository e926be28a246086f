/*
 * Checks the social features through UI taps, typed text and the request lines in Log: chat
 * channels and their refusals, friends, the block list, mail, rankings, a player's card and the
 * share reward. A refusal is checked the same way throughout: the tip label holds the message, and
 * Log holds no matching request or Count finds only one. SocialTests builds on CityTest.
 * ChatOddLinesTests builds on StandInSession with its own chat seed and enters the game in its
 * constructor, so its chat rows come from that seed.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 60-65: chat, friends, mail, rankings, another player's card, share.</summary>
    public class SocialTests : CityTest
    {
        /// <summary>
        /// Every chat path goes through the main city's chat component: PanelBg holds the inputs
        /// and tab buttons, PanelShow the rows.
        /// </summary>
        private const string Chat = MainCity + "ChatWndComponent/";
        private const string Tip = Anchor + "textTipsObj/contentLabel";

        /// <summary>
        /// Regex.Escape makes part match literally, so the parentheses and brackets in request
        /// lines are not read as pattern syntax. The result is the number of non-overlapping
        /// occurrences.
        /// </summary>
        private static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        [Fact]
        public void ChatShowsThePushedWorldChatAndSendsWhatIsTyped()
        {
            // Each chat test taps testDataBtn before reading or typing in the chat panel.
            Click(MainCity + "testDataBtn");
            Assert.Equal("[b][BB8D5C]Recruiting for the guild, all welcome!", Label(Chat + "PanelShow/Items/0/Buy/Text"));

            Type(Chat + "PanelBg/Input1", "hello all");
            Wait(1);

            // World chat goes out on channel 1 with uid 0. The sent line then takes row 0 and the
            // pushed one moves to row 1, newest first.
            Assert.Contains("<- ReqChat (0xD101) GSTReqChat {channel=1, text=\"hello all\", uid=0}", Log);
            Assert.Equal("[b][BB8D5C]hello all", Label(Chat + "PanelShow/Items/0/Buy/Text"));
            Assert.Equal("[b][BB8D5C]Recruiting for the guild, all welcome!", Label(Chat + "PanelShow/Items/1/Buy/Text"));
            Assert.Equal("免费3次", Label(Chat + "PanelBg/Input1/Text/Text"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ChatRefusesAMessageBeforeTheCooldownEndsAndSendsNoEmptyOne()
        {
            Click(MainCity + "testDataBtn");
            Type(Chat + "PanelBg/Input1", "first");
            // The second line is typed at once, inside the cooldown, so it is refused with the
            // tip.
            Type(Chat + "PanelBg/Input1", "second");
            Assert.Equal("发言太快了，请稍后再试", Label(Tip));

            Wait(4);
            // After the four-unit wait the empty text is typed, and it must still send nothing.
            Type(Chat + "PanelBg/Input1", "");
            Wait(1);

            // One ReqChat in all shows that only "first" was sent.
            Assert.Equal(1, Count(Log, "<- ReqChat "));
            Assert.DoesNotContain("text=\"second\"", Log);
        }

        [Fact]
        public void ChatPrivateTabShowsTheLogAndTipsWhenNoOneIsChosen()
        {
            Click(MainCity + "testDataBtn");
            Click(Chat + "PanelBg/BtnType2");
            // In the private tab the sender's name carries a [url=10002] link around it.
            Assert.Equal("[b][url=10002]Cao Cao[/url]对我说", Label(Chat + "PanelShow/Items/0/Buy/Name"));
            Assert.Equal("[b][BB8D5C]Shall we clear the pass together?", Label(Chat + "PanelShow/Items/0/Buy/Text"));

            Type(Chat + "PanelBg/Input2", "anyone?");
            // Input2 is the private channel's field; with no player chosen, typing tips and sends
            // nothing.
            Assert.Equal("请先选择私聊对象", Label(Tip));
            Wait(1);
            Assert.DoesNotContain("<- ReqChat ", Log);
        }

        private const string Friends = Anchor + "FriendWnd/FriendWnd(Clone)_SanguoWnd/";

        [Fact]
        public void FriendsShowTheSeedsFriendsInviteASuggestionAndAcceptARequest()
        {
            Click(MainCity + "menuSpr/好友");
            Wait(1);
            // The count starts at 2 out of 50; accepting Ma Chao below makes it 3/50.
            Assert.Equal("[b]2/50", Label(Friends + "m_AllNum"));
            Assert.Equal("[b]Cao Cao", Label(Friends + "m_friendComp/m_PUI/0/Item/FriendItem/m_name"));
            Assert.Equal("在线", Label(Friends + "m_friendComp/m_PUI/0/Item/FriendItem/m_time"));

            Click(Friends + "m_refsBtn");
            Wait(1);
            Click(Friends + "m_refsComp/m_backRef");
            Assert.Equal("[b]Zhou Yu", Label(Friends + "m_refsComp/m_PUI/0/Item/FriendItem/m_name"));
            Click(Friends + "m_refsComp/m_PUI/0/Item/FriendItem/m_addBtn");
            Wait(0.5f);
            // Inviting the first suggestion, Zhou Yu, sends his uid 10004 and tips that the
            // request went out.
            Assert.Contains("<- ReqFriendInvite (0xBB16) NGReqAckFriendInvite {uid=10004}", Log);
            Assert.Equal("好友申请已发送", Label(Tip));

            Click(Friends + "m_applyBtn");
            Wait(1);
            Assert.Equal("[b]Ma Chao", Label(Friends + "m_applyComp/m_PUI/0/Item/FriendItem/m_name"));
            Click(Friends + "m_applyComp/m_PUI/0/Item/FriendItem/m_addBtn");
            Wait(1);
            // Accepting sends cmd 0 for Ma Chao's uid 10006.
            Assert.Contains("<- ReqFriendReply (0xBB18) NGReqAckFriendReply {cmd=0, uid=10006}", Log);
            Click(Friends + "m_friendBtn");
            Assert.Equal("[b]3/50", Label(Friends + "m_AllNum"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void FriendSearchFindsAnIdAndTipsOnOneThatIsNoNumber()
        {
            Click(MainCity + "menuSpr/好友");
            Wait(1);
            Click(Friends + "m_refsBtn");
            Wait(1);
            Type(Friends + "m_refsComp/m_input", "abc");
            Click(Friends + "m_refsComp/m_findBtn");
            // A non-numeric id is refused with a tip and no search request.
            Assert.Equal("请输入正确的玩家ID", Label(Tip));
            Assert.DoesNotContain("<- ReqFriendSearch", Log);

            Type(Friends + "m_refsComp/m_input", "10008");
            Click(Friends + "m_refsComp/m_findBtn");
            Wait(1);
            // The search reuses the invite's message body, NGReqAckFriendInvite, with the typed
            // uid.
            Assert.Contains("<- ReqFriendSearch (0xBB20) NGReqAckFriendInvite {uid=10008}", Log);
            Assert.Equal("[b]Zhuge Liang", Label(Friends + "m_refsComp/m_PUI/0/Item/FriendItem/m_name"));
        }

        [Fact]
        public void AFriendIsDeletedOnlyAfterTheConfirm()
        {
            Click(MainCity + "menuSpr/好友");
            Wait(1);
            Click(Friends + "m_friendComp/m_PUI/0/Item/FriendItem");
            Assert.Equal("[b]Cao Cao", Label(Friends + "m_friendComp/FriendDetailWnd/m_friendItem/m_name"));
            Click(Friends + "m_friendComp/FriendDetailWnd/m_deleteBtn");
            Wait(1);
            string confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
            Assert.Equal("[F9F3C9][b]确定删除该好友？", Label(confirm + "Text"));
            // No delete request exists until Btn1 confirms.
            Assert.DoesNotContain("<- ReqFriendDelete", Log);

            Click(confirm + "Btn1");
            Wait(1);
            Assert.Contains("<- ReqFriendDelete (0xBB1A) NGReqAckFriendInvite {uid=10002}", Log);
            // Deleting Cao Cao, uid 10002, takes the count from 2/50 to 1/50.
            Assert.Equal("[b]1/50", Label(Friends + "m_AllNum"));
        }

        [Fact]
        public void TheBlockListOpensFromTheFriendsWindowWithTheSeedsBlockedPlayer()
        {
            Click(MainCity + "menuSpr/好友");
            Wait(1);
            Click(Friends + "m_BfriendBtn");
            Wait(1);

            // The block list is requested when its window opens, and its first row shows Dong
            // Zhuo.
            Assert.Contains("<- ReqBlackList", Log);
            string list = Anchor + "PlayerBlackListWnd/PlayerBlackListWnd(Clone)_SanguoWnd/wrap/0/";
            Assert.Equal("[b]Dong Zhuo", Label(list + "Name"));
            Assert.Equal("Lv.30", Label(list + "Lv"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        private const string Mail = Anchor + "PlayerMailWnd/PlayerMailWnd(Clone)_SanguoWnd/";

        [Fact]
        public void MailListsTheSeedsMailsAndClaimsTheAttachments()
        {
            Click(MainCity + "mailBtn");
            Wait(1);
            Assert.Equal("[b]Alliance", Label(Mail + "wrap/0/Item/Title"));
            Assert.Equal("[b]新手礼包", Label(Mail + "wrap/1/Item/Title"));

            Click(Mail + "wrap/1/Item");
            Wait(0.5f);
            Assert.Equal("[b]Welcome to the Three Kingdoms! Here is a gift to start with.", Label(Mail + "prizeMailItem/detail"));
            Assert.Equal("[b]5000", Label(Mail + "prizeMailItem/wrap/1/Item/BtnIcon/quantity"));
            Click(Mail + "prizeMailItem/receivePrizeBtn");
            Wait(1);

            // Claiming the gift mail, id 1, sends operation 2, and its Prize icon disappears from
            // the list row.
            Assert.Contains("<- ReqOperateMail (0xB907) NGReqOperateMail {mails=[1], operation=2}", Log);
            Assert.Null(EngineHost.FindByPath(Mail + "wrap/1/Item/Prize"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void MailOfAPlayerIsReadAndDeletedAndAMailIsSent()
        {
            Click(MainCity + "mailBtn");
            Wait(1);
            Click(Mail + "wrap/0/Item");
            Assert.Equal("[b]Let us join forces against Dong Zhuo.", Label(Mail + "readMail/content"));
            Click(Mail + "readMail/delateBtn");
            Click(Mail + "readMail/delateWnd/sureBtn");
            Wait(1);
            // Opening mail 2 sends operation 1 and deleting it sends operation 4; the gift mail
            // then moves up to row 0.
            Assert.Contains("<- ReqOperateMail (0xB907) NGReqOperateMail {mails=[2], operation=1}", Log);
            Assert.Contains("<- ReqOperateMail (0xB907) NGReqOperateMail {mails=[2], operation=4}", Log);
            Assert.Equal("[b]新手礼包", Label(Mail + "wrap/0/Item/Title"));

            Click(Mail + "writeBtn");
            Type(Mail + "writeMail/receiver", "10002");
            Type(Mail + "writeMail/theme", "Hi");
            Type(Mail + "writeMail/content", "Hello there");
            Click(Mail + "writeMail/sendBtn");
            Wait(0.3f);
            // The receiver id is sent as a one-entry list, recversID=[10002].
            Assert.Contains("<- ReqSendMail (0xB905) NGReqSendMail {detail=\"Hello there\", recversID=[10002], title=\"Hi\"}", Log);
            Assert.Equal("邮件已发送", Label(Tip));
        }

        [Fact]
        public void AMailWithNoTitleIsNotSent()
        {
            Click(MainCity + "mailBtn");
            Wait(1);
            Click(Mail + "writeBtn");
            Type(Mail + "writeMail/receiver", "10002");
            Type(Mail + "writeMail/content", "Hello there");
            // Receiver and content are set but no title, so this tap must not produce a
            // ReqSendMail.
            Click(Mail + "writeMail/sendBtn");
            Wait(1);

            Assert.DoesNotContain("<- ReqSendMail", Log);
        }

        private const string Ranking = Anchor + "PlayerRankingWnd/PlayerRankingWnd(Clone)_SanguoWnd/";

        // The city's rank building (NPC12 the same), once the login notice is closed.
        private static void OpenRanking()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click("MainScene/procedure_need_rank");
            Wait(1);
        }

        [Fact]
        public void RankingsShowTheLevelBoardWithThePlayersAndTheUsersOwnRank()
        {
            OpenRanking();

            // Opening the board asks for ranks 1 to 10 of type 1, then the role details of the
            // listed players and the user, in the order 10002, 10003, 10001.
            Assert.Contains("<- ReqRankList (0xE301) NGReqRankList {from=1, to=10, type=1}", Log);
            Assert.Contains("<- ReqRolesShowInfo (0xB205) NGReqRolesShowInfo {roleIds=[10002, 10003, 10001], sessionId=1}", Log);
            Assert.Equal("[b]Cao Cao", Label(Ranking + "Wrap/0/Item/Item/LabelName"));
            Assert.Equal("[b]Lv.15", Label(Ranking + "Wrap/0/Item/Item/LabelFraction1"));
            Assert.Equal("[b]Wei Lords", Label(Ranking + "Wrap/0/Item/Item/JunTuan"));
            // Each wrap row holds two entries: Item shows Cao Cao and Item0 shows Sun Quan.
            Assert.Equal("[b]Sun Quan", Label(Ranking + "Wrap/0/Item0/Item/LabelName"));
            // The user's own row sits in PanelBG, outside the wrap, at Lv.12.
            Assert.Equal("[b]Lv.12", Label(Ranking + "PanelBG/Item/Item/LabelFraction1"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void RankingsAskedAgainShowTheBoardsNewScores()
        {
            OpenRanking();
            Assert.Equal("[b]Lv.15", Label(Ranking + "Wrap/0/Item/Item/LabelFraction1"));

            // The board asked for again (as its list asks for the ranks of rows scrolled to) after
            // it changed: the stand-in's next rank list scores the same players 5200, 4100, 3000.
            RankProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
            proxy.SendReqRankList(1, 1, 10);
            Wait(1);
            // The level board puts "Lv." before whatever score arrives, so the new scores read
            // Lv.5200 and Lv.4100.
            Assert.Equal("[b]Lv.5200", Label(Ranking + "Wrap/0/Item/Item/LabelFraction1"));
            Assert.Equal("[b]Lv.4100", Label(Ranking + "Wrap/0/Item0/Item/LabelFraction1"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AChatSendersIconOpensHisCardWithHisLineUpAndGuild()
        {
            Click(MainCity + "testDataBtn");
            Click(Chat + "PanelShow/Items/0/Buy/Icon/BtnIcon");
            Wait(1);

            // Tapping the chat sender's icon asks for Cao Cao's lineup, roleIds=[10002].
            Assert.Contains("<- ReqRolesFormInfo (0xB207) NGReqRolesFormInfo {dwModuleId=11, roleIds=[10002], sessionId=53509}", Log);
            string card = Anchor + "PlayerRPGWnd/PlayerRPGWnd(Clone)_SanguoWnd/";
            Assert.Equal("[b]Cao Cao", Label(card + "RoleData/mName"));
            Assert.Equal("[b]ID 10002", Label(card + "RoleData/mId"));
            Assert.Equal("[b]Wei Lords", Label(card + "RoleData/mLabGang"));
            Assert.Equal("团长", Label(card + "RoleData/mLabGangLeader"));
            Assert.Equal("[b]20", Label(card + "Icon1/BtnIcon/newLv"));
            Assert.Equal("[b]2600", Label(card + "RoleData/mOutHeroBattle"));
            // Opened from chat, a friend's card offers chat and block, not add friend.
            Find(card + "Btn/Yes1");
            Find(card + "Btn/Yes3");
            Assert.Null(EngineHost.FindByPath(card + "Btn/Yes2"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ShareRewardIsClaimedOnceFromTheProfilesShareButton()
        {
            // The profile opens so from the main window's head (MainSceneWndComponent.OnClickRoleInfoBtn).
            Game.GetUIManager().OpenWnd(PlayerInfoWnd.NAME, true, true, null, EUILayer.MaxLayer);
            Wait(1);
            Click(Anchor + "PlayerInfoWnd/PlayerInfoWnd(Clone)_SanguoWnd/roleInfocomp/shareBtn");
            Wait(1);
            string share = Anchor + "FBShareWnd/FBShareWnd(Clone)_SanguoWnd/";
            Assert.Equal("5000", Label(share + "gridItemSet/2/heroQuantity"));
            // Before the claim there is no shareBtn, only getBtn.
            Assert.Null(EngineHost.FindByPath(share + "shareBtn"));
            Click(share + "getBtn");
            Wait(1);
            // The claim request carries no body.
            Assert.Contains("<- ReqShareReward (0xD727) (no body)", Log);
            Find(share + "hasGetLabel");
            Assert.Null(EngineHost.FindByPath(share + "getBtn"));

            // Claimed once: opened again, the window shows it claimed and offers no claim.
            Click(share + "closeBtn");
            Wait(1);
            Click(Anchor + "PlayerInfoWnd/PlayerInfoWnd(Clone)_SanguoWnd/roleInfocomp/shareBtn");
            Wait(1);
            // Reopened, the window again has hasGetLabel and no getBtn, so the claimed state
            // outlives the close.
            Find(share + "hasGetLabel");
            Assert.Null(EngineHost.FindByPath(share + "getBtn"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        private const string Card = Anchor + "PlayerRPGWnd/PlayerRPGWnd(Clone)_SanguoWnd/";

        [Fact]
        public void ACardBlocksItsPlayerOnceAndTipsWhenHeIsBlockedAlready()
        {
            Click(MainCity + "testDataBtn");
            Click(Chat + "PanelShow/Items/0/Buy/Icon/BtnIcon");
            Wait(1);
            Click(Card + "Btn/Yes3");
            Wait(0.5f);
            // The first block sends uid 10002 and tips success.
            Assert.Contains("<- ReqAddBlack (0xD106) GSTReqAddBlack {uid=10002}", Log);
            Assert.Equal("屏蔽成功", Label(Tip));

            Wait(1);
            Click(Chat + "PanelShow/Items/0/Buy/Icon/BtnIcon");
            Wait(1);
            Click(Card + "Btn/Yes3");
            // The second attempt tips that he is already blocked, and Count stays at 1.
            Assert.Equal("该玩家已在黑名单中", Label(Tip));
            Assert.Equal(1, Count(Log, "<- ReqAddBlack"));
        }

        [Fact]
        public void ACardOpensAPrivateChatWithItsPlayer()
        {
            Click(MainCity + "testDataBtn");
            Click(Chat + "PanelShow/Items/0/Buy/Icon/BtnIcon");
            Wait(1);
            Click(Card + "Btn/Yes1");
            Wait(1);
            // Choosing chat on the card fills Input2's name with Cao Cao, so a whisper now has a
            // target.
            Assert.Equal("[b]Cao Cao", Label(Chat + "PanelBg/Input2/Name"));

            Type(Chat + "PanelBg/Input2", "see you at the pass");
            Wait(1);
            // Whispers go out on channel 2 with the target's uid, 10002.
            Assert.Contains("<- ReqChat (0xD101) GSTReqChat {channel=2, text=\"see you at the pass\", uid=10002}", Log);
            Assert.Equal("[b][BB8D5C]see you at the pass", Label(Chat + "PanelShow/Items/0/Buy/Text"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AWhisperOverTheLengthLimitTipsAndIsNotSent()
        {
            Click(MainCity + "testDataBtn");
            Click(Chat + "PanelShow/Items/0/Buy/Icon/BtnIcon");
            Wait(1);
            Click(Card + "Btn/Yes1");
            Wait(1);

            // A text of 101 characters is refused with the too-long tip, and nothing is sent.
            Type(Chat + "PanelBg/Input2", new string('x', 101));
            Assert.Equal("发言内容过长", Label(Tip));
            Wait(1);
            Assert.DoesNotContain("<- ReqChat ", Log);
        }

        [Fact]
        public void TheGuildMicTurnsThePanelToTheGuildTabWhoseInputSends()
        {
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Wait(1);
            Click("MainScene/procedure_need_armyGroup");
            Wait(2);
            // A guild named 蜀汉 is created before the guild mic is tapped.
            Click(Anchor + "GuildPreWnd/GuildPreWnd(Clone)_SanguoWnd/createGuildBtn");
            Type(Anchor + "GuildPreWnd/GuildPreWnd(Clone)_SanguoWnd/createGuildWnd/guildName", "蜀汉");
            Click(Anchor + "GuildPreWnd/GuildPreWnd(Clone)_SanguoWnd/createGuildWnd/createGuildBtn");
            Wait(3);

            Click(MainCity + "testDataBtn");
            Click(Chat + "PanelBg/BtnMic1");
            Wait(1);
            // Once the guild tab is shown, the world input is gone.
            Assert.Null(EngineHost.FindByPath(Chat + "PanelBg/Input1"));
            Type(Chat + "PanelBg/Input3", "for the guild");
            Wait(1);
            // Guild chat goes out on channel 3 with uid 0.
            Assert.Contains("<- ReqChat (0xD101) GSTReqChat {channel=3, text=\"for the guild\", uid=0}", Log);
        }

        [Fact]
        public void RankingTabsShowThePowerBoardTheArenaZoneAndTheGuilds()
        {
            OpenRanking();
            Click(Ranking + "PanelLeft/Button/2");
            Wait(1);
            Assert.Contains("<- ReqRankList (0xE301) NGReqRankList {from=1, to=10, type=2}", Log);
            // Button 2 is the power board, type 2; its first row shows 5200 with no "Lv." prefix.
            Assert.Equal("[b]5200", Label(Ranking + "Wrap/0/Item/Item/LabelFraction1"));

            Click(Ranking + "PanelLeft/Button/5");
            Wait(1);
            // Button 5 asks for zone 13's arena ranks.
            Assert.Contains("<- ReqZoneRanks (0xBE0B) NGReqNewArenaZoneRanks {version=1, zoneId=13}", Log);
            Assert.Equal("[b]Cao Cao", Label(Ranking + "Wrap/0/Item/Item/LabelName"));

            Click(Ranking + "PanelLeft/Button/10");
            Wait(1);
            Assert.Contains("<- ReqLeagueList", Log);
            // Button 10 fills WrapUnion, not Wrap, with guild rows.
            Assert.Equal("[b]Wei Lords", Label(Ranking + "WrapUnion/0/Item/Item/LabelName"));

            // Back on a players' board the guilds' panel goes and the players' layout returns.
            Click(Ranking + "PanelLeft/Button/2");
            Wait(1);
            Assert.Null(EngineHost.FindByPath(Ranking + "PanelShowUnionList"));
            Find(Ranking + "panelShowObj");
            Assert.DoesNotContain("[Exception]", Log);
        }
    }

    /// <summary>
    /// Job 60 with Data/Social/seed-chat.json: world chat lines shaped like a team link or a voice
    /// line whose number fields hold words.
    /// </summary>
    public class ChatOddLinesTests : StandInSession
    {
        private const string Chat = MainCity + "ChatWndComponent/";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test loads seed-chat.json and enters
        /// the game as tester01 afresh.
        /// </summary>
        public ChatOddLinesTests() : base("Social/seed-chat.json")
        {
            EnterGame("tester01");
        }

        [Fact]
        public void ATeamLinkWithWordsForItsNumbersShowsAsItCame()
        {
            // The ticker shows the team link's raw text, "%" fields and all, before the chat panel
            // is opened.
            Assert.Contains("Sun Quan：[url=101%room%boss%two%none][/url]!", Label(Chat + "PanelBg/ShowText/Label"));
            Click(MainCity + "testDataBtn");
            // In the panel the voice line is row 0, the team link row 1 and the recruiting line
            // row 2.
            Assert.Equal("[b][BB8D5C][url=101%room%boss%two%none][/url]!", Label(Chat + "PanelShow/Items/1/Buy/Text"));
            Assert.Equal("[b][BB8D5C]Recruiting for the guild, all welcome!", Label(Chat + "PanelShow/Items/2/Buy/Text"));
            Click(Chat + "PanelShow/Items/1/Buy/Text");
            Wait(1);
            // The link's number fields hold words, and a tap on it must send no room join and log
            // no exception.
            Assert.DoesNotContain("<- ReqRoomJoin", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AVoiceLineWithAWordForItsIdShowsItsLengthAndRedDot()
        {
            Click(MainCity + "testDataBtn");
            // The voice line's text shows its length, 5s, padded with spaces on both sides.
            Assert.Equal("[b]          5s       ", Label(Chat + "PanelShow/Items/0/Buy/Text"));
            // Find reaches the red dot object in row 0's Buy entry.
            Find(Chat + "PanelShow/Items/0/Buy/Red");
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
