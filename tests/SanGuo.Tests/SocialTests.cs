using System.Text.RegularExpressions;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 60-65: chat, friends, mail, rankings, another player's card, share.</summary>
    public class SocialTests : CityTest
    {
        private const string Chat = MainCity + "ChatWndComponent/";
        private const string Tip = Anchor + "textTipsObj/contentLabel";

        private static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        [Fact]
        public void ChatShowsThePushedWorldChatAndSendsWhatIsTyped()
        {
            Click(MainCity + "testDataBtn");
            Assert.Equal("[b][BB8D5C]Recruiting for the guild, all welcome!", Label(Chat + "PanelShow/Items/0/Buy/Text"));

            Type(Chat + "PanelBg/Input1", "hello all");
            Wait(1);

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
            Type(Chat + "PanelBg/Input1", "second");
            Assert.Equal("发言太快了，请稍后再试", Label(Tip));

            Wait(4);
            Type(Chat + "PanelBg/Input1", "");
            Wait(1);

            Assert.Equal(1, Count(Log, "<- ReqChat "));
            Assert.DoesNotContain("text=\"second\"", Log);
        }
    }
}
