/*
 * Detail panel for one friend. Init stores the uid and name used by the button handlers, fills the
 * embedded FriendItem in Detail mode, and shows the icon and power of a matching FrEmployHero
 * entry. Chat sets a whisper target in the main scene chat and closes the friend window. Delete
 * sends the request only after confirmation. Look opens PlayerRPGWnd and asks the chat proxy for
 * the player's info.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class FriendDetailComponent : MonoBehaviour {

    public FriendItem m_friendItem;
    public GameObject m_icon;
    public UILabel m_power;
    public GameObject m_deleteBtn;
    public GameObject m_chatBtn;
    public GameObject m_closeBtn;
    public GameObject m_lookBtn;

    uint friendUid;
    string friendName = string.Empty;

    void Start()
    {
        UIEventListener.Get(m_chatBtn).onClick = OnClickChat;
        UIEventListener.Get(m_deleteBtn).onClick = OnClickDelete;
        UIEventListener.Get(m_closeBtn).onClick = OnClickClose;
        UIEventListener.Get(m_lookBtn).onClick = OnClickLook;
    }
    public void Init(NGTFriend data)
    {
        gameObject.SetActive(data == null ? false : true);
        FriendProxy mFriendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        friendUid = data.idnm.uid;
        friendName = data.idnm.name; 
        m_friendItem.Init(FriendItem.FriendListType.Detail, data, 0);
        // The loop does not break, so when several entries match, the last one wins. When none
        // match, m_icon and m_power keep whatever the previous Init put there.
        if (mFriendProxy.FrEmployHero != null && mFriendProxy.FrEmployHero.Count > 0)
        {
            for (int i = 0; i < mFriendProxy.FrEmployHero.Count; i++)
            {
                if (mFriendProxy.FrEmployHero[i].heroData.uid == data.idnm.uid)
                {
                    ShowIcon(m_icon, mFriendProxy.FrEmployHero[i].heroData, IconType.HeroIcon, 1.0f, (int)mFriendProxy.FrEmployHero[i].heroData.herolv);
                    // The "[b]" prefix is NGUI bold markup.
                    m_power.text = "[b]" + mFriendProxy.FrEmployHero[i].heroData.power;
                }
            }
        }
    }
    void OnClickChat(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // The whisper target is set only when the main scene root and its component exist, and the
        // friend window is closed only if it is also open.
        if (Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject != null
            && Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>() != null)
        {
            Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().ChatWndComponent.SetWhisperGoal((int)friendUid, friendName);
            if (Game.GetUIManager().GetWnd(FriendWnd.NAME).WndRootGameobject != null
            && Game.GetUIManager().GetWnd(FriendWnd.NAME).WndRootGameobject.GetComponent<FriendWndComponent>() != null)
            {
                Game.GetUIManager().GetWnd(FriendWnd.NAME).WndRootGameobject.GetComponent<FriendWndComponent>().OnClickCloseBtn(null);
            }
        }
        
    }
    void OnClickDelete(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // HandleTwoSure runs only when the player confirms.
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Friend00024"),HandleTwoSure);
    }
    void OnClickClose(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        gameObject.SetActive(false);
    }
    void OnClickLook(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        //打开
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        //send
        ChatProxy mChatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        // The request is sent after the window opens, and the detail panel is hidden right away.
        mChatProxy.SendReqChatInfo(friendUid);
        gameObject.SetActive(false);
    }

    void HandleTwoSure()
    {
        FriendProxy.SendReqFriendDelete(friendUid);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Children named "IconPrefab(Clone)" are handed back to GetIconByKey for reuse, and all other
    /// children are destroyed; a new icon is requested only when none was found. The name is set
    /// again afterwards so the next call finds it. Unlike FriendItem, this enables the collider.
    /// </summary>
    void ShowIcon(GameObject iconPar, NGTEmployHero hero, IconType iconType, float scale, int count)
    {
        GameObject item = null;
        Transform parTf = iconPar.transform;
        bool have = false;
        for (int i = 0; i < parTf.childCount; i++)
        {
            GameObject childGo = parTf.GetChild(i).gameObject;
            if (childGo.name == "IconPrefab(Clone)")
            {
                item = Game.GetResourceManager().GetIconByKey(childGo, (int)hero.heroid,iconType);
                have = true;
            }
            else
            {
                NGUITools.Destroy(childGo);
            }
        }

        if (!have)
        {
            item = Game.GetResourceManager().GetIconByKey(null, (int)hero.heroid,iconType);
        }
        if (item != null)
        {
            BoxCollider col = item.GetComponent<BoxCollider>();
            if (col != null)
            {
                col.enabled = true;
            }
            Transform itemTransform = item.transform;
            itemTransform.parent = iconPar.transform;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localRotation = Quaternion.identity;
            itemTransform.localScale = new Vector3(scale, scale, scale);
            item.name = "IconPrefab(Clone)";
            UIIconManager tm = item.GetComponent<UIIconManager>();
            if (tm != null)
            {
                tm.SetNewHeroLv((int)hero.herolv);
                tm.ShowIconHeroFrameSprite((int)hero.evolveid);
                tm.SetHeroAwake((int)hero.awakeLv);
                tm.SetArmsIcon((int)hero.uid, (int)hero.armsLv);
                tm.SetStar((int)hero.star, false);
            }
        }
    }
}
