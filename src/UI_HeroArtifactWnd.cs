/*
 * Shows one hero's six artifact slots, sends taps on them to the select, detail or lock-tip
 * windows, and drives the upgrade, compound, equip-all and take-off-all buttons. Init must run
 * first. It stores the hero in mInfo and rebuilds equipDic keyed by wear position. It then sets
 * each slot's icon, lock and add markers, and SetArtifactItem places item icons and picks each
 * slot's click handler. Before asking for confirmation, the upgrade button totals the cost of
 * every reachable strengthen level through AutoArtifactUpgrade and AutoArtifactUpgradeConsum.
 * RefreshIcon resets scale tweens, and Update plays them on a later frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class UI_HeroArtifactWnd : MonoBehaviour
{
    /// <summary>
    /// Notification id sent with a localized text to show a tip; the lock, equip-all and
    /// take-off-all handlers use it.
    /// </summary>
    private const int TipsInfoNotification = 1114117;

    /// <summary>
    /// Slot objects indexed by wear position minus one; Awake fills this array, so any inspector
    /// value is replaced.
    /// </summary>
    public GameObject[] itemS;
    /// <summary>
    /// Hero shown by this panel, set in Init; every click handler reads its Uid, so Init must run
    /// before any slot or button is tapped.
    /// </summary>
    public RecruitHero mInfo;
    public GameObject autoEquipUpgrade;
    public GameObject mergeEqupBtn;
    public GameObject autoEquipAllEquipBtn;
    public GameObject takeOffAllEquipBtn;
    private bool isFrist = true;

    /// <summary>
    /// Tweens waiting to be played by Update; each RefreshIcon call clears and refills this list.
    /// </summary>
    List<GameObject> iconPar = new List<GameObject>();
    /// <summary>
    /// Set by RefreshIcon when at least one tween was reset; Update clears it and plays the queued
    /// tweens once.
    /// </summary>
    bool bl = false;


    /// <summary>
    /// Equipped artifacts keyed by wear position 1 to 6; rebuilt on each Init and read by
    /// SetArtifactItem and AutoArtifactUpgrade.
    /// </summary>
    public Dictionary<int, ArtifactProxy.EquipBase> equipDic = new Dictionary<int, ArtifactProxy.EquipBase>();

    void Awake()
    {
        // The prefab holds the six slot objects, named by their wear position, as the handlers
        // below read it from the tapped slot's name.
        itemS = new GameObject[6];
        for (int i = 0; i < itemS.Length; i++)
        {
            // transform.Find returns null when a child named "1" to "6" is absent, and reading
            // .gameObject then throws.
            itemS[i] = transform.Find((i + 1).ToString()).gameObject;
        }
    }

    void Start()
    {
        UIEventListener.Get(autoEquipUpgrade).onClick = MSGAutoEquipUpgrade;

        UIEventListener.Get(mergeEqupBtn).onClick = MSGOpenArtifactCompoundWnd;
        if (autoEquipAllEquipBtn != null)
            UIEventListener.Get(autoEquipAllEquipBtn).onClick = MSGAutoEquipAllEquip;
        if (takeOffAllEquipBtn != null)
            UIEventListener.Get(takeOffAllEquipBtn).onClick = MSGTakeOffAllEquip;
    }



    void Update()
    {
        // The play runs on a frame after RefreshIcon reset the tweens; clearing the flag first
        // makes each request play only once.
        if (bl)
        {
            bl = false;
            if (iconPar.Count > 0)
            {
                for (int i = 0; i < iconPar.Count; i++)
                {
                    iconPar[i].GetComponent<TweenScale>().PlayForward();
                }
            }
        }
    }

    public void Init(RecruitHero info)
    {

        bool isStrength = false;

        // Cleared first so equipment removed since the last Init does not stay in a slot.
        equipDic.Clear();
        mInfo = info;
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

         
        foreach (KeyValuePair<UInt64,ArtifactProxy.EquipBase> eb in info.ArtifactBaseDic)
        {
            // When two entries share a wear position, the one enumerated last wins.
            if (equipDic.ContainsKey((int)eb.Value.ServerEquipInfo.dwWearPosition))
            {
                equipDic[(int)eb.Value.ServerEquipInfo.dwWearPosition] = eb.Value;
            }
            else
            {
                equipDic.Add((int)eb.Value.ServerEquipInfo.dwWearPosition, eb.Value);
            }
            // Any equipped item with artifact data makes the one-tap upgrade button active below.
            if (eb.Value.Artifact != null)
            {
                isStrength = true;
            }

        }
        
      
        // Lock states must be set in this loop before SetArtifactItem runs, since it reads them to
        // choose each empty slot's click handler.
        for (int i = 0; i < itemS.Length; i++)
        {
            UISprite add = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i].gameObject, "AddSpr");
            UISprite burst = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i].gameObject, "lock");
            UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i].gameObject, "Icon");
            // Slot rows are looked up by 1-based position, so itemS[0] uses row 1.
            ArtifactSlot slotData = DBStore.instance.getArtifactSlot(i + 1);
            if (slotData != null)
            {

                if (Game.GetResourceManager().GetIconAtlasByKey(slotData.Icon) != null)
                {

                    icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(slotData.Icon);
                    icon.spriteName = slotData.Icon;
                }
                icon.spriteName = slotData.Icon;
                // The lock shows while the player's level is below the slot's RequiredLevel; with
                // RequiredLevel 30, level 29 shows it and level 30 hides it.
                if (proxy.level >= slotData.RequiredLevel)
                {
                    burst.gameObject.SetActive(false);
                }
                else
                {
                    
                    burst.gameObject.SetActive(true);
                }

                // The add marker follows the hero's flag for the slot type and stays hidden when
                // the type has no entry; SetArtifactItem hides it again for occupied slots.
                if (info.ArtifactSlotDic.ContainsKey(slotData.Type))
                {
                    add.gameObject.SetActive(info.ArtifactSlotDic[slotData.Type]);
                }
                else
                {
                    add.gameObject.SetActive(false);
                }
            }
        }

        // 设置格子的物品
        SetArtifactItem(equipDic);
     

        UILabel strengText = PublicFunction.GetComponentByLocalPath<UILabel>(autoEquipUpgrade, "Label");
        // With no artifact data on any equipped item, the button's collider is off so it cannot be
        // tapped, and it is drawn black with a grey label outline.
        if (isStrength)
        {
            autoEquipUpgrade.GetComponent<BoxCollider>().enabled = true;
            autoEquipUpgrade.GetComponent<UISprite>().color = Color.white;
            strengText.color = new Color32(255, 248, 248, 255);
            strengText.effectColor = new Color32(241, 139, 6, 255);
        }
        else
        {
            strengText.color = new Color32(253, 253, 253, 255);
            strengText.effectColor = new Color32(103, 103, 103, 255);
            autoEquipUpgrade.GetComponent<BoxCollider>().enabled = false;
            autoEquipUpgrade.GetComponent<UISprite>().color = Color.black;
        }
        // Both buttons are optional, and this layout runs only when both exist.
        if (takeOffAllEquipBtn != null && autoEquipAllEquipBtn != null)
        {
            // With equipment the take-off button shows and equip-all sits at y -55; without it the
            // take-off button hides and equip-all moves to y -122.
            if (mInfo.ArtifactBaseDic.Count > 0)
            {
                // It only tweens when the take-off button changes visibility; if that button was
                // already shown, equip-all just snaps into place.
                if (takeOffAllEquipBtn.activeSelf)
                {
                    autoEquipAllEquipBtn.transform.localPosition = new Vector3(55, -55, 0);
                }
                else
                {
                    // Reuses or adds a TweenPosition and resets it before setting the ends so it
                    // plays from the start: 0.15 s from y -90 up to -55.
                    TweenPosition tp = autoEquipAllEquipBtn.GetComponent<TweenPosition>();
                    if (null == tp)
                    {
                        tp = autoEquipAllEquipBtn.AddComponent<TweenPosition>();
                    }
                    tp.ResetToBeginning();
                    tp.to = new Vector3(55, -55, 0);
                    tp.from = new Vector3(55, -90, 0);
                    tp.duration = 0.15f;
                    tp.PlayForward();

                }
                takeOffAllEquipBtn.SetActive(true);

            }
            else
            {
                // Slides from -55 down to -122 over 0.2 s only when the take-off button was
                // visible; otherwise the button just snaps.
                if (takeOffAllEquipBtn.activeSelf)
                {
                    TweenPosition tp = autoEquipAllEquipBtn.GetComponent<TweenPosition>();
                    if (null == tp)
                    {
                        tp = autoEquipAllEquipBtn.AddComponent<TweenPosition>();
                    }
                    tp.ResetToBeginning();
                    tp.from = new Vector3(55, -55, 0);
                    tp.to = new Vector3(55, -122, 0);
                    tp.duration = 0.2f;
                    tp.PlayForward();
                }
                else
                {
                    autoEquipAllEquipBtn.transform.localPosition = new Vector3(55, -122, 0);
                }
                takeOffAllEquipBtn.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 播放单个格子图标的缩放动画
    /// </summary>
    /// <param name="pos"></param>
    public void RefreshIcon(int pos)
    {
        // Clearing drops tweens queued by an earlier call, so only this slot, given by 1-based
        // pos, plays.
        iconPar.Clear();
        Transform trans = PublicFunction.GetComponentByLocalPath<Transform>(itemS[pos - 1], "IconPar");
        // A slot with no TweenScale on IconPar is skipped and does not set the flag.
        if (trans.GetComponent<TweenScale>() != null)
        {
            bl = true;
            iconPar.Add(trans.gameObject);
            trans.GetComponent<TweenScale>().ResetToBeginning();
        }

    }
    /// <summary>
    /// 播放所有格子图标的缩放动画
    /// </summary>
    public void RefreshIcon()
    {
        iconPar.Clear();
        // Covers positions 1 to 6, skipping slots without a TweenScale.
        for (int i = 1; i <= 6; i++)
        {
            Transform trans = PublicFunction.GetComponentByLocalPath<Transform>(itemS[i - 1], "IconPar");
            if (trans.GetComponent<TweenScale>() != null)
            {
                bl = true;
                iconPar.Add(trans.gameObject);
                trans.GetComponent<TweenScale>().ResetToBeginning();
            }
        }
    }
    /// <summary>
    /// 设置格子上的物品状态
    /// </summary>
    /// <param name="equipDic"></param>
    private void SetArtifactItem(Dictionary<int, ArtifactProxy.EquipBase> equipDic)
    {
        UISprite redPoint = PublicFunction.GetComponentByLocalPath<UISprite>(autoEquipUpgrade, "Sprite");   
        bool isHave = false;

        for (int i = 0; i < itemS.Length; i++)
        {
            Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(itemS[i], "IconPar");

            UISprite add = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i], "AddSpr");
            UISprite burst = PublicFunction.GetComponentByLocalPath<UISprite>(itemS[i], "lock");
           

            bool isPng = false;
            // Keys are 1-based wear positions, matching equipDic as built in Init.
            if (equipDic.ContainsKey(i + 1))
            {
                icon.gameObject.SetActive(true);
                GameObject itemObj = null;
                // An existing child named BtnIcon is passed to GetIconByKey; otherwise null is
                // passed. The result is renamed BtnIcon so the next pass finds it.
                for (int j = 0; j < icon.childCount; j++)
                {
                    GameObject iconObj = icon.GetChild(j).gameObject;
                    if (iconObj.name.Equals("BtnIcon"))
                    {
                        itemObj = Game.GetResourceManager().GetIconByKey(iconObj, equipDic[i + 1].ItemID,IconType.ItemIcon,10,IconSize.Thick);
                        isPng = true;
                    }
                }
                if (!isPng)
                {
                    itemObj = Game.GetResourceManager().GetIconByKey(itemObj, equipDic[i + 1].ItemID, IconType.ItemIcon, 10, IconSize.Thick);
                }
                itemObj.name = "BtnIcon";
                itemObj.transform.parent = icon.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localPosition = Vector3.zero;
                // Star and strength level come from the server record of the equipped item.
                itemObj.GetComponent<UIIconManager>().SetStar((int)equipDic[i + 1].ServerEquipInfo.dwStar, true);
                itemObj.GetComponent<UIIconManager>().SetNewHeroLv((int)equipDic[i + 1].ServerEquipInfo.dwStrength);

                // The upgrade mark shows when the item's star or strengthen flag is set.
                itemObj.GetComponent<UIIconManager>().ShowUpgradeSp(equipDic[i + 1].ISStarBool || equipDic[i+1].ISIntensifyBool);
                if (equipDic[i + 1].ISStarBool || equipDic[i + 1].ISIntensifyBool)
                {
                    isHave = true;
                }
                // The icon's collider is disabled so the tap reaches the slot's own listener,
                // which opens the detail window.
                itemObj.GetComponent<BoxCollider>().enabled = false;
                UIEventListener.Get(itemS[i]).onClick = MSGOpenArtifactMainWnd;
                add.gameObject.SetActive(false);
            }
            else
            {
                // Empty slots follow the lock marker set in Init: an unlocked slot opens the
                // select window, and a locked one shows the level tip.
                if (!burst.gameObject.activeSelf)
                {
                    icon.gameObject.SetActive(false);
                    UIEventListener.Get(itemS[i]).onClick = MSGOpenArtifactSelect;
                }
                else
                {
                    icon.gameObject.SetActive(false);
                    UIEventListener.Get(itemS[i]).onClick = MSGLockArtifact;
                }
            }
        }
        // The red point on the upgrade button is hidden at the end of every pass.
        redPoint.gameObject.SetActive(false);
    }


    /// <summary>
    /// 打开神器配装方案presettingwnd界面
    /// </summary>
    /// <param name="go"></param>
    private void MSGOpenArtifactSwitchWnd(GameObject go)
    {
        Game.GetUIManager().OpenWnd(ArtifactSwitchWnd.NAME, true);
    }

    /// <summary>
    /// 打开武将碎片界面
    /// </summary>
    /// <param name="go"></param>
    private void MSGOpenArtifactMerge(GameObject go)
    {
        HRSceneFuseWndComponent.pBagChooseType = 1;
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true);
    }

    /// <summary>
    /// 打开装备合成主界面，spec用来进行神器的合成
    /// </summary>
    /// <param name="go"></param>
    public void MSGOpenArtifactCompoundWnd(GameObject go)
    {
         Game.GetAudioManager().PlayUIAudio(700039);

        // Both static values are set before OpenWnd, so they are already in place when the window
        // opens.
        PlayerFuseWnd.NoJumpBag = true;
        HRSceneFuseWndComponent.pBagChooseType = 1;
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true, true);
    }
    /// <summary>
    /// 一键强化
    /// </summary>
    /// <param name="go"></param>
    private void MSGAutoEquipUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1007);

        List<IDCount> cost = new List<IDCount>();

        // AutoArtifactUpgrade fills cost and returns 0 when the upgrade may go ahead; otherwise it
        // returns the smallest first-resource cost.
        int bl = AutoArtifactUpgrade(cost);

        if (bl == 0)
        {


            // When nothing is owed, for example when no artifact has a reachable next level, the
            // request goes out without a confirmation.
            if (cost.Count > 0)
            {
                ErrorCodeWnd.OpenConsumConfirmation(new TipsConsumWnd.TipsConsumData()
                {
                    name = Game.GetLanguageByKey("MainUI000607"), 
                    test = Game.GetLanguageByKey("MainUI000605"),
                    isShowConsum = true,
                    consum = cost
                },
                 SendEquipAutoStrength, null);
            }
            else
            {
                SendEquipAutoStrength();
            }


        }
        else
        {
            // No request is sent in this branch; the non-zero amount goes to PlayerInfoCoin for
            // resource 2.
            ErrorCodeWnd.PlayerInfoCoin(2, bl, false);
        }
    }

    private void SendEquipAutoStrength()
    {
        HeroProxy.SendReqEquipAutoStrength((uint)mInfo.Uid, 0, 1);
    }

    /// <summary>
    /// 自动替换神器强化
    /// </summary>
    private int AutoArtifactUpgrade(List<IDCount> cost)
    {
        // Only artifacts whose next strengthen row exists and whose RequiredLevel the player meets
        // count toward the result. needCoin keeps the smallest first-resource cost among them, and
        // an affordable one makes the result 0. With costs 500 and 300, neither payable, the
        // result is 300; if 300 is payable, the result is 0.
        int needCoin = 0;
        bool isCoin = false;

        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        foreach (KeyValuePair<int, ArtifactProxy.EquipBase> eb in equipDic)
        {
            if (eb.Value.Artifact != null)
            {
                ArtifactStrengthen strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(eb.Value.Artifact.StrengthenId, (int)eb.Value.ServerEquipInfo.dwStrength + 1);
                if (strengthen != null)
                {
                    if (strengthen.RequiredLevel <= player.level)
                    {
                       
                            if (needCoin == 0)
                            {
                                if (strengthen != null && strengthen.CostResourse.Count > 0)
                                {
                                    needCoin = strengthen.CostResourse[0].count;
                                }
                            }
                            else
                            {
                                if (strengthen != null && strengthen.CostResourse.Count > 0 && needCoin > strengthen.CostResourse[0].count)
                                {
                                    needCoin = strengthen.CostResourse[0].count;
                                }
                            }
                        
                        if (strengthen != null && strengthen.CostResourse.Count > 0 && ErrorCodeWnd.PlayerInfoCoin(strengthen.CostResourse[0].id, strengthen.CostResourse[0].count, true))
                        {
                            isCoin = true;
                        }
                    }
                    // Costs are summed from the next level up. AutoArtifactUpgradeConsum checks
                    // the required level itself, so a level that is too high adds nothing.
                    cost = AutoArtifactUpgradeConsum(cost, eb.Value.Artifact.StrengthenId, (int)eb.Value.ServerEquipInfo.dwStrength + 1, player.level);
                
                }
            }
        }

        if (isCoin)
        {
            needCoin = 0;
        }
        return needCoin;
    }


    /// <summary>
    /// Adds one level's costs to costSum, then recurses to the next level until a row is missing or
    /// its RequiredLevel exceeds herolevel. An id already in the list grows only while
    /// PlayerInfoCoin(..., true) accepts the new total; otherwise the walk stops. With levels 4 and
    /// 5 costing 100 each of one id, level 4 adds 100 and level 5 raises it to 200 if 200 passes.
    /// </summary>
    private List<IDCount> AutoArtifactUpgradeConsum(List<IDCount> costSum, int streng, int level, int herolevel)
    {
        ArtifactStrengthen strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(streng, level);

        if (strengthen != null && strengthen.RequiredLevel <= herolevel)
        {
            if (strengthen.CostResourse.Count > 0)
            {
                for (int i = 0; i < strengthen.CostResourse.Count; i++)
                {
                    bool isAdd = false;
                    if (costSum.Count > 0)
                    {
                        for (int j = 0; j < costSum.Count; j++)
                        {
                            if (strengthen.CostResourse[i].id == costSum[j].id)
                            {
                                isAdd = true;
                                if (ErrorCodeWnd.PlayerInfoCoin(strengthen.CostResourse[i].id, strengthen.CostResourse[i].count + costSum[j].count, true))
                                {
                                    costSum[j].count += strengthen.CostResourse[i].count;
                                }
                                else
                                {
                                    // Returning here also ends every outer level of the recursion,
                                    // since each one returns right after its recursive call.
                                    return costSum;
                                }
                            }
                        }
                    }

                    if (!isAdd)
                    {
                        costSum.Add(PublicFunction.Clone<IDCount>(strengthen.CostResourse[i]));
                    }
                }
            }

            // The return value is ignored because the same list is filled in place.
            AutoArtifactUpgradeConsum(costSum, streng, level + 1, herolevel);
        }


        return costSum;
 
    }





    /// <summary>
    /// 打开加号界面
    /// </summary>
    /// <param name="go"></param>
    private void MSGOpenArtifactSelect(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int id = int.Parse(go.name);
        // The select window receives "uid,slot,1,0" as its parameter string.
        Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, false, string.Format("{0},{1},{2},{3}", mInfo.Uid, id, 1, 0));
    }


    /// <summary>
    /// 引导新手打开加号界面
    /// </summary>
    /// <param name="pos"></param>
    public void GuideArtifact(int pos)
    {
         // Builds the same parameter string as the select handler, with the slot passed in
         // directly and the third OpenWnd flag set to true.
         Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", mInfo.Uid, pos, 1, 0));
    }


    /// <summary>
    /// 神器锁定
    /// </summary>
    /// <param name="go"></param>
    private void MSGLockArtifact(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);

        int pos = int.Parse(go.name);
        // The slot row's RequiredLevel is formatted into the tip text.
        ArtifactSlot info = DBStore.instance.getArtifactSlot(pos);
        Facade.Instance.SendNotification(TipsInfoNotification, Game.GetLanguageByKey("Artifact00065", info.RequiredLevel));
    }


    /// <summary>
    /// 打开神器详情
    /// </summary>
    /// <param name="go"></param>
    public void MSGOpenArtifactMainWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int pos = int.Parse(go.name);

        // The detail window receives "uid,slot" as its parameter string.
        Game.GetUIManager().OpenWnd(HeroArtifactWnd.NAME, true, false, string.Format("{0},{1}", mInfo.Uid, pos));
    }

    /// <summary>
    /// 一键穿戴
    /// </summary>
    /// <param name="go"></param>
    private void MSGAutoEquipAllEquip(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700013);
        ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        if (artifactProxy != null)
        {
            List<NGWearEquipAI> equiplist = new List<NGWearEquipAI>();
            // GetAutoWearEquip fills equiplist; a false result means nothing is sent and a tip is
            // shown instead.
            if(artifactProxy.GetAutoWearEquip((uint)mInfo.Uid,equiplist))
            {
                artifactProxy.SendReqWearHeroAllEquip((uint)mInfo.Uid, equiplist);
            }
            else
            {
                Facade.Instance.SendNotification(TipsInfoNotification, Game.GetLanguageByKey("Artifact00144"));
            }
        }
    }

    /// <summary>
    /// 一键卸下
    /// </summary>
    /// <param name="go"></param>
    private void MSGTakeOffAllEquip(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700014);
        if (mInfo.ArtifactBaseDic.Count > 0)
        {
            ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
            if (artifactProxy != null)
            {
                // Everything worn must fit into the bag. With 95 items in the bag and 6 worn, the
                // total of 101 exceeds a limit of 100, so the tip shows and nothing is sent.
                if(artifactProxy.BagArtufactDic.Count + mInfo.ArtifactBaseDic.Count <= artifactProxy.bagMaxContainsCount)
                {
                     artifactProxy.SendReqTakeOffEquip((uint)mInfo.Uid);
                }
                else
                {
                    Facade.Instance.SendNotification(TipsInfoNotification, Game.GetLanguageByKey("Artifact00143"));
                }
               
            }
            
        }
        else
        {
            Debug.Log("没有可以卸下的装备");
        }
    }
}
