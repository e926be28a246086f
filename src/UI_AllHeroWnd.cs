/*
 * Builds a scrolling grid that lists the player's owned heroes first and then the hero fragments
 * not yet recruited, filtered by a job tab. Data is read from HeroProxy and passed to ShowIHHero
 * and ShowFragmentHero, which sort it and split it into one list per job. SelectType picks the
 * pair of lists for the tab and stores their sizes in Long1 and Long2. TestsWrapVod turns those
 * sizes into a row count for the PUIWrapContent. The wrap then calls back once per visible row,
 * and CloneItem fills each slot through InitItemDataT, which sends it to the hero or the fragment
 * builder. Clicking a slot opens HeroSceneWnd for that hero and closes this window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;

/// <summary>
/// Public fields are set in the Unity inspector. TestsWrap, the five type buttons and
/// heroFragmentWnd are used without null checks.
/// </summary>
public class UI_AllHeroWnd : MonoBehaviour
{
    public UI_FragmentHeroItem fragmentHeroItem;
    public UI_IllustratedHandbookHeroItem IHHeroItem;

    public GameObject fragmentHeroPar;
    public UIGrid fragmentHeroGrid;
    public UIGrid IMHeroGrid; 
    
    public UIScrollView heroScrollview;
    public HeroSceneWndComponent heroWnd;

    public GameObject close;

    public UI_HeroFragmentData heroFragmentWnd;

    private Dictionary<ulong, UI_IllustratedHandbookHeroItem> IHHeroItemDic = new Dictionary<ulong, UI_IllustratedHandbookHeroItem>();
    /// <summary>
    /// Per-job lists of owned heroes. ClassifyHeroType clears and refills them from heroSortList on
    /// each data refresh.
    /// </summary>
    private List<RecruitHero> defenseHeroList = new List<RecruitHero>();
    private List<RecruitHero> atkHeroList = new List<RecruitHero>();
    private List<RecruitHero> snipeHeroList = new List<RecruitHero>();
    private List<RecruitHero> assistHeroList = new List<RecruitHero>();
    private List<RecruitHero> mAtkHeroList = new List<RecruitHero>();
    /// <summary>
    /// Every owned hero in CommonDefine.SortHeroList order. The All tab uses this list, and it
    /// still holds heroes whose Job matches no per-job list.
    /// </summary>
    private List<RecruitHero> heroSortList = new List<RecruitHero>();
    private Dictionary<uint, UI_FragmentHeroItem> fragmentItemList = new Dictionary<uint, UI_FragmentHeroItem>();
    /// <summary>
    /// Per-job fragment lists, kept in HeroItemDataCompareFunc order and holding only entries whose
    /// IsRecruit is false.
    /// </summary>
    private List<DRecruitHero> defenseFragmentList = new List<DRecruitHero>();
    private List<DRecruitHero> atkFragmentList = new List<DRecruitHero>();
    private List<DRecruitHero> snipeFragmentList = new List<DRecruitHero>();
    private List<DRecruitHero> assistFragmentList = new List<DRecruitHero>();
    private List<DRecruitHero> mAtkFragmentList = new List<DRecruitHero>();
    /// <summary>
    /// Every unrecruited fragment, whatever its Job, for the All tab.
    /// </summary>
    private List<DRecruitHero> fragmentSortList = new List<DRecruitHero>();

    public EmbattleHeroTypeBtn allTypeBtn;
    public EmbattleHeroTypeBtn defenseTypeBtn;
    public EmbattleHeroTypeBtn atkTypeBtn;
    public EmbattleHeroTypeBtn assistTypeBtn;
    public EmbattleHeroTypeBtn matkTypeBtn;

    /// <summary>
    /// Current tab. It is kept across RefreshAllHeroData and Refresh so the same filter stays shown
    /// after new data arrives.
    /// </summary>
    private AllHeroType typeId = AllHeroType.All;
    /// <summary>
    /// Position in the current tab's hero list whose slot InitListOnBranch2 stores in guideHeroObj
    /// for GuideHero.
    /// </summary>
    private int guideHeroIndex;
    private GameObject guideHeroObj;

    /// <summary>
    /// Slots per row and horizontal slot spacing, copied from TestsWrap before rows are built or
    /// counted.
    /// </summary>
    protected int EachTypeNumT;
    protected int EachTypeSpacingT;
    /// <summary>
    /// Hero count (Long1) and fragment count (Long2) for the active tab. Flat slot indices below
    /// Long1 are heroes, and the indices after them are fragments.
    /// </summary>
    public int Long1;
    public int Long2;
    /// <summary>
    /// Vertical shifts for fragment rows. TipsT is applied once to each fragment row, plus
    /// EachTipsT for each fragment that comes before the row.
    /// </summary>
    public float TipsT;
    public int EachTipsT;
    public PUIWrapContent TestsWrap;

    /// <summary>
    /// These values are compared with EmbattleHeroTypeBtn.type in MSGHeroType, so buttons must
    /// carry the same numbers. They are not the Job codes used when classifying: Assist is 5 here,
    /// but Job 4 fills the assist lists.
    /// </summary>
    enum AllHeroType
    {
        All = 0,
        Defense = 1,
        Atk = 2,
        Snipe = 3,
        Assist = 5,
        MAtk = 4
    }
 
	// Use this for initialization
	void Start () {
        // All five tab buttons share one handler, which reads the tab from the clicked button's
        // EmbattleHeroTypeBtn.type.
        UIEventListener.Get(allTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(defenseTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(atkTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(assistTypeBtn.gameObject).onClick = MSGHeroType;
        UIEventListener.Get(matkTypeBtn.gameObject).onClick = MSGHeroType;
	}
	
	// Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Entry point when the window opens. It records the guide index, rebuilds every list from
    /// HeroProxy and shows the All tab. The wrap is only rebuilt if this object is already active.
    /// </summary>
    public void SetAllHeroData(int index)
    {
        guideHeroIndex = index;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        
        ShowIHHero(heroProxy.HeroDataDic);
        ShowFragmentHero(heroProxy.DRecruitHeroDic);
        SelectType(AllHeroType.All);
    }
    /// <summary>
    /// Rebuilds the lists but keeps the tab the user had chosen, then hides the fragment detail
    /// window.
    /// </summary>
    public void RefreshAllHeroData()
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        ShowIHHero(heroProxy.HeroDataDic);
        ShowFragmentHero(heroProxy.DRecruitHeroDic);
        SelectType(typeId);
        FragmentPos();

        heroFragmentWnd.gameObject.SetActive(false);
    }

    /// <summary>
    /// Refreshes the list contents and asks the wrap to redraw its rows. Long1, Long2 and maxNum
    /// keep the values from the last SelectType or Refresh.
    /// </summary>
    public void RefreshHeroList()
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        ShowIHHero(heroProxy.HeroDataDic);
        ShowFragmentHero(heroProxy.DRecruitHeroDic);

        TestsWrap.RefreshList();
    }


    private void FragmentPos()
    {

        int length = IHHeroItemDic.Count / 6;
        if (length == 0) 
        {
            if (IHHeroItemDic.Count % 6 != 0)
            {
                length = length + 1;
            }
        }
        else
        {
            if (IHHeroItemDic.Count % 6 != 0)
            {
                length = length + 1;
            }
        }

        float gridPosH = 0;
        if (length == 0)
        {
            gridPosH = 160;
        }
        else
        {
            gridPosH = 200 - length * 145;
        }
    }
    /// <summary>
    /// Highlights the matching button and passes the matching hero and fragment lists to
    /// NewShowHeroItem. typeId is set first because the per-slot builders read it to pick their
    /// list.
    /// </summary>
    private void SelectType(AllHeroType type)
    {
        typeId = type;

        switch (type)
        {
            case AllHeroType.All:
                allTypeBtn.TypeBtnSp(true);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);
                NewShowHeroItem(heroSortList, fragmentSortList);
                break;
            case AllHeroType.Assist:
                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(true);
                matkTypeBtn.TypeBtnSp(false);
                NewShowHeroItem(assistHeroList, assistFragmentList);
                break;
            case AllHeroType.Atk:
                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(true);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);
                NewShowHeroItem(atkHeroList, atkFragmentList);
                break;
            case AllHeroType.Defense:
                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(true);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);
                NewShowHeroItem(defenseHeroList, defenseFragmentList);
                break;
            case AllHeroType.MAtk:
                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(true);
                NewShowHeroItem(mAtkHeroList, mAtkFragmentList);
                break;
            case AllHeroType.Snipe:
                allTypeBtn.TypeBtnSp(false);
                defenseTypeBtn.TypeBtnSp(false);
                atkTypeBtn.TypeBtnSp(false);
                assistTypeBtn.TypeBtnSp(false);
                matkTypeBtn.TypeBtnSp(false);
                NewShowHeroItem(snipeHeroList, snipeFragmentList);
                break;
        }
    }
    /// <summary>
    /// Builds a new sorted list from the dictionary values, then splits it by job.
    /// </summary>
    private void ShowIHHero(Dictionary<ulong, RecruitHero> info)
    {
        heroSortList.Clear();
        heroSortList = new List<RecruitHero>(info.Values);
        heroSortList.Sort(CommonDefine.SortHeroList);

        ClassifyHeroType(heroSortList);
    }

    /// <summary>
    /// Sorts a copy of the fragment dictionary values. It then clears all six fragment lists and
    /// refills them, so calling it again never duplicates entries.
    /// </summary>
    private void ShowFragmentHero(Dictionary<uint, DRecruitHero> info)
    {
        List<DRecruitHero> infoSortList = new List<DRecruitHero>(info.Values);
        infoSortList.Sort(HeroItemDataCompareFunc);


        defenseFragmentList.Clear();
        mAtkFragmentList.Clear();
        snipeFragmentList.Clear();
        assistFragmentList.Clear();
        atkFragmentList.Clear();

        fragmentSortList.Clear();
        for (int i = 0; i < infoSortList.Count; i++ )
        {
            // Fragments of heroes already recruited are left out of every list, so they never
            // appear as fragment slots.
            if (infoSortList[i].IsRecruit) continue;
            switch (infoSortList[i].HeroDB.Job)
            {
                case 1:
                    defenseFragmentList.Add(infoSortList[i]);
                    break;
                case 5:
                    mAtkFragmentList.Add(infoSortList[i]);
                    break;
                case 3:
                    snipeFragmentList.Add(infoSortList[i]);
                    break;
                case 4:
                    assistFragmentList.Add(infoSortList[i]);
                    break;
                case 2:
                    atkFragmentList.Add(infoSortList[i]);
                    break;
                default:
                    break;
            }
            // This is added after the switch, so fragments with a Job outside 1 to 5 still appear
            // under All.
            fragmentSortList.Add(infoSortList[i]);

        }
    }

    /// <summary>
    /// 武将碎片比较
    /// </summary>
    private int HeroItemDataCompareFunc(DRecruitHero a, DRecruitHero b)
    {
        // Entries with ISRecruit set sort first. Ties are broken by ItemSequence, descending,
        // because b's value is subtracted from a's. For example, sequences 3 and 8 give 8 − 3 = 5,
        // so 8 comes first.
        if (a.ISRecruit != b.ISRecruit)
        {
            if (a.ISRecruit)
                return -1;
            else if (b.ISRecruit)
                return 1;
            else
                return b.ItemDB.ItemSequence - a.ItemDB.ItemSequence;
        }
        
        return b.ItemDB.ItemSequence - a.ItemDB.ItemSequence;
    }

    /// <summary>
    /// Splits heroes by HeroDB.Job: 1 defense, 2 attack, 3 snipe, 4 assist, 5 mAtk. Any other Job
    /// is only kept in heroSortList. Input order is preserved, so each list stays sorted.
    /// </summary>
    private void ClassifyHeroType(List<RecruitHero> info)
    {
        defenseHeroList.Clear();
        atkHeroList.Clear();
        snipeHeroList.Clear();
        assistHeroList.Clear();
        mAtkHeroList.Clear();

        for (int i = 0; i < info.Count; i++)
        {
            switch (info[i].HeroDB.Job)
            {
                case 4:
                    assistHeroList.Add(info[i]);
                    break;
                case 2:
                    atkHeroList.Add(info[i]);
                    break;
                case 1:
                    defenseHeroList.Add(info[i]);
                    break;
                case 5:
                    mAtkHeroList.Add(info[i]);
                    break;
                case 3:
                    snipeHeroList.Add(info[i]);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Stores the counts that the row math and slot builders rely on. It rebuilds the wrap only
    /// while this object is active, so an inactive window keeps its old rows until it is shown.
    /// </summary>
    private void NewShowHeroItem(List<RecruitHero> heroInfo, List<DRecruitHero> fragmentInfo)
    {
        Long1 = heroInfo.Count;
        Long2 = fragmentInfo.Count;
        
        if (this.gameObject.activeSelf)
        {
            TestsWrapVod();
        }
    }

    private void MSGHeroType(GameObject go)
    {
        // Clicking the tab already shown does nothing. Otherwise it plays a UI sound and switches
        // to the new tab.
        if (go.GetComponent<EmbattleHeroTypeBtn>().type != (int)typeId)
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            SelectType((AllHeroType)go.GetComponent<EmbattleHeroTypeBtn>().type);
            FragmentPos();
        }

    }

    /// <summary>
    /// Redraws in place while active. UpdateRowCounts recomputes the counts for the current tab,
    /// and Reset(false) is used instead of TestsWrapVod. The callbacks set earlier by TestsWrapVod
    /// are left as they are.
    /// </summary>
    public void Refresh()
    {
        if (this.gameObject.activeSelf)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            ShowIHHero(heroProxy.HeroDataDic);
            ShowFragmentHero(heroProxy.DRecruitHeroDic);
            UpdateRowCounts();

            TestsWrap.Reset(false);
            // Scrolling is turned off only for these two exact cases: no heroes with 4 rows, or no
            // fragments with 3 rows. Any other layout scrolls.
            if (Long1 == 0 && TestsWrap.maxNum == 4)
            {
                TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            }
            else if (Long2 == 0 && TestsWrap.maxNum == 3)
            {
                TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
            }
            else
            {
                TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
            }
            heroFragmentWnd.Refresh();
        }
    }

    /// <summary>
    /// Rounds each count up to whole rows, and the hero part takes at least one row. Example: 5
    /// slots per row, 7 heroes and 3 fragments give (7+4)/5 = 2, plus (3+4)/5 = 1, so maxNum is 3.
    /// With 0 heroes, the hero part still takes one placeholder row.
    /// </summary>
    private void UpdateRowCounts()
    {
        switch (typeId)
        {
            case AllHeroType.All: Long1 = heroSortList.Count; Long2 = fragmentSortList.Count; break;
            case AllHeroType.Assist: Long1 = assistHeroList.Count; Long2 = assistFragmentList.Count; break;
            case AllHeroType.Atk: Long1 = atkHeroList.Count; Long2 = atkFragmentList.Count; break;
            case AllHeroType.Defense: Long1 = defenseHeroList.Count; Long2 = defenseFragmentList.Count; break;
            case AllHeroType.MAtk: Long1 = mAtkHeroList.Count; Long2 = mAtkFragmentList.Count; break;
            case AllHeroType.Snipe: Long1 = snipeHeroList.Count; Long2 = snipeFragmentList.Count; break;
        }
        EachTypeNumT = TestsWrap.EachPageNum;
        int rows1 = (Long1 + EachTypeNumT - 1) / EachTypeNumT;
        int rows2 = (Long2 + EachTypeNumT - 1) / EachTypeNumT;
        TestsWrap.maxNum = Mathf.Max(rows1, 1) + rows2;
    }

    /// <summary>
    /// Shows the clicked fragment's data in the fragment detail window.
    /// </summary>
    private void MSGFragmentIcon(GameObject go)
    {
        heroFragmentWnd.SetHeroFragMentData(go.GetComponent<UI_FragmentHeroItem>().mData);
    }
    /// <summary>
    /// Opens the hero scene for the slot's uid at the top UI layer. This window is closed after the
    /// new one is opened.
    /// </summary>
    void MSGHeroIcon(GameObject go)
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        HeroSceneWnd.HeroWndData heroWndData = new HeroSceneWnd.HeroWndData();
        heroWndData.index = go.GetComponent<UI_IllustratedHandbookHeroItem>().uid;
        heroWndData.type = HeroSceneWnd.HeroWndType.Hero;
        Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, heroWndData, EUILayer.MaxLayer);
        Game.GetUIManager().CloseWnd(AllHeroWnd.NAME, false);
    }

    /// <summary>
    /// heroIcon is set by the slot builders: true for an owned hero, false for a fragment. Owned
    /// heroes are opened by the slot's uid, and fragments by mData.Uid cast to int. In both cases
    /// this window is closed before HeroSceneWnd opens.
    /// </summary>
    void MSGClickHeroIcon(GameObject go)
    {
        if (go.GetComponent<UI_FragmentHeroItem>().heroIcon)
        {
            HeroSceneWnd.HeroWndData heroWndData = new HeroSceneWnd.HeroWndData();
            heroWndData.index = go.GetComponent<UI_FragmentHeroItem>().uid;
            heroWndData.type = HeroSceneWnd.HeroWndType.Hero;
		    Game.GetUIManager().CloseWnd(AllHeroWnd.NAME , false);
            Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, heroWndData,EUILayer.MaxLayer);
		}
        else
        {
            HeroSceneWnd.HeroWndData heroWndData = new HeroSceneWnd.HeroWndData();
            heroWndData.index = (int)go.GetComponent<UI_FragmentHeroItem>().mData.Uid;
            heroWndData.type = HeroSceneWnd.HeroWndType.Hero;
            Game.GetUIManager().CloseWnd(AllHeroWnd.NAME , false);
            Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, false, false, heroWndData, EUILayer.MaxLayer);
        }
    }

    void TestsWrapVod()
    {
        EachTypeNumT = TestsWrap.EachPageNum;
        EachTypeSpacingT = TestsWrap.EachPageSpacing;

        // Counts rows in the same way as UpdateRowCounts, but by hand. A non-zero count up to one
        // row's worth takes one row, an exact multiple takes count/N rows, and anything else is
        // padded up to the next multiple. Example: N = 5 and 7 heroes give (7+3)/5 = 2 rows.
        int item = 0;
        if (Long1 <= EachTypeNumT && Long1 > 0)
        {
            item += 1;
        }
        else
        {
            if (Long1 % EachTypeNumT == 0)
            {
                item += Long1 / EachTypeNumT;
            }
            else
            {
                item += (Long1 + (EachTypeNumT - Long1 % EachTypeNumT)) / EachTypeNumT;
            }
        }
        // With no heroes, one empty row is still reserved. That keeps the fragment rows starting
        // at row 1, which CloneItem relies on.
        if (item == 0)
        {
            item += 1;
        }
        if (Long2 <= EachTypeNumT && Long2 > 0)
        {
            item += 1;
        }
        else
        {
            if (Long2 % EachTypeNumT == 0)
            {
                item += Long2 / EachTypeNumT;
            }
            else
            {
                item += (Long2 + (EachTypeNumT - Long2 % EachTypeNumT)) / EachTypeNumT;
            }
        }

        // Wrap setup starts from the top. Each row is filled by InitItemDataMainTest, and clicks
        // on slots go to MSGClickHeroIcon.
        TestsWrap.maxNum = item;
        TestsWrap.first = 0;
        TestsWrap.updateItemCallback = InitItemDataMainTest;
        TestsWrap.clickCallback = MSGClickHeroIcon;
        TestsWrap.Reset(true);
        if (Long1 == 0 && TestsWrap.maxNum == 4)
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else if (Long2 == 0 && TestsWrap.maxNum == 3)
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Applies the same scroll toggle as TestsWrapVod. In the no-hero, 4-row case it also removes
    /// the spring components from the scroll panel immediately, before turning scrolling off.
    /// </summary>
    private void ScrollViewMoveOver(GameObject item, int index)
    {
        if (Long1 == 0 && TestsWrap.maxNum == 4)
        {
            DestroyImmediate(TestsWrap.transform.parent.GetComponent<PSpringPosition>());
            DestroyImmediate(TestsWrap.transform.parent.GetComponent<SpringPanel>());
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else if (Long2 == 0 && TestsWrap.maxNum == 3)
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }

    /// <summary>
    /// A row callback runs only while the window is active, because StartCoroutine needs an active
    /// object.
    /// </summary>
    void InitItemDataMainTest(GameObject item, int index)
    {
        if (this.gameObject.activeSelf)
            StartCoroutine(CloneItem(item, index));
    }

    /// <summary>
    /// Fills one wrap row. The row's "Item/Icon" child is the first slot, and EachTypeNumT − 1
    /// sibling copies named "Item0", "Item1" and so on are made for the other slots. Copies found
    /// from earlier passes are reused rather than created again.
    /// </summary>
    IEnumerator CloneItem(GameObject item, int index)
    {
        if (this.gameObject.activeSelf)
        {
            item.name = index.ToString();
            List<bool> intlist = new List<bool>();
            GameObject items = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/Icon").gameObject;
            GameObject mainitems = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
            GameObject Background = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Background").gameObject;
            List<GameObject> objlist = new List<GameObject>();
            // Each flag marks whether the extra slot at that position exists yet. They start false
            // and are set by the name scan below.
            for (int i = 0; i < EachTypeNumT - 1; i++)
            {
                intlist.Add(false);
            }
            Transform tran = items.transform.parent;
            // Slots already under "Item" are collected in child order, so reused rows keep their
            // earlier copies.
            for (int i = 0; i < tran.childCount; i++)
            {
                GameObject obj = tran.GetChild(i).gameObject;
                for (int ci = 0; ci < EachTypeNumT; ci++)
                {
                    if (obj.name == "Item" + ci)
                    {
                        intlist[ci] = true;
                        objlist.Add(obj);
                    }
                }
            }
            // Missing slots are copied from the template. Copy i is placed (i+1) spacings to the
            // right of it.
            for (int i = 0; i < intlist.Count; i++)
            {
                if (intlist[i] == false)
                {
                    GameObject clone = Instantiate(items) as GameObject;
                    clone.transform.parent = items.transform.parent;
                    clone.transform.localPosition = new Vector3(items.transform.localPosition.x + (i + 1) * EachTypeSpacingT, items.transform.localPosition.y, items.transform.localPosition.z);
                    clone.transform.localScale = Vector3.one;
                    clone.name = "Item" + i;
                    intlist[i] = true;
                    objlist.Add(clone);
                    // Yielding a plain value suspends the coroutine until the next frame, so the
                    // click listeners are attached one frame after the copy is made.
                    yield return 0.1f;
                    BoxCollider[] mColliders = clone.gameObject.GetComponentsInChildren<BoxCollider>();
                    foreach (BoxCollider mCollider in mColliders)
                    {
                        UIEventListener listener = UIEventListener.Get(mCollider.gameObject);
                        listener.onClick = MSGClickHeroIcon;
                    }
                }

            }

            // Turns the row number into the flat index of its first slot. Example: with 5 slots
            // per row, row 2 starts at 10.
            index = index * EachTypeNumT;
            int tipnum = 0;
            int.TryParse(item.GetComponent<UILabel>().text, out tipnum);
            // True when the row starts inside the hero range, meaning its first flat index is at
            // most Long1 − 1.
            if (index - Long1 + 1 <= 0)
            {
                if (Long1 == 0)
                {
                    if (index == 0)
                    {
                        Background.SetActive(true);
                    }
                    mainitems.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                    mainitems.SetActive(false);
                    mainitems.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
                    Background.transform.localPosition = new Vector3(0, -100 + TestsWrap.itemSize.y, 0);
                }
                else
                {
                    // Hero row: the first slot gets the row's start index, and extra slot i gets
                    // start + i + 1. Slots at or past Long1 are hidden, so the last hero row can
                    // end partly empty.
                    mainitems.SetActive(true);
                    InitItemDataT(items, index);
                    for (int i = 0; i < objlist.Count; i++)
                    {

                        if ((index + i + 1) >= Long1)
                        {
                            objlist[i].SetActive(false);
                        }
                        else
                        {
                            objlist[i].SetActive(true);
                            InitItemDataT(objlist[i], index + i + 1);
                        }
                    }
                }
            }
            else
            {
                // With no heroes, row 0 is the reserved empty row. Only its Background is shown.
                // The item is moved up by one row height, and that shift is written into its label
                // as a negative number so it can be undone later.
                if (index == 0 && Long1 == 0)
                {
                    Background.SetActive(true);
                    mainitems.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                    mainitems.SetActive(false);
                    mainitems.transform.localPosition = new Vector3(0, TestsWrap.itemSize.y, 0);
                    Background.transform.localPosition = new Vector3(0, -100 + TestsWrap.itemSize.y, 0);
                }
                else
                {
                    if (Long1 == 0)
                    {
                        // With no heroes, fragments begin at row 1, so one row of indices is
                        // removed to start them at flat index 0.
                        index = index - EachTypeNumT;
                    }
                    // If the last hero row is only partly filled, the padding slots are skipped.
                    // Example: N = 5 and Long1 = 7. Row 2 starts at 10, minus (5 − 2) gives 7,
                    // which is fragment 0 once InitItemDataT subtracts Long1.
                    if (Long1 % EachTypeNumT != 0)
                    {
                        mainitems.SetActive(true);
                        InitItemDataT(items, index - (EachTypeNumT - Long1 % EachTypeNumT));
                        for (int i = 0; i < objlist.Count; i++)
                        {

                            // Slots past the last fragment (flat index Long1 + Long2 or more) are
                            // hidden.
                            if (index - (EachTypeNumT - Long1 % EachTypeNumT) + i + 1 >= Long2 + Long1)
                            {
                                objlist[i].SetActive(false);
                            }
                            else
                            {
                                objlist[i].SetActive(true);
                                InitItemDataT(objlist[i], index - (EachTypeNumT - Long1 % EachTypeNumT) + i + 1);
                            }
                        }
                    }
                    else
                    {
                        // With no padding to skip, slot indices continue straight from the row's
                        // start index.
                        mainitems.SetActive(true);
                        InitItemDataT(items, index);
                        for (int i = 0; i < objlist.Count; i++)
                        {

                            if ((index + i + 1) >= Long2 + Long1)
                            {
                                objlist[i].SetActive(false);
                            }
                            else
                            {
                                objlist[i].SetActive(true);
                                InitItemDataT(objlist[i], index + i + 1);
                            }
                        }
                    }
                }
            }
            // With no fragments, the row's Background is never shown.
            if (Long2 == 0)
            {
                Background.SetActive(false);
            }
        }
    }

	/// <summary>
	/// Sets up one slot from its flat index. The "Item" parent's UILabel text holds that row's
	/// current vertical offset, so a reused row can undo its old shift before it gets a new one.
	/// </summary>
	private void InitItemDataT(GameObject item,int index ){
        item.transform.parent.GetComponent<UILabel>().color = Color.white;
        GameObject Background = PublicFunction.GetComponentByLocalPath<Transform>(item.transform.parent.parent.gameObject, "Background").gameObject;
        // Each slot call rewrites the row's Background. It ends visible only in the row holding
        // the last owned hero, because later slots in that row are hidden and never call here.
        if (index == Long1 - 1)
        {
            Background.gameObject.SetActive(true);
        }
        else
        {
            Background.gameObject.SetActive(false);
        }
        // Fragment slot: from here on, index is the position in the fragment list.
        if (index >= Long1)
        {
            index = index - Long1;
            // This applies only to a row's first fragment slot. The old offset is undone, and then
            // the new one is built: up one row height if there are no heroes, then down TipsT,
            // then down index × EachTipsT. Example: TipsT 30, EachTipsT 4 and fragment index 10
            // store an offset of 70.
            if (index % EachTypeNumT == 0)
            {
                int oldOffset = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out oldOffset);
                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, oldOffset, 0);
                Background.transform.localPosition = Background.transform.localPosition + new Vector3(0, oldOffset, 0);
                item.transform.parent.GetComponent<UILabel>().text = "0";
                int newOffset = 0;
                if (Long1 == 0)
                {
                    item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, TestsWrap.itemSize.y, 0);
                    Background.transform.localPosition = Background.transform.localPosition + new Vector3(0, TestsWrap.itemSize.y, 0);
                    newOffset -= (int)TestsWrap.itemSize.y;
                }

                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, -TipsT, 0);
                Background.transform.localPosition = Background.transform.localPosition + new Vector3(0, -TipsT, 0);
                newOffset += (int)TipsT;
                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, -(index * EachTipsT), 0);
                Background.transform.localPosition = Background.transform.localPosition + new Vector3(0, -(index * EachTipsT), 0);
                newOffset += index * EachTipsT;
                // Stored with the opposite sign to the move, so adding it back on reuse puts the
                // row back in place.
                item.transform.parent.GetComponent<UILabel>().text = newOffset.ToString();
            }
            InitListOnBranch1(item, index);
        }
        else
        {
            // Hero rows carry no shift. A row that was shifted as a fragment row is moved back and
            // its stored offset is reset to 0.
            if (index % EachTypeNumT == 0)
            {
                int oldOffset = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out oldOffset);
                item.transform.parent.localPosition = item.transform.parent.localPosition + new Vector3(0, oldOffset, 0);
                Background.transform.localPosition = Background.transform.localPosition + new Vector3(0, oldOffset, 0);
                item.transform.parent.GetComponent<UILabel>().text = "0";
            }
            InitListOnBranch2(item, index);
        }

        // For fragments, this label holds the fragment-list index, not the flat index.
        item.GetComponent<UILabel>().text = index.ToString();
    }

    /// <summary>
    /// Fills a fragment slot from the current tab's fragment list. Indices past the list hide the
    /// slot.
    /// </summary>
    void InitListOnBranch1(GameObject item,int index)
    {
        if (index + 1 > Long2)
        {
            item.SetActive(false);
            return;
        }
        item.SetActive(true);
        UI_FragmentHeroItem slotItem = item.GetComponent<UI_FragmentHeroItem>();
        slotItem.heroIcon = false;
        GameObject go = null;
        bool haveTag = false;
        // typeId picks the list, and it is the one SelectType used for Long2, so index stays
        // within range.
        DRecruitHero fragmentSortData = new DRecruitHero();
        switch (typeId)
        {
            case AllHeroType.All:
                fragmentSortData = fragmentSortList[index];
                break;
            case AllHeroType.Assist:
                fragmentSortData = assistFragmentList[index];
                break;
            case AllHeroType.Atk:
                fragmentSortData = atkFragmentList[index];
                break;
            case AllHeroType.Defense:
                fragmentSortData = defenseFragmentList[index];
                break;
            case AllHeroType.MAtk:
                fragmentSortData = mAtkFragmentList[index];
                break;
            case AllHeroType.Snipe:
                fragmentSortData = snipeFragmentList[index];
                break;
        }
        Transform tran = slotItem.Heroicon;
        // Reuses an icon already named "BtnIcon" under the slot if there is one. Otherwise a null
        // object is passed so the resource manager makes a new icon. Either way the icon's own
        // collider is turned off.
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject obj = tran.GetChild(i).gameObject;
            if (obj.name == "BtnIcon")
            {
                go = Game.GetResourceManager().GetIconByKey(obj, fragmentSortData.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
                haveTag = true;
                go.GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (!haveTag)
        {
            go = Game.GetResourceManager().GetIconByKey(go, fragmentSortData.HeroDB.HeroID, IconType.HeroIcon, 10, IconSize.Thick);
            go.GetComponent<BoxCollider>().enabled = false;
        }
        go.transform.parent = slotItem.Heroicon.transform;
        go.transform.localPosition = Vector3.zero;
        go.name = "BtnIcon";
        go.transform.localScale = Vector3.one;

        // The icon starts grey and shows the base star, evolution frame and zero awake level from
        // the hero table, since the hero is not owned yet.
        UIIconManager icon = go.GetComponent<UIIconManager>();
        icon.IconGray(true);
        icon.SetIconJob(fragmentSortData.HeroDB.Job);
        icon.SetStar(fragmentSortData.HeroDB.StartStar, false);
        icon.ShowIconHeroFrameSprite(fragmentSortData.HeroDB.EvolutionId);
        icon.SetHeroAwake(0);
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            icon.SetArmsIcon(fragmentSortData.HeroDB.HeroID, 1);
        }
        icon.ActiveIconName(false);
        slotItem.mData = fragmentSortData;
        // Shows collected pieces out of the pieces needed to combine, for example "30/50".
        slotItem.sum.text = string.Format("[b]{0}/{1}[-][-]", fragmentSortData.HeroDebris.count, fragmentSortData.ItemDB.CombineCount);
        UISprite maxSp = PublicFunction.GetComponentByLocalPath<UISprite>(slotItem.sumSlider.gameObject, "Max");
        // Once enough pieces are collected, the icon is shown in colour with its full effect and
        // the "Max" marker.
        if (fragmentSortData.ItemDB.CombineCount <= fragmentSortData.HeroDebris.count)
        {
            icon.ShowIconMaxEff(true, 0.5f);
            icon.IconGray(false);
            maxSp.gameObject.SetActive(true);
        }
        else
        {
            icon.ShowIconMaxEff(false, 0.5f);
            icon.IconGray(true);
            maxSp.gameObject.SetActive(false);
        }
        // Progress bar fill. Example: 30 of 50 pieces gives 0.6. The value is above 1 once more
        // pieces than needed are held.
        slotItem.sumSlider.value = (float)fragmentSortData.HeroDebris.count / (float)fragmentSortData.ItemDB.CombineCount;
        slotItem.sumSlider.gameObject.SetActive(true);
        slotItem.sum.gameObject.SetActive(true);
        slotItem.ifUpgrade.gameObject.SetActive(false);
        slotItem.nameSp.MakePixelPerfect();
        slotItem.nameSp.alpha = 0.5f;
        slotItem.nameLabel.text = Game.GetLanguageByKey(fragmentSortData.HeroDB.NameID);
        slotItem.nameLabel.color = new Color32(144, 129, 91, 255);
        slotItem.nameLabel.gameObject.SetActive(true);
        slotItem.Heroicon.localPosition = new Vector3(0f, 13, 0f);
        icon.ShowIfBattle(false);
        icon.heroQuantity.gameObject.SetActive(false);
        icon.newLv.gameObject.SetActive(false);
        icon.lvBG.gameObject.SetActive(false);
        icon.ShowUpgradeSp(false);
        item.transform.parent.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Fills an owned-hero slot from the current tab's hero list. The icon is keyed by SkinID, and
    /// this slot is marked as a hero for MSGClickHeroIcon.
    /// </summary>
    void InitListOnBranch2(GameObject item, int index)
    {
        UI_FragmentHeroItem slotItem = item.GetComponent<UI_FragmentHeroItem>();
        slotItem.heroIcon = true;
        GameObject go = null;
        bool haveTag = false;
        RecruitHero heroSortData = new RecruitHero();
        switch (typeId)
        {
            case AllHeroType.All:
                heroSortData = heroSortList[index];
                break;
            case AllHeroType.Assist:
                heroSortData = assistHeroList[index];
                break;
            case AllHeroType.Atk:
                heroSortData = atkHeroList[index];
                break;
            case AllHeroType.Defense:
                heroSortData = defenseHeroList[index];
                break;
            case AllHeroType.MAtk:
                heroSortData = mAtkHeroList[index];
                break;
            case AllHeroType.Snipe:
                heroSortData = snipeHeroList[index];
                break;
        }
        Transform tran = slotItem.Heroicon;
        // This works the same way as the fragment slot: an existing "BtnIcon" child is reused, and
        // its collider is turned off.
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject obj = tran.GetChild(i).gameObject;
            if (obj.name == "BtnIcon")
            {
                go = Game.GetResourceManager().GetIconByKey(obj, (int)heroSortData.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
                haveTag = true;
                go.GetComponent<BoxCollider>().enabled = false;
            }
        }
        if (haveTag == false)
        {
            go = Game.GetResourceManager().GetIconByKey(go, (int)heroSortData.SkinID, IconType.HeroIcon, 10, IconSize.Thick);
            go.GetComponent<BoxCollider>().enabled = false;
        }
        // Removes any colour tween from the reused icon so it cannot change the icon's colour.
        TweenColor tweenColor = go.GetComponent<UIIconManager>().icon.GetComponent<TweenColor>();
        if (tweenColor != null)
            Destroy(tweenColor);

        go.transform.parent = slotItem.Heroicon.transform;
        go.transform.localPosition = Vector3.zero;
        go.name = "BtnIcon";
        go.transform.localScale = Vector3.one;

        UIIconManager icon = go.GetComponent<UIIconManager>();
        // The grey state set here is cleared a few lines below, so owned heroes always end in
        // colour.
        icon.IconGray(true);
        icon.SetIconJob(heroSortData.HeroDB.Job);
        icon.SetStar(heroSortData.Star, false);
        slotItem.hData = heroSortData;
        icon.SetNewHeroLv((int)heroSortData.Level);
        icon.ShowIconHeroFrameSprite((int)heroSortData.EvolutionID);
        icon.SetHeroAwake(heroSortData.HeroTalentData.AwakeLevel);
        icon.ShowIfBattle(false);
        icon.ShowUpgradeSp(heroSortData.IsShowHeroPrompt());
        icon.IconGray(false);
        icon.SetPlayerIcon((int)heroSortData.SkinID, CampProxy.mLastSelfRank);
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            // The arms icon is shown only once the player meets the level needed for that feature.
            // Owned heroes pass the hero's uid and arms level, while fragments pass the table
            // HeroID and level 1.
            icon.SetArmsIcon((int)heroSortData.Uid, heroSortData.GetHeroArms.GetLevel);
        }
        slotItem.sumSlider.gameObject.SetActive(false);
        slotItem.sum.gameObject.SetActive(false);
        slotItem.uid = (int)heroSortData.Uid;
        slotItem.nameSp.alpha = 1f;
        icon.ActiveIconName(false);
        slotItem.nameLabel.gameObject.SetActive(true);
        slotItem.nameLabel.text = string.Format("[b]{0}[-]", Game.GetLanguageByKey(heroSortData.NAMEID));
        slotItem.nameLabel.color = new Color32(144, 129, 91, 255);
        slotItem.Heroicon.localPosition = new Vector3(0f, 13, 0f);
        slotItem.nameSp.MakePixelPerfect();
        item.transform.parent.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        // Records the slot that shows the guided hero. It is only set once that hero's row has
        // been built, and it is not cleared on later passes.
        if (index == guideHeroIndex)
            guideHeroObj = item;
    }
    /// <summary>
    /// Clicks the slot recorded in guideHeroObj, opening that hero's scene as if the player had
    /// tapped it.
    /// </summary>
    public void GuideHero()
    {
        MSGClickHeroIcon(guideHeroObj);
    }
    /// <summary>
    /// Returns true when HeroUpStarBl is set on the hero.
    /// </summary>
    bool IfUpgrade(RecruitHero info)
    {
        bool tag = false;
        if (info.HeroUpStarBl)//英雄可进化
        {
            tag = true;
        }
        return tag;
    }
}
