/*
 * Drives the item detail panel of the bag window: ShowPackItemInfo, ShowHeroItemInfo or
 * ShowNoItemInfo fills the labels, toggles the sub-panels and stores the selected entry in
 * packItem or heroFragment. The click handlers registered in Start later read those stored fields.
 * The count buttons move useCountNum between 1 and a cap built from ItemUseLimitCount and the
 * item's MaxUse. The use, fuse and combine handlers either send requests through PlayerBagProxy or
 * open other windows, so a matching Show call must come before any click reaches them.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System;
using SanGuo.DB;

public class PackLeftWndComponent : MonoBehaviour {

    public UILabel itemName;
    public UILabel itemCount;
    public UILabel itemDesc;
    /// <summary>
    /// Secondary description label, found as the child "Desc" of itemDesc inside ShowPackItemInfo;
    /// it stays null until that first call, which is why ShowHeroItemInfo and ShowNoItemInfo test
    /// it before touching it.
    /// </summary>
    UILabel itemDesc1 = null;
    public GameObject iconAttachNode;

    public UIButton addCountBtn;
    public UIButton minusCountBtn;
    public UIButton maxCountBtn;
    public UIButton useCountBtn;
    public UILabel useCount;

    /// <summary>
    /// FuseObj is shown for MUST_FUSE_TYPE items and FuseObj1 for MUST_FUSE_TYPE1 items; each Show
    /// method hides both first.
    /// </summary>
    public GameObject FuseObj;
    public GameObject FuseObj1;

    /// <summary>
    /// Holds the quantity stepper and use button; it is shown only for items whose ItemPropType is
    /// 1 or 2.
    /// </summary>
    public GameObject countUseObj;
    public GameObject topIconObj;

    /// <summary>
    /// Shown for ItemPropType 0 items of ItemType 5 or 6; gemCombineBtn gets its click handler
    /// rebound on each ShowPackItemInfo call rather than in Start.
    /// </summary>
    public GameObject combineItemObj;
    public UIButton gemCombineBtn;

    public UILabel itemProperty1;
    public UILabel itemProperty2;

    

    /// <summary>
    /// Set by ShowPackItemInfo and read by the count, use, fuse and combine handlers.
    /// </summary>
    public PlayerBagProxy.PackItem packItem;

    /// <summary>
    /// Set by ShowHeroItemInfo and read only by OnClickHeroCombineBtn.
    /// </summary>
    public PlayerBagProxy.HeroPackItem heroFragment;

    GameObject iconObj = null;

    /// <summary>
    /// Quantity to use: 0 when nothing can be used, otherwise kept between 1 and the cap computed
    /// from ItemUseLimitCount and MaxUse.
    /// </summary>
    int useCountNum = 1;

    public GameObject heroCombineObj;
    public UIButton heroCombineBtn;
    public UIItemOpenChoose mUIItemOpenChoose;

    // Use this for initialization
    void Start () {
        // Handlers are bound once here; the combine button is left out because its handler depends
        // on the shown item's type.
        UIEventListener.Get(FuseObj.gameObject).onClick = OnClickFuseObj;
        UIEventListener.Get(FuseObj1.gameObject).onClick = OnClickFuseObj1;
        //成长丹的投入
        UIEventListener.Get(addCountBtn.gameObject).onClick = OnClickAddBtn;
        UIEventListener.Get(minusCountBtn.gameObject).onClick = OnClickMinusBtn;
        UIEventListener.Get(maxCountBtn.gameObject).onClick = OnClickMaxBtn;
        UIEventListener.Get(useCountBtn.gameObject).onClick = OnClickCountUseBtn;

        UIEventListener.Get(heroCombineBtn.gameObject).onClick = OnClickHeroCombineBtn;
    }

    /// <summary>
    /// Sets the static choice type before OpenWnd, so the value is already in place when
    /// PlayerFuseWnd opens.
    /// </summary>
    public void OnClickFuseObj( GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().CloseWnd(PlayerBagWnd.NAME);
        HRSceneFuseWndComponent.pBagChooseType = 3;
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true);
    }

    public void OnClickFuseObj1(GameObject obj)
    {
        var player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The required level comes from role base entry 242, parsed as an int; if the player is
        // below it, a tip with that level is shown and nothing else happens.
        int limitLevel = int.Parse(DBStore.instance.getRoleBase(242).Value);
        if (player.playerBaseInfo.level < limitLevel)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, string.Format(Game.GetLanguageByKey("EquipAdd141002"),
                     limitLevel));
            return;
        }
        // The selected item ID and choice type 2 are stored in statics before the fuse window
        // opens, mirroring OnClickFuseObj.
        HRSceneFuseWndComponent.pBagChooseId = packItem.clientInfo.ItemID;
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().CloseWnd(PlayerBagWnd.NAME);
        HRSceneFuseWndComponent.pBagChooseType = 2;
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true);
    }

    public void OnClickAddBtn(GameObject obj)
    {
        // The cap is what the bag can afford, lowered to MaxUse when MaxUse is nonzero and not
        // larger; MaxUse 0 means no extra cap. Example: 8 affordable, MaxUse 5 gives cap 5, so at
        // useCountNum 5 only the error sound plays.
        int maxCountNum = ItemUseLimitCount(packItem);

        if (maxCountNum >= packItem.clientInfo.MaxUse && packItem.clientInfo.MaxUse != 0)
        {
            maxCountNum = packItem.clientInfo.MaxUse;
        }
        if (useCountNum < maxCountNum)
        {
            useCountNum++;
            useCount.text = useCountNum.ToString();
            updateCountButton();
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
        }
        
    }

    public void OnClickMinusBtn(GameObject obj)
    {
        // The floor is 1, so this button can never bring the count to 0; only ShowPackItemInfo
        // sets 0.
        if (useCountNum > 1)
        {
            useCountNum--;
            useCount.text = useCountNum.ToString();
            updateCountButton();
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
        }
    }

    public void OnClickMaxBtn(GameObject obj)
    {
        // Same cap calculation as OnClickAddBtn and updateCountButton; all three must change
        // together or the buttons and the stepper disagree.
        int maxCountNum = ItemUseLimitCount(packItem);

        if (maxCountNum >= packItem.clientInfo.MaxUse && packItem.clientInfo.MaxUse != 0)
        {
            maxCountNum = packItem.clientInfo.MaxUse;
        }
        if (useCountNum < maxCountNum)
        {
            // Jumps straight to the cap, for example from 1 to 5 when the cap is 5.
            useCountNum = maxCountNum;
            useCount.text = useCountNum.ToString();
            updateCountButton();
            Game.GetAudioManager().PlayUIAudio(1001);
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
        }
    }

    /// <summary>
    /// bol only controls the click sound; ShowPackItemInfo passes false so showing an item is
    /// silent.
    /// </summary>
    void updateCountButton( bool bol = true )
    {
        if(bol)
            Game.GetAudioManager().PlayUIAudio(700039);

        // A count of 0 means nothing is usable, so all three stepper buttons are disabled.
        if (useCountNum == 0)
        {
            RecyclingProxy.SetAddAndAppBtn(minusCountBtn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(addCountBtn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(maxCountBtn.gameObject, false);
        }
        else
        {
            if (useCountNum == 1)
            {
                RecyclingProxy.SetAddAndAppBtn(minusCountBtn.gameObject, false);
            }
            else
            {
                RecyclingProxy.SetAddAndAppBtn(minusCountBtn.gameObject, true);
            }

            int maxCountNum = ItemUseLimitCount(packItem);

            if (maxCountNum >= packItem.clientInfo.MaxUse && packItem.clientInfo.MaxUse != 0)
            {
                maxCountNum = packItem.clientInfo.MaxUse;
            }
            // At or above the cap, add and max are disabled. Example: cap 5, count 5 disables
            // both; count 4 enables them.
            if (useCountNum >= maxCountNum)
            {
                RecyclingProxy.SetAddAndAppBtn(addCountBtn.gameObject, false);
                RecyclingProxy.SetAddAndAppBtn(maxCountBtn.gameObject, false);
            }
            else
            {
                RecyclingProxy.SetAddAndAppBtn(addCountBtn.gameObject, true);
                RecyclingProxy.SetAddAndAppBtn(maxCountBtn.gameObject, true);
            }
        }
    }

    public void OnClickHeroCombineBtn(GameObject obj)
    {
        //英雄碎片使用
        var player = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // If the hero proxy cannot be retrieved, the click does nothing.
        if (player != null)
        {
            //该英雄在英雄列表中
            if (player.InHeroList(heroFragment.clientInfo.HeroID))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("BagUIName00000017"));
                return;
            }

            SanGuo.DB.Item item = SanGuo.DB.DBStore.instance.getItem((int)heroFragment.serverInfo.tid);
            // Integer division truncates toward zero, e.g. 25 fragments with CombineCount 10 gives
            // 2, and 9 fragments gives 0.
            UInt16 combinTime = (UInt16)(heroFragment.serverInfo.count / item.CombineCount);

            if (combinTime > 0)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                // Whatever the possible count, a single combine is requested per click.
                combinTime = 1;
                PlayerBagProxy.SendCombineHeroFrag(heroFragment.serverInfo.tid, combinTime, item.CombineCount, (UInt32)heroFragment.clientInfo.HeroID);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("BagUIName00000007"));
                return;
            }
        }
    }

    public void OnClickCountUseBtn(GameObject obj)
    {
        //使用道具

        // 判断道具使用 是否被道具限制 
        PlayerBagProxy player = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // Each cost entry must exist in the bag with at least its listed count; the first one that
        // fails shows the cost item's name in a tip and stops the use.
        foreach (IDCount costItem in packItem.clientInfo.ItemPropCost)
        {
            if (player.packItems.ContainsKey((uint)costItem.id))
            {
                if (player.packItems[(uint)costItem.id].serverInfo.count < costItem.count)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Item noItem = DBStore.instance.getItem(costItem.id);
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey(noItem.ItemName) + Game.GetLanguageByKey("BagUIName00000006"));
                    Debug.Log("no more count " + noItem.ItemName);
                    return;
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Item noItem = DBStore.instance.getItem(costItem.id);
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey(noItem.ItemName) + Game.GetLanguageByKey("BagUIName00000006"));
                Debug.Log("no more count " + noItem.ItemName);
                return;
            }
        }

        //使用
        Game.GetAudioManager().PlayUIAudio(700039);

        // Choose-box items open the choice UI with the ID and quantity instead of sending a use
        // request directly.
        if (DBStore.instance.getItem(packItem.clientInfo.ItemID).ItemType == (byte)PlayerBagProxy.BagItemType.OPEN_CHOOSE_BOX)//打开可选择的礼包
        {
            mUIItemOpenChoose.InitData(packItem.clientInfo.ItemID, useCountNum);
        }
        else
        {
            // Sends the item tid with the current useCountNum, which may be more than 1 after the
            // stepper was used.
            PlayerBagProxy.SendUseItem((int)packItem.serverInfo.tid, useCountNum);
        }
    }


    /// <summary>
    /// Opens the compound window with the selected item's ID.
    /// </summary>
    public void ShowGemCombineWnd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(GemCompoundWnd.NAME, true, true, packItem.clientInfo.ItemID);
    }

    /// <summary>
    /// Makes the same call as ShowGemCombineWnd, opening GemCompoundWnd with the selected item's
    /// ID.
    /// </summary>
    public void ShowHorseCombineWnd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(GemCompoundWnd.NAME, true, true, packItem.clientInfo.ItemID);
    }


    public int ItemUseLimitCount(PlayerBagProxy.PackItem item)
    {
        // With no ItemPropLimit, the result is simply the owned count.
        if (item.clientInfo.ItemPropLimit == null)
        {
            return (int)item.serverInfo.count;
        }

        PlayerBagProxy mBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        int count = (int)item.serverInfo.count;
        // Each cost entry lowers the result to how many times it can be paid in full. Example: 10
        // owned, a cost of 3 with 7 of that item gives 7/3 = 2, so the result is 2. An empty cost
        // list leaves the owned count.
        foreach (IDCount costItem in item.clientInfo.ItemPropCost)
        {
            int c = mBagProxy.GetItemCountByID(costItem.id) / costItem.count;
            if (c < count)
            {
                count = c;
            }


        }
        return count;
    }

    public void ShowPackItemInfo( PlayerBagProxy.PackItem item )
    {
        // Every sub-panel is reset first so nothing from the previously selected item stays
        // visible.
        NGUITools.SetActive(topIconObj, true);
        NGUITools.SetActive(FuseObj, false);
        NGUITools.SetActive(FuseObj1, false);
        NGUITools.SetActive(countUseObj, false);
        NGUITools.SetActive(combineItemObj, false);
        NGUITools.SetActive(heroCombineObj, false);


        packItem = item;
        
        //heroCombineObj 使用显示
        //gemCombineObj  合成显示

        itemName.text = "[b]" + CommonDefine.NameColor(item.clientInfo.ItemColor, Game.GetLanguageByKey( item.clientInfo.ItemName));
        itemCount.text = string.Format("{0} {1}", Game.GetLanguageByKey("BagUIName00000013"), item.serverInfo.count);

        //宝石类
        if (item.clientInfo.ItemType == 5)
        {
            SanGuo.DB.Gem gem = SanGuo.DB.DBStore.instance.getGem((int)packItem.serverInfo.tid);
            if (gem != null)
            {
                object[] val = gem.Effect.ToArray();

                itemDesc.text = string.Format("[b][754824]{0}", Game.GetLanguageByKey(gem.Des, val));
            }
        }
        else if (item.clientInfo.ItemType == 6)
        {
            SanGuo.DB.MountsEquip horse = SanGuo.DB.DBStore.instance.getMountsEquip((int)packItem.serverInfo.tid);
            if (horse != null)
            {
                SanGuo.DB.MountsEquip horseChuan = SanGuo.DB.DBStore.instance.getMountsEquip((int)packItem.serverInfo.tid);
                if (horseChuan != null && horseChuan.Prop.Count > 0)
                {
                    string nameID;
                    nameID = CommonDefine.PropertyType(horseChuan.Prop[0].id).name;
                    itemDesc.text = string.Format(Game.GetLanguageByKey(item.clientInfo.ItemDes), Game.GetLanguageByKey(nameID) + " +" + horseChuan.Prop[0].count);
                }
            }
        }
        else if (!string.IsNullOrEmpty(item.clientInfo.ItemDes))
        {
            itemDesc.text = Game.GetLanguageByKey(item.clientInfo.ItemDes);
        }
        else
        {
            itemDesc.text = null;
        }


        // The child label is looked up again on every call, and itemDesc1 stays set for the later
        // Show methods.
        itemDesc1 = PublicFunction.GetComponentByLocalPath<UILabel>(this.itemDesc.gameObject, "Desc");


        // Positioned from itemDesc's printed height, so itemDesc's text has to be set first.
        // Example: a height of 60 puts itemDesc1 at y = -70.
        itemDesc1.transform.localPosition = new Vector3(0, -itemDesc.printedSize.y - 10, 0);
        if (!string.IsNullOrEmpty(item.clientInfo.ItemDes1))
        {
            itemDesc1.text = Game.GetLanguageByKey(item.clientInfo.ItemDes1);
        }
        else
        {
            itemDesc1.text = null;
        }



        // ItemPropType 0 items have no stepper; only gem and mount types get the combine panel.
        if (packItem.clientInfo.ItemPropType == 0)
        {
            NGUITools.SetActive(countUseObj, false);

            if (packItem.clientInfo.ItemType == 5 || packItem.clientInfo.ItemType == 6)
            {
                NGUITools.SetActive(combineItemObj, true);

                if (packItem.clientInfo.ItemType == 5)
                {
                    NGUITools.SetActive(itemProperty1.gameObject, false);
                    NGUITools.SetActive(itemProperty2.gameObject, false);
                    UIEventListener.Get(gemCombineBtn.gameObject).onClick = ShowGemCombineWnd;
                }
                if (packItem.clientInfo.ItemType == 6)
                {
                    SanGuo.DB.MountsEquip horse = SanGuo.DB.DBStore.instance.getMountsEquip((int)packItem.serverInfo.tid);
                    if (horse != null)
                    {
                        NGUITools.SetActive(itemProperty1.gameObject, false);
                        NGUITools.SetActive(itemProperty2.gameObject, false);
                    }

                    // The mount combine handler replaces any gem handler set for a previously
                    // shown item.
                    UIEventListener.Get(gemCombineBtn.gameObject).onClick = ShowHorseCombineWnd;
                }
            }
        }
        
        // Usable types start at 1 only when the item is owned and ItemUseLimitCount allows at
        // least one; otherwise 0 disables every stepper button.
        if( packItem.clientInfo.ItemPropType == 1 || packItem.clientInfo.ItemPropType == 2)
        {
            NGUITools.SetActive(countUseObj, true);
            NGUITools.SetActive(combineItemObj, false);

            useCountNum = 0;
            if( item.serverInfo.count > 0 && ItemUseLimitCount( item ) > 0 )
            {
                useCountNum = 1;
            }

            useCount.text = useCountNum.ToString();

            updateCountButton(false);
        }


        // At most one fuse button is shown, chosen by ItemType.
        if (item.clientInfo.ItemType == (byte)PackageWndComponent.MustType.MUST_FUSE_TYPE)
        {
            NGUITools.SetActive(FuseObj, true);
        }
        else if (item.clientInfo.ItemType == (byte)PackageWndComponent.MustType.MUST_FUSE_TYPE1)
        {
            NGUITools.SetActive(FuseObj1, true);
        }
        // The icon is built under iconAttachNode, and the returned object is kept in iconObj.
        iconObj = PackageWndComponent.ShowItemIconInfo( packItem , iconAttachNode.gameObject, 10 );

    }

    public void ShowHeroItemInfo( PlayerBagProxy.HeroPackItem item )
    {
        NGUITools.SetActive(FuseObj, false);
        NGUITools.SetActive(FuseObj1, false);
        NGUITools.SetActive(countUseObj, false);
        NGUITools.SetActive(combineItemObj, false);
        NGUITools.SetActive(topIconObj, true);
        // Only the hero combine panel and the top icon stay visible for fragments.
        NGUITools.SetActive(heroCombineObj, true);

        heroFragment = item;
        //英雄碎片使用逻辑
        itemName.text = "[b]" + CommonDefine.NameColor(item.clientInfo.ItemColor, Game.GetLanguageByKey(DBStore.instance.ItemDic()[item.clientInfo.Frag].ItemName));
        itemCount.text = string.Format("{0} {1}", Game.GetLanguageByKey("BagUIName00000013"), item.serverInfo.count);

        int combinHeroID = DBStore.instance.getItem((int)item.serverInfo.tid).CombineResult;
        Hero hero = DBStore.instance.getHero(combinHeroID);

        // The description is a format string taking the required fragment count and the hero's
        // localized name.
        itemDesc.text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), item.itemInfo.CombineCount, Game.GetLanguageByKey(item.clientInfo.NameID));


        // The secondary label is cleared and repositioned only if an earlier ShowPackItemInfo call
        // has already looked it up.
        if( itemDesc1 != null)
        {
            itemDesc1 = PublicFunction.GetComponentByLocalPath<UILabel>(this.itemDesc.gameObject, "Desc");
            itemDesc1.transform.localPosition = new Vector3(0, -itemDesc.printedSize.y - 10, 0);
            itemDesc1.text = String.Empty;
        }

        Dictionary<Int32, HeroBase> dictHB = SanGuo.DB.DBStore.instance.HeroBaseDic();
        int maxLv = hero.LevelBase;

        iconObj = PackageWndComponent.ShowHeroIconInfo(item, iconAttachNode.gameObject, 10);
    }

    public void ShowNoItemInfo( PackageWndComponent.ButtonState showType )
    {
        NGUITools.SetActive(FuseObj, false);
        NGUITools.SetActive(FuseObj1, false);
        NGUITools.SetActive(countUseObj, false);
        NGUITools.SetActive(topIconObj, false);
        NGUITools.SetActive(combineItemObj, false);
        NGUITools.SetActive(heroCombineObj, false);

        // Activates the sibling object named "None" under the parent, which is not hidden again by
        // the other Show methods here.
        PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "None").gameObject.SetActive(true);
        // Each bag tab shows its own empty message; ARTIFACT_ITEMS uses the same key as
        // PACK_ITEMS, and any other state leaves itemDesc unchanged.
        switch (showType)
        {
            case PackageWndComponent.ButtonState.PACK_ITEMS:
                itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000009");
                if( itemDesc1 != null)
                    itemDesc1.text = String.Empty;
                break;
            case PackageWndComponent.ButtonState.HORSE_ITEMS:
                itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000008");
                if (itemDesc1 != null)
                    itemDesc1.text = String.Empty;

                break;
            case PackageWndComponent.ButtonState.GEM_ITEMS:
                itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000011");
                if (itemDesc1 != null)
                    itemDesc1.text = String.Empty;
                break;
            case PackageWndComponent.ButtonState.EQUIP_ITEMS:
                itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000010");
                if (itemDesc1 != null)
                    itemDesc1.text = String.Empty;
                break;
            case PackageWndComponent.ButtonState.HERO_ITEMS:
                itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000012");
                if (itemDesc1 != null)
                    itemDesc1.text = String.Empty;
                break;
            case PackageWndComponent.ButtonState.ARTIFACT_ITEMS:
                itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000009");
                if (itemDesc1 != null)
                    itemDesc1.text = String.Empty;
                break;
        }
    }

    

}
