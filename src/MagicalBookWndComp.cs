/*
 * Builds the artifact catalogue panel. InitData pulls every artifact from ArtifactProxy, drops
 * those whose Show is 0, sorts the rest and hands the list to a PUIWrapContent grid through
 * BuildItemByWrap. The wrap calls InitItemDataMain for each visible row, which clones extra cells
 * so a row holds EachTypeNum items, and InitItemData then fills each cell from itemData. Clicking
 * a cell shows that artifact in m_itemDetail and redraws the grid so the checked frame follows
 * lastSelectedItemID. While rows play their entry effect, Update keeps BlackBand visible until the
 * tracked row has moved into place.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MagicalBookWndComp : MonoBehaviour
{
    public GameObject m_close;

    public ArtifactInheritItemWnd m_itemDetail;
    /// <summary>
    /// List index of the last clicked cell; InitData resets it to 0.
    /// </summary>
    private int LKlastSelectedItemID;
    /// <summary>
    /// Item ID of the selected artifact; InitItemData compares each cell's item with it to show or
    /// hide the checked frame.
    /// </summary>
    private int lastSelectedItemID;

    /// <summary>
    /// Artifacts in display order; cell index i always maps to itemData[i].
    /// </summary>
    List<ArtifactProxy.EquipBase> itemData = new List<ArtifactProxy.EquipBase>();
    public UISprite BlackBand;

    public PUIWrapContent wrap;
    /// <summary>
    /// Artifact count set by BuildItemByWrap; cells whose item index reaches it are hidden.
    /// </summary>
    public int num;
    /// <summary>
    /// Cells per row and their x spacing, copied from the wrap's EachPageNum and EachPageSpacing.
    /// </summary>
    protected int EachTypeNum;
    protected int EachTypeSpacing;
    /// <summary>
    /// Stays false while rows still receive the panel entry effect; set once the row at wrap.to has
    /// been built.
    /// </summary>
    public bool AddPanelBoxPosEffectBol;
    protected Transform mMainFlyObj;


    /// <summary>
    /// Seconds since InitData showed BlackBand; 99 means idle, and Update only advances or tests it
    /// below 10.
    /// </summary>
    float tm = 99f;

    /// <summary>
    /// Keeps BlackBand up for at least 0.3 seconds, then hides it once the tracked row's local y
    /// has dropped to 196 - wrap.to*120; with wrap.to = 3 that is y &lt;= -164. Until mMainFlyObj
    /// is set the band stays visible.
    /// </summary>
    void Update()
    {
        if (BlackBand.gameObject.activeSelf)
        {
            if (tm >= 0.3 && tm < 10f)
            {
                if (mMainFlyObj != null)
                {
                    if (mMainFlyObj.transform.localPosition.y <= (196 - wrap.to*120))
                    {
                        BlackBand.gameObject.SetActive(false);
                        tm = 99f;
                    }
                }
            }
            else if(tm<10f)
            {
                tm = tm + Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData()
    {
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        // Appends every artifact held by the proxy before filtering.
        itemData.AddRange(proxy.AllArtifactDic.Values);

        // Filtering walks from the end so RemoveAt does not shift entries still to be visited.
        if (itemData.Count > 0 && itemData != null)
        {
            //移除显示配置表为0的
            for (int i = itemData.Count - 1; i >= 0; i--)
            {
                if (itemData[i].Artifact.Show == 0)
                {
                    itemData.RemoveAt(i);
                }
            }
        }
        itemData.Sort(SortArtifact);
        AddPanelBoxPosEffectBol = false;
        // Starts the BlackBand timer that Update watches; clearing AddPanelBoxPosEffectBol first
        // lets the rebuilt rows play their entry effect again.
        BlackBand.gameObject.SetActive(true);
        tm = 0f;
        LKlastSelectedItemID = 0;
        if (itemData != null && itemData.Count > 0)
        {
            m_itemDetail.gameObject.SetActive(true);
            

            // Looks up the previously selected item ID in the new order; -1 means it is no longer
            // listed.
            int tmpIndex = -1;
            int index = 0;
            foreach(ArtifactProxy.EquipBase temp in itemData)
            {
                if(temp.ItemID == lastSelectedItemID)
                {
                    tmpIndex = index;
                }
                index++;
            }
            BuildItemByWrap();
            if(itemData.Count>0)
            {
                m_itemDetail.h = 138;
                if (tmpIndex != -1)
                {
                    lastSelectedItemID = itemData[tmpIndex].ItemID;
                }
            }
            // Takes the last key as enumerated from the artifact star table and passes that
            // entry's Star to the detail view; an empty table would throw here.
            List<int> starLevel = new System.Collections.Generic.List<int>(DBStore.instance.ArtifactStarDic().Keys);
            ArtifactStar artistar = DBStore.instance.getArtifactStar(starLevel[starLevel.Count - 1]);
            m_itemDetail.h = 138;
            // The detail view opens on the first sorted artifact, and its star icons are hidden
            // right after.
            m_itemDetail.SetArtifact(itemData[0],0.75f, false, true, true, 10, artistar.Star);
            for (int i = 0; i < m_itemDetail.starS.Length; i++)
            {
                m_itemDetail.starS[i].gameObject.SetActive(false);
            }
            this.LKlastSelectedItemID = 0;
            // Selection ends on the first artifact, so RefreshList draws the checked frame on that
            // item's cell.
            lastSelectedItemID = itemData[0].ItemID;
            wrap.RefreshList(); 

        }
    }
    /// <summary>
    /// Comparison for List.Sort: higher ItemSequence first, and a pair with either item missing
    /// from the database counts as equal. Sequences 5 and 9 give -(5.CompareTo(9)) = 1, so the 9
    /// sorts ahead.
    /// </summary>
    private int SortArtifact(ArtifactProxy.EquipBase a, ArtifactProxy.EquipBase b)
    {
        Item aItem = DBStore.instance.getItem(a.ItemID);
        Item bItem = DBStore.instance.getItem(b.ItemID);

        if (aItem != null && bItem != null)
        {
            if (aItem.ItemSequence == bItem.ItemSequence)
            {
                return 0;
            }

            return -aItem.ItemSequence.CompareTo(bItem.ItemSequence);
        }
        return 0;
    }

    /// <summary>
    /// Uses the cell's m_index to pick the artifact from itemData, shows it with the same star
    /// setting as InitData, then stores index and item ID and redraws the wrap so the checked frame
    /// moves.
    /// </summary>
    public void OnClickPackItem(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);

        GuildStoItem item = obj.GetComponent<GuildStoItem>();
        if (item != null)
        {
            int index = item.m_index;
            m_itemDetail.h = 138;
            List<int> starLevel = new System.Collections.Generic.List<int>(DBStore.instance.ArtifactStarDic().Keys);
            ArtifactStar artistar = DBStore.instance.getArtifactStar(starLevel[starLevel.Count - 1]);
            m_itemDetail.SetArtifact(itemData[index], 0.75f, false, true, true, 10, artistar.Star);
            for (int i = 0; i < m_itemDetail.starS.Length; i++)
            {
                m_itemDetail.starS[i].gameObject.SetActive(false);
            }

            LKlastSelectedItemID = index;
            lastSelectedItemID = (int)item.ItemID;
            wrap.RefreshList(); 

        }

    }
    /// <summary>
    /// Replaces any TweenPosition on the detail view with one sliding x from 40 to -300 over 0.65
    /// seconds; the curve peaks at 1 at 0.8 and ends at 0.87, so the panel overshoots and settles
    /// near 40 + 0.87*(-340) = -255.8.
    /// </summary>
    void TweenDetail()
    {
        TweenPosition tweener = m_itemDetail.GetComponent<TweenPosition>();

        if (m_itemDetail.GetComponent<TweenPosition>() != null)
        {
            GameObject.Destroy(tweener);
        }
        tweener = m_itemDetail.gameObject.AddComponent<TweenPosition>();

        Keyframe[] kfs = new Keyframe[3];
        kfs[0] = new Keyframe(0f, 0f);
        kfs[0].inTangent = 0f;
        kfs[0].outTangent = 0f;
        kfs[1] = new Keyframe(0.8f, 1f);
        kfs[1].inTangent = 1f;
        kfs[1].outTangent = 1f;
        kfs[2] = new Keyframe(1f, 0.87f);
        kfs[1].inTangent = 2f;
        kfs[1].outTangent = 2f;
        tweener.animationCurve = new AnimationCurve(kfs);
        tweener.from = new Vector3(40, 0, 0);
        tweener.to = new Vector3(-300, 0, 0);
        tweener.duration = 0.65f;
        tweener.ignoreTimeScale = false;
    }

    /// <summary>
    /// Wrap callback where index is the row number. Until AddPanelBoxPosEffectBol is set, each row
    /// gets PlayerShopWnd's entry effect, and row 4's effect calls MoveFin when done.
    /// </summary>
    void InitItemDataMain(GameObject item, int index)
    {
        if (!this.AddPanelBoxPosEffectBol)
        {
            if (index == 4)
            {

                PlayerShopWnd.AddPanelBoxPosEffect(item, this.MoveFin, base.gameObject);
                
            }
            else
            {

                PlayerShopWnd.AddPanelBoxPosEffect(item);

            }
        }
        if (index == this.wrap.to)
        {
            this.mMainFlyObj = item.transform;
            this.AddPanelBoxPosEffectBol = true;
        }

        List<bool> list = new List<bool>();
        // Extra cells are siblings of the Item child named Item0, Item1 and so on; finding them by
        // name lets clones from earlier calls be reused.
        GameObject itemL = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> OtherL = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            list.Add(false);
        }
        Transform parent = itemL.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject go = parent.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (go.name == "Item" + j)
                {
                    list[j] = true;
                    OtherL.Add(go);
                }
            }
        }

        // Creates each missing extra cell i as a copy of Item, placed (i + 1) * EachTypeSpacing to
        // its right.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == false)
            {
                GameObject tmpOther = Instantiate(itemL) as GameObject;
                tmpOther.transform.parent = itemL.transform.parent;
                tmpOther.transform.localPosition = new Vector3(itemL.transform.localPosition.x + ((i + 1) * EachTypeSpacing), itemL.transform.localPosition.y, itemL.transform.localPosition.z);
                tmpOther.transform.localScale = Vector3.one;

                tmpOther.name = "Item" + i;
                list[i] = true;
                OtherL.Add(tmpOther);
            }
        }

        // Row number becomes the first item index: with EachTypeNum = 4, row 2 starts at item 8
        // and the extra cells get 9, 10 and 11; if num is 10, the cells for 10 and 11 are hidden.
        index = index * EachTypeNum;
        InitItemData(itemL, index);
        for (int i = 0; i < OtherL.Count; i++)
        {
            if (index + i + 1 >= num)
            {
                OtherL[i].SetActive(false);
            }
            else
            {
                OtherL[i].SetActive(true);
                InitItemData(OtherL[i], index + i + 1);
            }
        }

    }
    /// <summary>
    /// Fills one cell from itemData[index]: the label shows the index, GuildStoItem gets the item
    /// ID and index, and clicks go to OnClickPackItem. Artifacts whose ISSynthesis is false get a
    /// grey icon in their database colour.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        GuildStoItem guildStoItem = item.GetComponent<GuildStoItem>();
        guildStoItem.Init((uint)itemData[index].ItemID, 1, index, 0.7f);
        UIEventListener.Get(item).onClick = OnClickPackItem;

        if (itemData[index].ISSynthesis == false)
        {
            UIIconManager icon = item.GetComponentInChildren<UIIconManager>();
            if (icon != null)
            {
                Item db = DBStore.instance.getItem(itemData[index].ItemID);
                if (db != null)
                {
                    icon.AllIconGray(!itemData[index].ISSynthesis, db.ItemColor);
                }
            }
        }

        // Only the cell whose item matches lastSelectedItemID shows the checked frame; its colour
        // is reset to white either way.
        if (this.lastSelectedItemID == itemData[index].ItemID)
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(true);
            item.GetComponentInChildren<UIIconManager>().checkedFrame.color = new Color(1F, 1F, 1F);
        }
        else
        {
            item.GetComponentInChildren<UIIconManager>().checkedFrame.gameObject.SetActive(false);
            item.GetComponentInChildren<UIIconManager>().checkedFrame.color = new Color(1F, 1F, 1F);
        }
    }


    /// <summary>
    /// 使用wrap初始化背包数据
    /// </summary>
    private void BuildItemByWrap()
    {
        // Rows needed is num / EachTypeNum rounded up: 11 items at 4 per row gives (11 + 1) / 4 =
        // 3, 8 items gives 2, and no items gives 0.
        this.num = this.itemData.Count;
        //每行的数目
        this.EachTypeNum = wrap.EachPageNum;
        //间距
        this.EachTypeSpacing = wrap.EachPageSpacing;
        //显示的页数
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - (num % EachTypeNum))) / EachTypeNum;
        }
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.first = 0f;

        wrap.updateItemCallback = this.InitItemDataMain;
        wrap.clickCallback = OnClickPackItem;
        // Scrolling is off when five or fewer rows fit, on otherwise.
        if (wrap.maxNum <= 5)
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
    /// Callback for row 4's entry effect; reapplies the five-row scroll rule from BuildItemByWrap.
    /// </summary>
    void MoveFin()
    {
        if (wrap.maxNum <= 5)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
    }
}
