/*
 * Drives the team invitation popup. First the player chooses a channel: the world or guild button
 * sends a team recruitment through the team challenge proxy and closes the window at once. The
 * friend button swaps to a list panel filled from the proxy's friend list through a wrap content,
 * and clicking a row sends a private invitation to that friend and closes. The friend list stored
 * by the friend button is indexed later by row callbacks, so it must stay in step with the rows.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using Assets.Scripts.View.UI.TeamRoomPVE;

public class TeamInviteFriendWndComponent : MonoBehaviour {

    public GameObject inviteTypeObj;

    public GameObject inviteFriendObj;

    public GameObject worldBtn;

    public GameObject guildBtn;

    public GameObject friendBtn;

    public GameObject closeBtn;

    public GameObject bgBtn;

    public GameObject noFriendObj;

    public PUIWrapContent Wrap;

    private int curIndex;

    FriendProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;

    List<NGTFriend> m_freindList = new List<NGTFriend>();

    public Vector3 mVector3;

    TeamPVEProxy teamPveProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;

    /// <summary>
    /// Listeners are set up once here. Init only moves the channel panel to mVector3 and shows it
    /// again.
    /// </summary>
    void Start()
    {
        addEventListener();
        inviteTypeObj.SetActive(true);
        inviteFriendObj.SetActive(false);
        noFriendObj.SetActive(false);
    }

    public void Init()
    {
        inviteTypeObj.transform.position = mVector3;
        inviteTypeObj.SetActive(true);
    }

    void addEventListener()
    {
        // The background and the close button share one handler, so a click outside the panel also
        // closes the window.
        UIEventListener.Get(worldBtn).onClick = OnClickWorldBtn;
        UIEventListener.Get(guildBtn).onClick = OnClickGuildBtn;
        UIEventListener.Get(friendBtn).onClick = OnClickFriendBtn;
        UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        UIEventListener.Get(bgBtn).onClick = OnClickCloseBtn;
    }


    //点击世界按钮
    void OnClickWorldBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        teamPveProxy.TeamChallenge.SendWordTeamStrong();
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME, false);
    }

    //点击军团按钮
    void OnClickGuildBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        teamPveProxy.TeamChallenge.SendLegionTeamStrong();
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME, false);
    }

    //点击好友按钮
    void OnClickFriendBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        inviteFriendObj.SetActive(true);
        inviteTypeObj.SetActive(false);
        m_freindList.Clear();
        // Replaces the stored list with the proxy's list. Both row filling and click handling
        // index into this list, so it must match what the wrap content shows.
        m_freindList = teamPveProxy.TeamChallenge.FriendList();
        int arrayLen = m_freindList.Count;


        if (arrayLen == 0)
        {
            noFriendObj.SetActive(true);
        }
        else
        {
            // Only populated when there are friends. With none, the empty-state object is shown
            // and the wrap content is left unconfigured.
            PublicFunction.SetPUIWrapContent(Wrap, false, arrayLen, 5, ClickUIButton, InitItemData, 0f);
        }
    }

    void ClickUIButton(GameObject clickBtn)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        int index = 0;
        // The row index comes from the name of the button's great-grandparent object, which the
        // wrap content uses for the row. If the parse fails, the index stays 0 and the first
        // friend is invited.
        int.TryParse(clickBtn.transform.parent.parent.parent.gameObject.name, out index);
        curIndex = index;

        teamPveProxy.TeamChallenge.SendPrivateTeamStrong((int)m_freindList[curIndex].idnm.uid, m_freindList[curIndex].idnm.name);
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME, false);
    }

    /// <summary>
    /// Called by the wrap content for each visible row, with index as the position in m_freindList.
    /// Each row's labels, icon, guild and camp flag are refreshed from that friend.
    /// </summary>
    void InitItemData(GameObject item, int index)
    {
        NGTFriend friend = m_freindList[index];

        UILabel nameLabelF1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
        UISprite headIconF1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");
        UILabel idLabelF1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/ID");
        UILabel levelLabelF1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");
        UILabel attckLabelF1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelFraction1");
        UILabel LegionLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/JunTuan");
        UISprite LegionSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/Sprite");
        UISprite LegionBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/bg");
        UISprite campSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/CampSpr");


        nameLabelF1.text = string.Format("[b]{0}",friend.idnm.name);
        ShowIcon(headIconF1.gameObject, (int)friend.avatar, IconType.HeroIcon, 0.7f, friend.userLv);
        idLabelF1.text = string.Format("[b]ID {0}", friend.idnm.uid);
        levelLabelF1.text = string.Format("[b]{0}", friend.userLv);
        attckLabelF1.text = string.Format("[b]{0}", friend.power);

        // The guild flag is shown only when the friend's guild name is non-empty. Otherwise a
        // localized fallback text and the plain background are shown.
        RefreshLegionShow(!string.IsNullOrEmpty(friend.leagueName), LegionSpr, LegionBg.gameObject, LegionLabel, friend.leagueName, friend.flag);
        switch (friend.campID)
        {
            case 1://魏
                campSpr.spriteName = "SG_UI_BCAMP_Flag_wei";
                break;
            case 2://蜀
                campSpr.spriteName = "SG_UI_BCAMP_Flag_shu";
                break;
            case 3://吴
                campSpr.spriteName = "SG_UI_BCAMP_Flag_wu"; 
                break;
            case 4://群
                campSpr.spriteName = "SG_UI_BCAMP_Flag_qun";
                break;
            default:
                campSpr.spriteName = "SG_UI_BCAMP_Flag";
                break;
        }
    }

    void RefreshLegionShow(bool showShape, UISprite LegionSpr, GameObject LegionBg, UILabel LegionName, string Name, int shapeIndex)
    {
        if (showShape)
        {
            LegionSpr.gameObject.SetActive(true);
            LegionBg.SetActive(false);
            LegionName.text = string.Format("[b]{0}", Name);
            // Flag sprites are numbered from 1 with three digits, so flag index 4 becomes
            // "Flag005".
            LegionSpr.spriteName = string.Format("Flag{0:000}", shapeIndex + 1);
        }
        else
        {
            LegionSpr.gameObject.SetActive(false);
            LegionBg.SetActive(true);
            LegionName.text = string.Format("[b]{0}", Game.GetLanguageByKey("CampUI00000016"));
        }
    }

    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale, int count)
    {
        GameObject iconPrefab = null;

        Transform child = iconPar.transform;

        bool isHave = false;
        // Reuses a previously attached icon, found by its fixed name, and destroys every other
        // child. This lets recycled rows avoid stacking icons.
        for (int i = 0; i < child.childCount; i++)
        {
            GameObject obj = child.GetChild(i).gameObject;
            if (obj.name == "IconPrefab(Clone)")
            {
                iconPrefab = Game.GetResourceManager().GetIconByKey(obj, heroId, iconType, 10, IconSize.Fine);
                isHave = true;
            }
            else
            {
                NGUITools.Destroy(obj);
            }
        }

        if (!isHave)
        {
            iconPrefab = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }

        if (iconPrefab != null)
        {

            BoxCollider collider = iconPrefab.GetComponent<BoxCollider>();
            if (collider != null)
            {
                // The collider is disabled so that the icon itself does not take NGUI clicks.
                collider.enabled = false;
            }

            Transform parent = iconPrefab.transform;
            parent.parent = iconPar.transform;
            parent.localPosition = Vector3.zero;
            parent.localRotation = Quaternion.identity;
            parent.localScale = new Vector3(scale, scale, scale);
            // Renamed to the name searched for above, so that the next refresh of this row reuses
            // the icon instead of creating another.
            iconPrefab.name = "IconPrefab(Clone)";
        }
    }
    void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME, false);
    }
}
