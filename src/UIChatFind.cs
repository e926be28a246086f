/*
 * Panel for starting a chat with a player by ID. BtnFind sends a role request, and SetNPCData
 * shows mRankProxy.mChatRoleShowInfo as a card under BigBG. BtnFindYes sets isSend first, so the
 * next SetNPCData instead hands the role to the HRSceneChatWndComponent two levels up and hides
 * this panel. Start caches the card widgets; Init, which needs them, clears all state including
 * the shared role info. Editing the input hides the card.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
public class UIChatFind : MonoBehaviour
{
    /// <summary>
    /// Resolved when the component is constructed, so the facade must already exist at that point.
    /// </summary>
    private ChatProxy proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
    private UILabel mName;
    private UILabel mGuide;
    private UISprite mCamp;
    private GameObject mIcon;
    private GameObject BigBG;
    private bool isSend;

    // Use this for initialization
    private void Start()
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "UILabel").text = Game.GetLanguageByKey("LingKai1015065");
        mName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BigBG/Name");
        mGuide = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BigBG/Guide");
        mCamp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BigBG/Camp");
        mIcon = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BigBG/Icon/Icon").gameObject;
        BigBG = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BigBG").gameObject;

        // The delegate is bound by method name, so renaming onchange breaks it without a compile
        // error.
        EventDelegate item = new EventDelegate();
        item.target = this;
        item.methodName = "onchange";

        PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").onChange.Add(item);
    }
    /// <summary>
    /// Hides the result card on every input edit, so a shown card never sits next to a different
    /// typed ID.
    /// </summary>
    private void onchange()
    {
        BigBG.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {

    }
    /// <summary>
    /// Must run after Start, which sets mName, mGuide, mCamp, mIcon and BigBG. Clearing
    /// mChatRoleShowInfo and isSend keeps a previous search from being shown or sent.
    /// </summary>
    public void Init()
    {
        BoxCollider[] m = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var m1 in m)
        {
            UIEventListener listener = UIEventListener.Get(m1.gameObject);
            listener.onClick = DealClickUIButton;
        }
        PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").keyboardType = UIInput.KeyboardType.NumberPad;
        PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
        mName.text = null;
        mGuide.text = null;
        mCamp.enabled = false;
        mIcon.SetActive(false);
        BigBG.SetActive(false);
        RankProxy mRankProxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
        mRankProxy.mChatRoleShowInfo = null;
        isSend = false;
    }
    //设置好友聊天对方信息
    public void SetNPCData()
    {

        RankProxy mRankProxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;
        // isSend stays true after BtnFindYes until Init runs again, so every later SetNPCData call
        // also commits instead of previewing.
        if (isSend)
        {
            if (mRankProxy.mChatRoleShowInfo != null)
            {
                // Packs the found role's ID, name and camp title into a message with Type 2 and
                // bol true, for SetChatObject on the grandparent.
                ChatProxy.TChatMsgLK TChatMsgLK = new ChatProxy.TChatMsgLK();
                TChatMsgLK.bol = true;
                TChatMsgLK.Type = 2;
                TChatMsgLK.data = new TChatMsg();
                TChatMsgLK.data.user = new TChatUser();
                TChatMsgLK.data.user.id = mRankProxy.mChatRoleShowInfo.roleId;
                TChatMsgLK.data.user.name = mRankProxy.mChatRoleShowInfo.roleName;
                TChatMsgLK.data.user.tetile = (uint)mRankProxy.mChatRoleShowInfo.campTitle;
                // GetComponent looks only on the grandparent object itself, so the
                // HRSceneChatWndComponent must sit exactly there.
                transform.parent.parent.GetComponent<HRSceneChatWndComponent>().SetChatObject(TChatMsgLK);


                this.gameObject.SetActive(false);
                Game.GetAudioManager().PlayUIAudio(1001);
            }
            else
            {
                // Commit mode with no result clears the input, hides the card and shows an error
                // tip, but isSend stays true.
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                BigBG.SetActive(false);
                Game.GetAudioManager().PlayUIAudio(1002);
                ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LingKai1015080"));
            }
        }
        else
        {
            // Preview mode: a null result wipes the card and shows an error tip; otherwise the
            // card is filled from the role info.
            if (mRankProxy.mChatRoleShowInfo == null)
            {
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                mName.text = null;
                mGuide.text = null;
                mCamp.enabled = false;
                mIcon.SetActive(false);
                ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0x03"));
                BigBG.SetActive(false);
            }
            else
            {
                BigBG.SetActive(true);
                SetPic(mIcon, mRankProxy.mChatRoleShowInfo.avatarId, 25, mRankProxy.mChatRoleShowInfo.campTitle, mRankProxy.mChatRoleShowInfo.level);
                mIcon.SetActive(true);
                mName.text = string.Format("[b]{0}", mRankProxy.mChatRoleShowInfo.roleName);
                SetRank(mCamp, mRankProxy.mChatRoleShowInfo.campId);
                // Replace removes every space in the whole string, league name included, so a
                // league called "Iron Wolves" shows as "IronWolves". An empty league name falls
                // back to another language key.
                if (mRankProxy.mChatRoleShowInfo.leagueName != string.Empty)
                {
                    mGuide.text = string.Format("[b][8D7871]{0}[513B2D]{1}", Game.GetLanguageByKey("IngameUI0018"), mRankProxy.mChatRoleShowInfo.leagueName).Replace(" ",string.Empty);
                }
                else
                {
                    mGuide.text = string.Format("[b][8D7871]{0}[513B2D]{1}", Game.GetLanguageByKey("IngameUI0018"), Game.GetLanguageByKey("CampUI00000016")).Replace(" ", string.Empty);
                }
            }

        }
            

    }
    //设置势力名称
    private void SetRank(UISprite spr, int rank)
    {
        // 0 hides the flag and 1 to 4 each pick a flag sprite; any other value leaves the sprite
        // enabled with its previous spriteName.
        if (rank == 0)
        {
            spr.enabled = false;
        }
        else
        {
            spr.enabled = true;
            if (rank == 1)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wei";
            }
            if (rank == 2)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_shu";
            }
            if (rank == 3)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_wu";
            }
            if (rank == 4)
            {
                spr.spriteName = "SG_UI_BCAMP_Flag_qun";
            }
        }
    }
    /// <summary>
    /// Uses the same reuse-by-name scheme as the friend list's SetPic: a child named BtnIcon is
    /// reused, otherwise null goes to GetIconByKey. ph is passed as the icon depth, and the result
    /// gets the role's title through SetPlayerIcon and its level as text.
    /// </summary>
    private GameObject SetPic(GameObject objs, uint id, int ph, int tld, int level)
    {
       

        bool flag = false;
        GameObject iconObject = null;
        for (int i = 0; i < objs.transform.childCount; i++)
        {
            GameObject go = objs.transform.GetChild(i).gameObject;
            {

                if (go.name == "BtnIcon")
                {
                    iconObject = Game.GetResourceManager().GetIconByKey(go, (int)id, IconType.HeroIcon, ph, IconSize.Fine);
                    flag = true;
                }
            }
        }
        if (!flag)
        {
            iconObject = Game.GetResourceManager().GetIconByKey(iconObject, (int)id, IconType.HeroIcon, ph, IconSize.Fine);
        }
        iconObject.transform.parent = objs.transform;
        iconObject.transform.localPosition = new Vector3(0, 0, 0);
        iconObject.transform.localScale = Vector3.one;
        iconObject.name = "BtnIcon";
        iconObject.GetComponent<BoxCollider>().enabled = false;



        iconObject.GetComponent<UIIconManager>().SetPlayerIcon((int)id,tld);
        iconObject.GetComponent<UIIconManager>().SetItemIconLv(level.ToString());

        return iconObject;
    }
    private void DealClickUIButton(GameObject clickBtn)
    {
        // BtnCloseFind only deactivates the panel; isSend and the last result remain until Init
        // runs.
        if (clickBtn.name.Equals("BtnCloseFind"))
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            this.gameObject.SetActive(false);
        }
        if (clickBtn.name.Equals("BtnFind"))
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo playerBaseInfo = proxy.playerBaseInfo;
            uint mFindId = 0;
            // A failed parse leaves 0, so empty, non-numeric or overflowing input is rejected like
            // the player's own ID, and the card is hidden.
            uint.TryParse(PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value, out mFindId);
            if (mFindId == 0 || playerBaseInfo.userID == mFindId)
            {
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                Game.GetAudioManager().PlayUIAudio(1002);
                ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LingKai1015080"));
                BigBG.SetActive(false);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            List<uint> uidList = new List<uint>();
            uidList.Add(mFindId);
            RankProxy.SendRolesShowInfo(uidList, 41217u);
        }
        // Validates the same way as BtnFind, but sets isSend before sending so the next SetNPCData
        // commits the role to the chat instead of previewing it.
        if (clickBtn.name.Equals("BtnFindYes"))
        {
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo playerBaseInfo = proxy.playerBaseInfo;
            uint mFindId = 0;
            uint.TryParse(PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value, out mFindId);
            if (mFindId == 0 || playerBaseInfo.userID == mFindId)
            {
                PublicFunction.GetComponentByLocalPath<UIInput>(gameObject, "FindInput").value = null;
                Game.GetAudioManager().PlayUIAudio(1002);
                ((INotifier)Facade.Instance).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LingKai1015080"));
                BigBG.SetActive(false);
                return;
            }
            isSend = true;
            Game.GetAudioManager().PlayUIAudio(1001);
            List<uint> uidList = new List<uint>();
            uidList.Add(mFindId);
            RankProxy.SendRolesShowInfo(uidList, 41217u);
        }
    }
}
