/*
 * Shows the recycling reward list from RecyclingProxy in a PUIWrapContent, one entry per wrap row,
 * each with an icon, count, name and a gem-or-other caption. Start calls InitData, which takes the
 * proxy's list as it is, sets the row count and scroll state and registers InitItemDataMain; that
 * callback passes each row's Item cell to InitItemData. Only the close button reacts to clicks
 * here.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class HRSceneRecyclingTipWndComponent1 : MonoBehaviour
{
    private float mlesstime;
    public PUIWrapContent wrap;
    public int numm;

    protected int EachTypeNum;
    protected int EachTypeSpacing;

    /// <summary>
    /// Holds the proxy's own list, not a copy; no merging or sorting is done on it here.
    /// </summary>
    List<HeroBaseInfo.RecycleItem> mListData = new List<HeroBaseInfo.RecycleItem>();
	// Use this for initialization
	void Start ()
    {
        InitData();
        mlesstime = 3;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (mlesstime > 0)
        {
            mlesstime -= Time.deltaTime;
            if (mlesstime <= 0)
            {
            }
        }	
	}
    int CompareList(HeroBaseInfo.RecycleItem b, HeroBaseInfo.RecycleItem a)
    {
        Dictionary<int, Item> itemDic = new Dictionary<int, Item>();
        Dictionary<int, Hero> hitemDic = new Dictionary<int, Hero>();
        itemDic = DBStore.instance.ItemDic();
        hitemDic = DBStore.instance.HeroDic();
        int colorA = 0;
        int colorB = 0;
        if (itemDic[a.tid] != null)
        {
            colorA = itemDic[a.tid].ItemColor;
        }
        else if (hitemDic[a.tid] != null)
        {
            colorA = hitemDic[a.tid].ItemColor;
        }
        if (itemDic[b.tid] != null)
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
        mListData = proxy.mRecyclingGoodsList;
        lable_t.text = proxy.mRecyclingGoodsTips;
        numm = mListData.Count;
        // Each wrap index draws a single entry, so every row counts as one entry.
        EachTypeNum = 1;
        EachTypeSpacing = wrap.EachPageSpacing;
        // With EachTypeNum 1, numm % 1 is always 0, so maxNum ends up equal to numm: 5 entries
        // give 5 rows.
        if (EachTypeNum != 0)
        {
            if (numm % EachTypeNum == 0)
            {
                wrap.maxNum = numm / EachTypeNum;
            }
            else
            {
                wrap.maxNum = (numm + (EachTypeNum - (numm % EachTypeNum))) / EachTypeNum;
            }
        }
        else
        {
            wrap.maxNum = numm;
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
        // Scrolling stays off when all entries fit in one row or the list is empty.
        if (wrap.maxNum <= 1)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // Colliders present at this point, including inactive ones, get DealClickUIButton, which
        // only acts on CloseBtn.
        BoxCollider[] UIEL = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider ui in UIEL)
        {
            UIEventListener uiel = UIEventListener.Get(ui.gameObject);
            uiel.onClick = DealClickUIButton;
        }

    }
    /// <summary>
    /// The row index is used directly as the entry index, since each row holds one entry.
    /// </summary>
    void InitItemDataMain(GameObject item, int index)
    {
        List<bool> cellExists = new List<bool>();
        GameObject curOki = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        InitItemData(curOki, index);
    }
    void InitItemData(GameObject item, int index)
    {
        item.GetComponent<UILabel>().text = index.ToString();
        HeroBaseInfo.RecycleItem Item = mListData[index];
        int id = Item.tid;
        GameObject iconPos_t = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;
        UILabel UItext = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text");
        // Gem entries get the caption text for key Code1000021, every other type the one for
        // Code1000022.
        if (Item.type == HeroBaseInfo.RecycleItemType.Gem)
        {
            UItext.text = Game.GetLanguageByKey("Code1000021");
        }
        else
        {
            UItext.text = Game.GetLanguageByKey("Code1000022");
        }
        
        bool isCreate = false;
        GameObject newIcon = null;
        Transform t = iconPos_t.transform;
        // Reuses an existing BtnIcon under Icon if there is one; otherwise GetIconByKey is given
        // null.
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
        // The icon's collider is switched off and no click handler is attached, so icons here are
        // display-only.
        newIcon.GetComponent<BoxCollider>().enabled = false;
        newIcon.transform.parent = iconPos_t.transform;
        newIcon.transform.localPosition = Vector3.zero;
        newIcon.transform.localScale = Vector3.one;
        newIcon.name = "BtnIcon";
        // The count is written for every entry, including zero.
        newIcon.GetComponent<UIIconManager>().SetIconCount(Item.count);
        newIcon.GetComponent<UIIconManager>().ActiveIconName(true);
        // The name is looked up in ItemDic by tid, so each entry's tid must be a key there or the
        // indexer throws.
        newIcon.GetComponent<UIIconManager>().SetIconName(Game.GetLanguageByKey(DBStore.instance.ItemDic()[Item.tid].ItemName));

        
    }
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerRecyclingTIPWnd1.NAME);
        }
    }
}
