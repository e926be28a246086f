/*
 * Exercises the main city, the profile, renaming, settings and diamond purchases by clicking UI
 * paths, running frames with Wait, and reading labels, sprites and the request lines in Log.
 * Client-side refusals are checked through LastTip, which reads the newest tip on screen, and
 * through the absence of the matching request in Log. The helpers open windows in the order the UI
 * needs: renaming goes through the profile, and clicks on scene buildings need the login notice
 * closed first. WaitForTip steps the engine frame by frame for tips that appear only after the
 * player walks somewhere.
 */
using UnityEngine;
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>
    /// Jobs 4-8 and N14: the main city (buildings, NPCs, other players, badges), the profile (avatar,
    /// gift code), the new name, the settings, and stamina, energy and silver bought with diamonds or
    /// eaten as buns, as the sample seed's player does them.
    /// </summary>
    public class MainCityTests : CityTest
    {
        /// <summary>
        /// Prefixes of each window's clone under Anchor, joined with child paths in the tests.
        /// </summary>
        private const string Notice = Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/";
        private const string Profile = Anchor + "PlayerInfoWnd/PlayerInfoWnd(Clone)_SanguoWnd/";
        private const string Rename = Anchor + "ChangeNameWnd/ChangeNameWnd(Clone)_SanguoWnd/";
        private const string Buy = Anchor + "CoinBuyUseTipsWnd/CoinBuyUseTipsWnd(Clone)_SanguoWnd/";

        [Fact]
        public void TheCityShowsTheSeedsPlayer()
        {
            Assert.Equal("[b]Liu Bei", Label(MainCity + "name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ALockedBuildingTipsItsOpenLevelAndSendsNothing()
        {
            // Clicks on scene buildings need the notice closed; a locked building shows its open
            // level and opens no mail window.
            CloseNotice();
            Click("MainScene/procedure_need_postMan");
            Assert.Equal("驿站（14级开启）", LastTip());
            Wait(1);
            Assert.Null(EngineHost.FindByPath(Anchor + "PlayerMailWnd"));
            Assert.DoesNotContain("<- ReqMailList", Log);
        }

        [Fact]
        public void ATappedNpcIsWalkedToAndOtherPlayersGatherThere()
        {
            CloseNotice();
            Wait(1);
            // Tapping the NPC makes the player walk there, and the tip shows only on arrival, so
            // WaitForTip steps frames for up to 10 seconds; the players pulled by
            // ReqPullModulePersons then show under UIOtherPlayers keyed by id.
            Click("MainSceneModel/Post/NPC15");
            Assert.Equal("特惠商店（22级开启）", WaitForTip(10));
            Wait(3);
            Assert.Equal("Zhao Yun", Label(MainCity + "UIOtherPlayers/20003/Name"));
            Assert.Contains("<- ReqPullModulePersons", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ModulesWithNewsShowTheirBadgesAndALockedButtonItsLevel()
        {
            CloseNotice();
            // Find on the badge sprites of the NPC and the task button is how the badges are
            // checked.
            Find(MainCity + "menuSpr2/NPC2/Sprite");
            Find(MainCity + "taskBtn/Sprite");
            // The mine button is locked below level 18, so it tips and does not ask for mine info.
            Click(MainCity + "mineBtn");
            Assert.Equal("矿场将在18级开启", LastTip());
            Assert.DoesNotContain("<- ReqMineInfo", Log);
        }

        [Fact]
        public void TheProfileShowsThePlayerAndTakesAnAvatar()
        {
            OpenProfile();
            Assert.Equal("[b]10001", Label(Profile + "roleInfocomp/id"));
            Assert.Equal("[b]Liu Bei", Label(Profile + "roleInfocomp/name"));
            // Experience shows as current over needed, 300 of 1200.
            Assert.Equal("[b]300/1200", Label(Profile + "roleInfocomp/levelSlider/UILabel"));
            Click(Profile + "roleInfocomp/icon");
            Wait(1);
            // The third avatar, wrap/2, is sent as tid=2 and the profile icon then shows the
            // sprite Avatar_2.
            Click(Profile + "roleInfocomp/changeIconWnd/wrap/2/Item/Icon/Icon/IconPrefab(Clone)");
            Click(Profile + "roleInfocomp/changeIconWnd/Show/ShowModBtn");
            Wait(1);
            Assert.Contains("<- ReqModPic (0xB111) NGReqModPic {tid=2}", Log);
            Assert.Equal("Avatar_2", Find(Profile + "roleInfocomp/icon").GetComponent<UISprite>().spriteName);
            // The close restores the city's avatar in the chosen avatar's model (the notice still up).
            Click(Profile + "spaceClose");
            Wait(1);
            Assert.Null(EngineHost.FindByPath(Profile));
            // The city player's first child is the model swapped in for the chosen avatar once the
            // profile closes.
            Assert.Equal("Model1034(Clone)", Find("MainScene/Player/Player").transform.GetChild(0).name);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AGiftCodeIsSentAndItsRewardsShow()
        {
            OpenProfile();
            Click(Profile + "roleInfocomp/redeemCodeBtn");
            // Type sets the input's text; the code goes out quoted in ReqActCode, and the bag tip
            // then lists the gift.
            Type(Profile + "roleInfocomp/redeemCodeWnd/code", "GIFT2024");
            Click(Profile + "roleInfocomp/redeemCodeWnd/sureBtn");
            Wait(1);
            Assert.Contains("<- ReqActCode (0xD201) NGReqActCode {redeemCode=\"GIFT2024\"}", Log);
            Assert.Contains("铜钱袋", Label(Anchor + "PlayerBagTipWnd/PlayerBagTipWnd(Clone)_SanguoWnd/wrap/0/Item/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AGiftCodeWithASpaceTipsAndIsNotSent()
        {
            OpenProfile();
            Click(Profile + "roleInfocomp/redeemCodeBtn");
            // A space inside the code is refused on the client, so the tip shows before any Wait.
            Type(Profile + "roleInfocomp/redeemCodeWnd/code", "GIFT 2024");
            Click(Profile + "roleInfocomp/redeemCodeWnd/sureBtn");
            Assert.Equal("兑换码不能包含空格", LastTip());
            Wait(1);
            Assert.DoesNotContain("<- ReqActCode", Log);
        }

        [Fact]
        public void ANewNameIsSentAndShownAndTheSameNameAgainRefused()
        {
            OpenRename();
            // The fee reads 100, and after the rename the city shows 200 diamonds.
            Assert.Equal("100", Label(Rename + "pay"));
            Type(Rename + "name", "关羽");
            Click(Rename + "sureBtn");
            Wait(1);
            Assert.Contains("<- ReqModNick (0xB113) NGReqModNick {newName=\"关羽\"}", Log);
            Assert.Null(EngineHost.FindByPath(Anchor + "ChangeNameWnd"));
            Assert.Equal("[b]关羽", Label(MainCity + "name"));
            Assert.Equal("[b]关羽", Label(Profile + "roleInfocomp/name"));
            Assert.Equal("[b]200", Label(MainCity + "diamond"));

            // The same name is refused on the client the second time; counting the regex matches
            // proves that only the first ReqModNick left.
            Click(Profile + "roleInfocomp/changeNameBtn");
            Wait(1);
            Type(Rename + "name", "关羽");
            Click(Rename + "sureBtn");
            Assert.Equal("新名字不能与当前名字相同。", LastTip());
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log, "<- ReqModNick"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void AnOriginalNameShownFreeIsChangedWithoutTheDiamonds()
        {
            // Sets the proxy's fields directly: the name counts as never changed, and 50 diamonds
            // is below the 100 fee, so the rename goes through without a recharge prompt only if
            // it is free.
            PlayerProxy player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            player.playerBaseInfo.isOrgimalName = true;
            player.playerBaseInfo.diamond = 50;
            OpenRename();
            Find(Rename + "free");
            Type(Rename + "name", "关羽");
            Click(Rename + "sureBtn");
            Wait(1);
            Assert.Contains("<- ReqModNick (0xB113) NGReqModNick {newName=\"关羽\"}", Log);
            Assert.Null(EngineHost.FindByPath(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd"));
        }

        [Fact]
        public void NamesTheRulesRefuseTipAndAreNotSent()
        {
            OpenRename();
            // Each row pairs an input with the tip it must give: empty, a symbol, 1 character
            // against the minimum of 2, 13 against the maximum of 12, and a word the filter
            // blocks.
            string[,] refused =
            {
                { "", "姓名不能为空。" },
                { "a-b", "名字只能由文字和数字组成。" },
                { "赵", "姓名长度不能少于2个字符。" },
                { "abcdefghijklm", "姓名长度不能超过12个字符。" },
                { "GM123", "名字含有屏蔽字，请重新输入。" },
            };
            // No Wait separates the rows, so reading the newest tip is what keeps the previous
            // row's tip from being read.
            for (int i = 0; i < refused.GetLength(0); i++)
            {
                Type(Rename + "name", refused[i, 0]);
                Click(Rename + "sureBtn");
                Assert.Equal(refused[i, 1], LastTip());
            }
            Assert.DoesNotContain("<- ReqModNick", Log);
        }

        [Fact]
        public void SettingsShowThePushSwitchesAndSendAChange()
        {
            OpenProfile();
            Click(Profile + "systemSettingBtn");
            Wait(1);
            // Opening the settings asks for the push list; switches 4 and 5 show different sprites
            // for their differing states.
            Assert.Contains("<- ReqPushList", Log);
            string switches = Profile + "setWnd/toglist/setting/";
            Assert.Equal("领取包子提醒", Label(switches + "5/togname"));
            Assert.Equal("SG2_UI_BSet_kaiguan1", Find(switches + "4/toggleSp").GetComponent<UISprite>().spriteName);
            Assert.Equal("SG2_UI_BSet_kaiguan2", Find(switches + "5/toggleSp").GetComponent<UISprite>().spriteName);
            // Tapping switch 5 flips it; the change is sent only when the settings are left
            // through playerInfoBtn, as tid=5 with count=1.
            Click(switches + "5");
            Click(Profile + "playerInfoBtn");
            Wait(1);
            Assert.Contains("<- ReqEnablePush (0xD601) NGTPushList {list=[{tid=5, count=1}]}", Log);
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void SettingsLeftUnchangedSendNothing()
        {
            OpenProfile();
            Click(Profile + "systemSettingBtn");
            Wait(1);
            // Leaving the settings without a change sends no ReqEnablePush.
            Click(Profile + "playerInfoBtn");
            Wait(1);
            Assert.DoesNotContain("<- ReqEnablePush", Log);
        }

        [Fact]
        public void StaminaIsBoughtWithDiamonds()
        {
            // One purchase gives 60 stamina for 50 diamonds, and the limit label then ends in 2/3.
            Click(MainCity + "addStaminaBtn");
            Wait(1);
            Assert.Equal("[b]60", Label(Buy + "CoinBuyUseTips/oneBuyCountLabel"));
            Assert.Equal("[b]50", Label(Buy + "CoinBuyUseTips/oneBuyCostLabel"));
            Click(Buy + "CoinBuyUseTips/buyBtn");
            Assert.Equal("购买成功，获得60点体力", LastTip());
            Assert.Contains("<- ReqBuyConsumable (0xD001) NGReqBuyConsumable {consumableType=2, count=60}", Log);
            Assert.EndsWith("2/3", Label(Buy + "CoinBuyUseTips/limitBuyLabel"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void SilverBeyondTheDiamondsAsksToRechargeAndSendsNothing()
        {
            Click(MainCity + "addSilverBtn");
            Wait(1);
            // Buying ten at once costs more diamonds than the player holds, so a recharge
            // confirmation shows instead of a request.
            Click(Buy + "BuyCopperCoinTips/BuyTenCountBtn");
            Wait(1);
            string confirm = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
            Assert.Contains("钻石不足，是否前往充值？", Label(confirm + "Text"));
            Assert.DoesNotContain("<- ReqBuyConsumable", Log);
            // On to recharge: the recharge list opens.
            Click(confirm + "Btn1");
            Wait(1);
            Find(Anchor + "PlayerVIPWnd/PlayerVIPWnd(Clone)_SanguoWnd");
        }

        [Fact]
        public void ABunIsEatenAtTheStall()
        {
            CloseNotice();
            // The bun stall sends ReqGetBun on the click and tips that 120 stamina was restored.
            Click("MainScene/procedure_need_bun");
            Assert.Contains("<- ReqGetBun (0xD007)", Log);
            Assert.Equal("吃包子成功，恢复120点体力", LastTip());
            Assert.DoesNotContain("[Exception]", Log);
        }

        // The login notice covers the city (UIManager.mHideMainSceneWnds) until the user closes it.
        private void CloseNotice()
        {
            // The Wait lets the notice close before the next click reaches the city.
            Click(Notice + "sureBtn");
            Wait(1);
        }

        private void OpenProfile()
        {
            Click(MainCity + "showRoleInfo");
            Wait(1);
        }

        private void OpenRename()
        {
            // The rename window opens only from the profile's change-name button.
            OpenProfile();
            Click(Profile + "roleInfocomp/changeNameBtn");
            Wait(1);
        }

        // The newest tip on the screen (each fades out on its own), or null when none shows.
        private static string LastTip()
        {
            // Walks every child of the anchor and keeps the label of the last active textTipsObj,
            // so a later sibling wins; inactive tips are skipped.
            string text = null;
            // Anchor ends with a slash, which is trimmed so that Find gets the anchor node itself.
            Transform anchor = Find(Anchor.TrimEnd('/')).transform;
            for (int i = 0; i < anchor.childCount; i++)
            {
                Transform tip = anchor.GetChild(i);
                Transform label = tip.name == "textTipsObj" && tip.gameObject.activeInHierarchy ? tip.Find("contentLabel") : null;
                if (label != null)
                {
                    text = label.GetComponent<UILabel>().text;
                }
            }
            return text;
        }

        // Runs frames until a tip shows, at most the given seconds.
        private static string WaitForTip(float seconds)
        {
            // Stops on the first frame a tip shows, or once the summed FrameStep reaches the
            // limit; after a timeout the final LastTip call returns null.
            for (float waited = 0f; waited < seconds && LastTip() == null; waited += EngineHost.FrameStep)
            {
                EngineHost.Step();
            }
            return LastTip();
        }
    }
}
