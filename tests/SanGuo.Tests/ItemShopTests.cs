/*
 * Drives the bag, recycling and shop windows by clicking UI paths and running frames with Wait,
 * then checks both the labels shown and the request lines written to Log. A request the client
 * refuses is proved by its text being absent from Log after a Wait, and a sent request by its
 * exact logged fields. Bag, BagTip and Shop are joined with Anchor to reach each window's clone.
 * OpenShop reaches the three PlayerShopWnd shops through the module jump rather than through a
 * city click.
 */
using Xunit;

namespace SanGuo.Tests
{
    /// <summary>Jobs 31-35: the bag, recycling and the shops, as the sample seed's player uses them.</summary>
    public class ItemShopTests : CityTest
    {
        /// <summary>
        /// Path prefix of the bag window's clone under Anchor; slot paths such as wrap/1/Item
        /// follow it.
        /// </summary>
        private const string Bag = Anchor + "PlayerBagWnd/PlayerBagWnd(Clone)_SanguoWnd/";
        /// <summary>
        /// Prefix of the tip that lists what an opened item gave; the pack test expects this whole
        /// node gone once its SureBtn is clicked.
        /// </summary>
        private const string BagTip = Anchor + "PlayerBagTipWnd/PlayerBagTipWnd(Clone)_SanguoWnd/";

        [Fact]
        public void BagListsItemsAndOpeningAPackShowsWhatItGave()
        {
            // The Wait after the click lets the window build before its labels are read.
            Click(MainCity + "bagButton");
            Wait(1f);
            // The bag holds three items before use and two after, so the opened pack is used up
            // and its row leaves the count.
            Assert.Equal("拥有： 3", Label(Bag + "leftWnd/itemCount"));
            Assert.Equal("[b]2", Label(Bag + "wrap/1/Item/BtnIcon/quantity"));

            // No slot is clicked first, so the use button acts on the item the bag selects when it
            // opens.
            Click(Bag + "leftWnd/useCountBtn");
            Wait(1f);

            Assert.Contains("<- ReqBagUseItem", Log);
            Assert.Equal("恭喜获得", Label(BagTip + "Tips"));
            Assert.Equal("[4bff00]招贤令[-]", Label(BagTip + "wrap/0/Item/Name"));
            Assert.Equal("x1000", Label(BagTip + "wrap/2/Item/Count"));
            Assert.Equal("拥有： 2", Label(Bag + "leftWnd/itemCount"));
            // Silver on the city bar must already include the pack's gifts once the Wait has let
            // the reply arrive.
            Assert.Equal("[b]51000", Label(MainCity + "silver"));
            Click(BagTip + "SureBtn");
            // FindByPath returning null proves that the confirm button removed the tip window
            // rather than only hiding a child of it.
            Assert.Null(UnityEngine.EngineHost.FindByPath(BagTip));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void UsingAChestWithoutItsKeyTipsAndSendsNothing()
        {
            Click(MainCity + "bagButton");
            Wait(1f);
            // Selecting the chest in the second slot uses nothing, so the count stays at 2.
            Click(Bag + "wrap/1/Item/BtnIcon");
            Assert.Equal("拥有： 2", Label(Bag + "leftWnd/itemCount"));

            Click(Bag + "leftWnd/useCountBtn");

            // The key check runs on the client, so the tip is read before any Wait; the Wait after
            // it gives a request time to reach Log, had one been sent.
            Assert.Equal("黄金钥匙数量不足", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.DoesNotContain("<- ReqBagUseItem", Log);
        }

        [Fact]
        public void AChooseBoxGivesThePickedReward()
        {
            // The choose panel opens inside the bag's left pane when a choose box is used.
            string choose = Bag + "leftWnd/mUIItemOpenChoose/";
            Click(MainCity + "bagButton");
            Wait(1f);
            Click(Bag + "wrap/2/Item/BtnIcon");
            Click(Bag + "leftWnd/useCountBtn");
            Assert.Equal("[b][9100ff]活动兑换券[-]", Label(choose + "Grid/1/Label"));

            // Picks option 1 of the grid; that pick becomes boxindex=1 in the request, and the
            // gift window then shows two of the chosen reward.
            Click(choose + "Grid/1/BtnCloose");
            Click(choose + "BboxUse");
            Wait(1f);

            Assert.Contains("<- ReqOpenBoxN (0xF907) NGReqOpenBoxN {boxid=40000010, boxindex=1, count=1}", Log);
            string gift = Anchor + "PlayerShowGetGiftAllWnd/PlayerShowGetGiftAllWnd(Clone)_SanguoWnd/";
            Assert.Equal("[9100ff]活动兑换券[-]", Label(gift + "wrap/0/Item/Name"));
            Assert.Equal("x2", Label(gift + "wrap/0/Item/Count"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void SellingAnArtifactOfTheBagTakesItAndGivesItsSilver()
        {
            // The top panel of the artifact tab shows the selected artifact's name, sell price and
            // the artifact count.
            string top = Bag + "ArtifactObject/PanelBG/TopNode/";
            Click(MainCity + "bagButton");
            Wait(1f);
            // The tab opens on the twin swords, whose sell price reads 2000.
            Click(Bag + "ArtifactBtn");
            Wait(1f);
            Assert.Equal("[9100ff]雌雄双股剑[-]", Label(top + "Name"));
            Assert.Equal("[b]2000", Label(top + "Sell/Sell"));

            // Selling an epic or legendary artifact asks for a confirmation first; only Btn1 on
            // that window sends the sale.
            Click(top + "BtnSell");
            Wait(1f);
            string confirmation = Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/";
            Assert.Equal("[F9F3C9][b]史诗/传说神器，是否确定出售？", Label(confirmation + "Text"));
            Click(confirmation + "Btn1");
            Wait(1f);

            // The sale carries the swords' id 900003; the panel then moves on to the armour, the
            // count reads 1/100, and silver reads 52000 after the 2000 is added.
            Assert.Contains("<- ReqEquipSell (0xDD18) NGReqEquipSell {vecEquipId=[900003]}", Log);
            Assert.Equal("[9100ff]赤兔甲[-]", Label(top + "Name"));
            Assert.Equal("神器：1/100", Label(top + "Max"));
            Assert.Equal("[b]52000", Label(MainCity + "silver"));
            Assert.DoesNotContain("[Exception]", Log);
            // Closed, the bag opens on its items again (the tab is the window's static state).
            Click(Bag + "closeBtn");
        }

        [Fact]
        public void ArtifactTabTappedAgainKeepsTheChosenArtifactForTheSale()
        {
            // The armour sells as the twin swords do.
            SanGuo.DB.DBStore.instance.getItem(40002).RecycleItem.Add(new SanGuo.DB.IDCount { id = 2, count = 2000 });
            // The armour is picked in wrap/1 before the tab is tapped again, so the sale must
            // carry 900002, the armour, not the swords the first tab tap shows.
            string top = Bag + "ArtifactObject/PanelBG/TopNode/";
            Click(MainCity + "bagButton");
            Wait(1f);
            Click(Bag + "ArtifactBtn");
            Wait(1f);
            Click(Bag + "wrap/1/Item/BtnIcon");
            Assert.Equal("[9100ff]赤兔甲[-]", Label(top + "Name"));
            // A second tap on the tab must keep the chosen artifact rather than reset the panel to
            // the first one.
            Click(Bag + "ArtifactBtn");
            Click(top + "BtnSell");
            Wait(1f);
            Click(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Btn1");
            Wait(1f);
            Assert.Contains("<- ReqEquipSell (0xDD18) NGReqEquipSell {vecEquipId=[900002]}", Log);
            Click(Bag + "closeBtn");
        }

        [Fact]
        public void ExpShopFromTheProfileBuysAndShowsTheNewCount()
        {
            // Exp reads 1000 and the first good's count reads 5; after one buy they read 900 and
            // 4, so this good costs 100 exp.
            const string Exp = Anchor + "ExpChangeWnd/ExpChangeWnd(Clone)_SanguoWnd/";
            Click(MainCity + "showRoleInfo");
            Wait(1f);
            Click(Anchor + "PlayerInfoWnd/PlayerInfoWnd(Clone)_SanguoWnd/roleInfocomp/expShopBtn");
            Wait(1f);
            Assert.Equal("1000", Label(Exp + "Exp"));
            Assert.Equal("招贤令", Label(Exp + "wrap/0/Item/Name"));
            Assert.Equal("5", Label(Exp + "wrap/0/Item/Count"));

            // A single click on the row buys at once with no confirm panel, which is why the
            // request has count=1.
            Click(Exp + "wrap/0/Item");
            Wait(1f);

            Assert.Contains("<- ReqExpShoping (0xF10D) NGReqExpShoping {count=1, unItemID=20002}", Log);
            Assert.Equal("900", Label(Exp + "Exp"));
            Assert.Equal("4", Label(Exp + "wrap/0/Item/Count"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void DiscountShopBuysAndShowsTheNewStockAndDiamonds()
        {
            const string Shop = Anchor + "ActiveShopWnd/ActiveShopWnd(Clone)_SanguoWnd/";
            Click(MainCity + "activeShopBtn");
            Wait(1f);
            Assert.Equal("[b]精炼石", Label(Shop + "wrap/0/Item/m_name"));
            // Stock reads 10; after buying one it reads 9, and the city's diamonds read 200.
            Assert.Equal("剩余 10", Label(Shop + "wrap/0/Item/m_leftCount"));

            // Tapping a good opens buyWnd, whose sure button sends the purchase.
            Click(Shop + "wrap/0/Item");
            Assert.Equal("购买", Label(Shop + "buyWnd/m_sureBuy/UILabel"));
            Click(Shop + "buyWnd/m_sureBuy");
            Wait(1f);

            Assert.Contains("<- ReqActiveShopping (0xD721) NGReqActiveShopping {itemCount=1, itemID=20005}", Log);
            Assert.Equal("剩余 9", Label(Shop + "wrap/0/Item/m_leftCount"));
            Assert.Equal("[b]200", Label(MainCity + "diamond"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void DiscountGoodsDearerThanTheDiamondsTipAndSendNothing()
        {
            const string Shop = Anchor + "ActiveShopWnd/ActiveShopWnd(Clone)_SanguoWnd/";
            Click(MainCity + "activeShopBtn");
            Wait(1f);
            // The second good costs more diamonds than the player holds, so the sure button tips
            // at once and the Wait only gives a stray request time to appear.
            Click(Shop + "wrap/1/Item");

            Click(Shop + "buyWnd/m_sureBuy");

            Assert.Equal("钻石不足", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.DoesNotContain("<- ReqActiveShopping", Log);
        }

        /// <summary>
        /// Shared by the three PlayerShopWnd shops; the nShopType in each request tells them apart.
        /// </summary>
        private const string Shop = Anchor + "PlayerShopWnd/PlayerShopWnd(Clone)_SanguoWnd/";

        // The city's shop building or NPC links to the shop as ModuleJumpManager does.
        private static void OpenShop(ModuleJumpManager.MODULE shop)
        {
            // Passes null as the second argument and waits a second so the shop can load its list
            // before the tests read it.
            Game.GetModuleJumpManager().JumpToModule(shop, null);
            Wait(1f);
        }

        [Fact]
        public void ShopListsItsGoodsAndABuyChangesStockAndDiamonds()
        {
            // In shop 1 one buy through Buy and then the mPanelBuy Yes button sends nShopType=1,
            // drops stock from 5 to 4 and the shown gold from 300 to 250, a price of 50.
            OpenShop(ModuleJumpManager.MODULE.ID_MODULE_SHOP1);
            Assert.Equal("[9100ff][b]精炼石[-]", Label(Shop + "wrap/0/Item/Name"));
            Assert.Equal("[b]剩余5次", Label(Shop + "wrap/0/Item/Stock"));
            Assert.Equal("[b]300", Label(Shop + "mLabelShowGold"));

            Click(Shop + "wrap/0/Item/Buy");
            Click(Shop + "mPanelBuy/Yes");
            Wait(1f);

            Assert.Contains("NGReqShoping {nBuyCount=1, nShopType=1, unItemID=20005}", Log);
            Assert.Equal("[b]剩余4次", Label(Shop + "wrap/0/Item/Stock"));
            Assert.Equal("[b]250", Label(Shop + "mLabelShowGold"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void JadeShopCountsDownToItsRefreshAndRefreshesByHand()
        {
            OpenShop(ModuleJumpManager.MODULE.ID_MODULE_SHOP2);
            // The refresh is 4 seconds away, so after the 5-second Wait the shop has asked for its
            // data twice, once on opening and once when the countdown ran out.
            Assert.Equal("00:00:04后刷新", Label(Shop + "mLabelRefresh"));
            Assert.Equal("刷新 20", Label(Shop + "mRefresh/Label"));

            Wait(5f);
            // Splitting on the request text gives one more piece than there are matches, hence the
            // minus one.
            Assert.Equal(2, Log.Split("<- ReqShopDataGet (0xBD01) NGReqShopData {nShopType=2}").Length - 1);
            // The paid refresh, 20 on its label, replaces the list, which then holds only the
            // golden key in slot 0, so wrap/1 no longer exists.
            Click(Shop + "mRefresh");
            Wait(1f);

            Assert.Contains("<- ReqRefreshShopList", Log);
            Assert.Equal("[029eff][b]黄金钥匙[-]", Label(Shop + "wrap/0/Item/Name"));
            Assert.Null(UnityEngine.EngineHost.FindByPath(Shop + "wrap/1"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void ShopChecksTipAndSendNothing()
        {
            // Slot 1 needs a higher VIP level and shows a plain tip; slot 2 costs more diamonds
            // than held and asks about recharging in a confirmation instead; neither sends
            // NGReqShoping.
            OpenShop(ModuleJumpManager.MODULE.ID_MODULE_SHOP1);
            Click(Shop + "wrap/1/Item/Buy");
            Click(Shop + "mPanelBuy/Yes");
            Assert.Equal("VIP等级不足", Label(Anchor + "textTipsObj/contentLabel"));
            Click(Shop + "wrap/2/Item/Buy");
            Click(Shop + "mPanelBuy/Yes");
            Wait(1f);
            Assert.Equal("[F9F3C9][b]钻石不足，是否前往充值？", Label(Anchor + "PlayerTIPConfirmationWnd/PlayerTIPConfirmationWnd(Clone)_SanguoWnd/Text"));
            Assert.DoesNotContain("NGReqShoping", Log);
        }

        [Fact]
        public void ResetIsRefusedBeforeAnythingIsBought()
        {
            // In shop 3 the refresh button resets buy counts, and it is refused with a tip while
            // nothing has been bought.
            OpenShop(ModuleJumpManager.MODULE.ID_MODULE_SHOP3);
            Click(Shop + "mRefresh");
            Assert.Equal("还没有购买过商品，无需重置", Label(Anchor + "textTipsObj/contentLabel"));
            Wait(1f);
            Assert.DoesNotContain("<- ReqResetShopBuyCount", Log);
        }

        [Fact]
        public void MysticShopShowsItsTimeBuysAndRefreshes()
        {
            const string Mystic = Anchor + "PlayerShopSpecialWnd/PlayerShopSpecialWnd(Clone)_SanguoWnd/";
            Click(MainCity + "shopSpecialBtn");
            Wait(1f);
            // Only the prefix is checked because the seconds shown depend on how many frames have
            // run.
            Assert.StartsWith("23:59:", Label(Mystic + "Time"));
            Assert.Equal("[9100ff]精炼石[-]", Label(Mystic + "wrap/0/Item/Name"));
            Assert.Equal("x2", Label(Mystic + "wrap/0/Item/Count"));

            // One buy sends unType=2015 with the item id, lowers the row's count from 2 to 1 and
            // leaves 270 diamonds on the window.
            Click(Mystic + "wrap/0/Item/Buy");
            Wait(1f);
            Assert.Contains("<- ReqSpecialShopping (0xBD0D) NGReqSpecialShopping {unBuyCount=1, unShopItemID=20005, unType=2015}", Log);
            Assert.Equal("x1", Label(Mystic + "wrap/0/Item/Count"));
            Assert.Equal("[b]270", Label(Mystic + "Diamond"));

            // The refresh sends ReqSpecialShopReset, after which the first slot shows the golden
            // key.
            Click(Mystic + "RefreshBtn");
            Wait(1f);
            Assert.Contains("<- ReqSpecialShopReset", Log);
            Assert.Equal("[029eff]黄金钥匙[-]", Label(Mystic + "wrap/0/Item/Name"));
            Assert.DoesNotContain("[Exception]", Log);
        }

        [Fact]
        public void RecyclingSellsTheChosenItemsAndShowsWhatTheyGave()
        {
            const string Recycling = Anchor + "PlayerRecyclingWnd/PlayerRecyclingWnd(Clone)_SanguoWnd/";
            // The login notice covers the city, so it is closed before the recycling building in
            // the scene can be clicked.
            Click(Anchor + "LoginNoticeWnd/LoginNoticeWnd(Clone)_SanguoWnd/sureBtn");
            Click("MainScene/procedure_need_refiningAndChemicals");
            Wait(1f);
            Assert.Equal("[4bff00]招贤令[-]", Label(Recycling + "wrap/0/Item/Name"));
            Assert.Equal("1200", Label(Recycling + "wrap/0/Item/Value"));

            // Selecting the first row and selling sends its whole stack, 12 items worth the 1200
            // shown; silver ends at 51200 and the list moves on to the next item.
            Click(Recycling + "wrap/0/Item");
            Click(Recycling + "sellBtn");
            Wait(1f);

            Assert.Contains("<- ReqSellItem (0xC301) NGReqSellItem {len=[{unItemID=20002, nBuyCount=12}]}", Log);
            Assert.Equal("[b]1200", Label(Anchor + "PlayerRecyclingTIPWnd/PlayerRecyclingTIPWnd(Clone)_SanguoWnd/wrap/0/Item/Icon/BtnIcon/quantity"));
            Assert.Equal("[029eff]铜钱袋[-]", Label(Recycling + "wrap/0/Item/Name"));
            Assert.Equal("[b]51200", Label(Recycling + "silverLabel"));

            // The fragments tab, after the tip is closed (as its CloseBtn, the prefab's, does).
            Game.GetUIManager().CloseWnd(PlayerRecyclingTIPWnd.NAME);
            Wait(1f);
            // The fragments tab lists 10 fragments worth 200; selling them empties the list, so
            // wrap/0/Item is gone, and silver rises from 51200 to 51400.
            Click(Recycling + "fragBtn");
            Assert.Equal("[9100ff]刘备碎片[-]", Label(Recycling + "wrap/0/Item/Name"));
            Assert.Equal("200", Label(Recycling + "wrap/0/Item/Value"));
            Click(Recycling + "wrap/0/Item");
            Click(Recycling + "sellBtn");
            Wait(1f);

            Assert.Contains("<- ReqSellItem (0xC301) NGReqSellItem {len=[{unItemID=21001, nBuyCount=10}]}", Log);
            Assert.Equal("[b]200", Label(Anchor + "PlayerRecyclingTIPWnd/PlayerRecyclingTIPWnd(Clone)_SanguoWnd/wrap/0/Item/Icon/BtnIcon/quantity"));
            Assert.Null(UnityEngine.EngineHost.FindByPath(Recycling + "wrap/0/Item"));
            Assert.Equal("[b]51400", Label(Recycling + "silverLabel"));
            Assert.DoesNotContain("[Exception]", Log);
        }
    }
}
