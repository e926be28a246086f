/*
 * Shows either the RefDic list or a single search result for FriendWndComponent, in a wrapped
 * scroll list whose rows InitItemData fills from m_freindList. Start parses the refresh price
 * table and hooks input changes that enable the find button. Init must be called with the owning
 * window before the buttons are used, because the back and refresh handlers write its isSearch and
 * isRefreshFri. After a paid refresh the next Init starts the list at the top; otherwise it
 * scrolls back to the index saved by FocusIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
public class RefsComponent : MonoBehaviour
{
    public PUIWrapContent m_PUI;
    private List<NGTFriend> m_freindList = new List<NGTFriend>();
    public GameObject m_changBtn;
    public GameObject m_findBtn;
    public GameObject m_backRef;
    public UIInput m_input;
    public UILabel m_findnull;
    public UILabel m_tips;
    /// <summary>
    /// Refresh prices in the order they are charged, one entry per refresh used; filled in Start.
    /// </summary>
    private List<IDCount> priceList = new List<IDCount>();
    private FriendWndComponent m_friendComp;
    private float focusIndex;
    private void Start()
    {
        UIEventListener.Get(this.m_findBtn).onClick = new UIEventListener.VoidDelegate(this.onClickFind);
        UIEventListener.Get(this.m_changBtn).onClick = new UIEventListener.VoidDelegate(this.onClickChange);
        UIEventListener.Get(this.m_backRef).onClick = new UIEventListener.VoidDelegate(this.onClickBackRef);
        RoleBase roleBase = DBStore.instance.getRoleBase(208);
        if (roleBase != null)
        {
            // Role base entry 208 is read as comma-separated id:count pairs, so 0:0,1:20 gives
            // counts 0 then 20. Pairs without exactly one colon are skipped, and numbers that fail
            // to parse become 0.
            string[] array = roleBase.Value.Split(new char[]
            {
                ','
            });
            this.priceList.Clear();
            for (int i = 0; i < array.Length; i++)
            {
                string[] array2 = array[i].Split(new char[]
                {
                    ':'
                });
                if (array2.Length == 2)
                {
                    IDCount iDCount = new IDCount();
                    int id = 0;
                    int count = 0;
                    int.TryParse(array2[0], out id);
                    int.TryParse(array2[1], out count);
                    iDCount.id = id;
                    iDCount.count = count;
                    this.priceList.Add(iDCount);
                }
            }
        }
        List<EventDelegate> list = new List<EventDelegate>();
        // Replaces any onChange handlers already set with one that calls onchange by name.
        this.m_input.onChange = list;
        EventDelegate item = new EventDelegate(this, "onchange");
        list.Add(item);
    }
    private void onchange()
    {
        if (this.m_input.isSelected)
        {
            // The find button is enabled only while the field is focused and holds text other than
            // the Friend00007 placeholder. Clearing the field or restoring the placeholder greys
            // it out again.
            if (this.m_input.value != Game.GetLanguageByKey("Friend00007") && this.m_input.value != null && this.m_input.value != string.Empty)
            {
                this.m_findBtn.GetComponent<BoxCollider>().enabled = true;
                this.m_findBtn.GetComponent<UISprite>().color = new Color(1f, 1f, 1f);
            }
            else
            {
                this.m_findBtn.GetComponent<BoxCollider>().enabled = false;
                this.m_findBtn.GetComponent<UISprite>().color = new Color(0f, 0f, 0f);
            }
        }
    }
    public void FocusIndex()
    {
        // Turns the panel's clip offset into a row index: a clipOffset.y of -300 with rows 100
        // high gives 3.
        this.focusIndex = -((UIPanel)this.m_PUI.transform.parent.GetComponent(typeof(UIPanel))).clipOffset.y / this.m_PUI.itemSize.y;
    }
    public void Init(Dictionary<uint, NGTFriend> friendDic, bool isResf, FriendWndComponent friendComp)
    {
        this.m_friendComp = friendComp;
        // Each Init puts the placeholder back and disables find until the user types.
        this.m_input.value = Game.GetLanguageByKey("Friend00007");
        this.m_findBtn.GetComponent<BoxCollider>().enabled = false;
        this.m_findBtn.GetComponent<UISprite>().color = new Color(0f, 0f, 0f);
        this.m_freindList.Clear();
        this.m_freindList.AddRange(friendDic.Values);
        // The empty-list message depends on the mode: Friend00017 for an empty search result,
        // Friend00019 for an empty RefDic list.
        if (friendDic.Count == 0)
        {
            if (!isResf)
            {
                this.m_findnull.text = Game.GetLanguageByKey("Friend00017");
            }
            else
            {
                this.m_findnull.text = Game.GetLanguageByKey("Friend00019");
            }
        }
        else
        {
            this.m_findnull.text = string.Empty;
        }
        if (isResf)
        {
            this.m_tips.text = Game.GetLanguageByKey("Friend00009");
            this.m_backRef.SetActive(false);
            // When isRefreshFri is true, a paid refresh has just happened, so the list starts at 0
            // and the flag is cleared. Otherwise the list returns to the saved focusIndex.
            if (this.m_friendComp.isRefreshFri)
            {
                PublicFunction.SetPUIWrapContent(this.m_PUI, false, this.m_freindList.Count, 4, null, new PUIWrapContent.Callback(this.InitItemData), 0f);
                this.m_friendComp.isRefreshFri = false;
            }
            else
            {
                PublicFunction.SetPUIWrapContent(this.m_PUI, false, this.m_freindList.Count, 4, null, new PUIWrapContent.Callback(this.InitItemData), this.focusIndex);
            }
        }
        else
        {
            this.m_tips.text = Game.GetLanguageByKey("Friend00023");
            this.m_backRef.SetActive(true);
            // A search result always starts at the top and shows the back button.
            PublicFunction.SetPUIWrapContent(this.m_PUI, false, this.m_freindList.Count, 4, null, new PUIWrapContent.Callback(this.InitItemData), 0f);
        }
    }
    private void onClickFind(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        int num = 0;
        // Input that fails to parse or equals 0 shows tip LingKai1015080 instead of sending a
        // search.
        int.TryParse(this.m_input.value, out num);
        if (num != 0)
        {
            FriendProxy.SendReqFriendSearch((uint)num);
        }
        else
        {
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LingKai1015080"));
        }
    }
    private void onClickChange(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        int count = 0;
        FriendProxy friendProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        // useRefsTimes indexes the price list, clamped to its last entry: with three prices and
        // five refreshes used, index 2 is charged.
        if (friendProxy.useRefsTimes < (uint)this.priceList.Count)
        {
            count = this.priceList[(int)friendProxy.useRefsTimes].count;
        }
        else
        {
            count = this.priceList[this.priceList.Count - 1].count;
        }
        // A positive price asks for confirmation, with the amount formatted into Friend00011; a
        // free refresh goes straight to HandleTwoSure.
        if (count > 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("Friend00011"), count), new ErrorCodeWnd.Callback(this.HandleTwoSure), null, null);
        }
        else
        {
            this.HandleTwoSure();
        }
    }
    private void onClickBackRef(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        if (this.m_friendComp != null)
        {
            // Clearing isSearch before ChangeData makes the refs tab show RefDic instead of the
            // search result.
            this.m_friendComp.isSearch = false;
            this.m_friendComp.ChangeData();
        }
    }
    private void InitItemData(GameObject item, int index)
    {
        if (item.GetComponentInChildren<FriendItem>() != null)
        {
            // index comes from the wrapped list and addresses m_freindList, whose count Init
            // passed as the list size.
            item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.Refs, this.m_freindList[index], index, null, this);
        }
    }
    private void HandleTwoSure()
    {
        // Set before the request so that the next Init of the refs list scrolls to the top.
        this.m_friendComp.isRefreshFri = true;
        FriendProxy.SendReqFriendPayrefs();
    }

}
