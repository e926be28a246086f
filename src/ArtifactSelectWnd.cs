/*
 * Shows a window that lists artifact equipment from the player's bag and from heroes. A click on a
 * row either sends a wear request or passes the chosen item to another window. InitSelectArtifact
 * must run first: it stores the hero, slot, window mode and current item, then builds the list
 * through SetShowArtifact. SetShowArtifact gathers candidates in MadeEquipSelectList, sorts them
 * with SortArtifact, filters them and binds them to the wrap content. The wrap content calls
 * InitArtifactItem for each row, which reads equipList by index and attaches click handlers that
 * capture that row's item. The two tab buttons rebuild the list through MSGSelectType, and
 * ShowTittle restyles the tabs to match mType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class ArtifactSelectWnd : MonoBehaviour
{
    private ArtifactProxy artifactProxy;

    /**武器库**/
    public PUIWrapContent wrapContent;
    /// <summary>
    /// Tab now shown. SetShowArtifact and MSGSelectType set it, and ShowTittle reads it to choose
    /// which tab looks active.
    /// </summary>
    private ArtifactProxy.EquipBase.EuBagIndex mType;
    // 装备/道具背包, 仓库
    private List<ArtifactProxy.EquipBase> equipList = null;
    private List<GameObject> labelList = new List<GameObject>();
    public ArtifactInheritItemWnd detailsItem;
    public GameObject equipListObj;
    public GameObject bagBtn;
    public GameObject heroBtn;
    public GameObject closeBtn;

    private int mHeroID = 0;//武将ID
    private int mPos = 0;  //装备位置
    private WndType mWndType;
    /// <summary>
    /// Item removed from every list SetShowArtifact builds.
    /// </summary>
    private ulong mArtifactID = 0;//当前装备
    private ulong lastSelectID;
    /// <summary>
    /// Hero owning the slot, loaded in InitSelectArtifact; ArtifactTypeContain checks its
    /// ArtifactBaseDic.
    /// </summary>
    private RecruitHero hero = new RecruitHero();
    /// <summary>
    /// Wear request shared between the row click handler, which fills it, and SendReqReplaceEequip,
    /// which sends it after confirmation.
    /// </summary>
    private NGReqWearEquip info = new NGReqWearEquip();
    /// <summary>
    /// Window mode: select and replace send a wear request on row click, while inherit passes the
    /// row's item to another window.
    /// </summary>
    public enum WndType{
        select = 1,//武器库
        inherit = 2,//选择源 
        replace = 3,//替换（替换界面）
    }
    #region 生命周期
	void Start ()
    {
        // Both tab buttons share one handler, which tells them apart by their GameObject names.
        if (bagBtn != null) 
        {
            UIEventListener.Get(bagBtn).onClick = MSGSelectType;
        }

        if (heroBtn != null) 
        {
            UIEventListener.Get(heroBtn).onClick = MSGSelectType;
        }

        if (closeBtn != null) 
        {
            UIEventListener.Get(closeBtn).onClick = MSGClose;
        }
	}

	void Update () {
	
	}
    #endregion 

    #region 设置，初始化

    /// <summary>
    /// Id of the first item in the most recently built list, after sorting and filtering; an empty
    /// list leaves the previous value.
    /// </summary>
    public UInt64 guideWillUseEquipID;

    /// <summary>
    /// 初始化选择界面
    /// </summary>
    /// <param name="heroID">武将ID</param>
    /// <param name="pos">武器槽位置</param>
    /// <param name="wndType">界面类型(1:武器库, 2:继承, 3:替换)</param>
    /// <param name="artifactID">当前武器ID</param>
    public void InitSelectArtifact(int heroID, int pos, int wndType = 0, UInt64 artifactID = 0)
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        hero = proxy.GetRecruitHero((UInt64)heroID);

        mArtifactID = artifactID;
        mHeroID = heroID;
        mPos = pos;
        // A wndType of 0, the default, matches no named member, so row clicks then take neither
        // branch of the click handler.
        mWndType = (WndType)wndType;
        artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        // Opens on the bag tab with isFrist true, so the tab filter in SetShowArtifact is skipped
        // and both bag and worn items can appear.
        SetShowArtifact(ArtifactProxy.EquipBase.EuBagIndex.euBagNormal, true);
        if (equipListObj != null) 
        {
            TweenPosition tween = equipListObj.GetComponent<TweenPosition>();
            if (tween != null) 
            {
                tween.ResetToBeginning();
                tween.PlayForward();
                tween.enabled = true;
            }

            // Resets the wrap content 0.15 seconds later, through a TimeDelay component added to
            // the list object.
            TimeDelay delay = equipListObj.AddComponent<TimeDelay>();
            delay.Init(0.15f, ()=> 
            {
                wrapContent.Reset(false);
            });
        }
    }

    /// <summary>
    /// 设置显示武器库
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isFrist">是否是第一次打开</param>
    private void SetShowArtifact(ArtifactProxy.EquipBase.EuBagIndex type, bool isFrist)
    {
        mType = type;
        // A fresh list for each rebuild; MadeEquipSelectList either appends to it or replaces it.
        equipList = new List<ArtifactProxy.EquipBase>();
        MadeEquipSelectList();
        // Sorting before the removals keeps the survivors in sorted order, so equipList[0] is the
        // top-ranked item used for guideWillUseEquipID.
        equipList.Sort(SortArtifact);

        // 去掉当前已装备的装备
        for (int i = equipList.Count - 1; i >= 0; i--)
        {
            // The loop walks backwards so RemoveAt does not shift unvisited entries. An item is
            // dropped if it is the current one. After the first open, it is also dropped if its
            // presence in HeroArtifactDic differs from whether the worn tab is shown. The worn tab
            // therefore keeps only hero-held items, and the bag tab only the rest.
            if (equipList[i].ServerEquipInfo.qwEquipId == mArtifactID
                || (!isFrist && artifactProxy.HeroArtifactDic.ContainsKey(equipList[i].ServerEquipInfo.qwEquipId) != (type == ArtifactProxy.EquipBase.EuBagIndex.euBagWear)))
            {
                equipList.RemoveAt(i);
            }
        }

        if (equipList.Count > 0) 
        {
            guideWillUseEquipID = equipList[0].ServerEquipInfo.qwEquipId;
        }
        num = equipList.Count;
       
        EachTypeNum = wrapContent.EachPageNum;
        EachTypeSpacing = wrapContent.EachPageSpacing;
        // Hands the count and InitArtifactItem to the wrap content, which calls it with row
        // indexes into equipList.
        PublicFunction.SetPUIWrapContent(wrapContent, false, equipList.Count, 4, null, InitArtifactItem);
        ShowTittle();
    }

    /// <summary>
    /// Copies of the list size and the wrap content's page settings, refreshed on each rebuild.
    /// </summary>
    public int num;
    protected int EachTypeNum;
    protected int EachTypeSpacing;

    //武器库列表
    private void MadeEquipSelectList()
    {
        // With no hero, or a hero but no slot, every bag item and every hero item is taken
        // unfiltered.
        if (mHeroID != 0)
        {
            // 继承/附灵(返回已装备和存在武将背包的装备)
            if (mPos != 0)
            {
                // With both a hero and a slot, a bag item must pass four checks. It must not
                // belong to this hero, must suit slot mPos, must suit the hero's job, and must not
                // already be in the hero's own artifact dictionary.
                foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> info in artifactProxy.BagArtufactDic)
                {
                    if ((UInt64)mHeroID != info.Value.ServerEquipInfo.dwHeroId)
                        if (CommonDefine.ISArtifactOps(info.Value.Artifact.Type, mPos))
                            if (CommonDefine.IsArtifactHero(info.Value.Artifact.Id, ((DBStore)DBStore.instance).getHero(mHeroID).Job))
                                if (ArtifactTypeContain(info.Value.ServerEquipInfo.qwEquipId))
                                {
                                    equipList.Add(info.Value);
                                }
                }

                // Worn items pass the same four checks, so items on this hero never appear, while
                // items on other heroes can.
                foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> info in artifactProxy.HeroArtifactDic)
                {
                    //不能替换同一个武将的装备
                    if ((UInt64)mHeroID != info.Value.ServerEquipInfo.dwHeroId)
                        if (CommonDefine.ISArtifactOps(info.Value.Artifact.Type, mPos))
                            if (CommonDefine.IsArtifactHero(info.Value.Artifact.Id, ((DBStore)DBStore.instance).getHero(mHeroID).Job))
                                if (ArtifactTypeContain(info.Value.ServerEquipInfo.qwEquipId))
                                {
                                    equipList.Add(info.Value);
                                }
                }
            }
            else
            {
                // Replaces the list with every bag item followed by every hero item.
                equipList = new List<ArtifactProxy.EquipBase>(artifactProxy.BagArtufactDic.Values);
                List<ArtifactProxy.EquipBase> heroEquipList = new List<ArtifactProxy.EquipBase>(artifactProxy.HeroArtifactDic.Values);
                equipList.AddRange(heroEquipList);
            }
        }
        else//完全显示背包和所有武将装备中的
        {
            equipList = new List<ArtifactProxy.EquipBase>(artifactProxy.BagArtufactDic.Values);
            List<ArtifactProxy.EquipBase> heroEquipList = new List<ArtifactProxy.EquipBase>(artifactProxy.HeroArtifactDic.Values);
            equipList.AddRange(heroEquipList); 
        }
    }

    //武器替换列表
    private void MadeEquipSwitchList(ArtifactProxy.EquipBase.EuBagIndex type)
    {
        ArtifactProxy.EquipBase exceptEquip = null;
        if (mArtifactID != 0)
        {
            if (artifactProxy.BagArtufactDic.ContainsKey(mArtifactID))
            {
                exceptEquip = artifactProxy.BagArtufactDic[mArtifactID];
            }
            // HeroArtifactDic is checked second, so if both dictionaries hold the id, its entry is
            // used.
            if (artifactProxy.HeroArtifactDic.ContainsKey(mArtifactID))
            {
                exceptEquip = artifactProxy.HeroArtifactDic[mArtifactID]; 
            }
        }

        // Only one dictionary is scanned, chosen by type: the bag for euBagNormal, the hero
        // dictionary for anything else.
        if (type == ArtifactProxy.EquipBase.EuBagIndex.euBagNormal)
        {
            foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> info in artifactProxy.BagArtufactDic)
            {
                AddEquipToSwitchList(exceptEquip, info);
            }
        }
        else
        {
            foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> info in artifactProxy.HeroArtifactDic)
            {
                AddEquipToSwitchList(exceptEquip, info);
            }
        }
    }

    /// <summary>
    /// 打开替换装备界面，只显示跟本装备 同类型的（挤压的同一件装备，除外）
    /// </summary>
    /// <param name="exceptEquip"></param>
    /// <param name="info"></param>
    private void AddEquipToSwitchList(ArtifactProxy.EquipBase exceptEquip, KeyValuePair<UInt64, ArtifactProxy.EquipBase> info)
    {
        // The current item is skipped. When exceptEquip was found, only items of its Artifact.Type
        // are added; otherwise every other item is.
        if (info.Key != mArtifactID)
        {
            if (exceptEquip != null)
            {
                if (exceptEquip.Artifact.Type == info.Value.Artifact.Type)
                {
                    equipList.Add(info.Value);
                }
            }
            else
            {
                equipList.Add(info.Value);
            }
        }
    }

    /// <summary>
    /// 武器槽类型包含
    /// </summary>
    /// <param name="artifactID"></param>
    /// <returns></returns>
    private bool ArtifactTypeContain(UInt64 artifactID)
    {
        // 自己武将列表
        foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> info in hero.ArtifactBaseDic)
        {
            // Returns false as soon as the hero's own dictionary holds this id, so the select list
            // leaves out items the hero already carries.
            if (info.Value.ServerEquipInfo.qwEquipId == artifactID)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 初始化武器位置
    /// </summary>
    /// <param name="item"> 武器位置 </param>
    /// <param name="index"> 列表下标 </param>
    private void InitArtifactItem(GameObject item, int index)
    {

        // 基础属性
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        item.GetComponent<UILabel>().text = index.ToString();
        Transform child = item.GetComponent<Transform>();
        GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon").gameObject;
        UILabel nameLable = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        // Within this method the local hero is the UISprite under HeroSpr, not the RecruitHero
        // field.
        Transform heroName = PublicFunction.GetComponentByLocalPath<Transform>(item, "HeroSpr");// 武将名字
        UISprite hero = PublicFunction.GetComponentByLocalPath<UISprite>(heroName.gameObject, "Icon");
        UISprite bottom = PublicFunction.GetComponentByLocalPath<UISprite>(item, "ReplaceBtn");
        GameObject itemIcon = null;
        bool isExist = false;

        ArtifactProxy.EquipBase equip = equipList[index];
        // 武将部分
        if (equip.ServerEquipInfo.dwHeroId != 0)
        {
            // 找到武将的图标
            GameObject heroIcon = null;
            // Looks for a child whose name contains HeroIcon; the last match wins, and null is
            // passed on if there is none.
            for (int i = 0; i < heroName.childCount; i++)
            {
                // 头像
                if (heroName.GetChild(i).name.Contains("HeroIcon"))
                {
                    heroIcon = heroName.GetChild(i).gameObject;
                }
            }

            // Fetches the icon of the hero wearing this item and puts it under HeroSpr at 0.4
            // scale. Its frame, awakening and arms then come from that hero's record.
            heroIcon = Game.GetResourceManager().GetIconByKey(heroIcon, (int)equip.ServerEquipInfo.dwHeroId, IconType.HeroIcon, 10, IconSize.Thick);
            heroIcon.transform.parent = heroName.transform;
            heroIcon.transform.localPosition = Vector3.zero;
            heroIcon.transform.localScale = Vector3.one * 0.4f;
            heroIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heroProxy.GetRecruitHero(equip.ServerEquipInfo.dwHeroId).EvolutionID);
            heroIcon.GetComponent<UIIconManager>().SetHeroAwake(heroProxy.GetRecruitHero(equip.ServerEquipInfo.dwHeroId).HeroTalentData.AwakeLevel);
            heroIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroProxy.GetRecruitHero(equip.ServerEquipInfo.dwHeroId).Uid, heroProxy.GetRecruitHero(equip.ServerEquipInfo.dwHeroId).GetHeroArms.GetLevel);

            heroIcon.GetComponent<BoxCollider>().enabled = false;
            heroName.gameObject.SetActive(true);
        }
        else
        {
            // 没有武将装备当前装备
            heroName.gameObject.SetActive(false);
        }

        // icon
        for (int i = 0; i < icon.transform.childCount; i++)
        {
            GameObject go = icon.transform.GetChild(i).gameObject;
            // An existing child named BtnIcon is handed to GetIconByKey; otherwise null is passed.
            // The result is renamed BtnIcon below so that a later bind of this row finds it.
            if (go.name.Equals("BtnIcon"))
            {
                itemIcon = Game.GetResourceManager().GetIconByKey(go, equip.Artifact.Id, IconType.ItemIcon, 10, IconSize.Fine);
                isExist = true;
            } 
        }
        
        if (!isExist) {
            itemIcon = Game.GetResourceManager().GetIconByKey(itemIcon, equip.Artifact.Id, IconType.ItemIcon, 10, IconSize.Fine);
        }
        itemIcon.name = "BtnIcon";
        itemIcon.transform.parent = icon.transform;
        itemIcon.transform.localPosition = Vector3.zero;
        itemIcon.transform.localScale = Vector3.one * 0.6f;
        // Stars come from dwStar and the level badge from Strengthen.Level.
        itemIcon.GetComponent<UIIconManager>().SetStar((int)equip.ServerEquipInfo.dwStar, true);
        itemIcon.GetComponent<UIIconManager>().SetNewHeroLv(equip.Strengthen.Level);
        itemIcon.GetComponent<BoxCollider>().enabled = false;

        // Name text comes from the item's DB record, colored by its ItemColor.
        nameLable.text = CommonDefine.NameColor(((DBStore)DBStore.instance).getItem(equip.ItemID).ItemColor, Game.GetLanguageByKey(((DBStore)DBStore.instance).getItem(equip.ItemID).ItemName));

        // 动态注册点击事件
        UIEventListener.Get(item.gameObject).onClick = (GameObject go) =>
        {
            // 界面类型(继承/加强/替换)
            if (mWndType == WndType.select || mWndType == WndType.replace)
            {
                // 发送相关信息
                info = new NGReqWearEquip();
                // The handler captures equip from this bind, so a click acts on the item the row
                // showed when last bound. The new request targets this window's hero and slot with
                // wear flag 1.
                RecruitHero curHero = heroProxy.GetRecruitHero((UInt64)mHeroID);

                // 装备编号
                info.qwEquipId = equip.ServerEquipInfo.qwEquipId;
                // 武将UID
                info.dwHeroId = (UInt32)mHeroID;
                // 装备位
                info.dwPostion = (UInt32)mPos;
                info.byWearFlag = (byte)1;

                bool ownLifeOver = false;

                if (!ownLifeOver)
                {
                    // An unworn item is worn at once. A worn one first asks for confirmation
                    // naming its current hero, and SendReqReplaceEequip then sends the stored
                    // info.
                    if (equip.ServerEquipInfo.dwHeroId == 0)
                    {
                        Game.GetAudioManager().PlayUIAudio(700013);
                        //发送请求
                        ArtifactProxy.SendReqWearEquip(info);
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(700039);
                        //发送请求
                        ErrorCodeWnd.OpenSecondaryConfirmation(
                        Game.GetLanguageByKey("Artifact00135", Game.GetLanguageByKey(((DBStore)DBStore.instance).getHero((int)equip.ServerEquipInfo.dwHeroId).NameID)), SendReqReplaceEequip);
                    }
                }
                else
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Artifact00128"));
                }
            }
            else if (mWndType == WndType.inherit)
            {
                // 继承
                ArtifactSwitchWnd artifactSwitchWnd = Facade.Instance.RetrieveMediator(ArtifactSwitchWnd.NAME) as ArtifactSwitchWnd;
                // The two mediators are checked independently; each one that exists receives the
                // item and closes the selection window.
                if (artifactSwitchWnd != null)
                {
                    // 初始化这个界面
                    artifactSwitchWnd.SetSelectEquipInfo(equip);
                    // 关闭选择装备界面
                    Game.GetUIManager().CloseWnd(SelectArtifactWnd.NAME);
                }

                PlayerFuseWnd playerFuseWnd = Facade.Instance.RetrieveMediator(PlayerFuseWnd.NAME) as PlayerFuseWnd;
                if (playerFuseWnd != null)
                {
                    // 初始化这个界面
                    playerFuseWnd.SetSelectEquipInfo(equip);
                    // 关闭选择装备界面
                    Game.GetUIManager().CloseWnd(SelectArtifactWnd.NAME);
                }
            }
        };

        // 按钮点击效果
        UIEventListener.Get(bottom.gameObject).onClick = (GameObject go) =>
        {
            // The detail button shows this row's item in detailsItem instead of wearing it.
            Game.GetAudioManager().PlayUIAudio(700039);
            detailsItem.NewArtifactSwitchProperty(equip);
        };
    }

    /// <summary>
    /// 发送替换
    /// </summary>
    private void SendReqReplaceEequip()
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Sends the request built by the most recent row click, since info is a shared field.
        ArtifactProxy.SendReqWearEquip(info);
    }

    /// <summary>
    /// 选择类型（武器库或者/武将已装备）
    /// </summary>
    /// <param name="go"></param>
    private void MSGSelectType(GameObject go)
    {
        int index = 0;
        // The tab button's name is parsed as the EuBagIndex value; a name that is not an integer
        // gives 0.
        int.TryParse(go.name, out index);

        mType = (ArtifactProxy.EquipBase.EuBagIndex)index;
        SetShowArtifact(mType, false);
        ShowTittle();
    }

    /// <summary>
    /// 显示标题按钮
    /// </summary>
    private void ShowTittle()
    {
        // 武器库
        if (mType == ArtifactProxy.EquipBase.EuBagIndex.euBagNormal)
        {
            // The active tab gets Tab1 and a dark icon tint, the other gets Tab2 and white. mType
            // values other than these two leave the tabs as they are.
            GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(bagBtn, "icon").gameObject;
            bagBtn.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_Tab1";
            icon.GetComponent<UISprite>().color = new Color32(79, 56, 44, 255);

            icon = PublicFunction.GetComponentByLocalPath<Transform>(heroBtn, "icon").gameObject;
            heroBtn.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_Tab2";
            icon.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
        }
        else if (mType == ArtifactProxy.EquipBase.EuBagIndex.euBagWear)// 武将已装备
        {
            GameObject icon = PublicFunction.GetComponentByLocalPath<Transform>(bagBtn, "icon").gameObject;
            bagBtn.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_Tab2";
            icon.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);

            icon = PublicFunction.GetComponentByLocalPath<Transform>(heroBtn, "icon").gameObject;
            heroBtn.GetComponent<UISprite>().spriteName = "SG_UI_BARMY_Tab1";
            icon.GetComponent<UISprite>().color = new Color32(79, 56, 44, 255);
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(SelectArtifactWnd.NAME);
        // 替换不需要再次进入装备界面
        if (mWndType == WndType.replace)
        {
            // 回退到装备界面
            HeroArtifactWnd heroArtifactWnd = Facade.Instance.RetrieveMediator(HeroArtifactWnd.NAME) as HeroArtifactWnd;
            if (heroArtifactWnd != null)
            {
                heroArtifactWnd.mAtrifacrWnd.MainMove(false);
            }
        }
    }
    #endregion 

    #region 比较，排序

    /// <summary>
    ///  武器排序
    /// </summary>
    /// <param name="a">顺序靠前</param>
    /// <param name="b">顺序靠后</param>
    /// <returns></returns>
    private int SortArtifact(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {
        // 品质
        Item x = ((DBStore)DBStore.instance).getItem(a.Artifact.Id);
        // Items without a DB record sort after those with one, and two missing records compare
        // equal.
        Item y = ((DBStore)DBStore.instance).getItem(b.Artifact.Id);
        if (x != null && y == null)
        {
            return -1;
        }
        else if (x == null && y != null)
        {
            return 1;
        }
        else if (x == null && y == null)
        {
            return 0;
        }
        else if (x.ItemColor == y.ItemColor)
        {
            // Within one color, items worn by a hero come first. Then higher dwStar comes first,
            // then higher dwStrength, then higher Artifact.Id.
            if (a.ServerEquipInfo.dwHeroId != 0 && b.ServerEquipInfo.dwHeroId == 0)
            {
                return -1;
            }
            else if (b.ServerEquipInfo.dwHeroId != 0 && a.ServerEquipInfo.dwHeroId == 0)
            {
                return 1;
            }

            // 星级
            if (a.ServerEquipInfo.dwStar == b.ServerEquipInfo.dwStar)
            {
                // 等级
                if (a.ServerEquipInfo.dwStrength == b.ServerEquipInfo.dwStrength)
                {
                    // 物品ID
                    return b.Artifact.Id - a.Artifact.Id;
                }
                else
                {
                    // The unsigned difference wraps, but the int cast restores the sign for small
                    // values. With b at 3 and a at 5, the difference is 4294967294, which casts to
                    // -2, so a sorts first.
                    return (int)(b.ServerEquipInfo.dwStrength - a.ServerEquipInfo.dwStrength);
                }
            }
            else
            {
                return (int)(b.ServerEquipInfo.dwStar - a.ServerEquipInfo.dwStar);
            }
        }
        else
        {
            // Higher ItemColor comes first: with a at 4 and b at 2, this returns 2 - 4 = -2, which
            // places a before b.
            return y.ItemColor - x.ItemColor;
        }
    }

    #endregion
}
