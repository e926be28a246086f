/*
 * One row in the friend lists, set up by Init according to FriendListType. TempApply rows switch
 * to the m_temp layout with their own delete hook back into ApplyComponent.DeletTemp. Other types
 * fill name, power, level, league, uid and camp, then pick buttons per type, and Friend rows also
 * get last-online text. Add and delete send invite or reply requests depending on the type.
 * Clicking the row finds a FriendDetailComponent under "FriendDetailWnd" four parents up and opens
 * it with this row's data.
 */
using UnityEngine;
using SanGuo.Protocol;
using CALNEREN.Patterns;
public class FriendItem : MonoBehaviour {

    public enum FriendListType
    {
        Friend, Refs, Apply, Detail, TempApply
    }
    public GameObject m_icon;
    public UILabel m_name;
    public UILabel m_power;
    public UILabel m_league;
    public UILabel m_leagueName;
    public UISprite m_leagueSpr;
    public GameObject m_leagueBg;
    public UILabel m_uid;
    public UILabel m_time;
    public UILabel m_level;
    public UISprite m_camp;
    public UISprite m_havaApply;
    public GameObject m_addBtn;
    public GameObject m_deleteBtn;
    public GameObject m_notTemp;
    public GameObject m_temp;
    /// <summary>
    /// Position of the row in its owning list; FriendComponent.ClickItem reads it to choose which
    /// friend to detail.
    /// </summary>
    public int m_index;
    FriendListType m_type;
    ApplyComponent m_appComp;
    RefsComponent m_refComp;
    public NGTFriend friendData = new NGTFriend();
    void Start()
    {
        UIEventListener.Get(m_addBtn).onClick = onClickAdd;
        UIEventListener.Get(m_deleteBtn).onClick = onClickDelet;
        UIEventListener.Get(gameObject).onClick = onClickOpen;
    }
    void onClickOpen(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Relies on the row sitting exactly four levels below the object that holds
        // FriendDetailWnd.
        if (PublicFunction.GetComponentByLocalPath<FriendDetailComponent>(transform.parent.parent.parent.parent.gameObject,"FriendDetailWnd") != null)
        {
            PublicFunction.GetComponentByLocalPath<FriendDetailComponent>(transform.parent.parent.parent.parent.gameObject,"FriendDetailWnd").Init(friendData);
        }
    }
    public void Init(FriendListType type,NGTFriend data,int index,ApplyComponent appComp = null,RefsComponent refComp = null)
    {
        m_index = index;
        // Both layouts are reset first because wrapped rows are reused for entries of different
        // types.
        if (m_notTemp != null)
        {
            m_notTemp.SetActive(true);
        }
        if (m_temp != null)
        {
            m_temp.SetActive(false);
        }
        // m_refComp is overwritten on every call, but m_appComp only for TempApply. A row reused
        // for another type keeps its earlier m_appComp, which only the temporary delete hook
        // reads.
        m_refComp = refComp;
        m_type = type;
        friendData = data;
        // The avatar value is used as the hero id for the icon.
        ShowIcon(m_icon, (int)data.avatar,IconType.HeroIcon,0.8f,data.userLv);
        if (type == FriendListType.TempApply)
        {
            m_appComp = appComp;
            InitTemp();
            // Returns early, so the labels of the standard layout are not updated for temporary
            // rows.
            return;
        }
        m_name.text = string.Format("[b]{0}",data.idnm.name);
        m_power.text = string.Format("[b]{0}", data.power);
        m_level.text = string.Format("[b]{0}", data.userLv);
        if (string.IsNullOrEmpty(data.leagueName))
        {
            m_league.gameObject.SetActive(false);
        }
        else
        {

            // Three-digit sprite index offset by one; for example flag 0 gives "Flag001" and flag
            // 4 gives "Flag005".
            m_leagueSpr.spriteName = string.Format("Flag{0:000}",data.flag+1);
            m_league.text = string.Format("[b]{0}", data.leagueName);
            m_league.gameObject.SetActive(true);
        }
        m_uid.text = string.Format("[b]ID {0}", data.idnm.uid);
        m_time.text = string.Empty;
        m_havaApply.gameObject.SetActive(false);
        // Camp ids 1 to 4 select their own flag sprites; any other id falls back to the generic
        // flag.
        switch (data.campID)
        {
            case 1:
                m_camp.spriteName = "SG_UI_BCAMP_Flag_wei";
                break;
            case 2:
                m_camp.spriteName = "SG_UI_BCAMP_Flag_shu";
                break;
            case 3:
                m_camp.spriteName = "SG_UI_BCAMP_Flag_wu";
                break;
            case 4:
                m_camp.spriteName = "SG_UI_BCAMP_Flag_qun";
                break;
            default:
                m_camp.spriteName = "SG_UI_BCAMP_Flag";
                break;
        }

        switch (type)
        {
            case FriendListType.Friend:
                m_addBtn.SetActive(false);
                m_deleteBtn.SetActive(false);
                // A non-positive offline value shows the GuildHallUI0065 text. Otherwise the
                // elapsed seconds since offline are shown as days, hours or minutes.
                if (data.offline <= 0)
                {
                    m_time.text = Game.GetLanguageByKey("GuildHallUI0065");
                }
                else
                {
                    int time = (int)(Game.GetTimeManager().serverTime - data.offline);
                    if (time <= 0)
                    {
                        m_time.text = string.Empty;
                    }
                    else
                    {
                        // For example, 90000 s gives 1 day (Friend00003), 7200 s gives 2 hours
                        // (Friend00025), and 600 s gives 10 minutes (Friend00026). Anything under
                        // 60 s shows 0 minutes.
                        int days = time / (24 * 3600);
                        if (days >= 1)
                        {
                            m_time.text = string.Format(Game.GetLanguageByKey("Friend00003"), days);
                        }
                        else if (time / 3600 > 0 && days < 1)
                        {
                            m_time.text = string.Format(Game.GetLanguageByKey("Friend00025"), time / 3600);
                        }
                        else if (time / 3600 == 0)
                        {
                            m_time.text = string.Format(Game.GetLanguageByKey("Friend00026"), time / 60);
                        }
                        
                    }
                }
                break;
            case FriendListType.Refs:
                m_addBtn.SetActive(true);
                m_deleteBtn.SetActive(false);
                // In Refs rows a nonzero flag hides the add button and shows the applied marker
                // instead.
                if (data.flag != 0)
                {
                    m_havaApply.gameObject.SetActive(true);
                    m_addBtn.SetActive(false);
                }
                break;
            case FriendListType.Apply:
                m_addBtn.SetActive(true);
                m_deleteBtn.SetActive(true);
                break;
            case FriendListType.Detail:
                m_addBtn.SetActive(false);
                m_deleteBtn.SetActive(false);
                break;
            default:
                break;
        }
    }
    void InitTemp()
    {
        if (m_notTemp != null)
        {
            m_notTemp.SetActive(false);
        }
        if (m_temp != null)
        {
            m_temp.SetActive(true);
            GameObject  namePar = PublicFunction.FindChildByNameInTager(m_temp,"name");
            if (namePar != null && namePar.GetComponent<UILabel>() != null)
            {
                namePar.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("Friend00027"),friendData.idnm.name);
            }
            GameObject deleteObj = PublicFunction.FindChildByNameInTager(m_temp,"deleteObj");
            if (deleteObj != null)
            {
                // Reassigned on every InitTemp, replacing the listener of the row's previous use.
                UIEventListener.Get(deleteObj).onClick = onClickDeletTemp;
            }
        }
    }
    void onClickAdd(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        switch (m_type)
        {
            case FriendListType.Refs:
                if (m_refComp != null)
                {
                    // FocusIndex is called on the list before the invite is sent.
                    m_refComp.FocusIndex();
                }
                FriendProxy.SendReqFriendInvite(friendData.idnm.uid);
                break;
            case FriendListType.Apply:
                // Apply rows answer with code 0 through the add button and code 1 through the
                // delete button.
                FriendProxy.SendReqFriendReply(friendData.idnm.uid,0);
                break;
            default:
                break;
        }
    }
    void onClickDelet(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        FriendProxy.SendReqFriendReply(friendData.idnm.uid,1);
    }
    void onClickDeletTemp(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        if (m_appComp != null)
        {
            m_appComp.DeletTemp(friendData.idnm.uid);
        }
    }
    /// <summary>
    /// Same reuse-or-create logic as FriendDetailComponent.ShowIcon, but the collider is disabled
    /// so the icon itself takes no clicks.
    /// </summary>
    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale,int count)
    {
        GameObject item = null;
        Transform parTf = iconPar.transform;
        bool have = false;
        for (int i = 0; i < parTf.childCount; i++)
        {
            GameObject childGo = parTf.GetChild(i).gameObject;
            if (childGo.name == "IconPrefab(Clone)")
            {
                item = Game.GetResourceManager().GetIconByKey(childGo, heroId, iconType);
                have = true;
            }
            else
            {
                NGUITools.Destroy(childGo);
            }
        }

        if (!have)
        {
            item = Game.GetResourceManager().GetIconByKey(null, heroId, iconType);
        }
        if (item != null)
        {
            BoxCollider col = item.GetComponent<BoxCollider>();
            if (col != null)
            {
                col.enabled = false;
            }
            Transform itemTransform = item.transform;
            itemTransform.parent = iconPar.transform;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localRotation = Quaternion.identity;
            itemTransform.localScale = new Vector3(scale, scale, scale);
            item.name = "IconPrefab(Clone)";
        }
    }
}
