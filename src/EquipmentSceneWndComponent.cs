/*
 * Drives the hero equipment screen: six part slots, the selected piece's stats, upgrade materials
 * and cost, star row, two gem sockets and a slide-in list of bag gems. InitEquip wires the
 * buttons, stores the hero ID and selected part, and calls Init, which sorts the hero's equipment
 * by Pos, highlights the selected slot and passes currentEquip to ShowEquipData; MSGItem redoes
 * the highlight when another slot is clicked. A socket click in MSGGem either sends a gem request
 * at once or opens GemWnd through ShowBagGem, which keeps the socket in cgem for MSGGemPut and
 * RefreshGem. RefreshEquip rereads the hero and rebuilds everything, so InitEquip must run first.
 */
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the selected part in part and the shown piece in currentEquip; most handlers read these
/// fields rather than taking them as arguments.
/// </summary>
public class EquipmentSceneWndComponent : MonoBehaviour
{
    #region 组件

    //部位图标
    public GameObject[] itemS;
    //名字
    public UILabel Name;
    //宝石1
    public UI_EquipGem gem1;
    //宝石2
    public UI_EquipGem gem2;
    //消耗材料
    public UI_GodCastMaterialItem[] consumeItemS;
    //进阶符石
    public GameObject primBtn;

    public GameObject itemPar;

    /// <summary>
    /// Property rows, each with Name and Value child labels; ShowEquipPropperty hides them all and
    /// then fills them from the first one onward.
    /// </summary>
    public GameObject[] valueS;

    public GameObject iconPar;
    //主图标
    public UI_EquipItem mainIcon;
    //星级
    public GameObject star;

    /// <summary>
    /// Carries a TweenPosition that is played forward when the gem list opens and reversed when it
    /// closes.
    /// </summary>
    public GameObject mainWnd;

    public GameObject bg;

    /// <summary>
    /// Gem list panel; ShowBagGem activates it and CloseGem deactivates it once the outward slide
    /// has finished.
    /// </summary>
    public GameObject GemWnd;

    /// <summary>
    /// Recycling list of bag gems; InitGemData fills each row from bagGem by row index.
    /// </summary>
    public PUIWrapContent wrap;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject close;
    /// <summary>
    /// Looked up under GemWnd/BG/Compound by InitObj.
    /// </summary>
    private Transform compoundBtn;

    /// <summary>
    /// 开放等级
    /// </summary>
    public UILabel level;
    /// <summary>
    /// 消耗数量
    /// </summary>
    public UILabel consume;
    #endregion
    /// <summary>
    /// 武将的装备列表
    /// </summary>
    private List<HeroEquip> equipList;
    /// <summary>
    /// 当前装备
    /// </summary>
    public HeroEquip currentEquip;

    private GameObject equipIcon;
    /// <summary>
    /// 武将ID
    /// </summary>
    private ulong heroID;

    /// <summary>
    /// Selected equipment part; compared with each piece's Pos, written from the clicked slot's
    /// name in MSGItem, and sent with gem and upgrade requests.
    /// </summary>
    private int part;

    private List<GameObject> gos = new List<GameObject>();

    /// <summary>
    /// Socket chosen in MSGGem; ShowBagGem sets it, and RefreshGem and MSGGemPut read its cell type
    /// and Pos.
    /// </summary>
    private Gem cgem;

    /// <summary>
    /// Bag gems that fit cgem's socket, in SortGem order; rebuilt by ShowBagGem and RefreshGem and
    /// indexed by InitGemData.
    /// </summary>
    private List<PlayerBagProxy.PackItem> bagGem = new List<PlayerBagProxy.PackItem>();
    #region 组件方法

    /// <summary>
    /// Replaces any inspector value of itemS with children looked up by name, so the array order
    /// follows the names 1 to 6 rather than the hierarchy order.
    /// </summary>
    void Awake()
    {
        // The prefab holds the six part slots, named by their part number as MSGItem reads it.
        itemS = new GameObject[6];
        for (int i = 0; i < itemS.Length; i++)
        {
            itemS[i] = transform.Find((i + 1).ToString()).gameObject;
        }
    }

    void Start()
    {

    }
    //帧更新
    void Update()
    {

    }

    /// <summary>
    /// Runs on every InitEquip; onClick is assigned, not added to, so repeated calls keep a single
    /// handler.
    /// </summary>
    void InitObj()
    {
        compoundBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GemWnd/BG/Compound");
        UIEventListener.Get(compoundBtn.gameObject).onClick = MSGCompound;
    }

    /// <summary>
    /// The static button state is set before OpenWnd so it already reads GEM_ITEMS when the bag
    /// window opens on the top layer.
    /// </summary>
    void MSGCompound(GameObject go)
    {
        PackageWndComponent.buttonState = PackageWndComponent.ButtonState.GEM_ITEMS;
        Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
 
    }
    /// <summary>
    /// 武将的ID
    /// </summary>
    public void InitEquip(ulong heroID, int index)
    {
        // Entry point: wires the compound and upgrade buttons, then shows the hero's equipment
        // with part index selected. An ID with no recruited hero keeps the previous heroID and
        // part and leaves the view as it was.
        InitObj();
        UIEventListener.Get(primBtn).onClick = MSGEquipUpgrade;
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (proxy.GetRecruitHero(heroID) != null)
        {
            this.heroID = heroID;
            part = index;
            Init(proxy.GetRecruitHero(heroID).HeroEquipList, index);
        }
    }


    /// <summary>
    /// 符石进阶闪光显示
    /// </summary>
    void ShowPrimBtn(bool bl)
    {
        // Toggles the upgrade-effect child of primBtn; ShowEquipData passes the piece's
        // ShowPlateBl.
        Transform eft = PublicFunction.GetComponentByLocalPath<Transform>(primBtn, "SG_Eft_UI_UpStar");
        eft.gameObject.SetActive(bl);
    }

    /// <summary>
    /// Rebuilds the view from fresh hero data using the stored heroID and part. The gem list is
    /// refreshed only while GemWnd is active, because RefreshGem relies on cgem from an earlier
    /// ShowBagGem.
    /// </summary>
    public void RefreshEquip()
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Init(proxy.GetRecruitHero(heroID).HeroEquipList, part);
        if (GemWnd.activeSelf)
        {//代表打开着
            RefreshGem();
        }
    }

    //初始化
    void Init(List<HeroEquip> equipS, int index)
    {

        // Copies the list before sorting so the proxy's own list keeps its order; after sorting by
        // Pos, slot i shows the i-th lowest Pos, and any pieces beyond the sixth get no slot.
        equipList = new List<HeroEquip>(equipS);
        equipList.Sort(SortEquip);
        for (int i = 0; i < equipList.Count; i++)
        {
            if (i < itemS.Length)
            {
                UI_EquipItem icon = PublicFunction.GetComponentByLocalPath<UI_EquipItem>(itemS[i].gameObject, "EquipItem");
                UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i].gameObject, "BG");
                // The piece whose Pos equals index is scaled to 0.9, its BG is shown at 1.2, and
                // it becomes currentEquip; the others shrink to 0.8 with BG hidden. If no Pos
                // matches, currentEquip and the detail panel keep their old contents.
                if (equipList[i].Pos == index)
                {
                    itemS[i].transform.localScale = Vector3.one * 0.9f;
                    icon.transform.localScale = Vector3.one;
                    BG.transform.localScale = Vector3.one * 1.2f;
                    BG.gameObject.SetActive(true);
                    // currentEquip is set before ShowEquipData because ShowGem and ShowLevel read
                    // the field, not the argument.
                    currentEquip = equipList[i];
                    ShowEquipData(currentEquip);

                }
                else
                {
                    itemS[i].transform.localScale = Vector3.one * 0.8f;
                    icon.transform.localScale = Vector3.one;
                    BG.gameObject.SetActive(false);
                }
                icon.NewSetEquipItemInfo(equipList[i]);
                // The handler sits on the icon, so MSGItem receives the icon and reads its
                // parent's name as the part number.
                UIEventListener.Get(icon.gameObject).onClick = MSGItem;
            }
        }
        
    }

    /// <summary>
    /// Lays items out in a centred row with step (iw * scale.x + w) / 2, using the first item's
    /// scale. Example: starSum 3 with iw 100, w 100 and scale 1 gives step 100, start -100, and
    /// positions -100, 0, 100; starSum 2 gives start -100 + 50 = -50 and positions -50, 50. Every
    /// item in the list is placed, hidden ones included; a starSum of 0 or above the list size
    /// leaves positions untouched.
    /// </summary>
    void SetItemPos(List<GameObject> starObj, int starSum, int w, int iw)
    {
        if (starSum > 0 && starSum <= starObj.Count)
        {
            if ((starSum) % 2 != 0)
            {
                float length = 0;
                if (starSum != 1)
                {
                    // (starSum - 1) / 2 is integer division, which is exact here because starSum
                    // is odd.
                    length = -(((starSum - 1) / 2) * (((iw * starObj[0].transform.localScale.x) + w) / 2f));
                }
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(length + ((iw * starObj[0].transform.localScale.x + w) / 2f) * i, 0);
                }
            }
            else
            {
                float length = -(((iw * starObj[0].transform.localScale.x) + w) / 2f) * (starSum / 2f) + w / 2;
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(length + ((iw * starObj[0].transform.localScale.x + w) / 2f) * i, 0);
                }
            }
        }
    }
    //点击
    void MSGItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038);
        // Slot names are part numbers; a name that is not an integer makes int.Parse throw.
        int index = int.Parse(go.transform.parent.name);
        // Clicking the part that is already selected does nothing, so an open gem list stays open.
        if (index != this.part)
        {
            this.part = index;

            // Unlike Init, this loop does not refill the icons; only the scales, the highlight and
            // the detail panel change.
            for (int i = 0; i < equipList.Count && i < itemS.Length; i++)
            {
                UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i].gameObject, "BG");
                UI_EquipItem icon = PublicFunction.GetComponentByLocalPath<UI_EquipItem>(itemS[i].gameObject, "EquipItem");
                if (equipList[i].Pos == index)
                {
                    itemS[i].transform.localScale = Vector3.one * 0.9f;
                    icon.transform.localScale = Vector3.one;
                    BG.transform.localScale = Vector3.one * 1.2f;
                    // Takes the piece whose Pos matched the clicked slot number.
                    currentEquip = equipList[i];
                    ShowEquipData(currentEquip);
                    BG.gameObject.SetActive(true);
                }
                else
                {
                    itemS[i].transform.localScale = Vector3.one * 0.8f;
                    icon.transform.localScale = Vector3.one;
                    BG.gameObject.SetActive(false);
                }

            }
            // The gem list was built for a socket of the previous part, so it is slid away after
            // the switch.
            CloseGemWnd();
        }
    }

    /// <summary>
    /// Ascending by Pos. Example: Pos 4 against Pos 2 returns 2, so Pos 2 sorts first.
    /// </summary>
    private int SortEquip(HeroEquip a, HeroEquip b)
    {
        return a.Pos - b.Pos;
    }

    /// <summary>
    /// 显示 选中装备数据
    /// </summary>
    private void ShowEquipData(HeroEquip equip)
    {
        // Fills every detail widget from one piece: stats from CalculateProperty, upgrade
        // materials, sockets, stars, open level, the first Cost entry and the upgrade effect. The
        // level and cost colours are decided from hero and player values read at the moment of
        // this call.
        mainIcon.NewSetEquipItemInfo(equip);
        ShowEquipPropperty(CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().EquipProperty(equip.EquipDB.ID)));
        ShowConsumeItem(equip.EquipDB);
        ShowGem(equip.GemList, equip.EquipDB.GemSlotShow);
        ShowEequipStar(equip.EquipDB.Star);
        ShowLevel(equip.EquipDB.PlateOpenLevel);
        ShowConsume(equip.EquipDB.Cost[0].count);
        ShowPrimBtn(equip.ShowPlateBl);
    }

    /// <summary>
    /// Hides all rows, then walks the dictionary in enumeration order and fills one row for each
    /// property that is not Fight and has a nonzero value; once valueS is full, the remaining
    /// properties are dropped. Example: with three rows and five such properties, only the first
    /// three appear.
    /// </summary>
    private void ShowEquipPropperty(Dictionary<CommonDefine.HeroProperty, int> property)
    {
        if (gos.Count > 0)
        {
            for (int i = 0; i < gos.Count; i++)
            {
                Destroy(gos[i]);
            }
        }
        for (int i = 0; i < valueS.Length; i++)
        {
            valueS[i].SetActive(false);
        }
        int j = 0;
        foreach (var item in property)
        {
            if (item.Key != CommonDefine.HeroProperty.Fight && item.Value != 0 && j < valueS.Length)
            {
                GameObject go = valueS[j];
                UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
                UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Value");
                name.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)item.Key).name);
                value.text = CommonDefine.PropertyValueText((int)item.Key, property[item.Key]);
                go.gameObject.SetActive(true);
                j++;
            }
        }
    }

    /// <summary>
    /// 显示 消耗材料图标
    /// </summary>
    private void ShowConsumeItem(SanGuo.DB.Equip equip)
    {
        // This local list shadows the field gos; it collects every material slot so SetItemPos can
        // centre them by the number of cost items.
        List<GameObject> gos = new List<GameObject>();
        for (int i = 0; i < consumeItemS.Length; i++)
        {
            gos.Add(consumeItemS[i].gameObject);
            // Slots beyond the cost list are hidden, and so are all slots when the list is empty.
            if (equip.PlateCostItems.Count > 0)
            {
                if (i < equip.PlateCostItems.Count)
                {
                    consumeItemS[i].SetGCMItemData(MaterialItem(equip.PlateCostItems[i]));
                }
                else
                {
                    consumeItemS[i].gameObject.SetActive(false);
                }
            }
            else
            {
                consumeItemS[i].gameObject.SetActive(false);
            }
        }
        // With 2 costs, a w and iw of 100 put the slots at x -50 and 50; with 0 costs the
        // positions stay as they were.
        SetItemPos(gos, equip.PlateCostItems.Count, 100, 100);
    }
    //计算物品
    private GodCastMaterialData MaterialItem(IDCount info)
    {
        // maxValue holds the count the player owns and value the count the upgrade needs; icon and
        // star come from the item record's icon and ItemColor.
        GodCastMaterialData data = new GodCastMaterialData();
        SanGuo.DB.Item itemData = DBStore.instance.getItem(info.id);
        
        PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        data.maxValue = proxy.GetItemCountByID(info.id);
        data.value = info.count;
        data.icon = itemData.ItemIcon;
        data.star = itemData.ItemColor;
        data.tid = info.id;
        return data;
    }


    /// <summary>
    /// 显示 宝石
    /// </summary>
    private void ShowGem(List<Gem> gem, List<int> cellID)
    {
        // An empty list leaves both sockets showing the previous piece. A gem with Pos 0 fills
        // gem1 and any other Pos fills gem2, each paired with the cellID at the same list index,
        // so cellID needs at least as many entries as the gem list.
        if (gem.Count > 0)
        {
            for (int i = 0; i < gem.Count; i++)
            {
                if (gem[i].Pos == 0)
                {
                    gem1.SetGemItem(gem[i].GemID, gem[i].Pos, gem[i].OpenGem, gem[i].HaveGem, gem[i], currentEquip.EquipDB.ID, cellID[i]);
                    UIEventListener.Get(gem1.gameObject).onClick = MSGGem;
                }
                else
                {
                    gem2.SetGemItem(gem[i].GemID, gem[i].Pos, gem[i].OpenGem, gem[i].HaveGem, gem[i], currentEquip.EquipDB.ID, cellID[i]);
                    UIEventListener.Get(gem2.gameObject).onClick = MSGGem;
                }
            }
        }
    }
    /// <summary>
    /// 显示 星级
    /// </summary>
    private void ShowEequipStar(int star)
    {
        UISprite star1 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "1");
        UISprite star2 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "2");
        UISprite star3 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "3");
        UISprite star4 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "4");
        UISprite star5 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "5");
        UISprite star6 = PublicFunction.GetComponentByLocalPath<UISprite>(this.star, "6");
        List<UISprite> starList = new List<UISprite>()
        {
            star1,star2,star3,star4,star5,star6
        };
        // Centres the star row by the star count with a 15-unit gap, sized from the first sprite's
        // width; each sprite is then shown or hidden by comparing its index with star.
        SetStar(starList, star, 15);
        for (int i = 0; i < starList.Count; i++)
        {
            if (i > star)
            {
                starList[i].gameObject.SetActive(false);
            }
            else
            {
                starList[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Same layout as SetItemPos, except the item width comes from the first sprite's width.
    /// Example: width 30, scale 1, w 15 and starSum 3 give step 22.5 and start -22.5, so the six
    /// sprites sit at -22.5, 0, 22.5, 45, 67.5 and 90.
    /// </summary>
    private void SetStar(List<UISprite> starObj, int starSum, int w)
    {
        if (starSum > 0 && starSum <= starObj.Count)
        {
            if ((starSum) % 2 != 0)
            {
                float length = 0;
                if (starSum != 1)
                {
                    length = -(((starSum - 1) / 2) * (((starObj[0].width * starObj[0].transform.localScale.x) + w) / 2f));
                }
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(length + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2f) * i, 0);
                }
            }
            else
            {
                float length = -(((starObj[0].width * starObj[0].transform.localScale.x) + w) / 2f) * (starSum / 2f) + w / 2;
                for (int i = 0; i < starObj.Count; i++)
                {
                    starObj[i].transform.localPosition = new Vector3(length + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2f) * i, 0);
                }
            }
        }
    }
    //把背包界面移回去
    public void CloseGemWnd()
    {
        // Reverses the main window tween and slides GemWnd out to (-197,-6,0); GemWnd is
        // deactivated only when that move completes.
        mainWnd.GetComponent<TweenPosition>().PlayReverse();
        MoveGemWnd(GemWnd.gameObject, new Vector3(-197, -6, 0), false);

    }

    /// <summary>
    /// Builds iTween arguments for a 0.3 s move to a local position. bl true means opening and adds
    /// no completion callback; false makes iTween call CloseGem on this object when the move is
    /// done. CloseGem is referenced only by its name string, so renaming it stops the panel from
    /// being hidden.
    /// </summary>
    void MoveGemWnd(GameObject go, Vector3 form, bool bl)
    {
        Hashtable hs = new Hashtable();
        hs.Add("position", form);
        hs.Add("islocal", true);
        if (!bl)
        {
            hs.Add("oncomplete", "CloseGem");
        }
        hs.Add("time", 0.3f);
        hs.Add("light", true);
        hs.Add("oncompletetarget", this.gameObject);
        hs.Add("oncompleteparams", go);
        iTween.MoveTo(go, hs);
    }

    void MoveGemWndEnd()
    {
        GemWnd.SetActive(false);
        GemWnd.SetActive(true);
    }

    /// <summary>
    /// Completion target of the outward move in MoveGemWnd, found by name.
    /// </summary>
    void CloseGem()
    {
        GemWnd.SetActive(false);
    }

    /// <summary>
    /// Acts as a click on the first socket and runs the same checks as MSGGem.
    /// </summary>
    public void Guide()
    {
        MSGGem(gem1.gameObject);
    }

    /// <summary>
    /// Item ID of the first entry after SortGem; InitGemData sets it when it fills row index 0.
    /// </summary>
    public int guideGemID;

    /// <summary>
    /// A nonzero tid sends an insert request with gemID 0 for this socket's pos on the current
    /// part, without opening the list. Otherwise the list opens only when the socket is open, the
    /// player level meets the UP_NEWEQUIP_GEM requirement and haveBl is set; each failed check
    /// shows its own tip.
    /// </summary>
    public void MSGGem(GameObject go)
    {
        if (go.GetComponent<UI_EquipGem>().tid != 0)
        {
            Game.GetAudioManager().PlayUIAudio(700022);
            List<GemItem> gems = new List<GemItem>();
            GemItem gem = new GemItem();
            gem.gemID = 0;
            gem.index = (uint)go.GetComponent<UI_EquipGem>().pos;
            gem.part = (uint)part;
            gems.Add(gem);
            EquipmentProxy.SendEquipGemInsert(heroID, gems);
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            if (go.GetComponent<UI_EquipGem>().gem.OpenGem)
            {
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_GEM))
                {
                    if (go.GetComponent<UI_EquipGem>().haveBl)
                    {
                        ShowBagGem(go.GetComponent<UI_EquipGem>().gem);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipUI000057"));
                    }
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GemUI0000016", DBStore.instance.getEquipBase(13).Value));
                }
            }
            else
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey(go.GetComponent<UI_EquipGem>().type.Tips));
            }  
        }
    }


    /// <summary>
    /// 打开背包宝石列表
    /// </summary>
    private void ShowBagGem(Gem servergem)
    {
        // GemWnd is activated before its slide-in, and the socket is kept in cgem so a later pick
        // or refresh targets it.
        GemWnd.SetActive(true);
        mainWnd.GetComponent<TweenPosition>().PlayForward();
        MoveGemWnd(GemWnd.gameObject, new Vector3(70, -6, 0), true);
        cgem = servergem;
        PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // Copies the bag values, then keeps only gems with a positive count whose PropID appears
        // in the socket cell type's AvailableGem list.
        List<PlayerBagProxy.PackItem> gems = new List<PlayerBagProxy.PackItem>(proxy.packItems.Values);
        bagGem.Clear();
        if ( gems.Count > 0 )
        {
            for (int i = 0; i < gems.Count; i++)
            {
                if (gems[i].clientInfo.ItemType == (int)PlayerBagProxy.BagItemType.GEM && 
                    servergem.CellTypeDB.AvailableGem.Contains(DBStore.instance.getGem(gems[i].clientInfo.ItemID).PropID)
                    && gems[i].serverInfo.count > 0)
                {
                    bagGem.Add(gems[i]);
                }
            }
        }
        bagGem.Sort(SortGem);
        // Four or fewer gems disable the scroll view and more enable it; first = 0 and
        // Reset(false) redraw the list from the top.
        wrap.maxNum = bagGem.Count;
        wrap.first = 0;
        // The row callback is assigned only here, and RefreshGem relies on it.
        wrap.updateItemCallback = InitGemData;
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        wrap.Reset(false);
    }

    /// <summary>
    /// Reruns the ShowBagGem filter and sort for cgem without moving any window or changing the
    /// scroll view's enabled state, so a previous ShowBagGem must have set cgem and the row
    /// callback.
    /// </summary>
    private void RefreshGem()
    {
        PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        List<PlayerBagProxy.PackItem> gems = new List<PlayerBagProxy.PackItem>(proxy.packItems.Values);
        bagGem.Clear();
        if (gems.Count > 0)
        {
            for (int i = 0; i < gems.Count; i++)
            {
                if (gems[i].clientInfo.ItemType == (int)PlayerBagProxy.BagItemType.GEM &&
                    cgem.CellTypeDB.AvailableGem.Contains(DBStore.instance.getGem(gems[i].clientInfo.ItemID).PropID)
                    && gems[i].serverInfo.count > 0)
                {
                    bagGem.Add(gems[i]);
                }
            }
        }
        bagGem.Sort(SortGem);
        wrap.maxNum = bagGem.Count;
        wrap.first = 0;
        wrap.Reset(false);
    }

    /// <summary>
    /// 排序宝石
    /// </summary>
    int SortGem(PlayerBagProxy.PackItem a, PlayerBagProxy.PackItem b)
    {
        // Sorts by higher Level first, then by lower ID. Example: a at level 3 and b at level 5
        // returns 5 - 3 = 2, so b comes first; equal levels with IDs 7 and 9 return -2, so 7 comes
        // first. If either record is missing, the pair compares as equal.
        SanGuo.DB.Gem gem1 = DBStore.instance.getGem((int)a.serverInfo.tid);
        SanGuo.DB.Gem gem2 = DBStore.instance.getGem((int)b.serverInfo.tid);
        if (gem1 != null && gem2 != null)
        {
            if (gem1.Level != gem2.Level)
            {
                return gem2.Level - gem1.Level;
            }
            else
            {
                return gem1.ID - gem2.ID;
            }
        }
        return 0;
    }

    /// <summary>
    /// 初始化宝石item
    /// </summary>
    void InitGemData(GameObject item, int index)
    {
        // Fills one recycled row from bagGem[index]. The row is renamed to the gem's item ID,
        // which MSGGemPut parses back, so the name must stay numeric.
        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        UILabel PropertyName = PublicFunction.GetComponentByLocalPath<UILabel>(item, "PropertyName");
        UILabel PropertyValue = PublicFunction.GetComponentByLocalPath<UILabel>(item, "PropertyValue");
        Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon");

        PlayerBagProxy.PackItem data = bagGem[index];
        item.name = data.clientInfo.ItemID.ToString();
        SanGuo.DB.Gem gem = DBStore.instance.getGem(data.clientInfo.ItemID);

        GameObject iconObj = null;
        bool bl = false;
        // An existing BtnIcon child is handed to GetIconByKey for reuse; a fresh row passes null
        // instead.
        for (int i = 0; i < icon.childCount; i++)
        {
            GameObject childObj = icon.GetChild(i).gameObject;
            if (childObj.name == "BtnIcon")
            {
                iconObj = Game.GetResourceManager().GetIconByKey(childObj, data.clientInfo.ItemID, IconType.GemIcon, 10, IconSize.Thick);
                bl = true;
            }
        }
        if (!bl)
        {
            iconObj = Game.GetResourceManager().GetIconByKey(iconObj, data.clientInfo.ItemID, IconType.GemIcon, 10, IconSize.Thick);
        }
        // The BtnIcon name lets the next fill of this row find the icon again; its collider is
        // disabled so the icon itself takes no clicks.
        iconObj.name = "BtnIcon";
        iconObj.transform.parent = icon;
        iconObj.transform.localPosition = Vector3.zero;
        iconObj.transform.localScale = Vector3.one * 0.6f;
        iconObj.GetComponent<BoxCollider>().enabled = false;
        // [b] is NGUI bold markup placed before the owned count.
        iconObj.GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}", data.serverInfo.count.ToString()));
        // Without a Gem record, the name and property labels keep whatever the recycled row showed
        // last.
        if (gem != null)
        {
            PropertyName.text = string.Empty;
            object[] effectArgs = gem.Effect.ToArray();
            PropertyValue.text = Game.GetLanguageByKey(gem.Des, effectArgs);
            Name.text = CommonDefine.NameColor(data.clientInfo.ItemColor, Game.GetLanguageByKey(data.clientInfo.ItemName));
        }
        UIEventListener.Get(item.gameObject).onClick = MSGGemPut;
        if (index == 0)
        {
            guideGemID = data.clientInfo.ItemID;
        }
    }

    /// <summary>
    /// Sends a single insert request that puts the clicked gem's ID into cgem's Pos on the current
    /// part; the view itself is not changed here.
    /// </summary>
    public void MSGGemPut(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700022);
        int id = int.Parse(go.name);
        //镶嵌信息
        List<GemItem> gems = new List<GemItem>();
        GemItem gem = new GemItem();
        gem.gemID = (uint)id;
        gem.index = (uint)cgem.Pos;
        gem.part = (uint)part;
        gems.Add(gem);
        EquipmentProxy.SendEquipGemInsert(heroID, gems);             
    }

    /// <summary>
    /// 符石升级回调
    /// </summary>
    public void MSGEquipUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Only with a known hero: if PlateBl is set and the piece is not at max level, the upgrade
        // request for the current part is sent; otherwise tips explain why it was not.
        if (heroID != 0)
        {
            if (currentEquip.PlateBl && !currentEquip.LevelMaxBl)
            {
                EquipmentProxy.SendEquipUpGrade(heroID, part);
            }
            else
            {
                // This tip does not end the method, so a level, max-level or cost tip can follow
                // it.
                if (currentEquip.EquipDB.PlateNewID == 0)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FateTitle00105"));
                }
                HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                // A hero level below PlateOpenLevel takes precedence over the max-level and cost
                // tips.
                if (currentEquip.EquipDB.PlateOpenLevel > proxy.GetRecruitHero(heroID).Level)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Fate00004", currentEquip.EquipDB.PlateOpenLevel));
                }
                else if (currentEquip.LevelMaxBl)
                {
                    // At max level, the tip names the colour and the ShowLevel of the record that
                    // MinEquipID's entry upgrades into; if either record is missing, no tip is
                    // shown.
                    if (DBStore.instance.getEquip(currentEquip.MinEquipID) != null
                    && DBStore.instance.getEquip(DBStore.instance.getEquip(currentEquip.MinEquipID).PlateNewID) != null)
                    {
                        SanGuo.DB.Equip equipDb =
                            DBStore.instance.getEquip(DBStore.instance.getEquip(currentEquip.MinEquipID).PlateNewID);
                        if (equipDb.ShowLevel != 0)
                        {
                            Facade.Instance.SendNotification(
                            NotifyEnum.ShowTextTips,
                            Game.GetLanguageByKey("Fate00009", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(currentEquip.EquipDB.Colour).colorName),
                            string.Format("+{0}", equipDb.ShowLevel)));
                        }
                        else
                        {
                            Facade.Instance.SendNotification(
                            NotifyEnum.ShowTextTips,
                            Game.GetLanguageByKey("Fate00009", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(currentEquip.EquipDB.Colour).colorName), string.Empty));
                        }
                    }
                }
                else if (ErrorCodeWnd.PlayerInfoCoin(currentEquip.EquipDB.Cost[0].id, currentEquip.EquipDB.Cost[0].count, false))
                {
                    // Shown when PlayerInfoCoin, called with the first cost entry and false,
                    // returns true.
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("BreakupUI000006"));
                }
            }
        }
    }

    /// <summary>
    /// 显示等级
    /// </summary>
    private void ShowLevel(int sum)
    {
        // The label shows sum, but its red or brown colour compares currentEquip's PlateOpenLevel
        // with the hero's level, so currentEquip must be set first.
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        level.text = Game.GetLanguageByKey("FateTitle00104", sum);
        if (currentEquip.EquipDB.PlateOpenLevel > proxy.GetRecruitHero(heroID).Level)
        {
            level.color = new Color32(193, 20, 17, 255);
        }
        else
        {
            level.color = new Color32(112, 79, 47, 255);
        }
    }

    /// <summary>
    /// 消耗
    /// </summary>
    private void ShowConsume(int sum)
    {
        consume.text = string.Format("[b]{0}", sum);
        // Brown when PlayerInfoCoin(2, sum, true) returns true, red otherwise.
        if (ErrorCodeWnd.PlayerInfoCoin(2, sum, true))
        {
            consume.color = new Color32(112, 79, 47, 255);
        }
        else
        {
            consume.color = new Color32(193, 20, 17, 255);
        }
    }
    #endregion
}
