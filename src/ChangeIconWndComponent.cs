/*
 * Fills a scrolling window with either portrait choices or lend-hero choices. ShowIconList gathers
 * and sorts hero ids and avatar rows, stores their counts in Long2 and Long1, and then calls
 * TestsWrapVod. TestsWrapVod sizes the wrap in rows and installs InitItemDataMainTest as its fill
 * callback. For each row, the callback makes sure the row has EachPageNum cells and turns the row
 * number into a flat index across both sections. It then passes each cell to InitItemDataT, which
 * picks the section, shifts the row and calls ChangeIconItem.InitItemData. ShowIconList must run
 * before any row fill, because the counts, the row size and playerProxy are all set there.
 */
using System;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using System.Collections.Generic;

/// <summary>
/// Window listing heroes first, then official avatars; each wrap row holds EachPageNum cells and
/// the labels on rows carry pixel offsets.
/// </summary>
public class ChangeIconWndComponent : MonoBehaviour
{
    /// <summary>
    /// Set in ShowIconList; InitListOnBranch1 reads the player's VIP level from it to decide which
    /// avatars are locked.
    /// </summary>
    PlayerProxy playerProxy;
    public PUIWrapContent wrap;
    public int num;
    public float line;
    int officeNum;
    int heroNum;

    protected int EachTypeNum;
    protected int EachTypeSpacing;
    /// <summary>
    /// Number of listed heroes; flat indexes below it are heroes and indexes from it upward are
    /// avatars.
    /// </summary>
    public int Long2;
    /// <summary>
    /// Number of listed avatars; it is 0 in lending mode.
    /// </summary>
    public int Long1;
    /// <summary>
    /// All avatar rows, sorted by SortVip; their positions match the avatar indexes used by
    /// InitListOnBranch1.
    /// </summary>
    List<RoleAvatar> officeNames = new List<RoleAvatar>();  //官职列表
    bool mChangeIcon = true;
    List<GameObject> itemList = new List<GameObject>(); //物品列表
    protected List<ulong> mListData1 = new List<ulong>();
    /// <summary>
    /// Hero ids that passed the filter in ShowIconList, in display order.
    /// </summary>
    protected List<ulong> mListData2 = new List<ulong>();
    /// <summary>
    /// Vertical gap in pixels: avatar rows move down by it, and every fill sets the row's parent to
    /// y = -TipsT.
    /// </summary>
    public float TipsT;
    /// <summary>
    /// Extra downward shift per avatar index; e.g. 10 with 5 per row moves the second avatar row
    /// down 50.
    /// </summary>
    public int EachTipsT;
    /// <summary>
    /// Cells per row, copied from the wrap's EachPageNum; every index-to-row mapping below divides
    /// by it.
    /// </summary>
    protected int EachTypeNumT;
    /// <summary>
    /// Horizontal distance between neighbouring cells in a row.
    /// </summary>
    protected int EachTypeSpacingT;
    public PUIWrapContent TestsWrap;

    /// <summary>
    /// changeIcon true lists portrait choices (heroes plus avatars); false lists heroes to lend,
    /// with no avatar section.
    /// </summary>
    public void ShowIconList( bool changeIcon = true)
    {
        // Cleared because the window can be shown again and the lists would otherwise keep the
        // previous entries.
        mListData1.Clear();
        mListData2.Clear();

        mChangeIcon = changeIcon;
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Clicking the dark background closes the window.
        GameObject obj = PublicFunction.FindChildByNameInTager(this.gameObject, "blackBg");
        if (obj != null)
        {
            UIEventListener.Get(obj).onClick = OnClickWnd;
        }

        HeroProxy heroproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        GetOfficeIcon();
        // The main role is never listed among heroes.
        foreach (ulong current in heroproxy.PlayerHeadIcon)
        {
            if (current.Equals((ulong)playerProxy.playerBaseInfo.mainRoleID))
            {
                continue;
            }
            // Only heroes the player has recruited qualify in either mode.
            if (heroproxy.GetRecruitHero(current) != null)
            {
                if (changeIcon)
                {
                        // Portrait choice needs a hero with server data and at least 3 stars;
                        // lending takes any recruited hero.
                        if (heroproxy.GetRecruitHero(current).ServerInfo != null && heroproxy.GetRecruitHero(current).Star >= 3)
                        {
                            mListData2.Add(current);
                        }
                }
                else
                {
                    mListData2.Add(current);
                }
            } 
        }

        // SortHero orders by the table's StartStar, highest first.
        mListData2.Sort(new Comparison<ulong>(SortHero));
        officeNames.Sort(new Comparison<RoleAvatar>(SortVip));

        if (!mChangeIcon)
        {
            // Lending re-sorts by highest MaxFight, replacing the star order.
            mListData2.Sort(new Comparison<ulong>(HeroPower));
        }

        // mListData1 only serves as a count, one entry per avatar.
        for (int i = 0; i < officeNames.Count; i++)
        {
            mListData1.Insert(0, (ulong)playerProxy.playerBaseInfo.mainRoleID);
        }

        // Lending shows no avatar section.
        if (!mChangeIcon)
        {
            officeNames.Clear();
            mListData1.Clear();
        }

        // Both counts must be final before TestsWrapVod, because the row count and every cell
        // mapping read them.
        Long2 = mListData2.Count;
        Long1 = mListData1.Count;
        TestsWrapVod();
    }

    /// <summary>
    /// Hides the whole window without sending any request.
    /// </summary>
    void OnClickWnd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(SFXID.SFX_UIButtonClick);
        gameObject.SetActive(false);
    }

	/// <summary>
	/// Dictionary order is not relied on; ShowIconList re-sorts the list with SortVip.
	/// </summary>
	void GetOfficeIcon()
	{
		officeNames.Clear();
		foreach (RoleAvatar v in DBStore.instance.RoleAvatarDic().Values)
		{			
			officeNames.Add(v);
		}
	}

    /// <summary>
    /// Compares b against a, so heroes with a higher table StartStar come first; List.Sort is not
    /// stable, so heroes with equal stars may appear in any order.
    /// </summary>
    int SortHero(ulong a, ulong b)
    {
        Hero heroA = DBStore.instance.getHero((int)a);
        Hero heroB = DBStore.instance.getHero((int)b);

        return heroB.StartStar - heroA.StartStar;
    }

    /// <summary>
    /// Sorts by VIP level ascending, then by AvatarID; e.g. (VIP 2, id 7), (VIP 2, id 9), (VIP 5,
    /// id 1).
    /// </summary>
    int SortVip(RoleAvatar a, RoleAvatar b)
    {
        if (a.VIPLevel.CompareTo(b.VIPLevel) == 0)
        {
            return a.AvatarID.CompareTo(b.AvatarID);
        }
        return a.VIPLevel.CompareTo(b.VIPLevel);
    }

    /// <summary>
    /// Compares b against a, so the recruited hero with the highest MaxFight is listed first.
    /// </summary>
    int HeroPower(ulong a, ulong b)
    {
        HeroProxy hproxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        return hproxy.GetRecruitHero(b).MaxFight.CompareTo(hproxy.GetRecruitHero(a).MaxFight);
    }

    /// <summary>
    /// Row count rounds each section up to whole rows; e.g. 7 heroes, 5 per row, no avatars gives 2
    /// rows. An empty hero section still takes one row for its header.
    /// </summary>
    private void TestsWrapVod()
    {
        // The public wrap field is the source; TestsWrap is overwritten on every call.
        TestsWrap = wrap;
        EachTypeNumT = TestsWrap.EachPageNum;
        EachTypeSpacingT = TestsWrap.EachPageSpacing;
        int rowCount = 0;
        if (Long2 <= EachTypeNumT && Long2 > 0)
            rowCount++;
        else if (Long2 % EachTypeNumT == 0)
            rowCount += Long2 / EachTypeNumT;
        else
            rowCount += (Long2 + (EachTypeNumT - Long2 % EachTypeNumT)) / EachTypeNumT;
        if (rowCount == 0)
            rowCount++;
        // Avatar rows are counted from a fresh row; e.g. 0 heroes and 12 avatars at 5 per row give
        // 1 header row plus 3 avatar rows, 4 in all.
        if (Long1 <= EachTypeNumT && Long1 > 0)
            rowCount++;
        else if (Long1 % EachTypeNumT == 0)
            rowCount += Long1 / EachTypeNumT;
        else
            rowCount += (Long1 + (EachTypeNumT - Long1 % EachTypeNumT)) / EachTypeNumT;
        TestsWrap.maxNum = rowCount;
        TestsWrap.first = 0.4f;
        // Each row the wrap shows is filled through InitItemDataMainTest.
        TestsWrap.updateItemCallback=InitItemDataMainTest;
        TestsWrap.Reset(false);
        // Two rows or fewer fit without scrolling.
        if (TestsWrap.maxNum <= 2)
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        else
            TestsWrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
    }
    /// <summary>
    /// Fills wrap row index; cells are index*EachPageNum upward, hero section first, and the avatar
    /// section starts on a fresh row after padding.
    /// </summary>
    private void InitItemDataMainTest(GameObject item, int index)
    {
        // Named after its row index.
        item.name = index.ToString();
        // One flag per extra cell Item0, Item1 and so on, marking whether that cell already
        // exists.
        List<bool> TestList = new List<bool>();
        // Icon is the template cell; its parent Item also holds the extra cells and the label that
        // stores the row's y shift.
        GameObject toItem = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/Icon").gameObject;
        GameObject toItemT = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        GameObject background = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Background").gameObject;
        UILabel labelTop = PublicFunction.GetComponentByLocalPath<UILabel>(background.gameObject, "LabelTOP");
        List<GameObject> TestListT = new List<GameObject>();
        // Creates EachPageNum-1 extra cells beside the template cell "Icon".
        for (int i = 0; i < EachTypeNumT - 1; i++)
        {
            TestList.Add(false);
        }
        Transform T1 = toItem.transform.parent;
        // Collects extra cells left from an earlier fill of this recycled row, so they are reused
        // rather than cloned again.
        for (int j = 0; j < T1.childCount; j++)//物品显示
        {
            GameObject T2 = T1.GetChild(j).gameObject;
            for (int a = 0; a < EachTypeNumT; a++)
            {
                if (T2.name == "Item" + a)
                {
                    TestList[a] = true;
                    TestListT.Add(T2);
                }
            }
        }
        for (int i = 0; i < TestList.Count; i++)
        {
            if (!TestList[i])
            {
                // Each missing cell is cloned from the template and placed (i+1) spacings to its
                // right; e.g. spacing 120 puts Item2 at template x plus 360.
                GameObject obj = Instantiate(toItem) as GameObject;
                obj.transform.parent = toItem.transform.parent;
                obj.transform.localPosition = new Vector3(toItem.transform.localPosition.x + (i + 1) * EachTypeSpacingT, toItem.transform.localPosition.y, toItem.transform.localPosition.z);
                obj.transform.localScale = Vector3.one;
                obj.name = "Item" + i;
                TestList[i] = true;
                TestListT.Add(obj);
                BoxCollider[] boxs = obj.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (var box in boxs)
                {
                    // UIEventListener.Get adds a listener to each cloned collider that lacks one.
                    UIEventListener testEvent = UIEventListener.Get(box.gameObject);
                }
            }
        }

        
        // Converts the row number to the flat index of its first cell; e.g. row 2 at 5 per row
        // starts at cell 10.
        index = index * EachTypeNumT;
        int labelnum = 0;
        // The row label stores the y offset applied on an earlier fill so it can be undone.
        int.TryParse(item.GetComponent<UILabel>().text, out labelnum);
        // True when the row's first cell is a hero, i.e. index < Long2.
        if (index - Long2 + 1 <= 0)
        {
            if (Long2 == 0)
            {
                toItemT.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                toItemT.SetActive(false);
                toItemT.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
            }
            else
            {
                toItemT.SetActive(true);
                InitItemDataT(toItem, index);
                for (int i = 0; i < TestListT.Count; i++)
                {
                    // A hero row never spills into avatars; e.g. Long2 7 at 5 per row: row 1 shows
                    // heroes 5 and 6 and hides the rest.
                    if (index + i + 1 >= Long2)
                    {
                        TestListT[i].SetActive(false);

                    }
                    else
                    {
                        TestListT[i].SetActive(true);
                        InitItemDataT(TestListT[i], index + i + 1);
                    }

                }
            }
        }
        else//下面那组的东西

        {
            // With no heroes, row 0 is only a header: its cells are hidden, and Item is moved up
            // by itemSize.y with the negative of that shift stored, so InitItemDataT's undo
            // cancels it later.
            if (index == 0 && Long2 == 0)
            {
                background.SetActive(true);
                labelTop.text = Game.GetLanguageByKey("Des0xB70b");
                toItemT.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                toItemT.SetActive(false);
                toItemT.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
            }
            else
            {
                if (Long2 == 0)
                {
                    // With no heroes, row 0 is the header, so later rows shift back one row.
                    index = index - EachTypeNumT;
                }
                // A partial last hero row leaves padding; e.g. Long2 7 at 5 per row leaves 3, so
                // row 2 (index 10) maps to 7, the first avatar.
                if (Long2 % EachTypeNumT != 0)
                {
                    toItemT.SetActive(true);
                    // Subtracts the padding of the last partial hero row to map back into the
                    // joined list.
                    InitItemDataT(toItem, index - (EachTypeNumT - Long2 % EachTypeNumT));
                    for (int i = 0; i < TestListT.Count; i++)
                    {
                        // Cells past the end of both sections are hidden.
                        if (index - (EachTypeNumT - Long2 % EachTypeNumT) + i + 1 >= Long1 + Long2)
                        {
                            TestListT[i].SetActive(false);

                        }
                        else
                        {
                            TestListT[i].SetActive(true);
                            InitItemDataT(TestListT[i], index - (EachTypeNumT - Long2 % EachTypeNumT) + i + 1);
                        }

                    }
                }
                else

                {
                    // No padding here; e.g. Long2 10 at 5 per row makes row 2 start at index 10,
                    // the first avatar.
                    toItemT.SetActive(true);
                    InitItemDataT(toItem, index);
                    for (int i = 0; i < TestListT.Count; i++)
                    {
                        if (index + i + 1 >= Long1 + Long2)
                        {
                            TestListT[i].SetActive(false);

                        }
                        else
                        {
                            TestListT[i].SetActive(true);
                            InitItemDataT(TestListT[i], index + i + 1);
                        }

                    }

                }
            }

        }
        // Sets the row's parent to the same y on every row fill.
        item.transform.parent.localPosition = new Vector3(0, -TipsT, 0);
    }
    /// <summary>
    /// Indexes at or above Long2 are avatars; the first cell of a row re-applies its y offset and
    /// the section header sits only on row 0 of a section.
    /// </summary>
    private void InitItemDataT(GameObject item, int index)
    {
        // item is a cell; its grandparent is the row, whose Background holds the section header.
        GameObject background = PublicFunction.GetComponentByLocalPath<Transform>(item.transform.parent.parent.gameObject, ("Background")).gameObject;
        UILabel labelTop = PublicFunction.GetComponentByLocalPath<UILabel>(background.gameObject, "LabelTOP");
        if (index >= Long2)
        {
            index = index - Long2;
            // True only for the template cell, since the padding keeps section-relative row starts
            // at multiples of EachPageNum.
            if (index % EachTypeNumT == 0)
            {
                // The header is shown only on the first avatar row.
                background.SetActive(index == 0);
                labelTop.text = Game.GetLanguageByKey("IngameUI0035");
                int aTiR = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out aTiR);
                // Undoes the previous offset before applying the new one, since the row is
                // recycled.
                item.transform.parent.localPosition += new Vector3(0, aTiR, 0);

                // Cleared before the new shift is built up in aR.
                item.transform.parent.GetComponent<UILabel>().text = "0";
                int aR = 0;
                if (Long2 == 0)
                {
                    item.transform.parent.localPosition += new Vector3(0, TestsWrap.itemSize.y, 0);
                    aR -= (int)(TestsWrap.itemSize.y);
                }
                // The stored value is the total downward shift; e.g. no heroes, itemSize.y 100,
                // TipsT 40, EachTipsT 10, index 5 gives 40 + 50 - 100 = -10, so the row moves up
                // 10.
                item.transform.parent.localPosition += new Vector3(0, -TipsT, 0);
                aR += (int)TipsT;
                item.transform.parent.localPosition += new Vector3(0, -index * EachTipsT, 0);
                aR += (index * EachTipsT);
                item.transform.parent.GetComponent<UILabel>().text = aR.ToString();
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out aTiR);
                // The header sits at 80 minus the shift, so it moves with the cells; e.g. a stored
                // -10 puts it at 90.
                background.transform.localPosition = new Vector3(0, 80 - aTiR, 0);

            }
            InitListOnBranch1(item, index);
        }
        else
        {
            // Hero rows undo any earlier shift and stay at 0, so their header always sits at y 80.
            if (index % EachTypeNumT == 0)
            {
                background.SetActive(index == 0);
                labelTop.text = Game.GetLanguageByKey("IngameUI0036");
                int aTiR = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out aTiR);
                item.transform.parent.localPosition += new Vector3(0, aTiR, 0);
                item.transform.parent.GetComponent<UILabel>().text = "0";
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out aTiR);
                background.transform.localPosition = new Vector3(0, 80 - aTiR, 0);
            }
            InitListOnBranch2(item, index);
        }
        // Holds the section-relative index rather than the flat one.
        item.GetComponent<UILabel>().text = index.ToString();
    }
    /// <summary>
    /// Passes no avatar data and isBranch2 false, so ChangeIconItem hides the cover and keeps the
    /// hero id for clicks.
    /// </summary>
    private void InitListOnBranch2(GameObject item, int index)
    {
        ulong id = mListData2[index];
        item.GetComponent<ChangeIconItem>().InitItemData(id, this.gameObject, index, false, String.Empty, mChangeIcon, false, null);

    }

    private void InitListOnBranch1(GameObject item, int index)
    {
        ulong id = (ulong)officeNames[index].AvatarID;
        // An avatar is locked when the player's VIP level is below its VIPLevel; the RoleAvatar is
        // passed so that clicks act on its AvatarID.
        item.GetComponent<ChangeIconItem>().InitItemData(id, this.gameObject, index, true, officeNames[index].Icon, mChangeIcon, (playerProxy.playerBaseInfo.vipLevel < officeNames[index].VIPLevel), officeNames[index]);
    }

}
