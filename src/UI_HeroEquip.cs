/*
 * Drives a hero's six-slot equipment panel. InitEquip must run first: it caches the hero and its
 * id, which every button handler later reads, sorts the hero's equipment into the slots, and sets
 * effect and button visibility. Clicks either open the equipment window, request an evolution
 * break or a bulk upgrade, or build a list of socket changes in the shared gemS buffer and send it
 * as one gem-insert request. Bulk gem insertion plans sockets against a local copy of the bag's
 * gem counts. Bulk removal sends the same request with every gem id cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System;

public class UI_HeroEquip : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake from the children named 1 to 6, so any Inspector value is replaced; after
    /// ShowEquip sorts by position, slot i shows the i-th equipment.
    /// </summary>
    public UI_EquipItem[] equipItemS;
    public GameObject breakBtn;
    public GameObject autoBtn;
    public GameObject autoUnGem;
    public GameObject autoGemEquipBtn;
    /// <summary>
    /// Set only by InitEquip and read by the click handlers to identify the hero the panel shows.
    /// </summary>
    private RecruitHero currerHero;
    private ulong heroID;
    private int index=0;
    /// <summary>
    /// Parts whose grade effect ShowGradeEff plays; this holds the caller's list itself, which is
    /// sorted in place.
    /// </summary>
    private List<int> m_parts=new List<int>();
    /// <summary>
    /// Output of the recursive EquipDB lookup, read by MSGHeroBreak right after that call.
    /// </summary>
    private SanGuo.DB.Equip equipDB = new SanGuo.DB.Equip();
    /// <summary>
    /// Shared request buffer: MSGAutoEqupGem and HeroGem clear and refill it, and SendAutoUnGem
    /// sends whatever it holds when the confirmation is accepted.
    /// </summary>
    private List<GemItem> gemS = new List<GemItem>();
    void Awake()
    {
        // The prefab holds the six equipment slots, one a part.
        equipItemS = new UI_EquipItem[6];
        for (int i = 0; i < equipItemS.Length; i++)
        {
            // Children are named from 1 while the array is 0-based, so slot 0 is child "1"; a
            // missing child makes this lookup fail.
            equipItemS[i] = transform.Find((i + 1).ToString()).GetComponent<UI_EquipItem>();
        }
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(breakBtn).onClick = MSGHeroBreak;
        UIEventListener.Get(autoBtn).onClick = AutoEquipUpgrade;
        UIEventListener.Get(autoUnGem).onClick = AutoUnGem;
        // This button may be left unassigned in the scene, so it is guarded here and in
        // InitEquip.
        if (autoGemEquipBtn != null)
        {
            UIEventListener.Get(autoGemEquipBtn).onClick = MSGAutoEqupGem;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void ShowEvoluation()
    {
        Transform starEff = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("Eff/{0}", "SG_Eft_UI_Tianming02"));
        // Turning the effect off before turning it on makes the activation restart it even when it
        // is already showing.
        starEff.gameObject.SetActive(false);
        starEff.gameObject.SetActive(true);
    }

    public void ShowAutoGradeEff(List<int> parts)
    {
        // The shade on the window four levels up covers the panel while the staggered effects
        // play; CloseGradeEff hides it again.
        transform.parent.parent.parent.parent.GetComponent<HeroSceneWndComponent>().shade.gameObject.SetActive(true);
        m_parts = parts;
        // Sorting in place also reorders the caller's list, so effects play from the lowest part
        // index upward.
        m_parts.Sort(SortPart);
        index = 0;
        StartCoroutine(ShowGradeEff());
    }

    private int SortPart(int a, int b)
    {
        return a - b;
    }

    private IEnumerator ShowGradeEff()
    {
        if (m_parts.Count > 0)
        {
            for (int i = 0; i < m_parts.Count; i++)
            {
                // Parts of 6 or more have no slot and are skipped without a delay.
                if (m_parts[i]<equipItemS.Length)
                {
                    equipItemS[m_parts[i]].ShowEquipGradeEff(true);
                    yield return new WaitForSeconds(0.05f);
                }
            }
        }
        // The tail wait grows with the part count: for 3 parts the staggered starts take 0.15 s
        // and this wait adds 0.25 s, so effects close 0.4 s after the first one starts.
        yield return new WaitForSeconds(0.05f * m_parts.Count + 0.1f);
        CloseGradeEff();
    }

    private void CloseGradeEff()
    {
        // Hides all six slot effects, not just the ones that were played.
        for (int i = 0; i < equipItemS.Length; i++)
        {
            equipItemS[i].ShowEquipGradeEff(false);
        }
        transform.parent.parent.parent.parent.GetComponent<HeroSceneWndComponent>().shade.gameObject.SetActive(false);
    }

    public void CloseEvoluation()
    {
        Transform starEff = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("Eff/{0}", "SG_Eft_UI_Tianming02"));
        starEff.gameObject.SetActive(false);
    }

    /// <summary>
    /// Must run before any click handler. ShowEquip sorts the hero's own list, so the list indexes
    /// that MSGAutoEqupGem and HeroGem later send as parts follow position order.
    /// </summary>
    public void InitEquip(RecruitHero hero)
    {
        CloseEvoluation();
        currerHero = hero;
        heroID = hero.Uid;
        ShowEquip(hero.HeroEquipList);
        ShowBreak(hero.ShowHeroEvolutionBl());

        // The remove-all button shows only when at least one socket holds a gem.
        autoUnGem.gameObject.SetActive(IsGemAuto(hero.HeroEquipList));
        if (autoGemEquipBtn != null)
        {
            autoGemEquipBtn.gameObject.SetActive(IsShowAutoEquipGem(hero.HeroEquipList));
            // This check sets the button's final visibility from the player's unlock level, after
            // the socket-based value above.
            if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_GEM))
            {
                autoGemEquipBtn.gameObject.SetActive(true);
            }
            else
            {
                autoGemEquipBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 判断是否显示一键镶嵌
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    bool IsShowAutoEquipGem(List<HeroEquip> equip)
    {
        // True as soon as any socket holds a gem or is open; an empty equipment list or empty gem
        // lists give false.
        if (equip.Count>0)
        {
            for (int i = 0; i < equip.Count; i++)
            {
                if (equip[i].GemList.Count > 0)
                {
                    for (int j = 0; j < equip[i].GemList.Count; j++)
                    {
                        if (equip[i].GemList[j].GemID !=0)
                        {
                            return true;
                        }
                        if (equip[i].GemList[j].OpenGem)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 判断宝石是否可以卸载
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    bool IsGemAuto(List<HeroEquip> equip)
    {
        // Unlike IsShowAutoEquipGem, open but empty sockets do not count: only a nonzero gem id
        // returns true.
        if (equip.Count>0)
        {
            for (int i = 0; i < equip.Count; i++)
            {
                if (equip[i].GemList.Count>0)
                {
                    for (int j = 0; j < equip[i].GemList.Count; j++)
                    {
                        if (equip[i].GemList[j].GemID!=0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 显示装备
    /// </summary>
    void ShowEquip(List<HeroEquip> equip)
    {
        // The list is sorted in place by Pos, ascending. The sorted index, not Pos itself, picks
        // the slot, so positions 2, 5 and 9 fill slots 0, 1 and 2.
        equip.Sort(SortHeroEquip);
        if (equip.Count > 0)
        {
            for (int i = 0; i < equip.Count; i++)
            {
                EquipItem(equip[i], i);
            }
        }
    }

    private int SortHeroEquip(HeroEquip a, HeroEquip b)
    {
        return a.Pos - b.Pos;
    }

    void EquipItem(HeroEquip equip, int index)
    {
        // Effect names are numbered from 1, so slot index 0 toggles Tx_Tianming_01.
        Transform starEff = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, string.Format("Eff/SG_Eft_UI_Tianming/Tx_Tianming_0{0}", index + 1));
        starEff.gameObject.SetActive(JudgeHeroEvoluationEquip(equip));

        // Only the slot whose index matches receives the data and the click handler.
        for (int i = 0; i < equipItemS.Length; i++)
        {
            if (i == index)
            {
                equipItemS[i].NewSetEquipItemInfo(equip);
                UIEventListener.Get(equipItemS[i].gameObject).onClick = MSGEquip;
            }
        }
    }

    bool JudgeHeroEvoluationEquip(HeroEquip equip)
    {
        // No highlight while the evolution feature is locked for the player's level.
        if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_EVOLUTION))
        {
            return false;
        }

        // With NextID 0 the result is false. Otherwise the piece is highlighted once its star
        // reaches the required fate level: required 3 with star 3 gives true, star 2 gives false.
        if (currerHero.HeroEvolution.NextID != 0)
        {
            if (currerHero.HeroEvolution.RequiredFateLv > equip.EquipDB.Star)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    private void MSGEquip(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // The window argument is "1,heroId,pos", taking the clicked equipment's Pos; hero 42 with
        // Pos 3 gives "1,42,3".
        string wndArg = string.Format("{0},{1},{2}", 1, heroID, go.GetComponent<UI_EquipItem>().equip.Pos);
        Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, wndArg, EUILayer.MaxLayer);
    }

    public void GuideEquip(int index)
    {
        // Same argument format as MSGEquip, but the caller supplies the third field directly.
        string wndArg = string.Format("{0},{1},{2}", 1, heroID, index);
        Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, wndArg, EUILayer.MaxLayer);
    }

    #region 武将突破
    public void MSGHeroBreak(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        HeroProxy heroPxoy = (HeroProxy)(Facade.Instance.RetrieveProxy(HeroProxy.NAME));
        // The hero is fetched from the proxy by id, so the break state comes from there rather
        // than from the cached currerHero.
        if (heroPxoy.GetRecruitHero((ulong)heroID) != null)
        {
            // When the hero can break, the request is sent; otherwise a tip explains what is
            // lacking.
            if (heroPxoy.GetRecruitHero((ulong)heroID).HeroEvolutionBl)
            {
                heroPxoy.SendReqHeroBreakUp((ulong)heroID);
            }
            else
            {
                RecruitHero recruitHero = heroPxoy.GetRecruitHero((ulong)heroID);
                if (recruitHero.HeroEvolution != null)
                {
                    // With no next evolution step, tip Fate00010 is shown and nothing else
                    // happens.
                    if (recruitHero.HeroEvolution.NextID == 0)
                    {
                        (Facade.Instance as INotifier).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Fate00010"));
                        return;
                    }
                    if (recruitHero.HeroEquipList.Count > 0)
                    {
                        // Takes the lowest-star piece and follows its upgrade chain to the first
                        // record reaching RequiredFateLv; equipDB then supplies the colour and
                        // level shown in the tip.
                        EquipDB(MinEquipID(recruitHero.HeroEquipList), recruitHero.HeroEvolution.RequiredFateLv);
                        if (equipDB != null)
                        {
                            // A ShowLevel of 0 leaves the level part of the tip empty; otherwise
                            // it reads +N, such as +2.
                            if(equipDB.ShowLevel==0)
                            {
                                (Facade.Instance as INotifier).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Fate00005", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equipDB.Colour).colorName), string.Empty));
                            }
                            else
                            {
                                (Facade.Instance as INotifier).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Fate00005", Game.GetLanguageByKey(CommonDefine.HeroEquipColor(equipDB.Colour).colorName), string.Format("+{0}", equipDB.ShowLevel)));
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 一键升阶
    /// <summary>
    /// 一键升阶
    /// </summary>
    /// <param name="go"></param>
    public void AutoEquipUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        HeroProxy heroPxoy = (HeroProxy)(Facade.Instance.RetrieveProxy(HeroProxy.NAME));
        if (heroPxoy.GetRecruitHero((ulong)heroID)!=null)
        {
            // The bulk upgrade is requested only when ShowEquipPlate allows it; a missing hero and
            // a refusal both show tip FateTitle00107.
            if(heroPxoy.GetRecruitHero((ulong)heroID).ShowEquipPlate())
            {
                EquipmentProxy.SendEquipUpGrade((ulong)heroID, 99);
            }
            else
            {
                (Facade.Instance as INotifier).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FateTitle00107"));
            }
        }
        else
        {
            (Facade.Instance as INotifier).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FateTitle00107"));
        }
    }
    #endregion

    #region 一键镶嵌宝石
    /// <summary>
    /// 一键镶嵌宝石
    /// </summary>
    /// <param name="go"></param>
    private void MSGAutoEqupGem(GameObject go)
    {
        gemS.Clear();
        Game.GetAudioManager().PlayUIAudio(700039);
        PlayerBagProxy playerBagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        Dictionary<int, int> gemInfo = new Dictionary<int, int>();

        // Works on copied counts, so the planning below can reserve and return gems without
        // touching the bag. Dictionary.Add throws if two bag entries share a tid.
        foreach (PlayerBagProxy.PackItem item in playerBagProxy.packItems.Values)
        {
            // Only items of type 5 are collected; the loops below look each key up as a gem
            // record.
            if (item.clientInfo.ItemType == 5)
            {
                gemInfo.Add((int)item.serverInfo.tid, (int)item.serverInfo.count);
            }
        }

        // With no bag gems, no hero or no equipment, nothing is planned and the empty-result tip
        // is shown.
        if (gemInfo.Count>0&&currerHero!=null&&currerHero.HeroEquipList.Count>0)
        {
            for (int i = 0; i < currerHero.HeroEquipList.Count; i++)
            {
                if (currerHero.HeroEquipList[i].GemList.Count>0)
                {
                    // PropIDs already on this piece. The first pass skips any gem whose property
                    // is listed here, so a piece gets no second gem of a property it already has.
                    List<int> currerGemDBPropId = new List<int>();
                    for (int j = 0; j < currerHero.HeroEquipList[i].GemList.Count; j++)
                    {
                        Gem gem = currerHero.HeroEquipList[i].GemList[j];
                        if (gem.GemID!=0)
                        {
                            currerGemDBPropId.Add(gem.GemDB.PropID);
                        }
                    }
                    for (int j = 0; j < currerHero.HeroEquipList[i].GemList.Count; j++)
                    {
                        /*
                         * 剩余的宝石
                         */
                        Gem gem = currerHero.HeroEquipList[i].GemList[j];
                        // The first pass fills only sockets that are open and empty.
                        if (gem.OpenGem&& gem.GemID==0)
                        {
                            GemItem gemItem = new GemItem();
                            gemItem.part = (uint)i;
                            gemItem.index = (uint)j;
                            gemItem.gemID = (uint)gem.GemID;

                            int tempQuatity = 0;
                            List<int> gemInfoKeys = new List<int>(gemInfo.Keys);
                            // Keys are scanned in ascending id order, so among gems of equal level
                            // the lowest id wins.
                            gemInfoKeys.Sort();
                            foreach (int gemID in gemInfoKeys)
                            {
                                SanGuo.DB.Gem gemDB = DBStore.instance.getGem(gemID);
                                if (gemDB!=null)
                                {
                                    // A candidate must be in stock, have a property not yet on
                                    // this piece, and be allowed by the socket type.
                                    if (!currerGemDBPropId.Contains(gemDB.PropID) && gemInfo[gemID]>0)
                                    {
                                        //适用于该部位
                                        if (gem.CellTypeDB.AvailableGem.Contains(gemDB.PropID))
                                        {
                                            // The first match is reserved by decrementing its
                                            // count. A later match of strictly higher level
                                            // returns the previous pick to stock and reserves
                                            // itself. With 101 at level 1, 205 at level 3 and 310
                                            // at level 2, all fitting, 101 is taken and swapped
                                            // for 205. 310 is then skipped, and 101 is back in
                                            // stock.
                                            if (gemItem.gemID == 0)
                                            {
                                                //选择等级最高的小宝石
                                                gemItem.gemID = (uint)gemDB.ID;
                                                tempQuatity = gemDB.Level;
                                                gemInfo[gemID]--;
                                            }
                                            else
                                            {
                                                if (gemDB.Level > tempQuatity)
                                                {
                                                    gemInfo[(int)gemItem.gemID]++;
                                                    gemInfo[gemID]--;
                                                    gemItem.gemID = (uint)gemID;
                                                    tempQuatity = gemDB.Level;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A change is recorded only when a gem was found; its property is
                            // added so later sockets on this piece pick a different one.
                            if (gemItem.gemID != gem.GemID)
                            {
                                gemS.Add(gemItem);
                                SanGuo.DB.Gem gemDB = DBStore.instance.getGem((int)gemItem.gemID);
                                if (gemDB!=null)
                                {
                                    currerGemDBPropId.Add(gemDB.PropID);
                                }
                            }
                        }
                    }
                    /*
                     * 取比当前阶级高的宝石
                     */
                    for (int j = 0; j < currerHero.HeroEquipList[i].GemList.Count; j++)
                    {
                        // The second pass upgrades sockets that held a gem before planning.
                        // Sockets filled in the first pass still carry id 0 here and are left
                        // alone.
                        Gem gem = currerHero.HeroEquipList[i].GemList[j];
                        GemItem gemItem = new GemItem();
                        gemItem.part = (uint)i;
                        gemItem.index = (uint)j;
                        gemItem.gemID = (uint)gem.GemID;
                        if (gem.GemID != 0)
                        {
                            //发现已有的宝石
                            int tempPropID = gem.GemDB.PropID;
                            int tempQuatity = gem.GemDB.Level;
                            List<int> gemInfoKeys = new List<int>(gemInfo.Keys);
                            gemInfoKeys.Sort();
                            foreach (int gemID in gemInfoKeys)
                            {
                                if (gemInfo[gemID] > 0)
                                {
                                    SanGuo.DB.Gem gemDB = DBStore.instance.getGem(gemID);

                                    if (gemDB != null)
                                    {
                                        // Only a gem of the same property and strictly higher
                                        // level replaces the current one. Repeated matches keep
                                        // raising the level, ending on the highest available.
                                        if (gemDB.PropID == tempPropID && gemDB.Level > tempQuatity)
                                        {
                                            // The replaced gem goes back into the pool, added with
                                            // count 1 if the bag had none, so later sockets or
                                            // pieces can take it.
                                            if (gemInfo.ContainsKey((int)gemItem.gemID))
                                            {
                                                gemInfo[(int)gemItem.gemID]++;
                                            }
                                            else
                                            {
                                                gemInfo.Add((int)gemItem.gemID, 1);
                                            }
                                            gemItem.gemID = (uint)gemID;
                                            tempQuatity = gemDB.Level;
                                            gemInfo[gemID]--;
                                        }
                                    }
                                }
                            }
                        }
                        // Unchanged sockets are not sent.
                        if (gemItem.gemID!=gem.GemID)
                        {
                            gemS.Add(gemItem);

                            SanGuo.DB.Gem gemDB = DBStore.instance.getGem((int)gemItem.gemID);
                            if (gemDB != null)
                            {
                                currerGemDBPropId.Add(gemDB.PropID);
                            }
                        }
                    }
                }
            }
        }
        gemInfo = null;
        if (gemS.Count>0)
        {
            EquipmentProxy.autoEquipGem = true;
            EquipmentProxy.SendEquipGemInsert(currerHero.Uid, gemS);
        }
        else
        {
            (Facade.Instance as INotifier).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GemUI0000018"));
        }
    }

    #endregion

    #region 宝石全部卸载
    /// <summary>
    /// 宝石全部卸载
    /// </summary>
    /// <param name="go"></param>
    public void AutoUnGem(GameObject go)
    {
        // Cleared first because HeroGem appends to the shared buffer.
        gemS.Clear();
        if (HeroGem())
        {
            // The request is sent only after the confirmation is accepted, using whatever gemS
            // holds at that moment.
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GemUI00018"), SendAutoUnGem, null, null);
        }
        else
        {
            (Facade.Instance as INotifier).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GemUI00019"));
        }
    }

    /// <summary>
    /// 发送请求卸载
    /// </summary>
    private void SendAutoUnGem()
    {
        Game.GetAudioManager().PlayUIAudio(700022);
        // Removal reuses the insert request, with gem id 0 for each occupied socket.
        EquipmentProxy.SendEquipGemInsert(currerHero.Uid, gemS);
    }

    /// <summary>
    /// Appends one item with gem id 0 for each occupied socket, using the list indexes as part and
    /// socket. It reports whether any were found; a null hero yields false.
    /// </summary>
    private bool HeroGem()
    {
        if(currerHero!=null&&currerHero.HeroEquipList.Count>0)
        {
            for (int i = 0; i < currerHero.HeroEquipList.Count; i++)
            {
                if(currerHero.HeroEquipList[i].GemList.Count>0)
                {
                    for (int j = 0; j < currerHero.HeroEquipList[i].GemList.Count; j++)
                    {
                        if(currerHero.HeroEquipList[i].GemList[j].GemID!=0)
                        {
                            GemItem gem = new GemItem();
                            gem.part = (uint)i;
                            gem.index = (uint)j;
                            gem.gemID = 0;
                            gemS.Add(gem);
                        }
                    }
                }
            }
        }
        if(gemS.Count>0)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 武将突破判断及弹窗
    /// <summary>
    /// 得到最小的装备ID
    /// </summary>
    /// <param name="equipList"></param>
    /// <returns></returns>
    int MinEquipID(List<HeroEquip> equipList)
    {
        // Returns the first piece with the lowest star, since ties do not replace the candidate:
        // stars 3, 1, 1 give the second piece's id. An empty list gives 0.
        int equipID = 0;
        if (equipList.Count > 0)
        {
            equipID = equipList[0].EquipDB.ID;
            for (int i = 0; i < equipList.Count; i++)
            {
                // The candidate's star is read from its database record, by id, on each iteration.
                SanGuo.DB.Equip equip = DBStore.instance.getEquip(equipID);
                if (equip.Star > equipList[i].EquipDB.Star)
                {
                    equipID = equipList[i].EquipDB.ID;
                }
            }
        }
        return equipID;
    }

    /// <summary>
    /// 得到武将突破下的装备
    /// </summary>
    /// <param name="equipID">装备ID</param>
    /// <param name="level">等级</param>
    bool EquipDB(int equipID, int level)
    {
        // Walks the upgrade chain through PlateNewID until a record's star reaches level. equipDB
        // ends on that record, or on null if a lookup fails. A chain with stars 1, 2, 3 and level
        // 3 stops on the third record.
        equipDB = DBStore.instance.getEquip(equipID);
        if (equipDB != null)
        {
            if (equipDB.Star >= level)
            {
                return true;
            }
            EquipDB(equipDB.PlateNewID, level);
        }
        return true;
    }
    #endregion

    /// <summary>
    /// 武将突破显示特效控制
    /// </summary>
    /// <param name="bl"></param>
    void ShowBreak(bool bl)
    {
        // The effect under the break button shows when the hero can break; PFixParticle's
        // mInitFlag is cleared first on every call, whichever way the effect is then set.
        Transform starEff = PublicFunction.GetComponentByLocalPath<Transform>(breakBtn, "SG_Eft_UI_UpStar");

        starEff.GetComponent<PFixParticle>().mInitFlag = false;
        if (bl)
        {
            starEff.gameObject.SetActive(true);
        }
        else
        {

            starEff.gameObject.SetActive(false);
        }
    }
}
