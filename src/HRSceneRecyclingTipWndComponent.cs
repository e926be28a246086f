/*
 * Shows the recycling result list held by RecyclingProxy as a paged grid in a PUIWrapContent.
 * Start calls InitData, which merges entries sharing a tid, sorts them by item colour, sets the
 * tip label and row count, and registers InitItemDataMain as the wrap's row callback. Each row
 * callback fills one leading cell and reuses or clones EachTypeNum - 1 sibling cells, and
 * InitItemData draws one entry's icon and count into a cell. Every click, from the close button or
 * an icon, goes to DealClickUIButton, which dispatches on the clicked GameObject's name.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class HRSceneRecyclingTipWndComponent : MonoBehaviour
{
    public PUIWrapContent wrap;

    /// <summary>
    /// Entry count after merging; cells whose entry index reaches it are hidden.
    /// </summary>
    public int numm;

    /// <summary>
    /// Entries per wrap row, copied from wrap.EachPageNum; it is a divisor in InitData, so it must
    /// not be zero.
    /// </summary>
    protected int EachTypeNum;
    protected int EachTypeSpacing;

    /// <summary>
    /// InitData points this at the proxy's own list, not a copy.
    /// </summary>
    List<HeroBaseInfo.RecycleItem> mListData = new List<HeroBaseInfo.RecycleItem>();
	// Use this for initialization
	void Start ()
    {
        InitData();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// Parameters are swapped (b first, a second), so the sort is by ItemColor descending.
    /// Dictionary indexing throws if a tid is in neither table, so every tid must exist in ItemDic or HeroDic.
    /// </summary>
    int CompareList(HeroBaseInfo.RecycleItem b, HeroBaseInfo.RecycleItem a)
    {
        Dictionary<int, Item> itemDic = new Dictionary<int, Item>();
        Dictionary<int, Hero> hitemDic = new Dictionary<int, Hero>();
        itemDic = DBStore.instance.ItemDic();
        hitemDic = DBStore.instance.HeroDic();
        int colorA = 0;
        int colorB = 0;
        if (itemDic.ContainsKey(a.tid) && itemDic[a.tid] != null)
        {
            colorA = itemDic[a.tid].ItemColor;
        }
        else if (hitemDic[a.tid] != null)
        {
            colorA = hitemDic[a.tid].ItemColor;
        }
        if (itemDic.ContainsKey(b.tid) && itemDic[b.tid] != null)
        {
            colorB = itemDic[b.tid].ItemColor;
        }
        else if (hitemDic[b.tid] != null)
        {
            colorB = hitemDic[b.tid].ItemColor;
        }
        return colorA.CompareTo(colorB);
    }
    public void InitData()
    {
        UILabel lable_t = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tips");
        RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        
        // Walks backward so removing index i never shifts lower, unvisited entries. A later
        // duplicate adds its count to an earlier entry with the same tid and is dropped, e.g.
        // [A×2, B×1, A×3] becomes [A×5, B×1]; the proxy's items are changed in place.
        for(int i = proxy.mRecyclingGoodsList.Count - 1;i >= 0;i-- )
        {
            for (int j = 0; j < proxy.mRecyclingGoodsList.Count; j++)
            {
                if (j != i && proxy.mRecyclingGoodsList[j].tid == proxy.mRecyclingGoodsList[i].tid)
                {
                    proxy.mRecyclingGoodsList[j].count += proxy.mRecyclingGoodsList[i].count;
                    proxy.mRecyclingGoodsList.Remove(proxy.mRecyclingGoodsList[i]);
                    break;
                }
            }
        }
        proxy.mRecyclingGoodsList.Sort(CompareList);
        mListData = proxy.mRecyclingGoodsList;
        lable_t.text = proxy.mRecyclingGoodsTips;
        numm = mListData.Count;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        // Ceiling division: numm 7 with EachTypeNum 3 gives (7 + 2) / 3 = 3 rows, numm 6 gives 2,
        // an empty list gives 0.
        if (numm % EachTypeNum == 0)
        {
            wrap.maxNum = numm / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (numm + (EachTypeNum - (numm % EachTypeNum))) / EachTypeNum;
        }
        Debug.Log("maxNum =" + wrap.maxNum);
        if (numm <= EachTypeNum && numm > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(false);
        // Scrolling is enabled only when there is more than one row.
        if (wrap.maxNum <= 1)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // Passing true also collects inactive children; cells cloned later get their handlers in
        // InitItemDataMain and InitItemData.
        BoxCollider[] UIEL = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider ui in UIEL)
        {
            UIEventListener uiel = UIEventListener.Get(ui.gameObject);
            uiel.onClick = DealClickUIButton;
        }

    }
    /// <summary>
    /// Fills wrap row index. The child named Item is the row's first cell, and EachTypeNum - 1
    /// siblings named Item0, Item1, … hold the rest. Siblings left by an earlier call are found by
    /// name and reused, and only missing ones are cloned from the first cell.
    /// </summary>
    void InitItemDataMain(GameObject item, int index)
    {
        List<bool> cellExists = new List<bool>();
        GameObject curOki = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> newGameObject = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            cellExists.Add(false);
        }
        Transform parent = curOki.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject cell = parent.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (cell.name == "Item" + j)
                {
                    cellExists[j] = true;
                    newGameObject.Add(cell);
                }
            }
        }
        for (int i = 0; i < cellExists.Count; i++)
        {
            if (cellExists[i] == false)
            {
                GameObject clone;
                clone = Instantiate(curOki) as GameObject;
                clone.transform.parent = curOki.transform.parent;
                // Clone i sits (i + 1) * EachTypeSpacing to the right of the first cell: spacing
                // 100 puts Item0 at +100 and Item1 at +200.
                clone.transform.localPosition = new Vector3(curOki.transform.localPosition.x + (i + 1) * EachTypeSpacing, curOki.transform.localPosition.y, curOki.transform.localPosition.z);
                clone.transform.localScale = Vector3.one;

                clone.name = "Item" + i;
                cellExists[i] = true;
                newGameObject.Add(clone);
                // Clones copy the first cell's children, so their colliders get the click handler
                // here.
                BoxCollider[] UIEL = clone.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (BoxCollider ui in UIEL)
                {
                    UIEventListener uiel = UIEventListener.Get(ui.gameObject);
                    uiel.onClick = DealClickUIButton;
                }
            }
        }
        // The row index becomes its first cell's entry index and the extra cells take the next
        // ones: with EachTypeNum 3 and numm 7, row 2 shows entry 6 and hides both extras (7 and
        // 8).
        index = index * EachTypeNum;
        InitItemData(curOki, index);
        for (int i = 0; i < newGameObject.Count; i++)
        {
            if (index + i + 1 >= numm)
            {
                newGameObject[i].SetActive(false);
            }
            else
            {
                newGameObject[i].SetActive(true);
                InitItemData(newGameObject[i], index + i + 1);
            }
        }
    }
    /// <summary>
    /// Draws entry index into a cell: the cell's own UILabel gets the index, and one icon named
    /// BtnIcon lives under its Icon child.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        HeroBaseInfo.RecycleItem Item = mListData[index];
        int id = Item.tid;
        GameObject iconPos_t = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;

        bool isCreate = false;
        GameObject newIcon = null;
        Transform t = (iconPos_t.transform);
        // An existing BtnIcon is handed to GetIconByKey for reuse; otherwise null is passed and
        // the returned object is used.
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject ob = t.GetChild(i).gameObject;
            if (ob.name == "BtnIcon")
            {
                newIcon = Game.GetResourceManager().GetIconByKey(ob, id, IconType.ItemIcon, 8, IconSize.Fine);
                isCreate = true;
            }
        }
        if (!isCreate)
        {
            newIcon = Game.GetResourceManager().GetIconByKey(newIcon, id, IconType.ItemIcon, 8, IconSize.Fine);
        }
        newIcon.GetComponent<BoxCollider>().enabled = true;
        newIcon.transform.parent = iconPos_t.transform;
        newIcon.transform.localPosition = Vector3.zero;
        newIcon.transform.localScale = Vector3.one;
        // This name is what the search above and DealClickUIButton match on.
        newIcon.name = "BtnIcon";
        if (Item.count > 0)
        {
            newIcon.GetComponent<UIIconManager>().SetIconCount(Item.count);
        }

        // Each icon gets a UIDragScrollView bound to the list's scroll view so drags starting on
        // an icon move the list.
        UIDragScrollView mUIDragScrollView = null;
        mUIDragScrollView = newIcon.GetComponent<UIDragScrollView>();
        if (mUIDragScrollView == null)
        {
            mUIDragScrollView = newIcon.AddComponent<UIDragScrollView>();
        }
        mUIDragScrollView.scrollView = wrap.transform.parent.GetComponent<UIScrollView>();
		
		UIEventListener uiel = UIEventListener.Get (newIcon.gameObject); 
		uiel.onClick = DealClickUIButton; 
    }
    /// <summary>
    /// Dispatches on the clicked object's name; BtnIcon clicks open a tip for the tid held by the
    /// icon's UIIconManager.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerRecyclingTIPWnd.NAME);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            int itemCode = clickBtn.GetComponent<UIIconManager>().tid;
            Game.GetAudioManager().PlayUIAudio(1001);
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            proxy.OpenTipById(itemCode);
        }

    }
}
