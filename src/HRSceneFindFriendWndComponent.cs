/*
 * Friend picker for whispering in chat. On start it fills a wrap list with the player's friends
 * from FriendProxy. Each row's Send button hands that friend to the first HRSceneChatWndComponent
 * under the grandparent and closes the window. Typing an ID and pressing BtnFind sends a role
 * request through RankProxy. SetNPCData then swaps the list for a single row built from
 * mRankProxy.mChatRoleShowInfo, whose Send does the same hand-off. Clicks are routed by button
 * name.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
public class HRSceneFindFriendWndComponent : MonoBehaviour
{
    public bool DebugSign = true;
    public PUIWrapContent wrap;
    public int num;

    private UILabel TextError;
    private UIInput FindInput;
    private FindFirendProxy mFindFirendProxy;
    private FriendProxy mFriendProxy;
    private RankProxy mRankProxy;

	List<NGTFriend>  mNGTFriendList =new List<NGTFriend>();
	private ChatProxy proxy;
    private void Start()
    {
        DebugSign = false;
        // Passing true also wires colliders on inactive children, so buttons shown later still
        // route to DealClickUIButton.
        BoxCollider[] colliders = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var collider in colliders)
        {
            UIEventListener listener = UIEventListener.Get(collider.gameObject);
            listener.onClick = DealClickUIButton;
            
        }
        mFindFirendProxy = Facade.Instance.RetrieveProxy(FindFirendProxy.NAME) as FindFirendProxy;
        mFriendProxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
		mRankProxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/UILabel").text = Game.GetLanguageByKey("IngameUI0003");
        TextError = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/TextError");
        FindInput = PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "PanelFind/FindInput");
        TextError.gameObject.SetActive(false);
        // Runs last because it uses TextError, which is only looked up just above.
        InitPropsList(true);
    }
    private void Update()
    {

    }
	//设置好友聊天对方信息
	public void SetNPCData()
	{
		// A null search result clears the input and shows an error tip; otherwise the wrap shows
		// exactly one row, drawn and clicked through the find callbacks.
		if (mRankProxy.mChatRoleShowInfo == null)
		{
			FindInput.value = null;
			Game.GetAudioManager().PlayUIAudio(1002);
			((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0x03"));
		}
		else
		{
			TextError.gameObject.SetActive(false);
			PublicFunction.SetPUIWrapContent(wrap, true, 1, 5, DealClickUIButtonfind, InitItemDataMainfind);
			PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/UILabel").text = Game.GetLanguageByKey("Friend00104");
		}
	}
    void InitPropsList(bool bol)
    {
		// A fresh copy of the dictionary values, in the dictionary's own enumeration order. Wrap
		// row indexes and the Send handler both index into this list, so it must not change while
		// rows are shown.
		mNGTFriendList = new List<NGTFriend>(mFriendProxy.FriendDic.Values);
        if (mNGTFriendList.Count <= 0)
        {
            TextError.gameObject.SetActive(true);
        }
        else
        {
            TextError.gameObject.SetActive(false);
        }

        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelFind/UILabel").text = Game.GetLanguageByKey("Friend00105");
        PublicFunction.SetPUIWrapContent(wrap, bol,mNGTFriendList.Count, 5, DealClickUIButton, InitItemDataMain);
    }

	//刷新item数据
	void InitItemDataMain(GameObject item, int index)
	{
		// The index comes from the wrap and must be below mNGTFriendList.Count.
		NGTFriend roleShow = mNGTFriendList[index];
		UISprite iconSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1");
		UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
		UILabel idLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "ID");
		SetPic(iconSpr.gameObject, roleShow.avatar, 20);
		nameLabel.text = string.Format("[b]{0}", roleShow.idnm.name);
		idLabel.text = string.Format("[b]Id:{0}", roleShow.idnm.uid);
	}
	//刷新item数据
	void InitItemDataMainfind(GameObject item, int index)
	{
		// Draws the single search-result row; the index is unused because there is only one item.
		if (mRankProxy.mChatRoleShowInfo == null)
		{
			Debug.LogWarning("mRankProxy.mChatRoleShowInfo == null");
			return;
		}
		RoleShowInfo roleShow = mRankProxy.mChatRoleShowInfo;
		UISprite iconSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1");
		UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
		UILabel idLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "ID");
		SetPic(iconSpr.gameObject, roleShow.avatarId, 20);
		nameLabel.text = string.Format("[b]{0}", roleShow.roleName);
		idLabel.text = string.Format("[b]Id:{0}", roleShow.roleId);
	}


    /// <summary>
    /// Reuses a child named BtnIcon if present, the last one if there are several; otherwise
    /// iconObject is still null when passed to GetIconByKey. Whatever comes back is parented,
    /// centred, scaled to 0.9 and renamed BtnIcon, which is what lets the next call find and reuse
    /// it.
    /// </summary>
    private GameObject SetPic(GameObject parent, uint id, int depth)
    {
        bool reused = false;
        GameObject iconObject=null;
        for (int i=0;i< parent.transform.childCount;i++)
        {
            GameObject go = parent.transform.GetChild(i).gameObject;
            {

                if (go.name == "BtnIcon")
                {
                    iconObject = Game.GetResourceManager().GetIconByKey(go, (int)id, IconType.HeroIcon, depth, IconSize.Thick);
                    reused = true;
                }
            }
        }
        if (!reused)
        {
            iconObject = Game.GetResourceManager().GetIconByKey(iconObject, (int)id, IconType.HeroIcon, depth, IconSize.Thick);
        }
        iconObject.transform.parent = parent.transform;
        iconObject.transform.localPosition = Vector3.zero;
        iconObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        iconObject.name = "BtnIcon";
        iconObject.GetComponent<BoxCollider>().enabled = false;
        return iconObject;
    }
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerFindFriendWnd.NAME);
        }
        if (clickBtn.name.Equals("test"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            Game.GetUIManager().OpenWnd(PlayerFindFriendWnd.NAME);
        }
        if (clickBtn.name.Equals("BtnFind"))
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo playerBaseInfo = proxy.playerBaseInfo;
            uint mFindId = 0;
            // TryParse leaves 0 on empty, non-numeric or overflowing input such as "12ab" or
            // "4294967296", so those are rejected together with the player's own ID.
            uint.TryParse(FindInput.value, out mFindId);
            if (mFindId == 0 || playerBaseInfo.userID == mFindId)
            {
                FindInput.value=null;
                Game.GetAudioManager().PlayUIAudio(1002);
                ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LingKai1015080"));
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            List<uint> uidList = new List<uint>();
            uidList.Add(mFindId);
            // Only the request goes out here; SetNPCData is what reads
            // mRankProxy.mChatRoleShowInfo to show a result.
            RankProxy.SendRolesShowInfo(uidList, 41217u);
        }
        if (clickBtn.name.Equals("Send"))
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            int tmpInt = 0;
            // The row's index is taken from the name of the button's grandparent; a name that does
            // not parse gives 0, which selects the first friend.
            int.TryParse(clickBtn.transform.parent.parent.gameObject.name,out tmpInt);
            HRSceneChatWndComponent[] allBox2 = transform.parent.parent.gameObject.GetComponentsInChildren<HRSceneChatWndComponent>(true);
            // The break means only the first chat component found gets the target; if none is
            // found, the window stays open.
            foreach (HRSceneChatWndComponent box in allBox2)
            {
                box.SetWhisperGoal((int)mNGTFriendList[tmpInt].idnm.uid, mNGTFriendList[tmpInt].idnm.name);
                Game.GetUIManager().CloseWnd(PlayerFindFriendWnd.NAME);
                break;
            }
        }
    }
	/// <summary>
	/// Handles clicks on the single search-result row; if the result has become null since the row
	/// was drawn, it only logs a warning.
	/// </summary>
	private void DealClickUIButtonfind(GameObject clickBtn)
	{
		if (clickBtn.name.Equals("Send"))
		{
			Game.GetAudioManager().PlayUIAudio(700039);
			if (mRankProxy.mChatRoleShowInfo == null)
			{
				Debug.LogWarning("mRankProxy.mChatRoleShowInfo == null" );
				return;
			}
			HRSceneChatWndComponent[] allBox2 = transform.parent.parent.gameObject.GetComponentsInChildren<HRSceneChatWndComponent>(true);
			foreach (HRSceneChatWndComponent box in allBox2)
			{
				box.SetWhisperGoal((int)mRankProxy.mChatRoleShowInfo.roleId, mRankProxy.mChatRoleShowInfo.roleName);
				Game.GetUIManager().CloseWnd(PlayerFindFriendWnd.NAME);
				break;
			}
		}
	}
}
