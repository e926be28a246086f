/*
 * Runs the screen where the player picks up to six heroes for an activity battle. GainHeroEmbattle
 * rebuilds it each time: it restores a saved lineup from PlayerPrefs, filters and sorts the
 * player's heroes, sorts them into job lists and fills a paged grid. SaveEmbatle is the shared
 * record of the lineup, one entry per slot holding a hero Uid or 0. The grid click handlers, drag
 * swaps and slot taps all edit it together with sum and totalForce, while the efp slot objects
 * show it. MSGCombat and MSGCloseWnd check the lineup against the job limits before they start the
 * battle or close the screen.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Uses MonoBehaviour, so Start wires the buttons before any user input. GainHeroEmbattle must be
/// called to fill the lists and slots before the grid shows anything.
/// </summary>
public class UI_ActivityEmbattleWnd : MonoBehaviour
{
    /// <summary>
    /// Used by MSGCloseWnd to return to the activity's fight introduction window.
    /// </summary>
    public UI_ActivityWndComponent actWndComp;
    /// <summary>
    /// Template object cloned by EmbattleHeroItem for every slot copy and every flying copy used in
    /// the animations.
    /// </summary>
    public UI_EmbattleHeroItem heroItem;
    public GameObject close;
    /// <summary>
    /// Parent for the short-lived copies that fly between the grid and the slots. It keeps them out
    /// of the grid's and the slots' own hierarchies.
    /// </summary>
    public GameObject movePar;
    public EmbattleHeroTypeBtn allTypeBtn;
    public EmbattleHeroTypeBtn defenseTypeBtn;
    public EmbattleHeroTypeBtn atkTypeBtn;
    public EmbattleHeroTypeBtn snipeTypeBtn;
    public EmbattleHeroTypeBtn assistTypeBtn;
    public EmbattleHeroTypeBtn matkTypeBtn;
    /// <summary>
    /// Paged grid of hero entries. Each row (page) holds EachPageNum entries, spaced
    /// EachPageSpacing apart, and rows are filled through updateItemCallback.
    /// </summary>
    public PUIWrapContent wrap;
    /// <summary>
    /// Number of heroes in the list shown now. InitHeroItemDataMain uses it to hide grid entries
    /// past the end.
    /// </summary>
    public int num;
    protected int EachTypeNum;
    protected int EachTypeSpacing;
    public UILabel sumLab;
    public UILabel fight;
    public UILabel limitLab;
    /// <summary>
    /// Formation slot objects. Array index i is slot i in SaveEmbatle, while their pos fields and
    /// the grid items' pos are 1-based, so lookups subtract 1.
    /// </summary>
    public EmbattleFormationPos[] efp;
    public GameObject combatBtn;
    /// <summary>
    /// Heroes allowed by the activity's limits, sorted by CommonDefine.SortHeroList. This is the
    /// list behind the All tab.
    /// </summary>
    List<RecruitHero> heroSortList = new List<RecruitHero>();
    private ulong currentID;
    /// <summary>
    /// Number of heroes now in the lineup. MSGUpBattle compares it with MaxSum.
    /// </summary>
    private int sum;
    /// <summary>
    /// Sum of MaxFight over the heroes in the lineup. It goes up and down as heroes are added and
    /// removed.
    /// </summary>
    private float totalForce;
    /// <summary>
    /// Current filter tab. InitHeroItemData reads this field, not the SelectType argument, to pick
    /// its list, so it must be set before SelectType runs.
    /// </summary>
    private EmbattleHeroType type;
    private int index;
    private int activityID;
    private int actFightID;
    /// <summary>
    /// Total power when the screen opened. The animated power label counts from this base toward
    /// totalForce.
    /// </summary>
    private int originalFight;
    /// <summary>
    /// Duration value passed to each slot's EffOne effect.
    /// </summary>
    private float oneTime = 1f;
    private float twoTime = 2f;
    /// <summary>
    /// Passed on unchanged to EnterAcitivityBattle when combat starts.
    /// </summary>
    private int star = 0;
    Dictionary<ulong, UI_HeroItem> heroItemDic = new Dictionary<ulong, UI_HeroItem>();
    /// <summary>
    /// Grid item that GuideUpBattle clicks for the player.
    /// </summary>
    private GameObject guideObj;
    /// <summary>
    /// Lineup capacity. It starts at 6 and is then replaced in JudgeData by the formation size
    /// unlocked at the player's level.
    /// </summary>
    private int MaxSum = 6;
    List<RecruitHero> defenseList = new List<RecruitHero>();
    List<RecruitHero> atkList = new List<RecruitHero>();
    List<RecruitHero> snipeList = new List<RecruitHero>();
    List<RecruitHero> assistList = new List<RecruitHero>();
    List<RecruitHero> mAtkList = new List<RecruitHero>();
    Dictionary<ulong, RecruitHero> heroSortDic = new Dictionary<ulong, RecruitHero>();
    /// <summary>
    /// Six entries, one per slot, holding the hero Uid as a uint, with 0 meaning the slot is empty.
    /// Placement, removal, the job-limit counts and the combat request all read this list.
    /// </summary>
    private List<uint> SaveEmbatle = new List<uint>();
    /// <summary>
    /// Parallel ulong copy of the slot ids parsed from the saved lineup string. ClassifyHeroType
    /// zeroes it along with SaveEmbatle for slots it drops.
    /// </summary>
    private ulong[] embattleTid = new ulong[6];
    private int heroNum;
    /// <summary>
    /// Set together with heroNum each time a hero is animated into a slot.
    /// </summary>
    private RecruitHero itemInfo;
    /// <summary>
    /// Guard in MSGCombat so repeated taps on the combat button enter the battle only once.
    /// </summary>
    bool bl = false;

    /// <summary>
    /// All six tab buttons share MSGHeroType, which reads the tab from the clicked button's own
    /// EmbattleHeroTypeBtn.type.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(close).onClick = MSGCloseWnd;
        UIEventListener.Get(allTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(defenseTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(atkTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(snipeTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(assistTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(matkTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(combatBtn).onClick = MSGCombat;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Order matters here. The lineup must be restored into SaveEmbatle before ClassifyHeroType
    /// places the saved heroes, and heroSortList must be filtered and sorted before it is split
    /// into job lists and shown. totalForce is only final after ClassifyHeroType, so originalFight
    /// is taken last.
    /// </summary>
    public void GainHeroEmbattle(int activityID, int actFightID, int star)
    {
        this.star = star;
        // Both slot arrays are rebuilt with six empty entries so a previous activity's lineup does
        // not carry over.
        SaveEmbatle = new List<uint> { 0, 0, 0, 0, 0, 0 };
        embattleTid = new ulong[6];
        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Key is the user id followed by the activity id with no separator. For example, user 1234
        // and activity 56 give "123456".
        string keyName = string.Format("{0}{1}", playerPro.playerBaseInfo.userID, activityID);
        string embattleStr = PlayerPrefs.GetString(keyName);
        HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        bool ifEmbattle = false;
        // PlayerPrefs.GetString returns an empty string when the key is missing, so no saved
        // lineup leaves every slot empty.
        if (embattleStr != string.Empty)
        {
            // The saved string is a comma-separated list of slot values in slot order. Each value
            // is parsed into both slot arrays at the same index.
            string[] sizeStr = embattleStr.Split(',');
            for (int i = 0; i < sizeStr.Length; i++)
            {
                embattleTid[i] = ulong.Parse(sizeStr[i]);
                SaveEmbatle[i] = uint.Parse(sizeStr[i]);
            }
        }
        // Clears the slot visuals from the last time the window was open. ClassifyHeroType then
        // rebuilds them from SaveEmbatle.
        for (int i = 0; i < efp.Length; i++)
        {
            if (efp[i].item != null)
            {
                DestroyImmediate(efp[i].item);
            }
        }
        this.activityID = activityID;
        this.actFightID = actFightID;
        // Works on a copy of the hero dictionary's values, so filtering never changes the proxy's
        // own collection.
        List<RecruitHero> cloneHero = new List<RecruitHero>(heroPro.HeroDataDic.Values);
        SelectActrictHero(cloneHero, activityID);
        heroSortList.Sort(CommonDefine.SortHeroList);
        ClassifyHeroType(heroSortList);
        SelectType(type);
        JudgeData(playerPro.level);
        sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
        fight.text = string.Format("[b]{0}[-]", totalForce);
        // The cast truncates any fractional power, so the animated label starts from a whole
        // number.
        originalFight = (int)totalForce;
    }

    /// <summary>
    /// Rebuilds heroSortList from the activity's Limit codes. Codes 1 to 4 match HeroDB.Country
    /// with the same value, 5 matches Male == 1 and 6 matches Male == 2. A hero is added if any
    /// code matches it. An activity with no codes admits every hero.
    /// </summary>
    void SelectActrictHero(List<RecruitHero> info, int activityID)
    {
        SanGuo.DB.Activity data = SanGuo.DB.DBStore.instance.getActivity(activityID);
        heroSortList.Clear();
        // An empty Limit list means the activity has no limits, so the else branch takes every
        // hero.
        if (data.Limit.Count != 0)
        {
            for (int j = 0; j < info.Count; j++)
            {
                bool ifJob = false;
                for (int i = 0; i < data.Limit.Count; i++)
                {
                    switch (data.Limit[i])
                    {
                        case 1:
                            if (info[j].HeroDB.Country == 1)
                            {
                                heroSortList.Add(info[j]);
                                ifJob = true;
                            }
                            break;
                        case 2:
                            if (info[j].HeroDB.Country == 2)
                            {
                                heroSortList.Add(info[j]);
                                ifJob = true;
                            }
                            break;
                        case 3:
                            if (info[j].HeroDB.Country == 3)
                            {
                                heroSortList.Add(info[j]);
                                ifJob = true;
                            }
                            break;
                        case 4:
                            if (info[j].HeroDB.Country == 4)
                            {
                                heroSortList.Add(info[j]);
                                ifJob = true;
                            }
                            break;
                        case 5:
                            if (info[j].HeroDB.Male == 1)
                            {
                                heroSortList.Add(info[j]);
                                ifJob = true;
                            }
                            break;
                        case 6:
                            if (info[j].HeroDB.Male == 2)
                            {
                                heroSortList.Add(info[j]);
                                ifJob = true;
                            }
                            break;
                    }
                    // Stops at the first matching code, so a hero that fits two codes, such as
                    // Country 2 and Male 1, is added only once.
                    if (ifJob)
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < info.Count; i++)
            {
                heroSortList.Add(info[i]);
            }
        }

    }

    /// <summary>
    /// Resets all job lists and totals, then does two passes. The first places the saved lineup
    /// into the slots and recomputes sum and totalForce. The second sorts every hero in info into a
    /// list by HeroDB.Job: 1 defense, 2 attack, 3 snipe, 4 assist, 5 magic attack. Heroes with
    /// another job appear only under the All tab.
    /// </summary>
    void ClassifyHeroType(List<RecruitHero> info)
    {
        defenseList.Clear();
        atkList.Clear();
        snipeList.Clear();
        assistList.Clear();
        mAtkList.Clear();
        heroSortDic.Clear();
        totalForce = 0;
        sum = 0;
        // Points every slot's drag component back at this window and makes a tap on a slot remove
        // its hero. This runs on each refresh in case the slots were wired elsewhere.
        for (int i = 0; i < efp.Length; i++)
        {
            efp[i].GetComponent<ActivityEmbattleItemMove>().ebsWCom = this;
            UIEventListener.Get(efp[i].gameObject).onClick = this.MSGUnBattle;
        }
        ActivityProxy actPro = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
        HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        bool ifEmbattle = false;
        // A lineup counts as saved if any slot holds a nonzero id.
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] != 0)
            {
                ifEmbattle = true;
            }
        }
        if (!ifEmbattle)
        {
            PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        }
        else
        {
            for (int j = 0; j < SaveEmbatle.Count; j++)
            {
                // A saved id is kept only if the player still owns a hero with that id and its Uid
                // is nonzero. Otherwise the slot is cleared in both arrays, so later counts and
                // the combat request skip it.
                if (SaveEmbatle[j] != 0 && heroPro.HeroDataDic.ContainsKey(SaveEmbatle[j]) && heroPro.GetRecruitHero(SaveEmbatle[j]).Uid != 0)
                {
                    sum++;
                    SetEmbattlePosData(j, heroPro.GetRecruitHero(SaveEmbatle[j]));
                    totalForce += heroPro.GetRecruitHero(SaveEmbatle[j]).MaxFight;
                }
                else
                {
                    SaveEmbatle[j] = 0;
                    embattleTid[j] = 0;
                }
            }
        }
        for (int j = 0; j < info.Count; j++)
        {
            switch (info[j].HeroDB.Job)
            {
                case 4:
                    assistList.Add(info[j]);
                    break;
                case 2:
                    atkList.Add(info[j]);
                    break;
                case 1:
                    defenseList.Add(info[j]);
                    break;
                case 5:
                    mAtkList.Add(info[j]);
                    break;
                case 3:
                    snipeList.Add(info[j]);
                    break;
            }
            // Keyed by Uid, and only the first hero with a given Uid is stored.
            if (!heroSortDic.ContainsKey(info[j].Uid))
            {
                heroSortDic.Add(info[j].Uid, info[j]);
            }
        }
        ShowNoIcon();
        for (int j = 0; j < heroSortList.Count; j++)
        {
            if (heroSortList[j].Uid != 0)
            {
                continue;
            }
            heroSortList.Remove(heroSortList[j]);
            j--;
            break;
        }
    }

    /// <summary>
    /// Toggles the empty-slot placeholders. Below capacity, each slot with no hero item shows its
    /// placeholder and filled slots are left as they are. At capacity, every placeholder is hidden.
    /// </summary>
    void ShowNoIcon()
    {
        if (sum < MaxSum)
        {
            for (int i = 0; i < efp.Length; i++)
            {
                if (efp[i].item == null)
                {
                    efp[i].noIcon.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < efp.Length; i++)
            {
                efp[i].noIcon.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Comparison for descending maxfighting. For example, a = 500 and b = 300 give -200, so the
    /// stronger hero sorts first.
    /// </summary>
    int SortHero(HeroBaseInfo a, HeroBaseInfo b)
    {
        return (int)(b.maxfighting) - (int)(a.maxfighting);
    }

    /// <summary>
    /// Highlights exactly one tab button and rebuilds the grid from that tab's list.
    /// </summary>
    void SelectType(EmbattleHeroType type)
    {
        switch (type)
        {
            case EmbattleHeroType.All:
                allTypeBtn.EmbattleBtnSp(true);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(heroSortList);
                break;
            case EmbattleHeroType.Defense:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(true);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(defenseList);
                break;
            case EmbattleHeroType.Atk:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(true);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(atkList);
                break;
            case EmbattleHeroType.Snipe:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(true);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(snipeList);
                break;
            case EmbattleHeroType.Assist:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(true);
                matkTypeBtn.EmbattleBtnSp(false);
                NewShowHeroItem(assistList);
                break;
            case EmbattleHeroType.MAtk:
                allTypeBtn.EmbattleBtnSp(false);
                defenseTypeBtn.EmbattleBtnSp(false);
                atkTypeBtn.EmbattleBtnSp(false);
                snipeTypeBtn.EmbattleBtnSp(false);
                assistTypeBtn.EmbattleBtnSp(false);
                matkTypeBtn.EmbattleBtnSp(true);
                NewShowHeroItem(mAtkList);
                break;
        }
    }

    /// <summary>
    /// Works out how many rows the grid needs, rounding up. For example, 10 heroes at 4 per row
    /// give 10 % 4 = 2, then (10 + 2) / 4 = 3 rows. With 0 heroes the first branch gives 0 rows.
    /// </summary>
    void NewShowHeroItem(List<RecruitHero> hero)
    {
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        num = hero.Count;
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        // Any count from 1 up to one full row is forced to exactly one row.
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        // Scrolls back to the first row and sets the row callback before Reset, so the rebuilt
        // grid uses this window's data.
        wrap.first = 0;
        wrap.updateItemCallback = InitHeroItemDataMain;
        wrap.Reset(false);

        // With four rows or fewer the scroll view is turned off, so a short list cannot be
        // dragged.
        if (wrap.maxNum <= 4)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// Fills one grid row. The prefab child named "Item" shows the row's first hero. Sibling
    /// entries named "Item0", "Item1" and so on are found or cloned to hold the others, each placed
    /// EachTypeSpacing further along x.
    /// </summary>
    void InitHeroItemDataMain(GameObject item, int index)
    {
        List<bool> isInstantiate = new List<bool>();
        GameObject go = item.gameObject.GetComponentByLocalPath<Transform>("Item").gameObject;

        List<GameObject> instantiateList = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            isInstantiate.Add(false);
        }
        // Sibling entries left over from an earlier fill are reused, matched by name, so
        // refreshing a row does not clone again.
        Transform tfParent = go.transform.parent;
        for (int i = 0; i < tfParent.childCount; i++)
        {
            GameObject childGo = tfParent.GetChild(i).gameObject;

            for (int j = 0; j < EachTypeNum; j++)
            {
                if (childGo.name.Contains("Item" + j))
                {
                    isInstantiate[j] = true;
                    instantiateList.Add(childGo);
                }
            }
        }
        for (int i = 0; i < isInstantiate.Count; i++)
        {
            if (!isInstantiate[i])
            {
                GameObject cloneItem = Instantiate(go) as GameObject;

                cloneItem.transform.parent = go.transform.parent;
                // The clone named "Item" + i sits i + 1 spacings to the right of the base entry,
                // because the base entry itself takes position 0.
                cloneItem.transform.localPosition = new Vector3(go.transform.localPosition.x
                    + (i + 1) * EachTypeSpacing, go.transform.localPosition.y, go.transform.localPosition.z);
                cloneItem.transform.localScale = Vector3.one;
                cloneItem.name = "Item" + i;
                isInstantiate[i] = true;
                instantiateList.Add(cloneItem);
            }
        }
        // Turns the row number into the list index of its first hero. For example, row 2 at 4 per
        // row starts at hero 8, and its clones show heroes 9, 10 and 11.
        index = index * EachTypeNum;
        InitHeroItemData(go, index);
        for (int i = 0; i < instantiateList.Count; i++)
        {
            // Clones past the end of the list are hidden. With 10 heroes, row 2 shows heroes 8 and
            // 9 and hides the clone for 10 and the one for 11.
            if (index + i + 1 >= num)
            {
                instantiateList[i].SetActive(false);
            }
            else
            {
                instantiateList[i].SetActive(true);
                InitHeroItemData(instantiateList[i], index + i + 1);
            }
        }
    }

    /// <summary>
    /// Binds the hero at index in the current tab's list to one grid entry. It builds or reuses its
    /// icon, stores the hero's uid and tid on the entry, and sets the click handler based on
    /// whether the hero is already in the lineup.
    /// </summary>
    void InitHeroItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        bool ifInitIcon = false;
        GameObject iconItem = null;
        Transform tf = item.transform;
        RecruitHero temp = new RecruitHero();
        // Picks the hero from the list matching the type field, which must match the list that
        // NewShowHeroItem used to size the grid.
        switch (type)
        {
            case EmbattleHeroType.All:
                temp = heroSortList[index];
                break;
            case EmbattleHeroType.Assist:
                temp = assistList[index];
                break;
            case EmbattleHeroType.Atk:
                temp = atkList[index];
                break;
            case EmbattleHeroType.Defense:
                temp = defenseList[index];
                break;
            case EmbattleHeroType.MAtk:
                temp = mAtkList[index];
                break;
            case EmbattleHeroType.Snipe:
                temp = snipeList[index];
                break;
        }
        // If the entry already has a "BtnIcon" child from an earlier fill, that child is handed to
        // GetIconByKey. Otherwise null is passed.
        for (int i = 0; i < tf.childCount; i++)
        {
            GameObject go = tf.GetChild(i).gameObject;
            if (go.name.Contains("BtnIcon"))
            {
                iconItem = Game.GetResourceManager().GetIconByKey(go, (int)temp.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                ifInitIcon = true;
            }

        }
        if (!ifInitIcon)
        {
            iconItem = Game.GetResourceManager().GetIconByKey(iconItem, (int)temp.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        iconItem.transform.parent = item.transform;
        iconItem.transform.localPosition = Vector3.zero;
        iconItem.transform.localScale = Vector3.one;
        iconItem.name = "BtnIcon";
        iconItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)temp.EvolutionID);
        iconItem.GetComponent<UIIconManager>().SetHeroAwake(temp.HeroTalentData.AwakeLevel);
        iconItem.GetComponent<UIIconManager>().SetArmsIcon((int)temp.Uid, temp.GetHeroArms.GetLevel);
        iconItem.GetComponent<UIIconManager>().SetPlayerIcon((int)temp.SkinID, CampProxy.mLastSelfRank);
        iconItem.GetComponent<BoxCollider>().enabled = false;
        iconItem.GetComponent<UIIconManager>().ShowCheckedFrame(false);
        iconItem.GetComponent<UIIconManager>().SetNewHeroLv((int)temp.Level);
        iconItem.GetComponent<UIIconManager>().SetStar(temp.Star, false);
        iconItem.GetComponent<UIIconManager>().ActiveIconName(true);
        iconItem.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(temp.NAMEID)));
        // The slot placement code later reads these ids from the entry to look up the RecruitHero
        // and its database row.
        item.GetComponent<UI_EmbattleHeroItem>().uid = temp.Uid;
        item.GetComponent<UI_EmbattleHeroItem>().tid = temp.HeroDB.HeroID;
        // Heroes already in the lineup get the in-battle cover and a tap that removes them. pos is
        // set to the 1-based slot holding them, which MSGUnBattle uses to find the slot.
        if (SaveEmbatle.Contains((uint)temp.Uid))
        {
            UIEventListener.Get(item).onClick = this.MSGUnBattle;
            iconItem.GetComponent<UIIconManager>().EmbattleCover(true);
            iconItem.GetComponent<UIIconManager>().ShowIfBattle(true);
            for (int i = 0; i < SaveEmbatle.Count; i++)
            {
                if (SaveEmbatle[i] == (uint)temp.Uid)
                {
                    item.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                }
            }
        }
        else
        {
            UIEventListener.Get(item).onClick = this.MSGUpBattle;
            iconItem.GetComponent<UIIconManager>().EmbattleCover(false);
            iconItem.GetComponent<UIIconManager>().ShowIfBattle(false);
        }
        // Records the entry at position this.index as the one GuideUpBattle will click.
        if (index == this.index)
        {
            guideObj = item;
        }
    }

    /// <summary>
    /// Animates a hero from the grid into slot i. A temporary copy starts at the grid entry's world
    /// position oright and moves to the slot in 0.3 seconds. Meanwhile the real slot item, which
    /// SetEmbattlePosData must already have created, stays hidden until MoveOverItem shows it.
    /// </summary>
    private void SetMoveEmbattlePos(Vector3 oright, int i, RecruitHero info)
    {
        heroNum = i;
        itemInfo = info;
        GameObject go = EmbattleHeroItem((int)(info.SkinID));
        go.gameObject.SetActive(true);

        GameObject iconItem = null;
        Transform tf = go.GetComponent<Transform>();
        bool ifInitIcon = false;
        iconItem = Game.GetResourceManager().GetIconByKey(iconItem, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        iconItem.transform.parent = go.transform;
        iconItem.transform.localScale = Vector3.one;
        iconItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        iconItem.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        iconItem.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        iconItem.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        iconItem.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        iconItem.GetComponent<UIIconManager>().SetStar(info.Star, false);
        iconItem.GetComponent<BoxCollider>().enabled = false;
        // This copy stores the 0-based slot index, unlike grid entries, because MoveOverItem uses
        // it directly as an index into efp.
        go.GetComponent<UI_EmbattleHeroItem>().pos = i;

        iconItem.GetComponent<UIIconManager>().ActiveIconName(true);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        iconItem.transform.localPosition = new Vector3(0, 4, 0);

        iconItem.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(info.NAMEID)));

        // The copy is moved under movePar first, then placed at the grid entry's world position,
        // so it starts exactly where the player tapped.
        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;

        efp[i].item.gameObject.SetActive(false);

        Hashtable hash = new Hashtable();
        // The slot's world position is converted into this window's local space because the tween
        // runs with islocal set.
        hash.Add("position", transform.InverseTransformPoint(efp[i].transform.position));
        hash.Add("time", 0.3f);
        hash.Add("islocal", true);

        // On completion iTween calls MoveOverItem on this window with the copy as its argument.
        hash.Add("oncomplete", "MoveOverItem");
        hash.Add("oncompletetarget", gameObject);
        hash.Add("oncompleteparams", go);
        iTween.MoveTo(go, hash);
        CommonDefine.Log("Oright>>>>" + oright + "Pos>>>>>>>>>>" + efp[i].transform.localPosition);
    }

    /// <summary>
    /// Shows the real slot item again, if it still exists, and destroys the flying copy.
    /// </summary>
    void MoveOverItem(GameObject go)
    {
        if (efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item != null)
        {
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos].item.gameObject.SetActive(true);
        }
        Destroy(go);
    }

    /// <summary>
    /// Builds the hero item shown in slot i and records the hero's Uid on the slot and on its drag
    /// component. Any item already in the slot is destroyed first, so a slot never holds two items.
    /// </summary>
    void SetEmbattlePosData(int i, RecruitHero info)
    {
        // Both mtid and muid hold the hero Uid. mtid is only an int cast of it.
        efp[i].mtid = (int)info.Uid;
        efp[i].muid = info.Uid;
        if (efp[i].item != null)
        {
            DestroyImmediate(efp[i].item);
        }
        GameObject go = EmbattleHeroItem((int)(info.SkinID));
        go.gameObject.SetActive(true);
        // Removes the collider and drag-scroll components the template carries, so the slot copy
        // is not tapped or dragged as a grid entry. Taps go to the slot object itself.
        Destroy(go.GetComponent<BoxCollider>());
        Destroy(go.GetComponent<UIDragScrollView>());
        GameObject iconItem = null;
        Transform tf = go.GetComponent<Transform>();
        bool ifInitIcon = false;
        // Reuses any child whose name contains "Btn" as the icon to update and renames it "Btn"
        // below, so later rebuilds find it again.
        for (int j = 0; j < tf.childCount; j++)
        {
            GameObject ju = tf.GetChild(j).gameObject;
            if (ju.name.Contains("Btn"))
            {
                iconItem = Game.GetResourceManager().GetIconByKey(ju, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                ifInitIcon = true;
            }
        }
        if (!ifInitIcon)
        {
            iconItem = Game.GetResourceManager().GetIconByKey(iconItem, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        }
        iconItem.name = "Btn";
        iconItem.transform.parent = go.transform;
        iconItem.transform.localScale = Vector3.one;
        iconItem.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        iconItem.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        iconItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        iconItem.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        iconItem.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        iconItem.GetComponent<BoxCollider>().enabled = false;
        iconItem.GetComponent<UIIconManager>().ActiveIconName(false);
        iconItem.GetComponent<UIIconManager>().SetStar(info.Star, false);
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_ZJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        iconItem.transform.localPosition = new Vector3(0, 4, 0);

        iconItem.GetComponent<UIIconManager>().SetIconName(string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(info.NAMEID)));

        // The drag component carries the Uid and the slot's 1-based pos, and these values are
        // passed back into SetHeroEnterCamp when a slot is dragged.
        efp[i].GetComponent<ActivityEmbattleItemMove>().uid = info.Uid;
        efp[i].GetComponent<ActivityEmbattleItemMove>().tid = (int)info.Uid;
        efp[i].GetComponent<ActivityEmbattleItemMove>().pos = efp[i].pos;
        go.transform.parent = efp[i].transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        efp[i].item = go;
    }
    /// <summary>
    /// Clones the heroItem template and makes it active. The tid argument is not used.
    /// </summary>
    GameObject EmbattleHeroItem(int tid)
    {
        GameObject go = null;

        go = Instantiate(heroItem.gameObject) as GameObject;
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Walks the formation table in its enumeration order and takes the values from the last entry
    /// whose RoleLevel the player has reached. It stops at the first entry above the player's
    /// level. For example, with entries at levels 1, 10 and 20 giving 3, 4 and 5 slots, a level 12
    /// player gets 4 slots. A level below the first entry leaves MaxSum at 0.
    /// </summary>
    void JudgeData(int lv)
    {
        EmbattleLabelData data = new EmbattleLabelData();
        MaxSum = 0;
        string langrage = string.Empty;
        foreach (var temp in DBStore.instance.FormDic())
        {
            if (lv < temp.Value.RoleLevel)
            {
                break;
            }
            MaxSum = temp.Value.FormNum;
            langrage = temp.Value.FormLockDescID;
        }
        data.fighting = (ulong)totalForce;
        data.limitLab = langrage;
        data.sum = this.sum;
        data.maxSum = MaxSum;
        // Shows the localized unlock description of the formation entry that was taken.
        limitLab.text = Game.GetLanguageByKey(langrage);
    }

    /// <summary>
    /// Hides the slot item of the given hero. MSGCloseItem is the counterpart that shows it again.
    /// </summary>
    public void MSGSelectItem(ulong uid)
    {
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] == uid)
            {
                efp[i].item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Applies a drag from 1-based slot fpos to slot tpos. The target slot always plays its effect.
    /// The source slot plays one only when the target held a hero, meaning the two heroes swap.
    /// </summary>
    public void SetHeroEnterCamp(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (tid != 0)
        {
            efp[fpos - 1].EffOne(oneTime);
        }
        efp[tpos - 1].EffOne(oneTime);
        // Only positions change, so sum and totalForce are not touched here.
        RefreshEmbattleHero(fid, fpos, ftid, tid, tpos, ttid);
        ShowNoIcon();
        wrap.RefreshList();
    }

    public void MSGCloseItem(ulong uid)
    {
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] == uid)
            {
                efp[i].item.gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Maps the tapped button's type onto the enum and stores it in the type field before
    /// SelectType runs, because InitHeroItemData reads the field.
    /// </summary>
    void MSGHeroType(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        type = (EmbattleHeroType)go.GetComponent<EmbattleHeroTypeBtn>().type;
        SelectType(type);
    }

    /// <summary>
    /// Adds the tapped grid hero to the lineup. A full lineup is refused with a tip, and so is a
    /// hero whose job has reached its limit. Otherwise the slot depends on the job: jobs 1 and 2
    /// take the first empty slot from 0 to 5. Jobs 3, 4 and 5 look first at slots 3 to 5 and then
    /// at slots 0 to 2.
    /// </summary>
    void MSGUpBattle(GameObject go)
    {
        int sumAdd = 0;
        // The full check comes before the job-limit check, so a full lineup always shows the
        // capacity tip.
        if (sum >= MaxSum)
        {
            sum = MaxSum;
            Game.GetAudioManager().PlayUIAudio(1002);
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("FormEro000003"));
            return;
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(700013);
        }
        Hero data = DBStore.instance.getHero(go.GetComponent<UI_EmbattleHeroItem>().tid);
        HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        if (embattleHeroCountMeet(data.HeroID))
        {
            switch (data.Job)
            {
                case 1:
                case 2:
                    for (int i = 0; i < 6; i++)
                    {
                        if (SaveEmbatle[i] == 0)
                        {
                            // SetEmbattlePosData must run before SetMoveEmbattlePos, which hides
                            // the new slot item until the flying copy arrives.
                            SetEmbattlePosData(i, heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, i, heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum++;
                            totalForce += heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                            // The power tween always counts from originalFight. For example,
                            // opening at 1000 and adding a hero with MaxFight 250 gives totalForce
                            // 1250, so the label moves from 1000 to 1250 over 0.5 seconds.
                            sumAdd = (int)(totalForce - originalFight);
                            // A running power tween is stopped by name before a new one starts, so
                            // two tweens never write the label at once.
                            if (GetComponents(typeof(iTween)).Length != 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                            }
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", sumAdd, "time", 0.5f,
                                "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
                            efp[i].EffOne(oneTime);
                            go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                            SaveEmbatle[i] = (uint)go.GetComponent<UI_EmbattleHeroItem>().uid;
                            break;
                        }
                    }
                    break;
                case 3:
                case 4:
                case 5:
                    bool ifSet = false;
                    // For example, with slots 3 and 4 taken and slot 5 free, a job 3 hero goes to
                    // slot 5. If slots 3 to 5 are all taken, the loop below puts it in the first
                    // free slot from 0 to 2.
                    for (int i = 3; i < 6; i++)
                    {
                        if (SaveEmbatle[i] == 0)
                        {
                            ifSet = true;
                            SetEmbattlePosData(i, heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            SetMoveEmbattlePos(go.transform.position, i, heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                            sum++;
                            totalForce += heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                            sumAdd = (int)(totalForce - originalFight);
                            if (GetComponents(typeof(iTween)).Length != 0)
                            {
                                iTween.StopByName(gameObject, "MoveMaxFightValue");
                            }
                            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", sumAdd, "time", 0.5f,
                                "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
                            go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                            efp[i].EffOne(oneTime);
                            SaveEmbatle[i] = (uint)go.GetComponent<UI_EmbattleHeroItem>().uid;
                            break;
                        }
                    }
                    if (!ifSet)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            if (SaveEmbatle[i] == 0)
                            {
                                SetEmbattlePosData(i, heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                SetMoveEmbattlePos(go.transform.position, i, heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
                                sum++;
                                totalForce += heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
                                sumAdd = (int)(totalForce - originalFight);
                                if (GetComponents(typeof(iTween)).Length != 0)
                                {
                                    iTween.StopByName(gameObject, "MoveMaxFightValue");
                                }
                                iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", sumAdd, "time", 0.5f,
                                    "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
                                sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
                                efp[i].EffOne(oneTime);
                                SaveEmbatle[i] = (uint)go.GetComponent<UI_EmbattleHeroItem>().uid;
                                go.GetComponent<UI_EmbattleHeroItem>().pos = i + 1;
                                break;
                            }
                        }
                    }
                    break;
            }
            // The tapped entry now removes the hero on its next tap.
            UIEventListener.Get(go).onClick = this.MSGUnBattle;
        }
        else
        {
            ShowEmbattleCountTips(data.HeroID);
            return;
        }
        // Placeholders and grid entries are refreshed so the new hero's slot and in-battle cover
        // appear at once.
        ShowNoIcon();
        wrap.RefreshList();
    }

    /// <summary>
    /// Runs the same flow as a player tap on the entry recorded in guideObj.
    /// </summary>
    public void GuideUpBattle()
    {
        MSGUpBattle(guideObj);
    }

    /// <summary>
    /// Reverse animation for a removed hero. A copy starts at the slot's world position, fades
    /// every widget to transparent, shrinks to 0.8 scale and moves toward x = 0 at the same height
    /// over 0.3 seconds, then MoveOverItemOver destroys it.
    /// </summary>
    private void SetMoveEmbattleOver(Vector3 oright, RecruitHero info)
    {
        GameObject go = EmbattleHeroItem((int)(info.SkinID));
        go.gameObject.SetActive(true);
        GameObject iconItem = null;
        Transform tf = go.GetComponent<Transform>();
        bool ifInitIcon = false;
        iconItem = Game.GetResourceManager().GetIconByKey(iconItem, (int)info.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
        iconItem.transform.parent = go.transform;
        iconItem.transform.localScale = Vector3.one;
        iconItem.GetComponent<UIIconManager>().SetPlayerIcon((int)info.SkinID, CampProxy.mLastSelfRank);
        iconItem.GetComponent<UIIconManager>().SetNewHeroLv((int)info.Level);
        iconItem.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.EvolutionID);
        iconItem.GetComponent<UIIconManager>().SetHeroAwake(info.HeroTalentData.AwakeLevel);
        iconItem.GetComponent<UIIconManager>().SetArmsIcon((int)info.Uid, info.GetHeroArms.GetLevel);
        iconItem.GetComponent<UIIconManager>().SetStar(info.Star, false);
        iconItem.GetComponent<BoxCollider>().enabled = false;
        go.GetComponent<UI_EmbattleHeroItem>().bg.spriteName = "SG_UI_BGeneral_WJBar";
        go.GetComponent<UI_EmbattleHeroItem>().bg.MakePixelPerfect();
        iconItem.transform.localPosition = Vector3.zero;
        go.GetComponent<UI_EmbattleHeroItem>().name.gameObject.SetActive(true);
        go.GetComponent<UI_EmbattleHeroItem>().name.text = string.Format("[b][b49973]{0}[-][-]", Game.GetLanguageByKey(info.NAMEID));

        go.transform.parent = movePar.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = oright;

        Transform[] tfs = go.GetComponentsInChildren<Transform>();
        for (int i = 0; i < tfs.Length; i++)
        {
            if (tfs[i].GetComponent<UIWidget>() != null)
            {
                TweenAlpha.Begin(tfs[i].gameObject, 0.3f, 0);
            }
        }
        TweenScale.Begin(go, 0.3f, new Vector3(0.8f, 0.8f, 0.8f));

        Hashtable hash = new Hashtable();
        // Keeps the slot's height and moves the copy to world x = 0, converted into this window's
        // local space for the local tween.
        hash.Add("position", transform.InverseTransformPoint(new Vector3(0, oright.y, 0)));
        hash.Add("time", 0.3f);
        hash.Add("islocal", true);

        hash.Add("oncomplete", "MoveOverItemOver");
        hash.Add("oncompletetarget", gameObject);
        hash.Add("oncompleteparams", go);
        iTween.MoveTo(go, hash);
    }

    void MoveOverItemOver(GameObject go)
    {
        Destroy(go);
    }

    /// <summary>
    /// Removes a hero from the lineup. It is called either by a slot object, found through
    /// EmbattleFormationPos, or by a grid entry already in battle, found through
    /// UI_EmbattleHeroItem and its 1-based pos. Both paths clear the slot in SaveEmbatle, lower sum
    /// and totalForce, and restart the power tween.
    /// </summary>
    void MSGUnBattle(GameObject go)
    {
        int sumAdd = 0;
        HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        // A tap on an empty slot has muid 0 and does nothing in this branch.
        if (go.GetComponent<EmbattleFormationPos>() != null && go.GetComponent<EmbattleFormationPos>().muid != 0)
        {
            Game.GetAudioManager().PlayUIAudio(700014);
            // The fly-out animation starts before the slot item is destroyed, while the hero can
            // still be read from the slot.
            SetMoveEmbattleOver(efp[go.GetComponent<EmbattleFormationPos>().pos - 1].transform.position,
                heroPro.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid));
            DestroyImmediate(go.GetComponent<EmbattleFormationPos>().item);
            go.GetComponent<EmbattleFormationPos>().item = null;
            // The uid is saved before muid is cleared, because it is still needed afterwards.
            ulong tempUid = go.GetComponent<EmbattleFormationPos>().muid;

            totalForce -= heroPro.GetRecruitHero(go.GetComponent<EmbattleFormationPos>().muid).MaxFight;
            SaveEmbatle[go.GetComponent<EmbattleFormationPos>().pos - 1] = 0;
            go.GetComponent<EmbattleFormationPos>().muid = 0;
            go.GetComponent<EmbattleFormationPos>().mtid = 0;
            efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ActivityEmbattleItemMove>().uid = 0;
            efp[go.GetComponent<EmbattleFormationPos>().pos - 1].GetComponent<ActivityEmbattleItemMove>().tid = 0;
            sum--;
            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
            sumAdd = (int)(totalForce - originalFight);
            if (GetComponents(typeof(iTween)).Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", sumAdd, "time", 0.5f,
                "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            if (heroItemDic.ContainsKey(tempUid))
            {
                heroItemDic[tempUid].ifBattle.gameObject.SetActive(false);
                heroItemDic[tempUid].ifBattleLa.gameObject.SetActive(false);
                heroItemDic[tempUid].checkSp.gameObject.SetActive(false);
                heroItemDic[tempUid].pos = 0;
                UIEventListener.Get(heroItemDic[tempUid].gameObject).onClick = this.MSGUpBattle;
            }

        }
        // A grid entry's pos is 1-based, so pos - 1 is the slot that holds this hero.
        if (go.GetComponent<UI_EmbattleHeroItem>() != null)
        {
            SetMoveEmbattleOver(efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].transform.position,
                heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid));
            DestroyImmediate(efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].item);
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].item = null;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].muid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].mtid = 0;
            efp[go.GetComponent<UI_EmbattleHeroItem>().pos - 1].EffOne(oneTime);
            SaveEmbatle[go.GetComponent<UI_EmbattleHeroItem>().pos - 1] = 0;

            sum--;
            totalForce -= heroPro.GetRecruitHero(go.GetComponent<UI_EmbattleHeroItem>().uid).MaxFight;
            sumAdd = (int)(totalForce - originalFight);
            if (GetComponents(typeof(iTween)).Length != 0)
            {
                iTween.StopByName(gameObject, "MoveMaxFightValue");
            }
            iTween.ValueTo(gameObject, iTween.Hash("name", "MoveMaxFightValue", "from", 0, "to", sumAdd, "time", 0.5f,
                "onupdate", "MoveMaxFightValue", "oncomplete", "FightMoveOver", "oncompleteparams", totalForce));
            sumLab.text = string.Format("{0}/{1}", sum, MaxSum);
            if (heroItemDic.ContainsKey(go.GetComponent<UI_EmbattleHeroItem>().uid))
            {
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].ifBattle.gameObject.SetActive(false);
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].ifBattleLa.gameObject.SetActive(false);
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].checkSp.gameObject.SetActive(false);
                heroItemDic[go.GetComponent<UI_EmbattleHeroItem>().uid].pos = 0;
                UIEventListener.Get(go).onClick = this.MSGUpBattle;
            }
        }
        // The grid refresh rebinds entries, so the removed hero shows as free again.
        ShowNoIcon();
        wrap.RefreshList();
    }

    /// <summary>
    /// Closing is refused while any slotted hero's job is over its limit. The first failing hero's
    /// tip is shown and the window stays open. Otherwise the fight introduction window for this
    /// activity and fight is opened.
    /// </summary>
    void MSGCloseWnd(GameObject go)
    {
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] != 0)
            {
                if (!embattleHeroCountMeet((int)SaveEmbatle[i]))
                {
                    ShowEmbattleCountTips((int)SaveEmbatle[i]);
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
        }
        Game.GetAudioManager().PlayUIAudio(700007);
        List<uint> tempEmbattle = new List<uint> { 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] != 0)
            {
                tempEmbattle[i] = SaveEmbatle[i];
            }
        }

        ActivityProxy activityProxy = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;

        actWndComp.OpenFightIntroduceWnd(activityID, actFightID);
    }

    /// <summary>
    /// Runs the same job-limit check as MSGCloseWnd, then copies the six slots in order into a new
    /// list. It marks the battle as an activity battle on the PVE proxy and enters it with the
    /// activity, fight, lineup and star value.
    /// </summary>
    void MSGCombat(GameObject go)
    {
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] != 0)
            {
                if (!embattleHeroCountMeet((int)SaveEmbatle[i]))
                {
                    ShowEmbattleCountTips((int)SaveEmbatle[i]);
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        List<uint> tempEmbattle = new List<uint> { 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] != 0)
            {
                tempEmbattle[i] = SaveEmbatle[i];
            }
        }

        PVEProxy pvePro = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pvePro.openFightModule = SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE;
        BattleScene battleScene = Game.GetScenesManager().GetBattleScene() as BattleScene;
        ActivityProxy actPro = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
        // The battle is entered at most once while bl stays true, so a double tap cannot send two
        // requests.
        if (!bl)
        {
            bl = true;
            battleScene.EnterAcitivityBattle((uint)activityID, (uint)actFightID, tempEmbattle, star);
        }

    }
    /// <summary>
    /// Swaps the heroes of 1-based slots fpos and tpos. The hero from fpos (fid) moves to tpos. If
    /// tpos held a hero (tid), that hero moves to fpos; otherwise fpos is cleared. For example,
    /// with A in slot 2 and B in slot 5, a drag from 2 to 5 leaves B in slot 2 and A in slot 5.
    /// </summary>
    void RefreshEmbattleHero(ulong fid, int fpos, int ftid, ulong tid, int tpos, int ttid)
    {
        HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Both slot items are destroyed first, so SetEmbattlePosData builds fresh ones and no
        // stale item is left behind.
        if (efp[fpos - 1].item != null)
        {
            DestroyImmediate(efp[fpos - 1].item);
            efp[fpos - 1].item = null;
        }
        if (efp[tpos - 1].item != null)
        {
            DestroyImmediate(efp[tpos - 1].item);
            efp[tpos - 1].item = null;
        }
        if (fid != 0)
        {
            SetEmbattlePosData(tpos - 1, heroPro.GetRecruitHero(fid));
            SaveEmbatle[tpos - 1] = (uint)fid;
        }
        if (tid != 0)
        {
            SetEmbattlePosData(fpos - 1, heroPro.GetRecruitHero(tid));
            SaveEmbatle[fpos - 1] = (uint)tid;
        }
        else
        {
            efp[fpos - 1].mtid = 0;
            efp[fpos - 1].muid = 0;
            efp[fpos - 1].GetComponent<ActivityEmbattleItemMove>().tid = 0;
            efp[fpos - 1].GetComponent<ActivityEmbattleItemMove>().uid = 0;
            SaveEmbatle[fpos - 1] = 0;
        }
    }

    /// <summary>
    /// Called on each update of the power tween. The tween value is the offset from originalFight,
    /// cut to an int.
    /// </summary>
    void MoveMaxFightValue(float tweenValue)
    {
        int addFight = (int)tweenValue;
        fight.text = string.Format("[b]{0}[-]", originalFight + addFight);
    }

    /// <summary>
    /// Counts the decimal digits of number by dividing by 10 until nothing is left. For example,
    /// 1234 gives 4, 0 gives 1, and -45 gives 2 because the sign is not counted.
    /// </summary>
    int NumberLength(int number)
    {
        int length = 0;
        int rest = number / 10;
        length++;
        if (rest != 0)
        {
            length += NumberLength(rest);
        }
        return length;
    }

    /// <summary>
    /// Checks the job limits in restriction table entry 1 for the given id's job. The id passes
    /// while the limit is higher than the number of slotted heroes of that job, not counting any
    /// slot holding this same id. For example, a limit of 2 with two others already slotted fails,
    /// because 2 &gt; 2 is false.
    /// </summary>
    public bool embattleHeroCountMeet(int uid)
    {
        bool ifOk = true;
        Hero hero = DBStore.instance.getHero(uid);
        FormRestrict data = DBStore.instance.getFormRestrict(1);
        // If several restrictions share the job, the last one decides. A job with no restriction
        // always passes.
        for (int i = 0; i < data.Restrict.Count; i++)
        {
            if (data.Restrict[i].id == hero.Job)
            {
                if (data.Restrict[i].count > calculateEmbattleHeroCount(hero.Job, hero.HeroID))
                {
                    ifOk = true;
                }
                else
                {
                    ifOk = false;
                }
            }
        }
        return ifOk;
    }


    public int calculateEmbattleHeroCount(int type, int tid)
    {
        int count = 0;
        return CalculateEmbattleHeroTypeCount(type, count, tid);
    }

    /// <summary>
    /// Counts the slots holding a known hero whose job equals type, skipping any slot whose stored
    /// id equals tid. Empty slots and ids the hero proxy cannot resolve are not counted.
    /// </summary>
    int CalculateEmbattleHeroTypeCount(int type, int count, int tid)
    {
        HeroProxy heroPro = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        for (int i = 0; i < SaveEmbatle.Count; i++)
        {
            if (SaveEmbatle[i] != 0 && heroPro.GetRecruitHero(SaveEmbatle[i]) != null)
            {
                if (heroPro.GetRecruitHero(SaveEmbatle[i]).HeroDB.Job == type && (long)SaveEmbatle[i] != tid)
                {
                    count++;
                }
            }

        }
        return count;
    }

    /// <summary>
    /// Formats the localized limit tip from the restriction's name, the limit count for the hero's
    /// job and the job's label.
    /// </summary>
    public void ShowEmbattleCountTips(int uid)
    {
        Hero hero = DBStore.instance.getHero(uid);
        FormRestrict data = DBStore.instance.getFormRestrict(1);
        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,
          Game.GetLanguageByKey("FormRestrict100001", Game.GetLanguageByKey(data.Langrage),
          heroCountMeet(hero.HeroID).count, Game.GetLanguageByKey(CommonDefine.SetJobTips(hero.Job)))
          );
    }

    /// <summary>
    /// Returns the last restriction in entry 1 whose id matches the hero's job. If none matches, it
    /// returns a new, empty IDCount.
    /// </summary>
    public IDCount heroCountMeet(int uid)
    {
        IDCount ic = new IDCount();
        Hero hero = DBStore.instance.getHero(uid);
        FormRestrict data = DBStore.instance.getFormRestrict(1);
        for (int i = 0; i < data.Restrict.Count; i++)
        {
            if (data.Restrict[i].id == hero.Job)
            {
                ic = data.Restrict[i];
            }
        }
        return ic;
    }

    #region Enum
    /// <summary>
    /// Values are cast from EmbattleHeroTypeBtn.type in MSGHeroType, so each button's type must use
    /// these numbers.
    /// </summary>
    private enum EmbattleHeroType
    {
        All = 0,
        Defense = 1,
        Atk = 2,
        Snipe = 3,
        Assist = 5,
        MAtk = 4

    }

    #endregion
}
