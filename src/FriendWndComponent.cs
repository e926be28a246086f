/*
 * Drives the friend window's tab bar. Four tab buttons switch between a friend list, a refs panel
 * and an application list, and a fourth button opens a separate blacklist window. The name of the
 * last tab clicked, held in m_lastClickName, decides which panel is shown and how each tab's
 * sprite and label colour look. Init must run first with the FriendProxy, because ChangeData,
 * ShowSearch and ShowIcon all read it. A tab click either redraws through ChangeData, when the
 * proxy already holds that tab's data, or only sends a request for it. Opening the blacklist
 * raises two child panels' depth by 200, and every path that leaves it lowers them by the same
 * amount.
 */
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;
public class FriendWndComponent : MonoBehaviour
{
    /// <summary>
    /// Name of the active tab, compared with the strings TabName returns; ChangeData keys every
    /// visibility and style choice on it.
    /// </summary>
    public string m_lastClickName = "friendBtn";
    /// <summary>
    /// Chooses what the refs tab shows in ChangeData: true shows the search result held in
    /// SearchFri, false shows the RefDic list. ShowSearch sets it and RefsComponent's back button
    /// clears it.
    /// </summary>
    public bool isSearch = true;
    public GameObject m_closeBtn;
    public UILabel m_AllNum;
    public GameObject m_friendBtn;
    public GameObject m_BfriendBtn;
    public GameObject m_refsBtn;
    public GameObject m_applyBtn;
    public GameObject m_icon;
    public FriendComponent m_friendComp;
    public RefsComponent m_refsComp;
    public ApplyComponent m_applyComp;
    public ChangeIconWndComponent m_changeHero;
    private FriendProxy m_friendProxy;
    private List<int> m_friendList = new List<int>();
    /// <summary>
    /// Set by RefsComponent before a paid refresh and cleared by its next Init, which then scrolls
    /// the list back to the top instead of to the saved index.
    /// </summary>
    public bool isRefreshFri;
    /// <summary>
    /// True while the blacklist window is open and the two ChangeHeroWnd panels carry the extra 200
    /// depth. Checking it before subtracting keeps the offset from being removed twice.
    /// </summary>
    private bool blackListOpen;
    private void Start()
    {
        // The four tab buttons share OnClickBtn, which tells them apart through TabName.
        UIEventListener.Get(this.m_closeBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseBtn);
        UIEventListener.Get(this.m_friendBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        UIEventListener.Get(this.m_BfriendBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        UIEventListener.Get(this.m_refsBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        UIEventListener.Get(this.m_applyBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
        UIEventListener.Get(this.m_icon).onClick = new UIEventListener.VoidDelegate(this.OnClickIcon);
    }
    public void Init(FriendProxy proxy)
    {
        // Resets to the friend tab on every Init, so reopening the window starts there.
        this.m_friendProxy = proxy;
        this.m_lastClickName = "friendBtn";
        this.ChangeData();
        this.ShowIcon();
    }
    public void ChangeData()
    {
        // Cleared first because only the friend tab writes a count; the other tabs leave the label
        // empty.
        this.m_AllNum.text = null;
        Color self = new Color(1f, 0.8901961f, 0.40784314f);
        Color color = new Color(0.3137255f, 0.20784314f, 0.16470589f);
        // Each tab gets the tap2 sprite and the self colour when it is the active one, and tap1
        // with the other colour otherwise. The blacklist button is not restyled here.
        this.m_friendBtn.GetComponentInChildren<UISprite>().spriteName = ((!this.m_lastClickName.Equals("friendBtn")) ? "SG2_UI_Bfriend_tap1" : "SG2_UI_Bfriend_tap2");
        this.m_friendBtn.GetComponentInChildren<UILabel>().color = ((!this.m_lastClickName.Equals("friendBtn")) ? color : self);
        this.m_refsBtn.GetComponentInChildren<UISprite>().spriteName = ((!this.m_lastClickName.Equals("refsBtn")) ? "SG2_UI_Bfriend_tap1" : "SG2_UI_Bfriend_tap2");
        this.m_refsBtn.GetComponentInChildren<UILabel>().color = ((!this.m_lastClickName.Equals("refsBtn")) ? color : self);
        this.m_applyBtn.GetComponentInChildren<UISprite>().spriteName = ((!this.m_lastClickName.Equals("applyBtn")) ? "SG2_UI_Bfriend_tap1" : "SG2_UI_Bfriend_tap2");
        this.m_applyBtn.GetComponentInChildren<UILabel>().color = ((!this.m_lastClickName.Equals("applyBtn")) ? color : self);
        // At most one panel is active. With the blacklist tab selected none of these names match,
        // so all three are hidden.
        this.m_friendComp.gameObject.SetActive(this.m_lastClickName.Equals("friendBtn"));
        this.m_refsComp.gameObject.SetActive(this.m_lastClickName.Equals("refsBtn"));
        this.m_applyComp.gameObject.SetActive(this.m_lastClickName.Equals("applyBtn"));
        if (this.m_lastClickName.Equals("friendBtn"))
        {
            RoleBase roleBase = DBStore.instance.getRoleBase(203);
            // Role base entry 203 is parsed as the number shown after the slash: with 12 friends
            // and a value of 50 the label reads [b]12/50, where [b] is NGUI bold markup.
            int friendCap = int.Parse(roleBase.Value);
            this.m_AllNum.text = string.Format("[b]{0}/{1}", this.m_friendProxy.FriendDic.Count, friendCap);
            this.m_friendComp.Init(this.m_friendProxy.FriendDic);
        }
        else if (this.m_lastClickName.Equals("refsBtn"))
        {
            if (this.isSearch)
            {
                this.ShowSearch();
            }
            else
            {
                this.m_refsComp.Init(this.m_friendProxy.RefDic, true, this);
            }
        }
        else if (this.m_lastClickName.Equals("applyBtn"))
        {
            // Opening the apply tab counts as reading it: the spot is hidden, the unread count is
            // zeroed and notification 2097186 is sent.
            this.m_applyComp.Init(this.m_friendProxy);
            this.RefreshSpot(false);
            this.m_friendProxy.notReadNtyCount = 0;
            CALNEREN.Patterns.Facade.Instance.SendNotification(2097186);
        }
        PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Evaluated after every tab branch, so the spot comes back on even on the apply tab while
        // ApplyDic still holds entries or the friend-tips server flag is set. In that case
        // OverServerSytemType is also called with 51977.
        if (this.m_friendProxy.notReadNtyCount != 0 || this.m_friendProxy.ApplyDic.Count > 0 || playerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_FRIEND))
        {
            this.RefreshSpot(true);
            playerProxy.OverServerSytemType(51977u);
        }
        else
        {
            this.RefreshSpot(false);
        }
    }
    public void RefreshSpot(bool isShow)
    {
        // Looks for a child named spot under the apply button; nothing happens when there is none.
        Transform spot = CommonFunc.Find(this.m_applyBtn.transform, "spot");
        if (spot != null)
        {
            spot.gameObject.SetActive(isShow);
        }
    }
    public void ShowSearch()
    {
        // Set even when another tab is active, so the refs tab opens on the search result the next
        // time ChangeData runs for it.
        this.isSearch = true;
        if (this.m_lastClickName.Equals("refsBtn"))
        {
            // Holds zero or one entry, keyed by the found player's uid. An empty dictionary makes
            // RefsComponent show its no-result text, and the false flag marks the data as a search
            // result.
            Dictionary<uint, NGTFriend> searchHits = new Dictionary<uint, NGTFriend>();
            if (this.m_friendProxy.SearchFri != null)
            {
                searchHits[this.m_friendProxy.SearchFri.idnm.uid] = this.m_friendProxy.SearchFri;
            }
            this.m_refsComp.Init(searchHits, false, this);
        }
    }
    public void HandleSpot(FriendItem.FriendListType type, bool isShow)
    {
        GameObject spot = null;
        // List types other than Friend and Apply match no case, so spot stays null and nothing
        // changes.
        switch (type)
        {
        case FriendItem.FriendListType.Friend:
            spot = PublicFunction.FindChildByNameInTager(this.m_friendBtn, "spot");
            break;
        case FriendItem.FriendListType.Apply:
            spot = PublicFunction.FindChildByNameInTager(this.m_friendBtn, "spot");
            break;
        }
        if (spot != null)
        {
            spot.SetActive(isShow);
        }
    }
    public void OnClickCloseBtn(GameObject go)
    {
        // Undoes the blacklist state before closing, so the depth offset and the blacklist window
        // are cleared along with the friend window.
        if (this.blackListOpen)
        {
            this.blackListOpen = false;
            UIPanel changeHeroPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd");
            UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
            changeHeroPanel.depth -= 200;
            prizeListPanel.depth -= 200;
            Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
        }
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(FriendWnd.NAME, false);
    }
    private void OnClickBtn(GameObject go)
    {
        string tab = this.TabName(go);
        // Clicking the tab that is already active does nothing, not even the click sound.
        if (!tab.Equals(this.m_lastClickName))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            this.m_lastClickName = tab;
            if (tab.Equals("friendBtn"))
            {
                // Same undo of the blacklist state as in OnClickCloseBtn, repeated in each
                // non-blacklist branch.
                if (this.blackListOpen)
                {
                    this.blackListOpen = false;
                    UIPanel changeHeroPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd");
                    UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                    changeHeroPanel.depth -= 200;
                    prizeListPanel.depth -= 200;
                    Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
                }
                // Until the first friend data has arrived, only a request is sent and nothing is
                // redrawn here. Once IsRecvFriendData is true, ChangeData runs directly.
                if (!this.m_friendProxy.IsRecvFriendData)
                {
                    FriendProxy.SendReqFriendData();
                }
                else
                {
                    this.ChangeData();
                }
            }
            else if (tab.Equals("BfriendBtn"))
            {
                // Raises both panels by 200 and opens PlayerBlackListWnd on the top layer. The
                // ChangeData that follows hides the three list panels, because no branch there
                // matches BfriendBtn.
                this.blackListOpen = true;
                UIPanel changeHeroPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd");
                UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                changeHeroPanel.depth += 200;
                prizeListPanel.depth += 200;
                Game.GetUIManager().OpenWnd(PlayerBlackListWnd.NAME, false, false, null, EUILayer.MaxLayer);
                this.ChangeData();
            }
            else if (tab.Equals("refsBtn"))
            {
                if (this.blackListOpen)
                {
                    this.blackListOpen = false;
                    UIPanel changeHeroPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd");
                    UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                    changeHeroPanel.depth -= 200;
                    prizeListPanel.depth -= 200;
                    Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
                }
                // Same request-or-redraw choice as the friend tab, keyed on IsRecvRefsData.
                if (!this.m_friendProxy.IsRecvRefsData)
                {
                    FriendProxy.SendReqFriendGetrefs();
                }
                else
                {
                    this.ChangeData();
                }
            }
            else if (tab.Equals("applyBtn"))
            {
                if (this.blackListOpen)
                {
                    this.blackListOpen = false;
                    UIPanel changeHeroPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd");
                    UIPanel prizeListPanel = PublicFunction.GetComponentByLocalPath<UIPanel>(base.gameObject, "ChangeHeroWnd/changeIconWnd/prizeList");
                    changeHeroPanel.depth -= 200;
                    prizeListPanel.depth -= 200;
                    Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME, false);
                }
                if (!this.m_friendProxy.IsRecvApplyData)
                {
                    // The apply list request is sent with role id 0.
                    uint roleid = 0u;
                    FriendProxy.SendReqFriendRecvs(roleid);
                }
                else
                {
                    this.ChangeData();
                }
            }
        }
    }
    /// <summary>
    /// The tab a button stands for: the name that its object has in the window's prefab, which the
    /// tab checks here and in FriendWnd compare.
    /// </summary>
    private string TabName(GameObject go)
    {
        if (go == this.m_friendBtn) return "friendBtn";
        if (go == this.m_BfriendBtn) return "BfriendBtn";
        if (go == this.m_refsBtn) return "refsBtn";
        if (go == this.m_applyBtn) return "applyBtn";
        // Any other object falls back to its own name, which matches a tab only if it equals one
        // of the four strings.
        return go.name;
    }
    private void OnClickIcon(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // The click only sends a request; ShowIcon and ShowHeroChoice are separate public entry
        // points.
        HeroProxy.SendReqFashionIcon();
    }
    public void ShowHeroChoice()
    {
        this.m_changeHero.gameObject.SetActive(true);
        this.m_changeHero.ShowIconList(false);
    }
    public void ShowIcon()
    {
        // Nothing is drawn when the proxy holds no EmpolyData, and any icon already under m_icon
        // is left as it is.
        if (null != this.m_friendProxy.EmpolyData)
        {
            GameObject icon = null;
            Transform iconParent = this.m_icon.transform;
            bool reused = false;
            // Keeps any child named IconPrefab(Clone) and hands it to GetIconByKey for reuse,
            // destroying every other child. The rename below lets the next call find the same
            // object.
            for (int i = 0; i < iconParent.childCount; i++)
            {
                GameObject child = iconParent.GetChild(i).gameObject;
                if (child.name == "IconPrefab(Clone)")
                {
                    icon = Game.GetResourceManager().GetIconByKey(child, (int)this.m_friendProxy.EmpolyData.heroid, IconType.HeroIcon, 10, IconSize.Fine);
                    reused = true;
                }
                else
                {
                    NGUITools.Destroy(child);
                }
            }
            if (!reused)
            {
                // With no reusable child, a new icon is requested by passing null.
                icon = Game.GetResourceManager().GetIconByKey(null, (int)this.m_friendProxy.EmpolyData.heroid, IconType.HeroIcon, 10, IconSize.Fine);
            }
            if (icon != null)
            {
                HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                RecruitHero recruitHero = heroProxy.GetRecruitHero(this.m_friendProxy.EmpolyData.heroid);
                // The icon's own collider is disabled when it has one; the click handler sits on
                // m_icon.
                BoxCollider box = icon.GetComponent<BoxCollider>();
                if (box != null)
                {
                    box.enabled = false;
                }
                Transform iconTransform = icon.transform;
                // Parenting under m_icon with a zero offset and unit scale places the icon at the
                // button's origin.
                iconTransform.parent = this.m_icon.transform;
                iconTransform.localPosition = Vector3.zero;
                iconTransform.localRotation = Quaternion.identity;
                iconTransform.localScale = new Vector3(1f, 1f, 1f);
                icon.name = "IconPrefab(Clone)";
                // Frame, awakening, arms, stars and level all come from the HeroProxy record that
                // matches EmpolyData.heroid.
                icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)recruitHero.EvolutionID);
                icon.GetComponent<UIIconManager>().SetHeroAwake(recruitHero.HeroTalentData.AwakeLevel);
                icon.GetComponent<UIIconManager>().SetArmsIcon((int)recruitHero.Uid, recruitHero.GetHeroArms.GetLevel);
                icon.GetComponent<UIIconManager>().SetStar(recruitHero.Star, false);
                icon.GetComponent<UIIconManager>().SetNewHeroLv((int)recruitHero.Level);
            }
        }
    }
}
