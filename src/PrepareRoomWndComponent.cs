/*
 * Drives a team-challenge preparation room window. Init finds the child widgets by path, takes the
 * team challenge from the TeamPVE proxy, fills the member slots, wires the buttons and sets the
 * room title. RefreshPrepareItem repeats the slot fill and the ready-button toggle, so it relies
 * on Init having set challenge and the widget fields first. Each filled slot keeps its member's
 * uid as the text of its own UILabel. The model-load callback and the member click handler both
 * read that text back to find which slot or member they belong to.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.View.UI.TeamRoomPVE;
using System;
using CALNEREN.Patterns;
using SanGuo.DB;

public class PrepareRoomWndComponent : MonoBehaviour
{

    Transform close;
    //可刷新
    UIGrid itemPar;

    public HRSceneChatWndComponent ChatWndComponent;

    public GameObject chatButton;
    //不可刷新
    List<Transform> itemList;
    Transform item;

    Transform startBtn;

    PlayerTeamChallenge challenge;

    Transform readyBtn;

    UILabel readyLabel;

    UILabel name;

    Transform tipsPanel;

    UITexture bg;
    /// <summary>
    /// The uid of the other member whose slot was last clicked. MSGMember sets it, and DoBtnLook
    /// and DoBtnOut read it later, so it points at whoever was clicked most recently.
    /// </summary>
    int memberID;

    /// <summary>
    /// A copy of the room's member list, taken on each refresh. SetHeroModel searches it to find a
    /// member's pic id when that member's model arrives.
    /// </summary>
    private List<TeamPlayerOneself> memberList = new List<TeamPlayerOneself>();
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// InitObj must run first because every later step uses the fields it fills.
    /// </summary>
    public void Init()
    {
        InitObj();

        TeamPVEProxy teamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        challenge = teamPVEProxy.TeamChallenge;
        InitPrepareItem();

        AddEvent();
        ShowReadyBtn();
        // A nonzero advance id adds a bracketed item name before the team name, giving
        // "【item】team". If the item record is missing, only the team name is shown.
        if (challenge.Room.GetAdvanceID != 0)
        {

            Item itemNameDB = DBStore.instance.getItem((int)challenge.Room.GetAdvanceID);
            if (itemNameDB != null)
                name.text = string.Format("【{0}】{1}", Game.GetLanguageByKey(itemNameDB.ItemName), Game.GetLanguageByKey(challenge.Room.ChallengePoint.teamDB.Name));
            else
                name.text = Game.GetLanguageByKey(challenge.Room.ChallengePoint.teamDB.Name);
        }
        else
            name.text = Game.GetLanguageByKey(challenge.Room.ChallengePoint.teamDB.Name);
    }

    public void RefreshPrepareItem()
    {
        InitPrepareItem();
        ShowReadyBtn();
    }

    /// <summary>
    /// The player for whom IsMyLeader is true gets the clickable Ready button. Everyone else sees
    /// only the ready label.
    /// </summary>
    void ShowReadyBtn()
    {
        if (challenge.Room.IsMyLeader())
        {
            readyBtn.gameObject.SetActive(true);
            readyLabel.gameObject.SetActive(false);
        }
        else
        {
            readyBtn.gameObject.SetActive(false);
            readyLabel.gameObject.SetActive(true);
        }
    }
    //初始化物件资源
    void InitObj()
    {
        close = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "BG/TopRight/Close");
        itemPar = PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject, "ItemPar/ItemGrid");
        item = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ItemPar/Item");
        readyBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "BG/BottomRight/Ready");
        readyLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "BG/BottomRight/ReadyLabel");
        bg = PublicFunction.GetComponentByLocalPath<UITexture>(this.gameObject, "BG/BG");
        // Only these three slots exist. Any slot index from 3 up is skipped by the Show methods,
        // even if the room allows more players.
        itemList = new List<Transform>()
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ItemPar/ItemGrid/1"),
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ItemPar/ItemGrid/2"),
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ItemPar/ItemGrid/3")
        };
        tipsPanel = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ItemPar/TipsPanel");
        name = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "BG/Name");
        // This has to come after bg is looked up above.
        SetBGSize();
    }

    void SetBGSize()
    {
        Vector2 screenSize = Game.GetUIRootSize();
        // The background is made 4 units wider and 24 taller than the UI root. For example, a
        // 1334x750 root gives a 1338x774 background.
        int height = (int)screenSize.y + 24;
        int width = (int)screenSize.x + 4;
        bg.SetDimensions(width, height);
    }

    /// <summary>
    /// Slot i shows a player while i is below the member count and an empty invite slot otherwise.
    /// With a maximum of 3 and 2 members, slots 0 and 1 show players and slot 2 invites. Reposition
    /// then lays out the slots that were re-parented under the grid.
    /// </summary>
    void InitPrepareItem()
    {
        memberList = new List<TeamPlayerOneself>(challenge.Room.MemberList);
        for (int i = 0; i < challenge.Room.RoomPlayerMaxNum(); i++)
        {
            if (i < memberList.Count)
            {
                ShowHavePlayer(memberList[i], i);
            }
            else
            {
                ShowNullPlayer(i);
            }
        }
        itemPar.Reposition();
    }
    //显示空位置
    void ShowNullPlayer(int i)
    {
        if (itemList.Count > i)
        {
            GameObject itemGo = itemList[i].gameObject;
            itemGo.gameObject.SetActive(true);
            itemGo.transform.parent = itemPar.transform;
            itemGo.transform.localScale = Vector3.one;
            // "0" marks the slot as empty. SetHeroModel parses this label text as a uid.
            itemGo.GetComponent<UILabel>().text = "0";
            Transform NullPlayer = PublicFunction.GetComponentByLocalPath<Transform>(itemGo, "NullPlayer");
            Transform HavePlayer = PublicFunction.GetComponentByLocalPath<Transform>(itemGo, "HavePlayer");
            UISprite Bg = PublicFunction.GetComponentByLocalPath<UISprite>(itemGo, "BG");
            NullPlayer.gameObject.SetActive(true);
            HavePlayer.gameObject.SetActive(false);
            // Assigning onClick replaces the earlier handler. A slot that changes between empty
            // and filled therefore keeps only the handler for its current state.
            UIEventListener.Get(Bg.gameObject).onClick = MSGInvite;
        }
    }
    //显示有玩家的位置
    void ShowHavePlayer(TeamPlayerOneself player, int i)
    {
        if (itemList.Count > i)
        {
            GameObject itemGo = itemList[i].gameObject;
            itemGo.gameObject.SetActive(true);
            Transform NullPlayer = PublicFunction.GetComponentByLocalPath<Transform>(itemGo, "NullPlayer");
            Transform HavePlayer = PublicFunction.GetComponentByLocalPath<Transform>(itemGo, "HavePlayer");
            UISprite Bg = PublicFunction.GetComponentByLocalPath<UISprite>(itemGo, "BG");
            NullPlayer.gameObject.SetActive(false);
            HavePlayer.gameObject.SetActive(true);
            Transform heroModel = PublicFunction.GetComponentByLocalPath<Transform>(itemGo, "HavePlayer/HeroModel/Camera");

            // Removes hero models from an earlier fill before the current member's model is loaded
            // into this camera.
            if(heroModel.childCount > 0)
            {
                for(int k = heroModel.childCount -1; k >= 0;k--)
                {
                    UnityEngine.Object.Destroy(heroModel.transform.GetChild(k).gameObject);
                }
            }

            // Stores the uid on the slot so SetHeroModel and MSGMember can match the slot to its
            // member later.
            itemGo.GetComponent<UILabel>().text = player.MemberInfo.uid.ToString();
            itemGo.transform.parent = itemPar.transform;
            itemGo.transform.localScale = Vector3.one;
            // The uid is passed as user data so the SetHeroModel callback can find this slot again
            // by its label text.
            Game.GetResourceManager().LoadResByKey(GetModel((int)player.MemberInfo.pic), SetHeroModel, player.MemberInfo.uid);
            Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(itemGo, "HavePlayer/IconPar");
            UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(itemGo, "HavePlayer/Name");
            UILabel AllPwor = PublicFunction.GetComponentByLocalPath<UILabel>(itemGo, "HavePlayer/Pwor");
            GameObject go = null;
            // Finds an icon named "Btn" left from an earlier fill and hands it to GetIconByKey.
            // The result is renamed "Btn" so the next refresh finds it the same way.
            if (icon.childCount > 0)
            {
                for (int j = 0; j < icon.childCount; j++)
                {
                    if (icon.GetChild(j).name == "Btn")
                    {
                        go = icon.GetChild(j).gameObject;
                    }
                }
            }
            go = Game.GetResourceManager().GetIconByKey(go, (int)player.MemberInfo.pic, IconType.PlayerIcon, 10, IconSize.Thick);
            go.transform.parent = icon;
            go.name = "Btn";
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one * 0.6f;
            go.GetComponent<UIIconManager>().SetNewHeroLv((int)player.MemberInfo.level);
            // The leader mark shows only when this member's uid equals the room's leader id.
            go.GetComponent<UIIconManager>().ShowIfLeader(player.MemberInfo.uid == challenge.Room.Leaberid);
            Name.text = string.Format("[b]{0}", player.MemberInfo.name);
            AllPwor.text = string.Format("[b]{0}", player.MemberInfo.power);
            UIEventListener.Get(Bg.gameObject).onClick = MSGMember;
        }
    }

    /// <summary>
    /// Callback for the model load. It parses the user data as a member uid, finds the grid slot
    /// whose label matches and takes that slot's camera, then looks up the member's pic id in
    /// memberList. The model is placed only when the loaded object, the slot and a nonzero hero id
    /// were all found. If the uid matches nothing, nothing is placed.
    /// </summary>
    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        int memberID = 0;
        GameObject go = null;
        int HeroID = 0;
        if (userData != null)
        {
            int.TryParse(userData.ToString(), out memberID);
            BetterList<Transform> ItemList = itemPar.GetChildList();
            if (ItemList.size > 0)
            {
                for (int i = 0; i < ItemList.size; i++)
                {
                    if (int.Parse(ItemList[i].GetComponent<UILabel>().text) == memberID)
                    {
                        Transform Camera = PublicFunction.GetComponentByLocalPath<Transform>(ItemList[i].gameObject, "HavePlayer/HeroModel/Camera");
                        go = Camera.gameObject;

                    }
                    // This lookup sits inside the slot loop, so it repeats once per grid child,
                    // but it gives the same HeroID every time.
                    if (memberList.Count > 0)
                    {
                        for (int j = 0; j < memberList.Count; j++)
                        {
                            if (memberList[j].MemberInfo.uid == memberID)
                            {
                                HeroID = (int)memberList[j].MemberInfo.pic;
                            }
                        }
                    }
                }
            }
        }
        if (obj != null && go != null && HeroID != 0)
        {
            GameObject hero = Instantiate(obj) as GameObject;
            // The model gets a uniform scale of 320 and is turned 150 degrees around the y axis.
            float pveScale = 320f;
            hero.transform.parent = go.transform;
            hero.transform.localEulerAngles = new Vector3(0f, 150f, 0f);
            hero.transform.localScale = new Vector3(pveScale, pveScale, pveScale);
            // The offset comes from the first three entries of the record's NewScale list, then is
            // lowered by 50. For example, [0, 10, 0] becomes (0, -40, 0).
            hero.transform.localPosition = new Vector3(GetVector3(HeroID)[0], GetVector3(HeroID)[1], GetVector3(HeroID)[2]);
            hero.transform.localPosition -= new Vector3(0, 50f, 0f);
        }

    }
    /// <summary>
    /// Checks the hero table first and the role avatar table second. If the id is in neither, it
    /// logs a warning and returns null.
    /// </summary>
    public string GetModel(int id)
    {
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].Model;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return DBStore.instance.RoleAvatarDic()[id].Model;
        }
        else
        {
            Debug.LogWarning("HeroId Error = " + id);
            return null;
        }
    }

    /// <summary>
    /// Uses the same lookup order as GetModel but returns the NewScale list. It returns null when
    /// the id is missing from both tables.
    /// </summary>
    public List<int> GetVector3(int id)
    {
        if (DBStore.instance.HeroDic().ContainsKey(id))
        {
            return DBStore.instance.HeroDic()[id].NewScale;
        }
        else if (DBStore.instance.RoleAvatarDic().ContainsKey(id))
        {
            return DBStore.instance.RoleAvatarDic()[id].NewScale;
        }
        else
        {
            Debug.LogWarning("HeroId Error = " + id);
            return null;
        }
    }

    /// <summary>
    /// Shows the member tips panel. A leader gets a 150 by 188 background, the Look button at y 125
    /// and a visible kick button. Others get a 100 by 188 background, Look at y 75 and no kick
    /// button. The handlers are reassigned each time the panel opens.
    /// </summary>
    void DoBtnData()
    {
        tipsPanel.gameObject.SetActive(true);
        Transform BtnLook = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ItemPar/TipsPanel/BtnLook");
        Transform BtnOut = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "ItemPar/TipsPanel/BtnOut");
        UISprite Bg = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "ItemPar/TipsPanel/bg");
        UISprite BtnCloseTips = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "ItemPar/TipsPanel/BtnCloseTips");
        if (challenge.Room.IsMyLeader())
        {
            Bg.SetDimensions(150, 188);
            BtnLook.transform.localPosition = new Vector3(0, 125f, 0);
            BtnOut.gameObject.SetActive(true);
        }
        else
        {
            Bg.SetDimensions(100, 188);
            BtnLook.transform.localPosition = new Vector3(0, 75f, 0);
            BtnOut.gameObject.SetActive(false);
        }

        UIEventListener.Get(BtnLook.gameObject).onClick = DoBtnLook;
        UIEventListener.Get(BtnOut.gameObject).onClick = DBBtnOut;
        UIEventListener.Get(BtnCloseTips.gameObject).onClick = CloseTips;
    }

    void AddEvent()
    {
        UIEventListener.Get(close.gameObject).onClick = MSGClose;
        UIEventListener.Get(readyBtn.gameObject).onClick = MSGReady;
        //Add Chat button.
        UIEventListener.Get(chatButton).onClick = this.MSGChat;
    }
    void MSGChat(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        ChatWndComponent.OpenChat1(8);
    }
    /// <summary>
    /// SetRoomLeave runs only through the confirmation dialog, passed in as its confirm callback.
    /// </summary>
    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("TeamChallenge00045"), SendRoomLeave, null, null);
    }

    private void SendRoomLeave()
    {
        // Closes this window before sending the leave request to the server.
        Game.GetUIManager().CloseWnd(PrepareRoomWnd.NAME, false);
        challenge.SendRoomLeave();
    }

    void MSGReady(GameObject go)
    {
        challenge.SendRoomReady();
    }

    void MSGInvite(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        Vector3 v = go.transform.parent.position;
        Game.GetUIManager().OpenWnd(TeamInviteFriendWnd.NAME, true, false, v, EUILayer.MaxLayer);
    }
    /// <summary>
    /// Reads the uid from the label on the clicked background's parent slot. Clicking your own slot
    /// does nothing. Otherwise the tips panel moves to the slot's position.
    /// </summary>
    void MSGMember(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        PlayerProxy myProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        memberID = int.Parse(go.transform.parent.GetComponent<UILabel>().text);
        if (memberID != myProxy.playerBaseInfo.userID)
        {
            tipsPanel.transform.position = go.transform.parent.position;
            DoBtnData();
        }
    }

    
    /// <summary>
    /// Opens the player info window and then requests the chat info for the stored memberID, so the
    /// window shows the member picked in MSGMember.
    /// </summary>
    void DoBtnLook(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        ChatProxy proxy = (ChatProxy)Facade.Instance.RetrieveProxy(ChatProxy.NAME);
        proxy.SendReqChatInfo((uint)memberID);
        tipsPanel.gameObject.SetActive(false);
        
    }
    /// <summary>
    /// Hides the tips panel right away. The kick decision arrives later through the DoBtnOut
    /// callback.
    /// </summary>
    void DBBtnOut(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
        ErrorCodeWnd.OpenSecondaryConfirmationhook(string.Format(Game.GetLanguageByKey("TeamChallenge00043")), DoBtnOut);
        tipsPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// A kick request for memberID is sent whichever way the dialog was answered. The answer is
    /// passed on as the second argument: 1 for true and 0 for false.
    /// </summary>
    void DoBtnOut(bool bol)
    {
        if (bol)
        {
            challenge.SendRoomKick((uint)memberID, 1);
        }
        else
        {
            challenge.SendRoomKick((uint)memberID, 0);
        }
      
    }

    void CloseTips(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
        tipsPanel.gameObject.SetActive(false);
    }
}
