/*
 * Drives the main window of the top arena mode: it reads the player's arena state from
 * TopArenaProxy, fills the labels and buttons, draws the hero icons of each team and turns button
 * clicks into server requests and window openings. SetMainTopArenaData is the entry point: it
 * fetches the proxy, keeps a clone of the self info in selfInfo, wires the click handlers and
 * draws everything, and the later refresh methods rely on the proxy it stores. Team swapping is a
 * small click-driven state machine over the slot objects. MSGCut arms it, a first slot click picks
 * the source team, and a second click swaps two teams in selfInfo, redraws them and sends the new
 * line-up through SaveEmbattle. Cancel, a save or any navigation button returns every slot to the
 * same idle look.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// The public fields are serialized scene references and are used without null checks, so each one
/// must be assigned on the prefab before SetMainTopArenaData runs.
/// </summary>
public class TopArenaMainWndComponent : MonoBehaviour
{

    /// <summary>
    /// title and title1 are both chosen by fight type in SetMainLabel.
    /// </summary>
    public UILabel title;
    public UILabel title1;

    public GameObject explainBtn;

    public GameObject rankBtn;

    public GameObject fightLogBtn;

    public UILabel zoneName;
    public UILabel rankNum;

    /// <summary>
    /// SetTopArenaUpgrade shows, hides, dims or enables this button, and it must have a child at
    /// "SG_Eft_UI_UpStar" carrying a PFixParticle.
    /// </summary>
    public GameObject promotionBtn;

    /// <summary>
    /// Shows the hourly reward worked out in SetMainLabel from the rank and the zone's division.
    /// </summary>
    public UILabel earnings;

    /// <summary>
    /// Shows the claimable points, and its child "Sprite" gives the start position of the collect
    /// effect in MSGHeroCoin.
    /// </summary>
    public UILabel severEarnings;

    /// <summary>
    /// Claim button, dimmed and made unclickable whenever the claimable points are zero; it must
    /// have a child named "Shade".
    /// </summary>
    public GameObject getBtn;

    /// <summary>
    /// cutBtn and CancelBtn are always switched in opposite directions: MSGCut shows Cancel, and
    /// every reset path shows cut again.
    /// </summary>
    public GameObject cutBtn;
    public GameObject CancelBtn;

    public GameObject adjustBtn;

    /// <summary>
    /// onePar holds the fight type 3 layout and morePar the layout for types 1 and 2;
    /// SetOneHeroIcon and SetMoreHeroIcon each turn one on and the other off.
    /// </summary>
    public GameObject onePar;

    public GameObject morePar;

    public GameObject challengeBtn;

    public GameObject topArenaShopBtn;

    public UILabel fightCount;

    public GameObject buySumBtn;

    public GameObject close;

    public GameObject movePar;

    /// <summary>
    /// One slot per team for fight types 1 and 2, indexed by the team's position in
    /// selfInfo.vecTeams. Each slot needs TopArenaMoveItem, TopArenaMainItemMove and BoxCollider
    /// components and the children "BG", "Exchange" and "Move".
    /// </summary>
    public GameObject[] moreEmbattleS;
    /// <summary>
    /// Slots for fight type 3, indexed by dwFormId minus 31, so form 31 uses entry 0 and form 33
    /// uses entry 2. They need the same components and children as moreEmbattleS, plus an "IconPar"
    /// child.
    /// </summary>
    public GameObject[] oneEmbattleS;

    /// <summary>
    /// Icon holders for the first team in the multi-team layout; entry j receives the hero from
    /// field id(j+1), so six entries cover a full team.
    /// </summary>
    public GameObject[] moreEmbattleS1;

    /// <summary>
    /// Icon holders for the second team, filled the same way as moreEmbattleS1.
    /// </summary>
    public GameObject[] moreEmbattleS2;

    /// <summary>
    /// Icon holders for the third team, filled the same way as moreEmbattleS1.
    /// </summary>
    public GameObject[] moreEmbattleS3;

    /// <summary>
    /// Set to true only by MSGCut after every team has passed the hero check. It is cleared by the
    /// first slot click and by each reset method.
    /// </summary>
    [HideInInspector]
    public bool isMove;

    /// <summary>
    /// Form id of the first slot clicked in swap mode; MSGEmbattleMove reads it as the source team
    /// when the second slot is clicked.
    /// </summary>
    private uint dwFormId;

    /// <summary>
    /// Assigned only in SetMainTopArenaData, so every method that reads it depends on that call
    /// having run first.
    /// </summary>
    private TopArenaProxy topArenaProxy;

    /// <summary>
    /// Working clone of the proxy's self info. Swaps edit it, SaveEmbattle sends it, and the
    /// Refresh methods replace it.
    /// </summary>
    private NGTopArenaAckSelfInfo selfInfo;

    /// <summary>
    /// Reused for every claim; MSGHeroCoin clears its list before adding the one entry it sends.
    /// </summary>
    ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Must be called before RefreshHeroCoin, RefreshEmbattle or any click handler, because it is
    /// the only place that sets topArenaProxy and the first place that sets selfInfo.
    /// </summary>
    public void SetMainTopArenaData()
    {
        // A nonzero static TopArenaISWin opens the end window on the top layer first, and the rest
        // of the main window is still filled below it.
        if (TopArenaProxy.TopArenaISWin != 0)
        {
            Game.GetUIManager().OpenWnd(TopArenaEndWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
        topArenaProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy; //获取数据
        // Later steps read selfInfo and not the proxy's object, so edits made while swapping stay
        // in this value until SaveEmbattle sends them.
        selfInfo = topArenaProxy.TopArenaSelfInfo.Clone();

        SetMainLabel(selfInfo);

        UISprite whiteProgress = fightLogBtn.GetComponentByLocalPath<UISprite>("Sprite");


        // Handlers are assigned with "=", so calling this method again replaces each button's
        // click handler instead of adding another one.
        AddEvent();

        // Fight type 3 uses the one layout, and types 1 and 2 use the multi-team layout. Any other
        // value leaves both parents as they are and draws no icons. RefreshEmbattle and
        // RefreshMoveItem repeat this same switch.
        switch (selfInfo.byFightType)
        {
            case 3:
                SetOneHeroIcon();
                break;
            case 1:
            case 2:
                SetMoreHeroIcon();
                break;
        }

        SetTopArenaUpgrade();
        // The proxy's remaining challenge count is cast to int for display.
        SetFightCount((int)topArenaProxy.CanCount);
    }

    /// <summary>
    /// 检测是否可以升级
    /// </summary>
    void SetTopArenaUpgrade()
    {
        // Holds the zone's row from the PeakArena table, giving UpgradeNum for the rank check and
        // Divisiontype for the visibility check.
        PeakArena peakArenaDB = DBStore.instance.getPeakArena((int)selfInfo.byZoneId);

        GameObject particlePar = promotionBtn.GetComponentByLocalPath<Transform>("SG_Eft_UI_UpStar").gameObject;



        // A lower rank number passes this test. With UpgradeNum 10, ranks 1 to 9 get the effect,
        // full alpha and a live collider, while rank 10 or worse gets alpha 0.5, no collider and
        // no effect.
        if (selfInfo.dwUserRank < peakArenaDB.UpgradeNum)
        {
            particlePar.SetActive(true);
            particlePar.transform.GetComponent<PFixParticle>().mInitFlag = false;
            promotionBtn.GetComponent<BoxCollider>().enabled = true;
            SetStarUpBtnAlpha(1.0f, promotionBtn);
        }
        else
        {
            particlePar.SetActive(false);
            promotionBtn.GetComponent<BoxCollider>().enabled = false;
            SetStarUpBtnAlpha(0.5f, promotionBtn);
        }

        // This runs after the rank check and only decides visibility. When the zone's Divisiontype
        // equals the integer in base config entry 30, the button is hidden whatever the rank
        // result was.
        if (peakArenaDB.Divisiontype == int.Parse(DBStore.instance.getPeakArenaBase(30).Value))
        {
            promotionBtn.SetActive(false);
        }
        else
        {
            promotionBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 显示剩余挑战次数
    /// </summary>
    /// <param name="count"></param>
    void SetFightCount(int count)
    {
        // The "[b]" prefix is NGUI bold markup, and RefreshHeroCoin reuses this method after a
        // claim.
        fightCount.text = string.Format("[b]{0}", count);
    }

    /// <summary>
    /// 刷新荣誉数量
    /// </summary>
    public void RefreshHeroCoin()
    {
        // Replaces selfInfo with a fresh clone, so MSGHeroCoin and any later swap start from the
        // proxy's current values.
        selfInfo = topArenaProxy.TopArenaSelfInfo.Clone();
        severEarnings.text = string.Format("[b]{0}", selfInfo.dwPointCanAward);
        GameObject coughInk = getBtn.GetComponentByLocalPath<Transform>("Shade").gameObject;

        // Uses the same rule as the end of SetMainLabel: zero points dims the claim button to 0.5
        // and disables its collider, and any positive amount restores full alpha and clicks. The
        // "Shade" child is turned off in both branches.
        if (selfInfo.dwPointCanAward == 0)
        {

            SetStarUpBtnAlpha(0.5f, getBtn);

            getBtn.GetComponent<BoxCollider>().enabled = false;
            coughInk.SetActive(false);
        }
        else
        {

            coughInk.SetActive(false);
            SetStarUpBtnAlpha(1.0f, getBtn);
            getBtn.GetComponent<BoxCollider>().enabled = true;
        }
        // The challenge count is refreshed here too, so it is redrawn after every claim refresh.
        SetFightCount((int)topArenaProxy.CanCount);
    }

    /// <summary>
    /// 刷新阵容
    /// </summary>
    public void RefreshEmbattle()
    {
        // Re-clones the self info before redrawing, so icons follow the proxy's team data, which
        // can differ from a local swap.
        selfInfo = topArenaProxy.TopArenaSelfInfo.Clone();
        switch (selfInfo.byFightType)
        {
            case 3:
                SetOneHeroIcon();
                break;
            case 1:
            case 2:
                SetMoreHeroIcon();
                break;
        }
    }

    /// <summary>
    /// Fills the zone name, division badge, hourly reward, title pair, rank, claimable points and
    /// claim button state from the given info.
    /// </summary>
    void SetMainLabel(NGTopArenaAckSelfInfo info)
    {
        PeakArena arenaDB = DBStore.instance.getPeakArena((int)info.byZoneId);

        //初始化所在赛区
        zoneName.text = Game.GetLanguageByKey(arenaDB.Name1);

        // The division badge is the UISprite on the parent of zoneName; if that parent has none,
        // the badge step is skipped.
        UISprite divistionType = zoneName.transform.parent.GetComponent<UISprite>();

        if (divistionType != null)
        {
            // MakePixelPerfect sizes the sprite to its native size before the scale is set.
            // Division 2 is then scaled to 1.4 and divisions 1 and 3 to 1, while any other
            // division keeps its previous sprite and scale.
            switch (arenaDB.Divisiontype)
            {
                case 1:
                    divistionType.spriteName = "Sanguo_UI_Bleitai_zuanshisaiqu";
                    divistionType.MakePixelPerfect();
                    divistionType.transform.localScale = Vector3.one;
                    break;
                case 2:
                    divistionType.spriteName = "Sanguo_UI_Bleitai_GOLD";
                    divistionType.MakePixelPerfect();
                    divistionType.transform.localScale = Vector3.one * 1.4f;
                    break;
                case 3:
                    divistionType.spriteName = "Sanguo_UI_Bleitai_silver";
                    divistionType.MakePixelPerfect();
                    divistionType.transform.localScale = Vector3.one;
                    break;
                default:
                    break;
            }
        }





        //计算收益
        int count = 0;

        // Picks the hourly reward from the reward table entries of the zone's division, walked in
        // dictionary order. count takes the RewardPerHour of each matching entry and stops at the
        // first whose Rank is greater than or equal to the player's rank. With matching entries of
        // Rank 10, 50 and 100 and a player at rank 30, the loop passes 10 and stops at 50, using
        // 50's reward. A rank past every entry keeps the last match, and no match leaves count at
        // 0.
        foreach (KeyValuePair<int, PeakArenaReward> temp in DBStore.instance.PeakArenaRewardDic())
        {

            // Looks up the same zone row as arenaDB on every pass and compares only its
            // Divisiontype.
            if (temp.Value.RewardsType == DBStore.instance.getPeakArena((int)info.byZoneId).Divisiontype)
            {
                count = temp.Value.RewardPerHour;
                if (temp.Value.Rank >= info.dwUserRank)
                {
                    break;
                }
            }
        }

        #region 初始化标题
        // The title pair follows the same fight type codes as the icon switch (3, 1 and 2), and
        // any other value leaves both titles unchanged.
        switch (info.byFightType)
        {
            case 3:

                title.text = Game.GetLanguageByKey("WuShuang000009");
                title1.text = Game.GetLanguageByKey("WuShuang000043");

                break;
            case 1:
                title.text = Game.GetLanguageByKey("WuShuang000010");
                title1.text = Game.GetLanguageByKey("WuShuang000044");
                break;
            case 2:
                title.text = Game.GetLanguageByKey("WuShuang000011");
                title1.text = Game.GetLanguageByKey("WuShuang000045");
                break;
        }

        #endregion
        // The reward found above, or 0, is passed as the argument to the localized format string.
        earnings.text = Game.GetLanguageByKey("WuShuang000005", count);
        rankNum.text = string.Format("[b]{0}", info.dwUserRank);
        severEarnings.text = string.Format("[b]{0}", info.dwPointCanAward);

        GameObject coughInk = getBtn.GetComponentByLocalPath<Transform>("Shade").gameObject;
        // A zero balance dims the claim button and turns off its collider, so MSGHeroCoin cannot
        // be reached from a click.
        if (info.dwPointCanAward == 0)
        {
            SetStarUpBtnAlpha(0.5f, getBtn);
            coughInk.SetActive(false);
            getBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            SetStarUpBtnAlpha(1.0f, getBtn);
            coughInk.SetActive(false);

            getBtn.GetComponent<BoxCollider>().enabled = true;
        }



    }

    /// <summary>
    /// Draws the fight type 3 layout: it clears the old icons from every slot, then places each
    /// team's heroes under the slot picked by that team's form id.
    /// </summary>
    void SetOneHeroIcon()
    {
        onePar.SetActive(true);
        morePar.SetActive(false);


        HeroProxy playerHero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        // Removes the icon left by a previous draw at "IconPar/IconPrefab(Clone)", so redraws
        // after swaps or refreshes replace the old icon rather than adding another one.
        for (int j = 0; j < oneEmbattleS.Length; j++)
        {
            Transform par = oneEmbattleS[j].GetComponentByLocalPath<Transform>("IconPar/IconPrefab(Clone)");

            if (par != null)
            {
                DestroyImmediate(par.gameObject);
            }
        }
        // Each team's six hero id fields are gathered into a list, and an id of 0 marks an empty
        // position that gets no icon.
        for (int i = 0; i < selfInfo.vecTeams.Count; i++)
        {
            List<ulong> heroIDs = new List<ulong>() { selfInfo.vecTeams[i].vecTeamHero.id1, selfInfo.vecTeams[i].vecTeamHero.id2, selfInfo.vecTeams[i].vecTeamHero.id3, selfInfo.vecTeams[i].vecTeamHero.id4, selfInfo.vecTeams[i].vecTeamHero.id5, selfInfo.vecTeams[i].vecTeamHero.id6};
            for (int j = 0; j < heroIDs.Count; j++)
            {
                if (heroIDs[j] != 0)
                {
                    // The slot index is dwFormId minus 31, so form 32 writes to oneEmbattleS[1],
                    // and a form id outside 31 to 31 plus Length minus 1 throws
                    // IndexOutOfRangeException. These writes run once per non-empty hero, so a
                    // team with no heroes leaves its slot's form ids as they were.
                    oneEmbattleS[selfInfo.vecTeams[i].dwFormId - 31].GetComponent<TopArenaMoveItem>().dwFormId = selfInfo.vecTeams[i].dwFormId;
                    oneEmbattleS[selfInfo.vecTeams[i].dwFormId - 31].GetComponent<TopArenaMainItemMove>().dwFormId = selfInfo.vecTeams[i].dwFormId;
                    oneEmbattleS[selfInfo.vecTeams[i].dwFormId - 31].GetComponent<TopArenaMainItemMove>().tamwc = this;
                    // TopArenaMainItemMove receives the form id, this component and the pos
                    // already held by the slot's TopArenaMoveItem.
                    oneEmbattleS[selfInfo.vecTeams[i].dwFormId - 31].GetComponent<TopArenaMainItemMove>().pos = oneEmbattleS[selfInfo.vecTeams[i].dwFormId - 31].GetComponent<TopArenaMoveItem>().pos;

                    // The icon is built from the hero's SkinID at the Thick size. The star, level,
                    // frame, awakening, arms and player icon then come from the same recruited
                    // hero, looked up again by id for each property.
                    GameObject recruitIcon = Game.GetResourceManager().GetIconByKey(null, (int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                    // The icon's own collider is turned off, so the icon itself takes no clicks.
                    recruitIcon.GetComponent<BoxCollider>().enabled = false;
                    recruitIcon.GetComponent<UIIconManager>().SetStar(playerHero.GetRecruitHero(heroIDs[j]).Star, false);
                    recruitIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)playerHero.GetRecruitHero(heroIDs[j]).Level);
                    recruitIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)playerHero.GetRecruitHero(heroIDs[j]).EvolutionID);
                    recruitIcon.GetComponent<UIIconManager>().SetHeroAwake(playerHero.GetRecruitHero(heroIDs[j]).HeroTalentData.AwakeLevel);
                    recruitIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroIDs[j], playerHero.GetRecruitHero(heroIDs[j]).GetHeroArms.GetLevel);
                    recruitIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, CampProxy.mLastSelfRank);
                    // Every hero of a team goes under the same IconPar at local position zero and
                    // scale 0.75.
                    GameObject parIcon = oneEmbattleS[selfInfo.vecTeams[i].dwFormId - 31].gameObject.GetComponentByLocalPath<Transform>("IconPar").gameObject;
                    recruitIcon.transform.parent = parIcon.transform;
                    recruitIcon.transform.localScale = Vector3.one * 0.75f;
                    recruitIcon.transform.localPosition = Vector3.zero;
                }

            }
        }
    }


    /// <summary>
    /// Draws the layout for fight types 1 and 2. Teams are taken in vecTeams order: team 0 fills
    /// moreEmbattleS1, team 1 fills moreEmbattleS2 and team 2 fills moreEmbattleS3, with hero
    /// position j going to holder j.
    /// </summary>
    void SetMoreHeroIcon()
    {
        onePar.SetActive(false);
        morePar.SetActive(true);


        HeroProxy playerHero = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        //删除之前创建的preFab
        for (int j = 0; j < moreEmbattleS1.Length; j++)
        {


            // In this layout, each holder's "IconPrefab(Clone)" child is found directly under it,
            // with no IconPar level.
            Transform par = moreEmbattleS1[j].GetComponentByLocalPath<Transform>("IconPrefab(Clone)");

            if (par != null)
            {
                DestroyImmediate(par.gameObject);
            }
        }

        for (int j = 0; j < moreEmbattleS2.Length; j++)
        {


            Transform par = moreEmbattleS2[j].GetComponentByLocalPath<Transform>("IconPrefab(Clone)");

            if (par != null)
            {
                DestroyImmediate(par.gameObject);
            }
        }

        for (int j = 0; j < moreEmbattleS3.Length; j++)
        {


            Transform par = moreEmbattleS3[j].GetComponentByLocalPath<Transform>("IconPrefab(Clone)");

            if (par != null)
            {
                DestroyImmediate(par.gameObject);
            }
        }
        // Team i is tied to moreEmbattleS[i], so there must be at least as many slots as teams.
        for (int i = 0; i < selfInfo.vecTeams.Count; i++)
        {
            List<ulong> heroIDs = new List<ulong>() { selfInfo.vecTeams[i].vecTeamHero.id1, selfInfo.vecTeams[i].vecTeamHero.id2, selfInfo.vecTeams[i].vecTeamHero.id3, selfInfo.vecTeams[i].vecTeamHero.id4, selfInfo.vecTeams[i].vecTeamHero.id5, selfInfo.vecTeams[i].vecTeamHero.id6};
            // Unlike the one layout, these ids are written for every team, including a team with
            // no heroes.
            moreEmbattleS[i].GetComponent<TopArenaMoveItem>().dwFormId = selfInfo.vecTeams[i].dwFormId;
            moreEmbattleS[i].GetComponent<TopArenaMainItemMove>().dwFormId = selfInfo.vecTeams[i].dwFormId;
            moreEmbattleS[i].GetComponent<TopArenaMainItemMove>().tamwc = this;
            moreEmbattleS[i].GetComponent<TopArenaMainItemMove>().pos = moreEmbattleS[i].GetComponent<TopArenaMoveItem>().pos;

            // Only the first three team indexes draw icons, and any later team gets its slot ids
            // but no icons.
            if (i == 0)
            {
                for (int j = 0; j < heroIDs.Count; j++)
                {
                    if (heroIDs[j] != 0)
                    {

                        GameObject recruitIcon = Game.GetResourceManager().GetIconByKey(null, (int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                        // Holder j matches id field j, so an empty position leaves its holder
                        // empty. The icon is parented and placed before its details are set.
                        recruitIcon.transform.parent = moreEmbattleS1[j].transform;
                        recruitIcon.transform.localScale = Vector3.one * 0.75f;
                        recruitIcon.transform.localPosition = Vector3.zero;
                        recruitIcon.GetComponent<BoxCollider>().enabled = false;
                        recruitIcon.GetComponent<UIIconManager>().SetStar(playerHero.GetRecruitHero(heroIDs[j]).Star, false);
                        recruitIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)playerHero.GetRecruitHero(heroIDs[j]).Level);
                        recruitIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)playerHero.GetRecruitHero(heroIDs[j]).EvolutionID);
                        recruitIcon.GetComponent<UIIconManager>().SetHeroAwake(playerHero.GetRecruitHero(heroIDs[j]).HeroTalentData.AwakeLevel);
                        recruitIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroIDs[j], playerHero.GetRecruitHero(heroIDs[j]).GetHeroArms.GetLevel);
                        recruitIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, CampProxy.mLastSelfRank);
                    }

                }
            }
            // The second team fills moreEmbattleS2, the same way as the first.
            if (i == 1)
            {
                for (int j = 0; j < heroIDs.Count; j++)
                {
                    if (heroIDs[j] != 0)
                    {

                        GameObject recruitIcon = Game.GetResourceManager().GetIconByKey(null, (int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                        recruitIcon.transform.parent = moreEmbattleS2[j].transform;
                        recruitIcon.transform.localScale = Vector3.one * 0.75f;
                        recruitIcon.transform.localPosition = Vector3.zero;
                        recruitIcon.GetComponent<UIIconManager>().SetStar(playerHero.GetRecruitHero(heroIDs[j]).Star, false);
                        recruitIcon.GetComponent<BoxCollider>().enabled = false;
                        recruitIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)playerHero.GetRecruitHero(heroIDs[j]).Level);
                        recruitIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)playerHero.GetRecruitHero(heroIDs[j]).EvolutionID);
                        recruitIcon.GetComponent<UIIconManager>().SetHeroAwake(playerHero.GetRecruitHero(heroIDs[j]).HeroTalentData.AwakeLevel);
                        recruitIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroIDs[j], playerHero.GetRecruitHero(heroIDs[j]).GetHeroArms.GetLevel);
                        recruitIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, CampProxy.mLastSelfRank);
                    }

                }
            }
            // The third team fills moreEmbattleS3, the same way as the first.
            if (i == 2)
            {
                for (int j = 0; j < heroIDs.Count; j++)
                {
                    if (heroIDs[j] != 0)
                    {

                        GameObject recruitIcon = Game.GetResourceManager().GetIconByKey(null, (int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                        recruitIcon.transform.parent = moreEmbattleS3[j].transform;
                        recruitIcon.transform.localScale = Vector3.one * 0.75f;
                        recruitIcon.transform.localPosition = Vector3.zero;
                        recruitIcon.GetComponent<BoxCollider>().enabled = false;
                        recruitIcon.GetComponent<UIIconManager>().SetStar(playerHero.GetRecruitHero(heroIDs[j]).Star, false);
                        recruitIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)playerHero.GetRecruitHero(heroIDs[j]).Level);
                        recruitIcon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)playerHero.GetRecruitHero(heroIDs[j]).EvolutionID);
                        recruitIcon.GetComponent<UIIconManager>().SetHeroAwake(playerHero.GetRecruitHero(heroIDs[j]).HeroTalentData.AwakeLevel);
                        recruitIcon.GetComponent<UIIconManager>().SetArmsIcon((int)heroIDs[j], playerHero.GetRecruitHero(heroIDs[j]).GetHeroArms.GetLevel);
                        recruitIcon.GetComponent<UIIconManager>().SetPlayerIcon((int)playerHero.GetRecruitHero(heroIDs[j]).SkinID, CampProxy.mLastSelfRank);
                    }

                }
            }


        }

    }


    /// <summary>
    /// 交换位置
    /// </summary>
    public void SetItemEnterCamp(uint cFormId, int cPos, uint tFormId, int tPos)
    {
        // Called from MSGEmbattleMove with the source form id and the target slot's form id and
        // pos.
        RefreshMoveItem(cFormId, cPos, tFormId, tPos);
    }
    //刷新交换位置
    void RefreshMoveItem(uint cFormId, int cPos, uint tFormId, int tPos)
    {
        // These hold defaults until the loop below finds the teams with the matching form ids.
        TopArenaOneTeam chanceTeam = new TopArenaOneTeam();
        TopArenaOneTeam targetTeam = new TopArenaOneTeam();
        // Both teams are cloned before any write, so the second assignment below reads the values
        // from before the swap instead of the data just written into the first team.
        for (int i = 0; i < selfInfo.vecTeams.Count; i++)
        {
            if (selfInfo.vecTeams[i].dwFormId == cFormId)
            {
                chanceTeam = selfInfo.vecTeams[i].Clone();

            }
            if (selfInfo.vecTeams[i].dwFormId == tFormId)
            {
                targetTeam = selfInfo.vecTeams[i].Clone();
            }

        }

        // Swaps the gift id, team power and hero list but keeps each entry's dwFormId. If form 1
        // holds heroes A at power 500 and form 2 holds heroes B at power 800, then afterwards form
        // 1 holds B at 800 and form 2 holds A at 500.
        for (int i = 0; i < selfInfo.vecTeams.Count; i++)
        {
            if (selfInfo.vecTeams[i].dwFormId == cFormId)
            {
                if (targetTeam != null)
                {
                    selfInfo.vecTeams[i].byGiftId = targetTeam.byGiftId;
                    selfInfo.vecTeams[i].dwTeamPower = targetTeam.dwTeamPower;
                    selfInfo.vecTeams[i].vecTeamHero = targetTeam.vecTeamHero;
                }

            }
            if (selfInfo.vecTeams[i].dwFormId == tFormId)
            {
                if (chanceTeam != null)
                {
                    selfInfo.vecTeams[i].byGiftId = chanceTeam.byGiftId;
                    selfInfo.vecTeams[i].dwTeamPower = chanceTeam.dwTeamPower;
                    selfInfo.vecTeams[i].vecTeamHero = chanceTeam.vecTeamHero;
                }

            }
        }





        // Redraws from the edited selfInfo right away, before the server answers the save.
        switch (selfInfo.byFightType)
        {
            case 3:
                SetOneHeroIcon();
                break;
            case 1:
            case 2:
                SetMoreHeroIcon();
                break;
        }

        // SaveEmbattle leaves swap mode and sends every team to the server.
        SaveEmbattle();
    }

    /// <summary>
    /// 事件
    /// </summary>
    void AddEvent()
    {
        // Each button gets one fixed handler; the slot handlers are wired separately by MSGCut and
        // MSGEmabttleItem.
        UIEventListener.Get(challengeBtn).onClick = MSGArenaTarget;
        UIEventListener.Get(adjustBtn).onClick = MSGArenaEmabttle;
        UIEventListener.Get(explainBtn).onClick = MSGArenaInstruction;
        UIEventListener.Get(rankBtn).onClick = MSGArenaRank;
        UIEventListener.Get(fightLogBtn).onClick = MSGArenaRecord;
        UIEventListener.Get(promotionBtn).onClick = MSGUpgrade;
        UIEventListener.Get(getBtn).onClick = MSGHeroCoin;
        UIEventListener.Get(cutBtn).onClick = MSGCut;
        UIEventListener.Get(CancelBtn).onClick = MSGCancel;
        UIEventListener.Get(topArenaShopBtn).onClick = MSGShop;
        UIEventListener.Get(buySumBtn).onClick = MSGBuyCount;



    }


    /// <summary>
    /// 购买挑战次数
    /// </summary>
    /// <param name="go"></param>
    void MSGBuyCount(GameObject go)
    {
       // Every click handler here plays the same UI sound first.
       Game.GetAudioManager().PlayUIAudio(700039, 0);
        // Picks the coin cost of the next purchase from the add-times table, keyed by purchase
        // number. With 2 purchases made, key 3 is used. Once BuyCount goes past the table's count
        // minus 1, the key is held at that last index: for a 5-entry table and 7 purchases, key 4.
        int countNum = (int)topArenaProxy.BuyCount;

        int count = 0;



        if (countNum > DBStore.instance.PeakArenaAddTimesCostDic().Count - 1)
        {
            count = DBStore.instance.getPeakArenaAddTimesCost(DBStore.instance.PeakArenaAddTimesCostDic().Count - 1).CoinCost;
        }
        else
        {
            count = DBStore.instance.getPeakArenaAddTimesCost(countNum + 1).CoinCost;
        }

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Records the diamond use, with the cost and the next purchase number BuyCount plus 1,
        // before the confirmation dialog opens.
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.TOP_ARENA_BUYCOUNT, 1, count, (int)topArenaProxy.BuyCount + 1);
        // The dialog text is built from the cost, the name of coin 1 and the number 1, and
        // HandleTwoSure runs only if the player confirms.
        ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("Arena00000044"), count, Game.GetLanguageByKey(DBStore.instance.getCoin(1).CoinName), 1), HandleTwoSure);
    }
    private void HandleTwoSure()
    {
        // Requests one extra challenge, with the cost already recorded in MSGBuyCount.
        TopArenaProxy.SendReqTopArenaBuyFightCount(1);
    }

    /// <summary>
    /// 系统说明
    /// </summary>
    /// <param name="go"></param>
    void MSGArenaInstruction(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // The instruction window gets CampSys.WuShuang as its parameter.
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.WuShuang, EUILayer.MaxLayer);
        // CloseCut is called by every navigation handler, so swap mode never stays armed behind
        // another window.
        CloseCut();
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    /// <param name="go"></param>
    void MSGArenaRank(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        CloseCut();
        // The rank request goes out before the rank window opens, and both read the zone id from
        // the proxy's live self info rather than from selfInfo.
        TopArenaProxy.SendReqTopArenaRank(0, topArenaProxy.TopArenaSelfInfo.byZoneId);
        Game.GetUIManager().OpenWnd(TopPVPRankWnd.NAME, true, true, (int)topArenaProxy.TopArenaSelfInfo.byZoneId, EUILayer.MaxLayer);
    }

    /// <summary>
    /// 战报
    /// </summary>
    /// <param name="go"></param>
    void MSGArenaRecord(GameObject go)
    {

       

        Game.GetAudioManager().PlayUIAudio(700039, 0);
        CloseCut();
        // The fight log request is sent before its window opens, the same order as the rank
        // button.
        TopArenaProxy.SendReqTopArenaFightLog();
        Game.GetUIManager().OpenWnd(TopPVPRecordWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// 挑战
    /// </summary>
    /// <param name="go"></param>
    public void MSGArenaTarget(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // The rival window opens only when self info exists, the zone has a PeakArena row and the
        // stamina check passes; CloseCut runs in every case.
        if (topArenaProxy.TopArenaSelfInfo != null)
        {

            PeakArena arenaDB = DBStore.instance.getPeakArena((int)topArenaProxy.TopArenaSelfInfo.byZoneId);
            if (arenaDB != null)
            {
                // Stamina is checked against the integer in base config entry 1, and only when the
                // check passes is the target request sent with argument 1.
                if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(DBStore.instance.getPeakArenaBase(1).Value)))
                {
                    Game.GetUIManager().OpenWnd(TopPVPRivalWnd.NAME, true, true, null, EUILayer.MaxLayer);

                    TopArenaProxy.SendReqTopArenaTarget(1);
                }

            }
        }
        CloseCut();
    }

    /// <summary>
    /// 布阵
    /// </summary>
    /// <param name="go"></param>
    public void MSGArenaEmabttle(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // Asks for the team info of fight types 3, 1 and 2 in that order, the same codes used by
        // the byFightType switches.
        List<byte> selecteds = new List<byte>() { 3, 1, 2 };
        TopArenaProxy.SendReqTopArenaTeamInfo(selecteds);
        Game.GetUIManager().OpenWnd(TopArenaEmbattleWnd.NAME, true, true, null, EUILayer.MaxLayer);
        CloseCut();
    }

    /// <summary>
    /// 升级
    /// </summary>
    /// <param name="go"></param>
    void MSGUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // Uses the same stamina check as a challenge but sends argument 2 and opens no window
        // here.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_STAMINA, int.Parse(DBStore.instance.getPeakArenaBase(1).Value)))
        {
            TopArenaProxy.SendReqTopArenaTarget(2);
        }
        CloseCut();
    }


    /// <summary>
    /// 领取专属荣誉
    /// </summary>
    void MSGHeroCoin(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // Reads the claimable points from selfInfo, which RefreshHeroCoin keeps up to date after
        // each change.
        if (selfInfo.dwPointCanAward != 0)
        {
            // The list is cleared so the request carries only this one entry.
            itemCoinCollect.collects.Clear();
            ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
            info.tid = 15;

            UISprite item = severEarnings.gameObject.GetComponentByLocalPath<UISprite>("Sprite");
            // The collect effect starts at the world position of the "Sprite" child of
            // severEarnings.
            info.pos = item.transform.position;

            info.localScale = Vector3.one;
            info.type = 1;
            // The whole claimable amount goes into the single entry.
            info.count = (int)selfInfo.dwPointCanAward;
            itemCoinCollect.collects.Add(info);
            itemCoinCollect.useItemPos = true;
            itemCoinCollect.playItemScale = false;
            itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.LEFT;

            // Called directly with null, since the go argument is not read.
            SeverDrawHeroCoin(null);

        }
        CloseCut();
    }

    void SeverDrawHeroCoin(GameObject go)
    {
        // Hands the filled collect description to the claim request.
        TopArenaProxy.SendReqTopArenaHeroCoin(itemCoinCollect);
    }

    /// <summary>
    /// 阵营界面开启交换功能
    /// </summary>
    void MSGCut(GameObject go)
    {
        ///阵容交换
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // Records, for each team, whether at least one of its six id fields is nonzero.
        List<bool> isHasList = new List<bool>();
        for (int i = 0; i < selfInfo.vecTeams.Count; i++)
        {
            bool isHas = false;
            List<ulong> heroIDs = new List<ulong>() { selfInfo.vecTeams[i].vecTeamHero.id1, selfInfo.vecTeams[i].vecTeamHero.id2, selfInfo.vecTeams[i].vecTeamHero.id3, selfInfo.vecTeams[i].vecTeamHero.id4, selfInfo.vecTeams[i].vecTeamHero.id5, selfInfo.vecTeams[i].vecTeamHero.id6 };
            for (int j = 0; j < heroIDs.Count; j++)
            {
                if (heroIDs[j] != 0)
                {
                    isHas = true;
                }
            }
            isHasList.Add(isHas);
        }
        // A single team with no heroes shows the tip and aborts, so swap mode is never entered.
        for (int i = 0; i < isHasList.Count; i++)
        {
            if (!isHasList[i])
            {
                ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("WuShuang000055"));
                return;
            }
        }
        // Swap mode starts here, and Cancel takes the place of the cut button.
        isMove = true;
        CancelBtn.SetActive(true);
        cutBtn.SetActive(false);


        //更改颜色
        for (int i = 0; i < moreEmbattleS.Length; i++)
        {
            // Slots of both layouts are armed whichever layout is showing. Each one gets its
            // collider back, the bright background and the Exchange marker, and a click leads to
            // MSGEmabttleItem.
            moreEmbattleS[i].GetComponent<BoxCollider>().enabled = true;
            UISprite bgColor = moreEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG_UI_BTOPPVP_BK2bright";


            UIEventListener.Get(moreEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
            UISprite exchangeCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(true);
            moveCut.gameObject.SetActive(false);

        }
        // The one-layout slots are armed the same way as the multi-team slots.
        for (int i = 0; i < oneEmbattleS.Length; i++)
        {
            oneEmbattleS[i].GetComponent<BoxCollider>().enabled = true;
            UISprite bgColor = oneEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG_UI_BTOPPVP_BK2bright";

            UIEventListener.Get(oneEmbattleS[i].gameObject).onClick = MSGEmabttleItem;
            UISprite exchangeCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(true);
            moveCut.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    void MSGCancel(GameObject go)
    {
        // Returns every slot to idle, the same reset as CloseCut and the first half of
        // SaveEmbattle. Turning the colliders off stops the slots from taking clicks until MSGCut
        // arms them again.
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        isMove = false;
        CancelBtn.SetActive(false);
        cutBtn.SetActive(true);


        //更改颜色
        for (int i = 0; i < moreEmbattleS.Length; i++)
        {
            moreEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
            UISprite bgColor = moreEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";

            UISprite exchangeCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(false);
            moveCut.gameObject.SetActive(false);
        }
        for (int i = 0; i < oneEmbattleS.Length; i++)
        {
            // The one-layout slots get the same idle reset.
            oneEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
            UISprite bgColor = oneEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";

            UISprite exchangeCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(false);
            moveCut.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Leaves swap mode the same way as MSGCancel, then sends the whole edited line-up to the
    /// server.
    /// </summary>
    void SaveEmbattle()
    {
        isMove = false;
        CancelBtn.SetActive(false);
        cutBtn.SetActive(true);


        //更改颜色
        for (int i = 0; i < moreEmbattleS.Length; i++)
        {
            moreEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
            UISprite bgColor = moreEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";

            UISprite exchangeCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(false);
            moveCut.gameObject.SetActive(false);
        }
        for (int i = 0; i < oneEmbattleS.Length; i++)
        {
            oneEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
            UISprite bgColor = oneEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";

            UISprite exchangeCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(false);
            moveCut.gameObject.SetActive(false);
        }

        // Packs one TopArenaType with the current fight type and every entry of selfInfo.vecTeams,
        // in order.
        List<TopArenaType> types = new List<TopArenaType>();
        TopArenaType obj = new TopArenaType();
        obj.byFightType = selfInfo.byFightType;
        for (int i = 0; i < selfInfo.vecTeams.Count; i++)
        {
            obj.vecTeams.Add(selfInfo.vecTeams[i]);

        }

        types.Add(obj);
        // Sends the list holding that single TopArenaType.
        TopArenaProxy.SendReqArenaSaveTeamInfo(types);
    }

    /// <summary>
    /// Resets the slots with no sound and no save, for the navigation handlers.
    /// </summary>
    void CloseCut()
    {
        isMove = false;
        CancelBtn.SetActive(false);
        cutBtn.SetActive(true);


        //更改颜色
        for (int i = 0; i < moreEmbattleS.Length; i++)
        {
            moreEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
            UISprite bgColor = moreEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";

            UISprite exchangeCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(false);
            moveCut.gameObject.SetActive(false);
        }
        for (int i = 0; i < oneEmbattleS.Length; i++)
        {
            oneEmbattleS[i].GetComponent<BoxCollider>().enabled = false;
            UISprite bgColor = oneEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
            bgColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";

            UISprite exchangeCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
            UISprite moveCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
            exchangeCut.gameObject.SetActive(false);
            moveCut.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 交换阵容
    /// </summary>
    /// <param name="go"></param>
    void MSGEmabttleItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // The clicked slot's form id becomes the source team for the next click.
        dwFormId = go.GetComponent<TopArenaMoveItem>().dwFormId;
        isMove = false;
        // Fight type 3 works on oneEmbattleS and every other type on moreEmbattleS, matching the
        // layout drawn for that type.
        if (selfInfo.byFightType == 3)
        {

            for (int i = 0; i < oneEmbattleS.Length; i++)
            {
                UISprite exchangeCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
                UISprite moveCut = oneEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
                // A second click on the chosen slot goes to MSGCancel and leaves swap mode. That
                // slot shows the idle background with neither marker.
                if (oneEmbattleS[i].GetComponent<TopArenaMoveItem>().dwFormId == dwFormId)
                {
                    UIEventListener.Get(oneEmbattleS[i]).onClick = MSGCancel;

                    UISprite exchangeColor = oneEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
                    exchangeColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";
                    exchangeCut.gameObject.SetActive(false);
                    moveCut.gameObject.SetActive(false);
                }
                else
                {
                    // Every other slot switches to the Move marker, and its click leads to
                    // MSGEmbattleMove.
                    UIEventListener.Get(oneEmbattleS[i]).onClick = MSGEmbattleMove;
                    exchangeCut.gameObject.SetActive(false);
                    moveCut.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < moreEmbattleS.Length; i++)
            {
                UISprite exchangeCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Exchange");
                UISprite moveCut = moreEmbattleS[i].gameObject.GetComponentByLocalPath<UISprite>("Move");
                if (moreEmbattleS[i].GetComponent<TopArenaMoveItem>().dwFormId == dwFormId)
                {
                    UIEventListener.Get(moreEmbattleS[i]).onClick = MSGCancel;

                    UISprite exchangeColor = moreEmbattleS[i].GetComponentByLocalPath<UISprite>("BG");
                    exchangeColor.spriteName = "SG2_UI_Btoppvp_3v3or6v6";
                    exchangeCut.gameObject.SetActive(false);
                    moveCut.gameObject.SetActive(false);
                }
                else
                {
                    //在切换一条阵容
                    UIEventListener.Get(moreEmbattleS[i]).onClick = MSGEmbattleMove;
                    exchangeCut.gameObject.SetActive(false);
                    moveCut.gameObject.SetActive(true);
                }
            }


        }
    }


    /// <summary>
    /// 更换阵容
    /// </summary>
    /// <param name="go"></param>
    void MSGEmbattleMove(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        isMove = false;
        // Passes the stored source id, a source pos of 0, and the target slot's form id and pos.
        SetItemEnterCamp(dwFormId, 0, go.GetComponent<TopArenaMoveItem>().dwFormId, go.GetComponent<TopArenaMoveItem>().pos);
    }



    void MSGShop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);
        // The static shop type is set before the window opens, so the window reads 7 when it
        // opens.
        PlayerShopWnd.mTypeSign = 7;
        Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
        MallProxy mallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (mallProxy != null)
        {
            // The received flag is cleared before the shop data request is sent.
            mallProxy.isRecvData = false;
            mallProxy.SendShopDatasItems();
        }
        CloseCut();
    }

    /// <summary>
    /// Sets the alpha on the button's own UIWidget, then changes the outline of its direct child
    /// labels.
    /// </summary>
    void SetStarUpBtnAlpha(float value, GameObject btn)
    {
        if (btn.GetComponent<UIWidget>() != null)
        {
            btn.GetComponent<UIWidget>().alpha = value;
        }

        // Only direct children that have both a UIWidget and a UILabel are changed. Labels get an
        // outline at an alpha of 1.0 or more and none below, so 0.5 shows them without an outline.
        for (int j = 0; j < btn.transform.childCount; j++)
        {
            GameObject child = btn.transform.GetChild(j).gameObject;

            if (child.GetComponent<UIWidget>() != null && child.GetComponent<UILabel>() != null)
            {
                if (value >= 1.0f)
                {
                    child.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                }
                else
                {
                    child.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                }
            }
        }
    }

}
