/*
 * Drives a tabbed NGUI bag window: five tabs list pack, equipment, gem, horse and hero-fragment
 * items from PlayerBagProxy, and a sixth lists artifacts from ArtifactProxy with a sell-or-merge
 * detail panel. Tab clicks and ShowItems rebuild a filtered, sorted list, then a Build...ByWrap
 * method sizes the PUIWrapContent and sets a row callback that lays out EachTypeNum cells per row
 * and fills each one. Selection is held as a list index read back from cell labels plus an id, and
 * clicks redraw the list. InitProxy must run before any list is shown, and a black band covers the
 * list until Update sees the intro animation settle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Interfaces;

public class PackageWndComponent : MonoBehaviour {
	/// <summary>
	/// Tab ids. The values match the child names under Btns that Start looks up and that
	/// OnClickChangeSprite parses from the clicked button's name. Values 1 to 4 are also the
	/// ItemSave codes that AddpackItemDatas filters on.
	/// </summary>
	public enum ButtonState {
		NULL = 0,
		PACK_ITEMS = 1,
		EQUIP_ITEMS = 2,
		GEM_ITEMS = 3,
		HORSE_ITEMS = 4,
		HERO_ITEMS = 5,
		ARTIFACT_ITEMS = 6
	}

	// Item types with a fuse button in the bag: the drawing pieces (fuse tab 3) and the blueprints
	// (fuse tab 2, the ItemType 16 items HRSceneFuseWndComponent lists).
	public enum MustType {
		MUST_FUSE_TYPE = 15,
		MUST_FUSE_TYPE1 = 16
	}

	/// <summary>
	/// Static, so the chosen tab outlives this component. Start reads it to highlight a tab and to
	/// decide whether the artifact panel is visible. Only OnClickReturnBtn puts it back to NULL,
	/// which makes the next ShowItems() open the pack tab.
	/// </summary>
	public static ButtonState buttonState = ButtonState.NULL;
	/// <summary>
	/// Intro timer for the black band. Each Show method sets it to 0, and Update adds frame time
	/// until it reaches 0.3. The value 99 marks it idle, because Update only acts on it below 10.
	/// </summary>
	float tm = 99;

	public UIButton equipBtn;
	public UIButton packTtemBtn;
	public UIButton babyBtn;
	public UIButton horseBtn;
	public UIButton heroBtn;
    public UIButton ArtifactBtn;
    public UIButton closeBtn;
	
	/// <summary>
	/// The tab currently drawn with the selected sprite. The tab handlers compare the touched
	/// button with it, so a click on the active tab is skipped.
	/// </summary>
	UIButton lastClickBtn;
	public GameObject leftWnd;
	/// <summary>
	/// Filtered, sorted rows for the pack, equip, gem and horse tabs. AddpackItemDatas replaces the
	/// whole list object on each rebuild, and the wrap callbacks index into whichever list is
	/// current.
	/// </summary>
	BetterList<PlayerBagProxy.PackItem> packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
	/// <summary>
	/// Hero-fragment rows, rebuilt by AddpackItemDatas(HERO_ITEMS) and indexed by InitHeroData.
	/// </summary>
	BetterList<PlayerBagProxy.HeroPackItem> heroItemDatas = new BetterList<PlayerBagProxy.HeroPackItem>();
    /// <summary>
    /// Artifacts whose Artifact entry is not null, sorted by CompareList. It is rebuilt from the
    /// bag dictionary by ShowArtifactItems, OnClickArtifactBtn and RetrunAckEquipSell.
    /// </summary>
    BetterList<ArtifactProxy.EquipBase> ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
	/// <summary>
	/// Assigned through InitProxy. The list builders, click lookups and new-item markers all read
	/// it, so it has to be set before the first ShowItems call.
	/// </summary>
	PlayerBagProxy proxy;
    ArtifactProxy mArtifactProxy;
    /// <summary>
    /// Fade-out counter for the band. 0 means idle. Update sets it to 1 when the tracked row
    /// settles, then adds frame time and hides the band once it passes 1.2, about 0.2 seconds
    /// later.
    /// </summary>
    private float setblack = 0;
    public UISprite BlackBand;
	
	/// <summary>
	/// Power and stamina as last seen. RefreshGolds compares the player's current values with these
	/// to show gain tips.
	/// </summary>
	int mpower = 0;
	int mstamina = 0;
    /// <summary>
    /// 神器图标
    /// </summary>
    private GameObject mArtifactObject;
	/// <summary>
	/// Order matters here. The wrap page size is read before any list is built, then the tab
	/// handlers are attached. The close button uses = so it replaces any earlier handler. Finally,
	/// the remembered buttonState decides which tab looks selected and whether the artifact panel
	/// is shown.
	/// </summary>
	void Start () {
        PlayerProxy p = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo info = p.playerBaseInfo;	
        mArtifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        mpower = info.power;
        mstamina = info.stamina;
        EachTypeNum = wrap.EachPageNum;
        
		HeroProxy hp = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		
		// Requests the hero list from the server when the window starts.
		hp.SendReqHeroList();
        UIEventListener.Get(equipBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(packTtemBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(babyBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(horseBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(heroBtn.gameObject).onClick += OnClickChangeSprite;
        UIEventListener.Get(ArtifactBtn.gameObject).onClick += OnClickArtifactBtn;
        UIEventListener.Get(closeBtn.gameObject).onClick = OnClickReturnBtn;

        //神器图标
        mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ArtifactObject").gameObject;
        mArtifactObject.gameObject.SetActive(buttonState == ButtonState.ARTIFACT_ITEMS);

        lastClickBtn = packTtemBtn;
        PlayerProxy tempProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Below the level stored in role base entry 161, the artifact tab is hidden and three tabs
        // slide into the freed slots. Each assignment reads a position that has not been
        // overwritten yet: hero takes equip's old slot, equip takes baby's, and baby takes the
        // hidden artifact slot.
        if (tempProxy.playerBaseInfo.level < int.Parse(DBStore.instance.getRoleBase(161).Value))
        {
            ArtifactBtn.gameObject.SetActive(false);
            heroBtn.transform.localPosition = equipBtn.transform.localPosition;
            equipBtn.transform.localPosition = babyBtn.transform.localPosition;
            babyBtn.transform.localPosition = ArtifactBtn.transform.localPosition;
        }
        // Resets every tab label to the unselected style before one is highlighted.
        setUISpriteColor();
		// Tab children are named by their ButtonState number, so a state of 3 looks up Btns/3. If
		// the lookup returns null, no label is highlighted and the pack tab keeps its sprite.
		UIButton senBtn = PublicFunction.GetComponentByLocalPath<UIButton>(gameObject,"Btns/"+(int)buttonState);
		if(senBtn != null)
		{
			// The pack tab is already lastClickBtn, so only its label needs the selected color and
			// size.
			if(senBtn == lastClickBtn)
			{
				PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject,"Label").color = new Color(252.0f / 255.0f,220.0f / 255.0f,110.0f / 255.0f);
				PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject,"Label").fontSize = 24;
				return;
			}

			// Swaps sprites: the new tab gets tap2 at 148 wide, and the previous tab reverts to
			// tap1 at 144 wide.
			senBtn.normalSprite = "SG2_UI_Bfriend_tap2";
             senBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(148,68);
			lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
             lastClickBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(144,68);
			
			PublicFunction.GetComponentByLocalPath<UILabel>(senBtn.gameObject,"Label").color = new Color(252.0f / 255.0f,220.0f / 255.0f,110.0f / 255.0f);
			PublicFunction.GetComponentByLocalPath<UILabel>(senBtn.gameObject,"Label").fontSize = 24;
			lastClickBtn = senBtn;
		}
	}
	
	// Update is called once per frame
	void Update () {
        // Second phase. Once setblack has been set to 1, keep counting and hide the band after
        // about 0.2 seconds, then return setblack to idle.
        if (setblack >= 1)
        {
            setblack += Time.deltaTime;
            if (setblack > 1.2)
            {
                setblack = 0;
                BlackBand.gameObject.SetActive(false);
            }
        }
        // First phase. Wait 0.3 seconds after a Show method, then poll until mMainFlyObj sits
        // exactly at y = 198 - wrap.to * 108; with wrap.to at 4 that is -234. Because the float
        // comparison is exact, the band stays up until the row reaches precisely that height.
        if (BlackBand.gameObject.activeSelf)
        {
            if (tm >= 0.3f && tm < 10)
            {
                if (mMainFlyObj != null)
                {
                    if (mMainFlyObj.transform.localPosition.y == 198 - wrap.to * 108)
                    {
                        setblack = 1;
                        tm = 99;
                    }
                }
            }
            else if (tm < 10)
            {
                tm += Time.deltaTime;
            }
        }
	}
    /// <summary>
    /// Gives all six tab labels the unselected brown color at size 22. Callers then restyle the
    /// chosen tab gold at size 24.
    /// </summary>
    void setUISpriteColor()
    {
        Color c = new Color(79.0f / 255.0f, 57.0f / 255.0f, 44.0f / 255.0f);
        PublicFunction.GetComponentByLocalPath<UILabel>(equipBtn.gameObject, "Label").color = c;
        PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject, "Label").color = c;
        PublicFunction.GetComponentByLocalPath<UILabel>(babyBtn.gameObject, "Label").color = c;
        PublicFunction.GetComponentByLocalPath<UILabel>(horseBtn.gameObject, "Label").color = c;
        PublicFunction.GetComponentByLocalPath<UILabel>(heroBtn.gameObject, "Label").color = c;
        PublicFunction.GetComponentByLocalPath<UILabel>(ArtifactBtn.gameObject, "Label").color = c;
        PublicFunction.GetComponentByLocalPath<UILabel>(equipBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(packTtemBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(babyBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(horseBtn.gameObject, "Label").fontSize = 22; 
        PublicFunction.GetComponentByLocalPath<UILabel>(heroBtn.gameObject, "Label").fontSize = 22;
        PublicFunction.GetComponentByLocalPath<UILabel>(ArtifactBtn.gameObject, "Label").fontSize =22;
    }
    #region 设置神器检视框的信息

    /// <summary>
    /// Handler that SetArtifactTopNode binds to every collider in the artifact panel. It branches
    /// on the clicked object's name and acts on ArtifactDatas[LKlastSelectedItemID].
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnSell"))
        {
            //出售
            Game.GetAudioManager().PlayUIAudio(700039);
            ArtifactProxy.EquipBase tempBase = ArtifactDatas[LKlastSelectedItemID];
            // Artifacts strengthened past level 1 or carrying stars are checked first, then items
            // of color 2 or higher. Both go through a confirmation dialog that calls ClickBtnSell
            // on confirm; any other artifact sells at once.
            if (tempBase.Strengthen.Level > 1 || tempBase.ServerEquipInfo.dwStar > 0)
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00061"), ClickBtnSell, null, null);//神器已强化，是否确定出售
            }
            else if (DBStore.instance.ItemDic()[tempBase.ItemID].ItemColor >= 2)
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00062"), ClickBtnSell, null, null);//史诗/传说神器，是否确定出售
            }
            else
            {
                ClickBtnSell();
            }

        }
        else if (clickBtn.name.Equals("BtnMerge"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            //熔铸 或 前往熔铸
            if (PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label").text == Game.GetLanguageByKey("Artifact00042"))
            {
                PlayerFuseWnd.NoJumpBag = false;
                OnClickReturnBtn(null);
                HRSceneFuseWndComponent.pBagChooseType = 1;
                Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true, false);
            }
            else
            {
                //前往回收
                RecyclingProxy.JumpBagSign = true;
                OnClickReturnBtn(null);
                Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME, true, false);
            }
         
        }
    }

    /// <summary>
    /// 点击确定出售按钮
    /// </summary>
    private void ClickBtnSell()
    {
        // Sends a sell request holding only the selected artifact's equip id. The list is not
        // rebuilt here; RetrunAckEquipSell does that.
        ArtifactProxy.EquipBase tempBase = ArtifactDatas[LKlastSelectedItemID];
             
        List<ulong> tempList = new List<ulong>();
        tempList.Add(tempBase.ServerEquipInfo.qwEquipId);
        PlayerBagProxy.SendReqEquipSell(tempList);
    }

    /// <summary>
    /// 设置神器面板的顶部节点
    /// </summary>
    /// <param name="data"></param>
    private void SetArtifactTopNode(ArtifactProxy.EquipBase data)
    {
        // Collects colliders, inactive ones included, and assigns onClick with =. Calling this
        // again for each newly selected artifact therefore replaces the handler instead of
        // stacking it.
        BoxCollider[] childs = mArtifactObject.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider child in childs)
        {
            UIEventListener templisten = UIEventListener.Get(child.gameObject);
            templisten.onClick = DealClickUIButton;
        }

        GameObject artifactObj = PublicFunction.GetComponentByLocalPath<Transform>(mArtifactObject.gameObject, "PanelBG/TopNode").gameObject;
        
        // Shows the strengthen level of the selected artifact.
        PublicFunction.GetComponentByLocalPath<UILabel>(artifactObj.gameObject, "Count").text = string.Format(Game.GetLanguageByKey("EquipUI000053"), data.Strengthen.Level);

       
        // The sell price is the count of the first RecycleItem entry. An item with no recycle
        // entries gets a black sell button with its collider disabled, and the NoSell label
        // replaces the price.
        if (DBStore.instance.ItemDic()[data.ItemID].RecycleItem.Count > 0)
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(artifactObj.gameObject, "BtnSell").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(artifactObj.gameObject, "Sell/Sell").text = string.Format("[b]{0}", DBStore.instance.ItemDic()[data.ItemID].RecycleItem[0].count.ToString());
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(artifactObj.gameObject, "BtnSell").color = new Color(0f, 0f, 0f);
        }
        // Shows how many artifacts are in the bag against the cap taken from role base entry 171.
        PublicFunction.GetComponentByLocalPath<UILabel>(artifactObj.gameObject, "Max").text = string.Format(Game.GetLanguageByKey("Artifact00055"), mArtifactProxy.BagArtufactDic.Count, DBStore.instance.getRoleBase(171).Value);//最大数量
        PublicFunction.GetComponentByLocalPath<BoxCollider>(artifactObj.gameObject, "BtnSell").enabled = (DBStore.instance.ItemDic()[data.ItemID].RecycleItem.Count > 0);//出售按钮
        PublicFunction.GetComponentByLocalPath<UILabel>(artifactObj.gameObject, "Sell").gameObject.SetActive((DBStore.instance.ItemDic()[data.ItemID].RecycleItem.Count > 0));
        PublicFunction.GetComponentByLocalPath<UILabel>(artifactObj.gameObject, "NoSell").gameObject.SetActive((DBStore.instance.ItemDic()[data.ItemID].RecycleItem.Count <= 0));

        PublicFunction.GetComponentByLocalPath<UILabel>(artifactObj.gameObject, "BtnMerge/Label").text = Game.GetLanguageByKey("Artifact00042");

        //名字
        PublicFunction.GetComponentByLocalPath<UILabel>(artifactObj.gameObject, "Name").text = CommonDefine.NameColor(DBStore.instance.ItemDic()[data.ItemID].ItemColor, Game.GetLanguageByKey(DBStore.instance.ItemDic()[data.ItemID].ItemName));

        // Builds the preview icon at depth 20. SetPic turns off its collider so it takes no
        // clicks.
        SetPic(PublicFunction.GetComponentByLocalPath<Transform>(artifactObj.gameObject, "Icon").gameObject, data.ItemID, 20, IconType.ItemIcon);

        ArtifactInheritItemWnd info = PublicFunction.GetComponentByLocalPath<ArtifactInheritItemWnd>(artifactObj.gameObject, "Info");
        
        if (info != null)
        {
            // Fixes the Info height and layout arguments for ArtifactInheritItemWnd. The top node
            // is only activated after every field above has been filled.
            info.h = 145;
            info.SetArtifact(data, 0.87f, false, true,false, 10, 0);
        }
        artifactObj.SetActive(true);
    }
    /// <summary>
    /// 设置默认面板信息
    /// </summary>
    private void SetArtifactTopNode()
    {
        // Used when the artifact list is empty: hides the detail panel, first looking up the
        // artifact object if it is not cached.
        if (mArtifactObject == null)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ArtifactObject").gameObject;
        }
        GameObject artifactObj = PublicFunction.GetComponentByLocalPath<Transform>(mArtifactObject.gameObject, "PanelBG/TopNode").gameObject;
        artifactObj.SetActive(false);
    }

    /// <summary>
    /// 设置图片icon
    /// </summary>
    /// <param name="objs"></param>
    /// <param name="id"></param>
    /// <param name="ph"></param>
    /// <param name="icon"></param>
    /// <returns></returns>
    GameObject SetPic(GameObject objs, int id, int ph, IconType icon)
    {
        // Reuses an existing child named BtnIcon by passing it to GetIconByKey. If none is found,
        // null is passed and the returned object is adopted; if several exist, the last one wins.
        // Renaming the result BtnIcon lets the next call find it again.
        bool hasObj = false;
        GameObject pic = null;
        Transform tran = objs.transform;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject item = tran.GetChild(i).gameObject;
            if (item.name == "BtnIcon")
            {
                pic = Game.GetResourceManager().GetIconByKey(item, id, icon, ph, IconSize.Fine); //设置图片
                hasObj = true;
            }
        }

        if (!hasObj)
        {
            pic = Game.GetResourceManager().GetIconByKey(pic, id, icon, ph, IconSize.Fine); //设置图片
        }

        pic.transform.parent = objs.transform;

        //设置头像的新位置
        pic.transform.localPosition = Vector3.zero;
        pic.transform.localEulerAngles = Vector3.zero;
        pic.transform.localScale = new Vector3(1f, 1f, 1f);
        pic.name = "BtnIcon";
        pic.GetComponent<BoxCollider>().enabled = false;

        return pic;
    }

    /// <summary>
    /// 显示神器相关
    /// </summary>
    void ShowArtifactItems()
    {
        // Entered through ShowItems for the artifact tab. The band and timer start, and the
        // selection returns to the first item, before the proxy checks run. Returning early on a
        // null proxy or dictionary leaves ArtifactDatas and the wrap contents as they were.
        mArtifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        buttonState = ButtonState.ARTIFACT_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;
        LKlastSelectedItemID = 0;
        if (mArtifactProxy == null)
        {
            return;
        }
        if (mArtifactProxy.BagArtufactDic == null)
        {
            return;
        }

        ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
        foreach (ArtifactProxy.EquipBase item in mArtifactProxy.BagArtufactDic.Values)
        {
            if (item.Artifact != null)
            {
                ArtifactDatas.Add(item);
            }
        }
        // Sorts into CompareList's descending order before the wrap is sized.
        ArtifactDatas.Sort(CompareList);

        
        BuildArtifactByWrap();

        // The artifact panel is shown only when at least one artifact exists.
        if (ArtifactDatas.size > 0)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ArtifactObject").gameObject;
            mArtifactObject.gameObject.SetActive(true);
        }
        else
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ArtifactObject").gameObject;
            mArtifactObject.gameObject.SetActive(false); 
        }
    
    }

    /// <summary>
    /// 神器总按钮
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickArtifactBtn(GameObject obj)
    {

        // Unlike OnClickChangeSprite, this sets the state, band and timer before the re-click
        // check. A second click on the active tab therefore still starts the band but does not
        // rebuild the list.
        buttonState = ButtonState.ARTIFACT_ITEMS;
        AddPanelBoxPosEffectBol = false;
        BlackBand.gameObject.SetActive(true);
        tm = 0;

        Game.GetAudioManager().PlayUIAudio(1001);
        setUISpriteColor();
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").color = new Color(252.0f / 255.0f, 220.0f / 255.0f, 110.0f / 255.0f);
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label").fontSize = 24;
        // The touched object decides the sprite swap; obj only supplies the label to highlight.
        UIButton senBtn = UICamera.currentTouch.current.gameObject.GetComponent<UIButton>();
        
        if (senBtn != null)
        {
            // Clicking the active tab again keeps its sprite and stops before the list is rebuilt,
            // so the selection stays as shown.
            if (senBtn == lastClickBtn)
            {
                return;
            }
            
            senBtn.normalSprite = "SG2_UI_Bfriend_tap2";
            senBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(148, 68);
            lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
            lastClickBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(144, 68);
            lastClickBtn = senBtn;
        }

        // Clears both selection fields so the first artifact becomes selected. BuildArtifactByWrap
        // then sets lastSelectedItemID to that artifact's equip id.
        LKlastSelectedItemID = 0;
        lastSelectedItemID = 0;

        if (mArtifactObject == null)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ArtifactObject").gameObject;
        }
        mArtifactObject.gameObject.SetActive(true);

        if (mArtifactProxy == null)
        {
            return;
        }
        if (mArtifactProxy.BagArtufactDic == null)
        {
            return;
        }

        ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
        foreach (ArtifactProxy.EquipBase item in mArtifactProxy.BagArtufactDic.Values)
        {
            if (item.Artifact != null)
            {
                ArtifactDatas.Add(item);
            }
        }
        ArtifactDatas.Sort(CompareList);
        BuildArtifactByWrap();
    }


    /// <summary>
    /// 装备排序规则
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    int CompareList(ArtifactProxy.EquipBase b, ArtifactProxy.EquipBase a)
    {
        if (a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar) == 0)
        {
            if (DBStore.instance.ItemDic()[a.ItemID].ItemColor.CompareTo(DBStore.instance.ItemDic()[b.ItemID].ItemColor) == 0)
            {
                return a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId);
            }
            else
            {
                return DBStore.instance.ItemDic()[a.ItemID].ItemColor.CompareTo(DBStore.instance.ItemDic()[b.ItemID].ItemColor);
            }
        }
        else
        {
            return a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar);
        }

    }

    void BuildArtifactByWrap()
    {
        // The first sorted artifact becomes the selected id. An empty list hides the detail panel
        // instead.
        if (ArtifactDatas.size > 0)
        {
            lastSelectedItemID = (uint)ArtifactDatas[0].ServerEquipInfo.qwEquipId;
        }
        else
        {
            this.SetArtifactTopNode();            
        }
        num = ArtifactDatas.size;
        // The None object is shown only when there is nothing to list.
        PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"None").gameObject.SetActive(num<=0);
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        // The row count is num divided by the cells per row, rounded up. For example, 13 artifacts
        // at 5 per row give (13 + 2) / 5 = 3 rows, and 0 artifacts give 0 rows. The num <=
        // EachTypeNum case yields 1, the same result as the rounding.
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        wrap.updateItemCallback = InitArtifactDataMain;
        wrap.clickCallback = OnClickArtifactItem;
        // Four rows or fewer fit without scrolling, so the scroll view is switched off.
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // Starts from the first row with Reset(true). RetrunAckEquipSell instead takes first from
        // GetNowSize and calls Reset(false).
        wrap.Reset(true);
    }

    /// <summary>
    /// 点击神器。
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickArtifactItem(GameObject obj)
    {
        // Reads the cell's data index back from the UILabel on the icon's parent, which
        // InitArtifactData writes; a failed parse yields 0. Redrawing the wrap lets
        // InitArtifactData move the checked frame and refill the top panel.
        Game.GetAudioManager().PlayUIAudio(1001);
        UIIconManager iconManager = obj.GetComponent<UIIconManager>();
        if (iconManager != null)
        {
            int i = 0;
            int.TryParse(obj.transform.parent.GetComponent<UILabel>().text, out i);
            LKlastSelectedItemID = i;
            lastSelectedItemID = (uint)iconManager.tid;
            wrap.RefreshList();
        }

    }

    /// <summary>
    /// Wrap callback for one artifact row. Each row drawn gets the intro effect until the row at
    /// wrap.to is reached. That row becomes mMainFlyObj for Update's band check and sets
    /// AddPanelBoxPosEffectBol, so later redraws skip the effect. Row 4 also passes MoveFin as the
    /// effect's completion callback.
    /// </summary>
    void InitArtifactDataMain(GameObject item, int index)
    {
        if (!AddPanelBoxPosEffectBol)
        {
            if (index == 4)
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item, MoveFin, this.gameObject);
            }
            else
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item);
            }
        }

        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        // A row's first cell is Item; the others are Item0 to Item(EachTypeNum-2). They are cloned
        // from Item on first use and each is placed one EachTypeSpacing further right, so Item0
        // sits one spacing to the right of Item.
        List<bool> childHas = new List<bool>();
        GameObject itemIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> shows = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            childHas.Add(false);
        }
        Transform iconT = itemIcon.transform.parent;
        for (int i = 0; i < iconT.childCount; i++)
        {
            GameObject obj = iconT.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (obj.name == "Item" + j)
                {
                    childHas[j] = true;
                    shows.Add(obj);
                }
            }
        }
        for (int i = 0; i < childHas.Count; i++)
        {
            if (!childHas[i])
            {
                GameObject childObj = GameObject.Instantiate(itemIcon) as GameObject;
                childObj.transform.parent = itemIcon.transform.parent;
                childObj.transform.localPosition = new Vector3(itemIcon.transform.localPosition.x + (i + 1) * EachTypeSpacing, itemIcon.transform.localPosition.y, itemIcon.transform.localPosition.z);
                childObj.transform.localScale = itemIcon.transform.localScale;
                childObj.name = "Item" + i;
                childHas[i] = true;
                shows.Add(childObj);
            }
        }

        // Turns the row index into its first data index. With 5 per row, row 2 covers entries 10
        // to 14; if num is 13, the cells for 13 and 14 are hidden. The first cell stays visible
        // because the row count never exceeds num divided by the row size, rounded up.
        index *= EachTypeNum;
        InitArtifactData(itemIcon, index);
        for (int i = 0; i < shows.Count; i++)
        {
            if (index + i + 1 >= num)
            {
                shows[i].SetActive(false);
            }
            else
            {
                shows[i].SetActive(true);
                InitArtifactData(shows[i], index + i + 1);
            }
        }
    }

    /// <summary>
    /// 神器wrap列表
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    void InitArtifactData(GameObject item, int index)
    {
        // The click handlers parse this stored index back into LKlastSelectedItemID.
        item.GetComponent<UILabel>().text = index.ToString();
        ArtifactProxy.EquipBase data = ArtifactDatas[index];
        GameObject iconObj = ShowArtifactIconInfo(data, item, 10);
        // A drag that starts on an icon still scrolls the list.
        if (iconObj.GetComponent<UIDragScrollView>() == null)
        {
            iconObj.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(iconObj).onClick = OnClickArtifactItem;
        // Clamps the selected index to the last entry, so when a sale shrinks the list, a
        // selection past the end falls back to the new last item.
        if (LKlastSelectedItemID >= ArtifactDatas.size - 1) LKlastSelectedItemID = ArtifactDatas.size - 1;
        // Artifacts are selected by index, not by id. The selected cell clears the new marker
        // keyed by lastSelectedItemID, shows the checked frame and fills the top panel.
        if (index == LKlastSelectedItemID)
        {
            if (proxy.mDicHasNewItemInBag.ContainsKey(lastSelectedItemID))
            {
                proxy.mDicHasNewItemInBag.Remove(lastSelectedItemID);
            }
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);

            SetArtifactTopNode(data);
        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New") != null)
        {
            // The New marker here is keyed by the artifact's ItemID cast to uint.
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New").gameObject.SetActive(proxy.mDicHasNewItemInBag.ContainsKey((uint)data.ItemID));
        }
    }

    /// <summary>
    /// Show神器的Icon
    /// </summary>
    /// <param name="item"></param>
    /// <param name="parent"></param>
    /// <param name="depth"></param>
    /// <param name="showCount"></param>
    /// <returns></returns>
    public static GameObject ShowArtifactIconInfo(ArtifactProxy.EquipBase item, GameObject parent, int depth, bool showCount = true)
    {
        bool hasObj = false;
        GameObject pic = null;
        Transform tran = parent.transform;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject tmp = tran.GetChild(i).gameObject;
            if (tmp.name == "BtnIcon")
            {
                pic = Game.GetResourceManager().GetIconByKey(tmp, item.ItemID, IconType.ItemIcon, depth, IconSize.Fine);
                hasObj = true;
            }
        }

        if (!hasObj)
        {
            pic = Game.GetResourceManager().GetIconByKey(pic, item.ItemID, IconType.ItemIcon, depth, IconSize.Fine);
        }
        pic.transform.parent = parent.transform;
        pic.transform.localPosition = Vector3.zero;
        pic.transform.localScale = new Vector3(1, 1, 1);
        pic.name = "BtnIcon";
        pic.GetComponent<UIIconManager>().SetStar((int)item.ServerEquipInfo.dwStar, true);
        pic.GetComponent<UIIconManager>().tid = (int)item.ServerEquipInfo.qwEquipId;
        return pic;
    }
    #endregion
	/// <summary>
	/// Handler for the five non-artifact tabs: hides the artifact panel, restyles the labels and
	/// swaps the tab sprites. A click on the active tab returns before anything reloads.
	/// </summary>
	public void OnClickChangeSprite(GameObject obj){
		Game.GetAudioManager().PlayUIAudio(1001);

        if (mArtifactObject == null)
        {
            mArtifactObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ArtifactObject").gameObject;
        }
        mArtifactObject.gameObject.SetActive(false);

       
        setUISpriteColor();
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject,"Label").color = new Color(252.0f / 255.0f,220.0f / 255.0f,110.0f / 255.0f);
        PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject,"Label").fontSize = 24;
		UIButton senBtn = UICamera.currentTouch.current.gameObject.GetComponent<UIButton>();
		if(senBtn != null)
		{
			if(senBtn == lastClickBtn)
			{
				return;
			}
			senBtn.normalSprite = "SG2_UI_Bfriend_tap2";
                        senBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(148,68);
			lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
                        lastClickBtn.tweenTarget.GetComponent<UISprite>().SetDimensions(144,68);
			lastClickBtn = senBtn;
		}

		// Clears the selected id so the Show method picks the first item of the new tab.
		lastSelectedItemID = 0;


		// The clicked button's name is a ButtonState number. int.TryParse sets i to 0 on failure,
		// so a non-numeric name becomes ShowItems(NULL), which does nothing without a forced
		// refresh.
		int i = 1;
		int.TryParse(obj.name,out i);

		ShowItems((ButtonState)i);
	}
	
	/// <summary>
	/// Clears the new-item markers and resets the static tab, so the next opening starts on the
	/// pack tab. DealClickUIButton also calls this with null before opening another window.
	/// </summary>
	public void OnClickReturnBtn(GameObject obj){
		Game.GetAudioManager().PlayUIAudio(700007);
		proxy.mDicHasNewItemInBag.Clear();
		Game.GetUIManager().CloseWnd(PlayerBagWnd.NAME);
        buttonState = ButtonState.NULL;
	}
    /// <summary>
    /// 神器出售返回
    /// </summary>
    public void RetrunAckEquipSell()
    {
        // Rebuilds the artifact list after a sale without jumping back to the top: wrap.first
        // comes from the current wrap position and Reset(false) is used. LKlastSelectedItemID is
        // left unchanged, and InitArtifactData clamps it if the list shrank below it.
        Facade.Instance.SendNotification((int)GameCommandType.SHOW_TIP, Game.GetLanguageByKey("Artifact00121"));
        ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
        foreach (ArtifactProxy.EquipBase item in mArtifactProxy.BagArtufactDic.Values)
        {
            if (item.Artifact != null)
            {
                ArtifactDatas.Add(item);
            }
        }
        ArtifactDatas.Sort(CompareList);

        wrap.updateItemCallback = InitArtifactDataMain;
        wrap.clickCallback = OnClickArtifactItem;
        wrap.first = wrap.GetNowSize();
        num = ArtifactDatas.size;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        // Uses the same rounded-up row count as BuildArtifactByWrap.
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.Reset(false);
        // With no artifacts left, the detail panel is hidden.
        if (ArtifactDatas.size <= 0)
        {
            this.SetArtifactTopNode();            
        }
    }

	/// <summary>
	/// Must be called before the first ShowItems, since nearly every list and click path reads this
	/// proxy.
	/// </summary>
	public void InitProxy(PlayerBagProxy proxy){
		this.proxy = proxy;
	}
	
	public void ShowItems(){
		// With no remembered tab this opens the pack tab; otherwise it forces a rebuild of the
		// remembered tab.
		if(buttonState == ButtonState.NULL)
            ShowItems(ButtonState.PACK_ITEMS);
		else
            ShowItems(buttonState,true);
	}
	
	public void ShowItems(ButtonState state,bool froceReflash = false,PlayerBagProxy.PackItemChange packItemChange = null){
		// A rebuild happens when forced or when the state differs from buttonState. A forced NULL
		// state resolves to the remembered tab, or to PACK_ITEMS (which is also stored) when none
		// is remembered. Example: ShowItems(EQUIP_ITEMS) while equipment is showing rebuilds
		// nothing, and ShowItems(NULL) without force does nothing.
		bool isChanged = froceReflash;
		if(state != ButtonState.NULL)
		{
			if(state != buttonState)
			{
				isChanged = true;
			}
		}
		else if(froceReflash)
		{
			if(buttonState == ButtonState.NULL)
			{
				state = ButtonState.PACK_ITEMS;
				buttonState = ButtonState.PACK_ITEMS;
			}
			else if(state == ButtonState.NULL)
			{
				state = buttonState;
			}
		}
		if(isChanged)
		{
			// Each Show method stores its own state in buttonState.
			switch(state){
			case ButtonState.PACK_ITEMS:
				ShowPackItem();
				break;
			case ButtonState.EQUIP_ITEMS:
				ShowEquipItems();
				break;
			case ButtonState.GEM_ITEMS:
				ShowGemItems();
				break;
			case ButtonState.HORSE_ITEMS:
				ShowHorseItems();
				break;
			case ButtonState.HERO_ITEMS:
				ShowHeroItems();
				break;
            case ButtonState.ARTIFACT_ITEMS:
                ShowArtifactItems();
                break;
			}
		}
		else
		{
			// Without a rebuild, a change record only refreshes the current list in place.
			if(packItemChange != null)
			{
				UpdateItemCount(packItemChange.changeList);
			}
		}
	}

    /// <summary>
    /// 刷新整个背包列表
    /// </summary>
    /// <param name="bol"></param>
    public void RefreshList(bool bol)
    {
        // Has no effect on the artifact tab. true forces a full rebuild through ShowItems(); false
        // rebuilds the data, adjusts the row count step by step and keeps the scroll position.
        if (buttonState == ButtonState.ARTIFACT_ITEMS)
        {
            return;
        }
        if (bol)
        {
            ShowItems();
        }
        else
        {
            int oldSize = 0;
            
            if (buttonState == ButtonState.HERO_ITEMS)
            {
                oldSize = heroItemDatas.size;
            }
            else
            {
                oldSize = packItemDatas.size;
            }
            AddpackItemDatas();

            bool isReset = false;
            if (buttonState == ButtonState.HERO_ITEMS)
            {
                num = heroItemDatas.size;
            }
            else
            {
                num = packItemDatas.size;
            }
            int newMaxNum = 0;
            // New rounded-up row count for the current list.
            if (num % EachTypeNum == 0)
            {
                newMaxNum = num / EachTypeNum;
            }
            else
            {
                newMaxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
            }
            if (num <= EachTypeNum && num > 0)
            {
                newMaxNum = 1;
            }
            // Moves wrap.maxNum toward newMaxNum one row per pass, for at most 10 passes, shifting
            // spriteEnd by one row height each time: down when rows are added, up when removed.
            // Example: maxNum 5 and newMaxNum 3 take two passes, and the third breaks. Only growth
            // sets isReset.
            for (int i = 0; i < 10; i++)
            {
                if (wrap.maxNum - newMaxNum < 0)
                {
                    wrap.spriteEnd.transform.localPosition -= new Vector3(0f, wrap.itemSize.y, 0f);
                    wrap.maxNum++;
                    isReset = true;
                }
                else if (wrap.maxNum - newMaxNum > 0)
                {
                    wrap.spriteEnd.transform.localPosition += new Vector3(0f, wrap.itemSize.y, 0f);
                    wrap.maxNum--;
                }
                else if (wrap.maxNum - newMaxNum == 0)
                {
                    break;
                }
            }

            if (buttonState == ButtonState.HERO_ITEMS)
            {
                if (heroItemDatas.size > 0)
                {

                    // The selection follows the list index. At or past the last entry, the last
                    // item is chosen, so removing the last item moves the selection up by one. The
                    // detail panel then shows that item, looked up by tid.
                    if (LKlastSelectedItemID >= heroItemDatas.size - 1)
                    {
                        lastSelectedItemID = heroItemDatas[heroItemDatas.size - 1].serverInfo.tid;
                    }
                    else
                    {
                        lastSelectedItemID = heroItemDatas[LKlastSelectedItemID].serverInfo.tid;
                    }

                    PlayerBagProxy.HeroPackItem lsitem = proxy.heroFragmentItems[lastSelectedItemID];
                    leftWnd.GetComponent<PackLeftWndComponent>().ShowHeroItemInfo(lsitem);
                    PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "None").gameObject.SetActive(false);

                }
                else
                {
                    // With nothing left, rebuilds the empty wrap and shows the no-item panel.
                    AddpackItemDatas(buttonState);
                    BuildHeroByWrap();
                    leftWnd.GetComponent<PackLeftWndComponent>().ShowNoItemInfo(buttonState);
                }
            }
            else
            {
                if (packItemDatas.size > 0)
                {
                    // Same index-based reselection as the hero branch, looked up in packItems.
                    if (LKlastSelectedItemID >= packItemDatas.size - 1)
                    {
                        lastSelectedItemID = packItemDatas[packItemDatas.size - 1].serverInfo.tid;
                    }
                    else
                    {
                        lastSelectedItemID = packItemDatas[LKlastSelectedItemID].serverInfo.tid;
                    }
                    
                    PlayerBagProxy.PackItem lsitem = proxy.packItems[lastSelectedItemID];
                    leftWnd.GetComponent<PackLeftWndComponent>().ShowPackItemInfo(lsitem);
                    PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "None").gameObject.SetActive(false);
                    
                }
                else
                {
                    AddpackItemDatas(buttonState);
                    BuildItemByWrap();
                    leftWnd.GetComponent<PackLeftWndComponent>().ShowNoItemInfo(buttonState);
                }
            }
            //按住删除后会出现问题，必须先刷一把然后在右移
            
            if (isReset)
            {
                wrap.first = wrap.from;
                wrap.Reset(false);
                if (wrap.maxNum <= 4)
                {
                    wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
                }
                else
                {
                    wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
                }
            }
            else
            {
                wrap.RefreshList();
            }
        }
    }
	/// <summary>
	/// changeList is not read; any change triggers an in-place refresh of the whole current list.
	/// </summary>
	public void UpdateItemCount(List<uint> changeList){
		RefreshList(false);
	}
	#region Pack Items
	/// <summary>
	/// Returns 1 only when a has the lower ItemSequence and 0 otherwise, never a negative value.
	/// The resulting order depends on how BetterList.Sort treats these results.
	/// </summary>
	public int PackItemDataCompareFunc(PlayerBagProxy.PackItem a,PlayerBagProxy.PackItem b){
		if(a.clientInfo.ItemSequence < b.clientInfo.ItemSequence) return 1;
		return 0;
	}
	/// <summary>
	/// Same rule as PackItemDataCompareFunc, using the fragment's itemInfo.ItemSequence.
	/// </summary>
	public int HeroItemDataCompareFunc(PlayerBagProxy.HeroPackItem a,PlayerBagProxy.HeroPackItem b){
		if(a.itemInfo.ItemSequence < b.itemInfo.ItemSequence) return 1;
		return 0;
	}
	
	void AddpackItemDatas(){
		AddpackItemDatas(buttonState);
	}
	
	/// <summary>
	/// Rebuilds the data list for one tab. The four pack-style tabs keep items whose ItemSave
	/// equals the tab number (PACK 1, EQUIP 2, GEM 3, HORSE 4) and skip items without clientInfo.
	/// The hero tab keeps fragments that have clientInfo. Any other state leaves both lists
	/// unchanged.
	/// </summary>
	void AddpackItemDatas(ButtonState state){
		switch(state){
		case ButtonState.PACK_ITEMS:
			packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                    foreach (PlayerBagProxy.PackItem item in proxy.packItems.Values)
                    {
                        if (item.clientInfo != null && item.clientInfo.ItemSave == 1)
                        {
                            packItemDatas.Add(item);
                        }
                    }
                    packItemDatas.Sort(PackItemDataCompareFunc);
			break;
		case ButtonState.EQUIP_ITEMS:
			packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                    foreach (PlayerBagProxy.PackItem item in proxy.packItems.Values)
                    {
                        if (item.clientInfo != null && item.clientInfo.ItemSave == 2)
                        {
                            packItemDatas.Add(item);
                        }
                    }
                    packItemDatas.Sort(PackItemDataCompareFunc);
			break;
		case ButtonState.GEM_ITEMS:
			packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                    foreach (PlayerBagProxy.PackItem item in proxy.packItems.Values)
                    {
                        if (item.clientInfo != null && item.clientInfo.ItemSave == 3)
                        {
                            packItemDatas.Add(item);
                        }
                    }
                    packItemDatas.Sort(PackItemDataCompareFunc);
			break;
		case ButtonState.HORSE_ITEMS:
			packItemDatas = new BetterList<PlayerBagProxy.PackItem>();
                    foreach (PlayerBagProxy.PackItem item in proxy.packItems.Values)
                    {
                        if (item.clientInfo != null && item.clientInfo.ItemSave == 4)
                        {
                            packItemDatas.Add(item);
                        }
                    }
                    packItemDatas.Sort(PackItemDataCompareFunc);
					
			break;
		case ButtonState.HERO_ITEMS:
			heroItemDatas = new BetterList<PlayerBagProxy.HeroPackItem>();
                    foreach (PlayerBagProxy.HeroPackItem item in proxy.heroFragmentItems.Values)
                    {
                        if (item.clientInfo != null)
                        {
                            heroItemDatas.Add(item);
                        }
                    }
                    heroItemDatas.Sort(HeroItemDataCompareFunc);
					
			break;
		}
	}
	
	/// <summary>
	/// Rebuild for the pack tab: starts the band, resets the selection index, filters and sorts,
	/// then looks for lastSelectedItemID so a forced refresh keeps the same item. A tab click has
	/// already cleared the id, so the first item is shown.
	/// </summary>
	void ShowPackItem(){
		buttonState = ButtonState.PACK_ITEMS;
		AddPanelBoxPosEffectBol = false;
		BlackBand.gameObject.SetActive(true);
		tm = 0;
		LKlastSelectedItemID = 0;
		PackLeftWndComponent comp = leftWnd.GetComponent<PackLeftWndComponent>();
		
		if(proxy.packItems.Count > 0 && proxy.packItems.Values != null){
         AddpackItemDatas(ButtonState.PACK_ITEMS);
		 int getDataIndex = 0;
		 int forIndex = 0;
		// forIndex counts only entries with a positive count, and getDataIndex stays 0 when the id
		// is not found.
		foreach(PlayerBagProxy.PackItem item in packItemDatas)
		{
			if(item.serverInfo.count > 0)
			{
				if(item.serverInfo.tid == lastSelectedItemID)
				{
					getDataIndex = forIndex;
				}
				forIndex++;
			}
		}
         BuildItemByWrap();
		if(packItemDatas.size > 0)
		{
			PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"None").gameObject.SetActive(false);
			comp.ShowPackItemInfo(packItemDatas[getDataIndex]);
			// Stores the item shown in the detail panel as the selection.
			lastSelectedItemID = packItemDatas[getDataIndex].serverInfo.tid;
		}
		else
		{
		comp.ShowNoItemInfo(ButtonState.PACK_ITEMS);
		}
		}else{
			// An empty bag still rebuilds the wrap, to zero rows, so old cells disappear.
			AddpackItemDatas(ButtonState.PACK_ITEMS);
			BuildItemByWrap();
			comp.ShowNoItemInfo(ButtonState.PACK_ITEMS);
		}
	}
	/// <summary>
	/// Looks the item up by the tid stored on the icon and shows it in the left panel. It then
	/// records both the index from the cell label and the tid, and redraws so the checked frame
	/// moves.
	/// </summary>
	public void OnClickPackItem(GameObject obj){
		Game.GetAudioManager().PlayUIAudio(1001);
		UIIconManager iconManager = obj.GetComponent<UIIconManager>();
		if(iconManager != null){
			PlayerBagProxy.PackItem lsitem = proxy.packItems[(uint)iconManager.tid];
			
			leftWnd.GetComponent<PackLeftWndComponent>().ShowPackItemInfo(lsitem);
			int i = 0;
			int.TryParse(obj.transform.parent.GetComponent<UILabel>().text,out i);
			LKlastSelectedItemID = i;
			lastSelectedItemID =(uint) iconManager.tid;
			wrap.RefreshList();
		}
		
	}
	
	
	#endregion
	#region Gem Items
	/// <summary>
	/// Same flow as ShowPackItem, using the GEM_ITEMS filter.
	/// </summary>
	void ShowGemItems(){
		buttonState = ButtonState.GEM_ITEMS;
		AddPanelBoxPosEffectBol = false;
		BlackBand.gameObject.SetActive(true);
		tm = 0;
		LKlastSelectedItemID = 0;
		PackLeftWndComponent comp = leftWnd.GetComponent<PackLeftWndComponent>();
		
		if(proxy.packItems.Count > 0 && proxy.packItems.Values != null)
		{
			AddpackItemDatas(ButtonState.GEM_ITEMS);
			int getDataIndex = 0;
			int forIndex = 0;
			foreach(PlayerBagProxy.PackItem item in packItemDatas)
			{
				if(item.serverInfo.count > 0)
				{
					if(item.serverInfo.tid == lastSelectedItemID)
					{
						getDataIndex = forIndex;
					}
					forIndex++;
				}
			}
			BuildItemByWrap();
			if(packItemDatas.size > 0)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"None").gameObject.SetActive(false);

				comp.ShowPackItemInfo(packItemDatas[getDataIndex]);
				lastSelectedItemID = packItemDatas[getDataIndex].serverInfo.tid;
			}else{
				comp.ShowNoItemInfo(ButtonState.GEM_ITEMS);
			}
		}else{
			AddpackItemDatas(ButtonState.GEM_ITEMS);
			BuildItemByWrap();
			comp.ShowNoItemInfo(ButtonState.GEM_ITEMS);
		}
	}
	
	#endregion
	#region Horse Items
	/// <summary>
	/// Same flow as ShowPackItem, using the HORSE_ITEMS filter.
	/// </summary>
	void ShowHorseItems(){
		buttonState = ButtonState.HORSE_ITEMS;
		AddPanelBoxPosEffectBol = false;
		BlackBand.gameObject.SetActive(true);
		tm = 0;
		LKlastSelectedItemID = 0;
		PackLeftWndComponent comp = leftWnd.GetComponent<PackLeftWndComponent>();
		
		if(proxy.packItems.Count > 0 && proxy.packItems.Values != null)
		{
         AddpackItemDatas(ButtonState.HORSE_ITEMS);
		 int getDataIndex = 0;
		 int forIndex = 0;
		foreach(PlayerBagProxy.PackItem item in packItemDatas)
		{
			if(item.serverInfo.count > 0)
			{
				if(item.serverInfo.tid == lastSelectedItemID)
				{
					getDataIndex = forIndex;
				}
				forIndex++;
			}
		}
         BuildItemByWrap();
			if(packItemDatas.size > 0)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"None").gameObject.SetActive(false);

				comp.ShowPackItemInfo(packItemDatas[getDataIndex]);
				lastSelectedItemID = packItemDatas[getDataIndex].serverInfo.tid;
			}else{
				comp.ShowNoItemInfo(ButtonState.HORSE_ITEMS);
			}
		}else{
			AddpackItemDatas(ButtonState.HORSE_ITEMS);
			BuildItemByWrap();
			comp.ShowNoItemInfo(ButtonState.HORSE_ITEMS);
		}
	}
	
	#endregion
	
	/// <summary>
	/// Static icon builder for bag items. ItemType 5 uses the gem icon set and every other type
	/// uses the item icon set. Both branches reuse a BtnIcon child, reset the transform, set the
	/// count, show or hide the quantity per showCount, and store the tid that OnClickPackItem looks
	/// up.
	/// </summary>
	public static GameObject ShowItemIconInfo(PlayerBagProxy.PackItem item, GameObject parent, int depth, bool showCount = true){
		if(item.clientInfo.ItemType == 5){
			bool hasObj = false;
			GameObject  pic = null;
        Transform tran = parent.transform;
         for (int i = 0; i < tran.childCount; i++)
         {
             GameObject tmp = tran.GetChild(i).gameObject;
             if(tmp.name == "BtnIcon")
             {
                 pic = Game.GetResourceManager().GetIconByKey(tmp, (int)item.serverInfo.tid, IconType.GemIcon, depth, IconSize.Fine);
                 hasObj = true;
             }
         }

         if (!hasObj)
         {
             pic = Game.GetResourceManager().GetIconByKey(pic, (int)item.serverInfo.tid, IconType.GemIcon, depth, IconSize.Fine);
         }
			pic.transform.parent = parent.transform;
			pic.transform.localPosition = new Vector3(0,0,0);
			pic.transform.localScale = new Vector3(1,1,1);
            pic.name = "BtnIcon";
			pic.GetComponent<UIIconManager>().SetIconCount((int)item.serverInfo.count);
			if(showCount){
	            pic.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
			}
			else{
	            pic.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
			}
			pic.GetComponent<UIIconManager>().tid = (int)item.serverInfo.tid;
			return pic;
		}
		bool hasObj1 = false;
			GameObject  pic1 = null;
        Transform tran1 = parent.transform;
         for (int i = 0; i < tran1.childCount; i++)
         {
             GameObject tmp = tran1.GetChild(i).gameObject;
             if(tmp.name == "BtnIcon")
             {
                 pic1 = Game.GetResourceManager().GetIconByKey(tmp, (int)item.serverInfo.tid, IconType.ItemIcon, depth, IconSize.Fine);
                 hasObj1 = true;
             }
         }

         if (!hasObj1)
         {
             pic1 = Game.GetResourceManager().GetIconByKey(pic1, (int)item.serverInfo.tid, IconType.ItemIcon, depth, IconSize.Fine);
         }
		pic1.transform.parent = parent.transform;
		pic1.transform.localPosition = new Vector3(0,0,0);
		pic1.transform.localScale = new Vector3(1,1,1);
        pic1.name = "BtnIcon";
		pic1.GetComponent<UIIconManager>().SetIconCount((int)item.serverInfo.count);
		if(showCount){
            pic1.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
		}
		else{
            pic1.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
		}
		pic1.GetComponent<UIIconManager>().tid = (int)item.serverInfo.tid;
		return pic1;
	}
	
	#region Equip Items
	/// <summary>
	/// Same flow as ShowPackItem, using the EQUIP_ITEMS filter. BuildItemByWrap and InitItemData
	/// add the equipment row padding.
	/// </summary>
	void ShowEquipItems(){
		buttonState = ButtonState.EQUIP_ITEMS;
		AddPanelBoxPosEffectBol = false;
		BlackBand.gameObject.SetActive(true);
		tm = 0;
		LKlastSelectedItemID = 0;
		PackLeftWndComponent comp = leftWnd.GetComponent<PackLeftWndComponent>();
		
		if(proxy.packItems.Count > 0 && proxy.packItems.Values != null){
			AddpackItemDatas(ButtonState.EQUIP_ITEMS);
		 int getDataIndex = 0;
		 int forIndex = 0;
			foreach(PlayerBagProxy.PackItem item in packItemDatas){
				if(item.serverInfo.count > 0){
					if(item.serverInfo.tid == lastSelectedItemID){
						getDataIndex = forIndex;
					}
					forIndex++;
				}
			}
         BuildItemByWrap();
			if(packItemDatas.size > 0)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"None").gameObject.SetActive(false);
				comp.ShowPackItemInfo(packItemDatas[getDataIndex]);
				lastSelectedItemID = packItemDatas[getDataIndex].serverInfo.tid;
			}else{
				comp.ShowNoItemInfo(ButtonState.EQUIP_ITEMS);
			}
		}else{
			AddpackItemDatas(ButtonState.EQUIP_ITEMS);
			BuildItemByWrap();
			comp.ShowNoItemInfo(ButtonState.EQUIP_ITEMS);
		}
	}
	
	#endregion
	#region Equip Items
	
	/// <summary>
	/// Hero counterpart of OnClickPackItem: looks up heroFragmentItems by the icon's tid.
	/// </summary>
	public void OnClickHeroFragmentItem(GameObject obj){
		Game.GetAudioManager().PlayUIAudio(1001);
		UIIconManager iconManager = obj.GetComponent<UIIconManager>();
		if(iconManager != null){
			PlayerBagProxy.HeroPackItem lsitem = proxy.heroFragmentItems[(uint)iconManager.tid];
			leftWnd.GetComponent<PackLeftWndComponent>().ShowHeroItemInfo(lsitem);
			int i = 0;
			int.TryParse(obj.transform.parent.GetComponent<UILabel>().text,out i);
			LKlastSelectedItemID = i;
			lastSelectedItemID =(uint) iconManager.tid;
			wrap.RefreshList();
		}
		
	}
	
	/// <summary>
	/// Static icon builder for fragments using the hero debris icon set, with the same BtnIcon
	/// reuse, count, quantity toggle and tid as ShowItemIconInfo.
	/// </summary>
	public static GameObject ShowHeroIconInfo(PlayerBagProxy.HeroPackItem item, GameObject parent, int depth, bool showCount = true){
		bool hasObj = false;
		GameObject pic = null;
        Transform tran = parent.transform;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject tmp = tran.GetChild(i).gameObject;
            if (tmp.name == "BtnIcon")
            {
                pic = Game.GetResourceManager().GetIconByKey(tmp, (int)item.serverInfo.tid, IconType.HeroDebrisIcon, depth, IconSize.Fine);
                hasObj = true;
            }
        }

        if (!hasObj)
        {
            pic = Game.GetResourceManager().GetIconByKey(pic, (int)item.serverInfo.tid, IconType.HeroDebrisIcon, depth, IconSize.Fine);
        }
		pic.transform.parent = parent.transform;
		pic.transform.localPosition = Vector3.zero;
		pic.transform.localScale = new Vector3(1,1,1);
        pic.name = "BtnIcon";
		pic.GetComponent<UIIconManager>().SetIconCount((int)item.serverInfo.count);
		if(showCount){
            pic.GetComponent<UIIconManager>().quantity.gameObject.SetActive(true);
		}
		else{
            pic.GetComponent<UIIconManager>().quantity.gameObject.SetActive(false);
		}
		pic.GetComponent<UIIconManager>().tid = (int)item.serverInfo.tid;
		return pic;
	}
	
	/// <summary>
	/// Hero fragment counterpart of ShowPackItem. An entry counts toward forIndex only if it has a
	/// positive count and clientInfo.
	/// </summary>
	void ShowHeroItems(){
		buttonState = ButtonState.HERO_ITEMS;
		AddPanelBoxPosEffectBol = false;
		BlackBand.gameObject.SetActive(true);
		tm = 0;
		LKlastSelectedItemID = 0;
		PackLeftWndComponent comp = leftWnd.GetComponent<PackLeftWndComponent>();
		
		if(proxy.heroFragmentItems.Count > 0 && proxy.heroFragmentItems.Values != null)
		{
			AddpackItemDatas(ButtonState.HERO_ITEMS);
			int getDataIndex = 0;
			int forIndex = 0;
			foreach(PlayerBagProxy.HeroPackItem item in heroItemDatas){
				if(item.serverInfo.count > 0 && item.clientInfo != null)
				{
					if(item.serverInfo.tid == lastSelectedItemID)
					{
						getDataIndex = forIndex;
					}
					forIndex++;
				}
			}
         BuildHeroByWrap();
			if(heroItemDatas.size > 0)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,"None").gameObject.SetActive(false);
				comp.ShowHeroItemInfo(heroItemDatas[getDataIndex]);
				lastSelectedItemID = heroItemDatas[getDataIndex].serverInfo.tid;
			}else{
				comp.ShowNoItemInfo(ButtonState.HERO_ITEMS);
			}
		}else{
			AddpackItemDatas(ButtonState.HERO_ITEMS);
			BuildHeroByWrap();
			comp.ShowNoItemInfo(ButtonState.HERO_ITEMS);
		}
	}
	
	
	#endregion
	
	/// <summary>
	/// Copies each collected tid and count twice: into RecyclingProxy's goods list, with a fixed
	/// tip text, and into an IdCount list for the gift window. BagBoxBol chooses between
	/// PlayerBagTipWnd and the bag proxy's gift window, then is cleared so it affects only one
	/// opening. The local proxy shadows the field, hence this.proxy.
	/// </summary>
	public void OpenBoxGetGift(List<ErrorCodeWnd.ItemCoinCollectInfo> collects){
		RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
		proxy.mRecyclingGoodsList.Clear();
		proxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
		List<SanGuo.Protocol.IdCount> tmpDataArr = new List<IdCount>();
		for(int i = 0; i <  collects.Count; i++)
		{
			HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
			item.tid = (int)collects[i].tid;
			item.count = collects[i].count;
			proxy.mRecyclingGoodsList.Add(item);
			IdCount idCount = new IdCount();
			idCount.id = collects[i].tid;
			idCount.count = (uint)collects[i].count;
			tmpDataArr.Add(idCount);
		}
		if(PlayerBagProxy.BagBoxBol)
		{
			Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME,true,false);
		}
		else
		{
			this.proxy.OpenShowGiftWnd(tmpDataArr, true, true, Game.GetLanguageByKey("Lottery1000007"), null, null, null);
		}
		PlayerBagProxy.BagBoxBol = false;
	}
	
	/// <summary>
	/// Shows a tip only for increases and updates the cache only then. Example: cached power 50 and
	/// current 60 show 10 and cache 60. A drop to 40 shows nothing and leaves 60 cached, so a later
	/// rise to 55 also shows nothing.
	/// </summary>
	public void RefreshGolds(){
		PlayerProxy p = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo info = p.playerBaseInfo;
		
		if(info.power -mpower>0){
			Facade.Instance.SendNotification((int)GameCommandType.SHOW_TIP,string.Format(Game.GetLanguageByKey("ErrorCode0018"), (info.power - mpower)));
			mpower = info.power;
		}
		if(info.stamina -mstamina>0){
			Facade.Instance.SendNotification((int)GameCommandType.SHOW_TIP,string.Format(Game.GetLanguageByKey("ErrorCode0019"), (info.stamina - mstamina)));
			mstamina = info.stamina;
		}
	}
	
	/// <summary>
	/// Cells per row, copied from wrap.EachPageNum by Start, by each builder and by InitItemData.
	/// </summary>
	protected int EachTypeNum;
	
	/// <summary>
	/// Horizontal distance between cloned cells in a row, copied from wrap.EachPageSpacing by the
	/// builders.
	/// </summary>
	protected int EachTypeSpacing;
	
	/// <summary>
	/// Number of data cells the row callbacks may fill. For equipment it includes the blank padding
	/// cells added by BuildItemByWrap.
	/// </summary>
	public int num;
	
	#region wrap
	public PUIWrapContent wrap;
	/// <summary>
	/// Row callback for the pack-style tabs, with the same intro effect and cell layout as
	/// InitArtifactDataMain. Cells are filled through InitItemData. On the equipment tab the padded
	/// num makes the hidden-cell check cover the padding.
	/// </summary>
	void InitItemDataMain(GameObject item, int index)
    {
        if(!AddPanelBoxPosEffectBol)
        {
            if (index == 4)
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item, MoveFin, this.gameObject);
            }
            else
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item);
            }
        }

        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        List<bool> childHas = new List<bool>();
        GameObject itemIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> shows = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i ++)
        {
            childHas.Add(false);
        }
        Transform iconT = itemIcon.transform.parent;
        for (int i = 0; i < iconT.childCount;i++ )
        {
			GameObject obj = iconT.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (obj.name == "Item" + j)
                {
                    childHas[j] = true;
					shows.Add(obj);
                }
            }
        }
        for (int i = 0; i < childHas.Count;i++ )
        {
            if (!childHas[i])
            {
                GameObject childObj = GameObject.Instantiate(itemIcon) as GameObject;
                childObj.transform.parent = itemIcon.transform.parent;
                childObj.transform.localPosition = new Vector3(itemIcon.transform.localPosition.x + (i+1) * EachTypeSpacing, itemIcon.transform.localPosition.y, itemIcon.transform.localPosition.z);
                childObj.transform.localScale = itemIcon.transform.localScale;
                childObj.name = "Item" + i;
                childHas[i] = true;
                shows.Add(childObj);
            }
        }

        index *= EachTypeNum;
        InitItemData(itemIcon, index);
        for (int i = 0; i < shows.Count; i++)
        {
            if (index + i + 1 >= num)
            {
                shows[i].SetActive(false);
            }
            else
            {
                shows[i].SetActive(true);
                InitItemData(shows[i], index + i + 1);
            }
        }
	}
	
	/// <summary>
	/// Row callback for hero fragments, with the same layout, filled through InitHeroData.
	/// </summary>
	void InitHeroDataMain(GameObject item, int index)
    {
        if(!AddPanelBoxPosEffectBol)
        {
            if (index == 4)
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item, MoveFin, this.gameObject);
            }

            else
            {
                PlayerShopWnd.AddPanelBoxPosEffect(item);
            }
        }

        if (index == wrap.to)
        {
            mMainFlyObj = item.transform;
            AddPanelBoxPosEffectBol = true;
        }
        List<bool> childHas = new List<bool>();
        GameObject itemIcon = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> shows = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i ++)
        {
            childHas.Add(false);
        }
        Transform iconT = itemIcon.transform.parent;
        for (int i = 0; i < iconT.childCount;i++ )
        {
			GameObject obj = iconT.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (obj.name == "Item" + j)
                {
                    childHas[j] = true;
					shows.Add(obj);
                }
            }
        }
        for (int i = 0; i < childHas.Count;i++ )
        {
            if (!childHas[i])
            {
                GameObject childObj = GameObject.Instantiate(itemIcon) as GameObject;
                childObj.transform.parent = itemIcon.transform.parent;
                childObj.transform.localPosition = new Vector3(itemIcon.transform.localPosition.x + (i+1) * EachTypeSpacing, itemIcon.transform.localPosition.y, itemIcon.transform.localPosition.z);
                childObj.transform.localScale = itemIcon.transform.localScale;
                childObj.name = "Item" + i;
                childHas[i] = true;
                shows.Add(childObj);
            }
        }

        index *= EachTypeNum;
        InitHeroData(itemIcon, index);
        for (int i = 0; i < shows.Count; i++)
        {
            if (index + i + 1 >= num)
            {
                shows[i].SetActive(false);
            }
            else
            {
                shows[i].SetActive(true);
                InitHeroData(shows[i], index + i + 1);
            }
        }
	}
	/// <summary>
	/// List index of the selection, parsed from a cell label on click. RefreshList and the artifact
	/// code rely on it.
	/// </summary>
	int LKlastSelectedItemID = 0;
	/// <summary>
	/// Id of the selection: an item or fragment tid on the bag tabs, or the equip id cast to uint
	/// on the artifact tab. InitItemData and InitHeroData compare each cell against it.
	/// </summary>
	uint lastSelectedItemID = 0;
	void InitItemData(GameObject item, int index){

        // On the equipment tab, CombineType 0 entries are counted as equipNum. When equipNum is
        // not a multiple of the row size, the cells after equipNum up to the row end stay blank,
        // and later display indices shift back by that padding. Example with 5 per row and 7 such
        // entries: padding is 3, display indices 7 to 9 are hidden, and display index 10 shows
        // entry 7.
        if (buttonState == ButtonState.EQUIP_ITEMS)
        {
            int equipNum = 0;
            EachTypeNum = wrap.EachPageNum;
            for (int i = 0; i < packItemDatas.size; i++)
            {
                if (packItemDatas[i].clientInfo.CombineType == 0)
                {
                    equipNum++;
                }
            }
            if (index + 1 > equipNum && equipNum % EachTypeNum != 0)
            {
                if (index + 1 <= equipNum + (EachTypeNum - equipNum % EachTypeNum))
                {
                    item.gameObject.SetActive(false);
                    return;
                }
                else
                {
                    item.gameObject.SetActive(true);
                    index -= EachTypeNum - equipNum % EachTypeNum;
                }
            }
        }
        // Written after the padding shift, so the clicked index is a real list index.
        item.GetComponent<UILabel>().text = index.ToString();
        PlayerBagProxy.PackItem data = packItemDatas[index];
        GameObject iconObj = ShowItemIconInfo(data, item, 10);
        if (iconObj.GetComponent<UIDragScrollView>() == null)
        {
            iconObj.AddComponent<UIDragScrollView>();
        }
        UIEventListener.Get(iconObj).onClick = OnClickPackItem;
        // Bag items are selected by tid. The selected cell clears its new marker and shows the
        // checked frame.
        if (lastSelectedItemID == data.serverInfo.tid)
        {
            if (proxy.mDicHasNewItemInBag.ContainsKey(lastSelectedItemID))
            {
                proxy.mDicHasNewItemInBag.Remove(lastSelectedItemID);
            }
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);
        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New") != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New").gameObject.SetActive(proxy.mDicHasNewItemInBag.ContainsKey(data.serverInfo.tid));
        }
	}
	
	/// <summary>
	/// Hero counterpart of InitItemData, without padding and with the click bound to
	/// OnClickHeroFragmentItem.
	/// </summary>
	void InitHeroData(GameObject item, int index)
	{
        item.GetComponent<UILabel>().text = index.ToString();
		PlayerBagProxy.HeroPackItem data = heroItemDatas[index];
        GameObject iconObj = ShowHeroIconInfo(data, item, 10);
        if (iconObj.GetComponent<UIDragScrollView>() == null)
        {
            iconObj.AddComponent<UIDragScrollView>();
        }
		UIEventListener.Get(iconObj).onClick = OnClickHeroFragmentItem;
        if (lastSelectedItemID == data.serverInfo.tid)
        {
            if (proxy.mDicHasNewItemInBag.ContainsKey(lastSelectedItemID))
            {
                proxy.mDicHasNewItemInBag.Remove(lastSelectedItemID);
            }
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);
        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New") != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "New").gameObject.SetActive(proxy.mDicHasNewItemInBag.ContainsKey(data.serverInfo.tid));
        }
	}


    /// <summary>
    /// Sizes the wrap for the pack-style list. On the equipment tab, num grows by the padding so
    /// the rows cover the blank cells: 7 equipment entries plus 5 other items at 5 per row give num
    /// 12 + 3 = 15, which is 3 rows.
    /// </summary>
    void BuildItemByWrap()
    {
        num = packItemDatas.size;
        EachTypeNum = wrap.EachPageNum;
        if (buttonState == ButtonState.EQUIP_ITEMS)
        {
            int equipNum = 0;
            for (int i = 0; i < num; i++)
            {
                if (packItemDatas[i].clientInfo.CombineType == 0)
                {
                    equipNum++;
                }
            }
            if (equipNum % EachTypeNum != 0)
            {
                num += EachTypeNum - equipNum % EachTypeNum;
            }
        }
        EachTypeSpacing = wrap.EachPageSpacing;
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0; 
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = OnClickPackItem;
        if(wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        wrap.Reset(true);
	}

    /// <summary>
    /// Sizes the wrap for hero fragments with the plain rounded-up row count, then binds the hero
    /// callbacks and starts from the top.
    /// </summary>
    void BuildHeroByWrap()
    {
        num = heroItemDatas.size;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        wrap.updateItemCallback = InitHeroDataMain;
        wrap.clickCallback = OnClickHeroFragmentItem;
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        wrap.Reset(true);
	}
	#endregion


    /// <summary>
    /// Row whose resting height Update waits for before hiding the band.
    /// </summary>
    protected Transform mMainFlyObj;
    /// <summary>
    /// False while new rows should still get the intro effect. Each Show method resets it, and the
    /// row at wrap.to sets it.
    /// </summary>
    public bool AddPanelBoxPosEffectBol=false;
    /// <summary>
    /// Completion callback passed with row 4's intro effect. It applies the four-row scroll rule
    /// again.
    /// </summary>
    private void MoveFin()
    {
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

}
