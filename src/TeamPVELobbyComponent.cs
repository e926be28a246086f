/*
 * Drives the team PVE lobby window: it shows a strip of challenge levels, the open rooms for the
 * selected level and a reward chest, and sends join, refresh and reward requests through the
 * challenge data object. Init must be called first; it reads the challenge from the proxy, looks
 * up the child widgets in InitObj, then builds both lists and wires the click handlers, all of
 * which dereference those widget fields. The field index holds the selected level id (0 meaning
 * all rooms) and is shared by the level strip, the refresh and auto-join requests. Both wrap lists
 * render items through callbacks that read roomList or boosList by position, and Update counts
 * down the refresh cooldown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using Assets.Scripts.View.UI.TeamRoomPVE;

public class TeamPVELobbyComponent : MonoBehaviour {
    private Transform explainBtn;   // 说明
    private Transform awardBtn;     // 领取奖励按钮
    private Transform autoAddBtn;   // 自动加入
    private Transform chatBtn;      // 聊天按钮
    private Transform closeBtn;     // 关闭按钮
    private Transform refreshBtn;   // 刷新按钮
    private UILabel awardNum;       // 宝箱数
    private UILabel advanceAward;   // 提前通关奖励
    private UISprite allroomBtn;
    private PUIWrapContent bossWrap;// 关卡
    private PUIWrapContent roomWrap;// 房间
    private UISprite nullPlayer;    // 没有房间条
    private ClearanceAwardWnd clearenceAwardWnd;  // 关卡奖励
    private PlayerTeamChallenge challenge;    // 活动数据
    /// <summary>
    /// A clone of TeamBossList taken by InitBossList; InitBoosItem reads it by wrap position, so it
    /// must stay in step with the count given to the boss wrap.
    /// </summary>
    private List<TeamChallengeLevel> boosList;// 副本列表
    /// <summary>
    /// Selected level id, or 0 for all rooms; InitBoosItem ticks the level whose Id equals it, and
    /// auto-join and refresh send it to the server.
    /// </summary>
    private int index;// 通关点的id
    /// <summary>
    /// Rebuilt by every InitRoomList call; InitRoomItem reads it by wrap position and
    /// MSGAddRoomItem searches it for the clicked room.
    /// </summary>
    private List<TeamPVERoom> roomList; //房间列表
    private Transform addRoomBtn;
    private UILabel refirttime;

    void Start() {
    }

    /// <summary>
    /// Seconds left before refresh may be pressed again; set from GetRefreshTime in Init and
    /// RefreshTime, decremented by Update.
    /// </summary>
    private float time;
    /// <summary>
    /// Set only once the level strip has been built from non-empty data, so RefreshRoomList builds
    /// it later if Init found no levels.
    /// </summary>
    private bool hasInitBossList;

    /// <summary>
    /// Shows the remaining time and subtracts the frame delta while time is not negative; once it
    /// goes below zero ShowTime(0) runs every frame, which restores the button.
    /// </summary>
    void Update() {
        // 计时器控制间隔时间
        if (time >= 0) {
            ShowTime(time);
            time -= Time.deltaTime;
        }
        else {
            ShowTime(0);
        }
    }

    /// <summary>
    /// 计数器刷新时间
    /// </summary>
    /// <param name="time">Time.</param>
    private void ShowTime(float time) {
        // The label truncates to whole seconds, e.g. 2.7 shows "2"; between 0 and 1 it shows "0"
        // while the collider is still off, so clicks stay blocked until time reaches zero.
        if (time > 0) {
            refreshBtn.GetComponent<UISprite>().alpha = 0.5f;
            refirttime.text = string.Format("[b]{0}", (int)time);
            refreshBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else {
            refreshBtn.GetComponent<UISprite>().alpha = 1f;
            refirttime.text = Game.GetLanguageByKey("TeamChallenge00012");
            refreshBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }

    // 初始化物体
    private void InitObj() {
        // 遍历获得物体
        explainBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/ExplainBtn");
        awardBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/AwardBtn");
        bossWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "BossLevel/BossLevelPanel/Grid");
        roomWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "RoomWnd/RoomWndPanel/Grid");
        addRoomBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/AddRoom");
        chatBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/ChatRoom");
        closeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/Close");
        nullPlayer = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoomWnd/NullRoom");
        autoAddBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/AutoAddRoom");
        clearenceAwardWnd = PublicFunction.GetComponentByLocalPath<ClearanceAwardWnd>(gameObject, "BossLevel/ClearanceAward");
        refreshBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/RefreshBtn");
        refirttime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Btns/RefreshBtn/Label");
        awardNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/AwardNum");
        allroomBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btns/AllRoomBtn");
        advanceAward = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/AdvanceNum");
    }
    public void Init() {
        // 活动数据
        TeamPVEProxy teamPVEProxy = (TeamPVEProxy)Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME);
        challenge = teamPVEProxy.TeamChallenge;
        // Restarts the cooldown from the server value each time the lobby is initialised.
        time = challenge.GetRefreshTime();
        ShowAward();
        // 通关点
        index = 0;
        // 把控件赋值
        InitObj();
        // 显示通关点
        InitBossList();
        // 给控件添加脚本
        AddEvent();
        // 领取奖励
        ShowAwardBtn();
        // 初始化房间
        InitRoomList();
        // The early-clear reward label is shown only while GetAdvanceBl is false; RefreshRoomList
        // repeats this check.
        advanceAward.gameObject.SetActive(!challenge.GetAdvanceBl());
    }
    // 领取奖励
    public void ShowAwardBtn() {
        // The chest button appears only when a team reward exists and at least one claim remains,
        // which is what lets MSGAward read TeamReward.Reward without a null check.
        if (challenge.TeamReward != null && challenge.SurplusNum > 0) {
            awardBtn.gameObject.SetActive(true);
            Hashtable ht = new Hashtable();
            // iTween shake: 15 units about the z axis for 0.4 seconds after a 0.8 second delay,
            // looping, with a completion message sent to this game object that carries the button
            // as its parameter.
            ht.Add("amount", new Vector3(0, 0, 15));
            ht.Add("time", 0.4f);
            ht.Add("delay", 0.8f);
            ht.Add("oncomplete", "OnFinishShake");
            ht.Add("oncompletetarget", gameObject);
            ht.Add("oncompleteparams", awardBtn.gameObject);
            ht.Add("looptype", iTween.LoopType.loop);
            iTween.ShakeRotation(awardBtn.gameObject, ht);
        }
        else {
            awardBtn.gameObject.SetActive(false);
        }
        // Runs in both branches so the remaining count is refreshed even when the button is
        // hidden.
        ShowAwardNum();
    }
    private void ShowAwardNum() {
        awardNum.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("TeamChallenge00015"), challenge.SurplusNum);
    }
    // 显示奖励面板
    private void ShowAward() {
        // Opens the rewards window on its own when the challenge reports GetIsOneAward.
        if ( challenge.GetIsOneAward ) {
            // 打开奖励面板
            Game.GetUIManager().OpenWnd(TeamPVERewardsWnd.NAME, true);
        }
    }

    // 添加脚本
    private void AddEvent() {
        UIEventListener.Get(addRoomBtn.gameObject).onClick = MSGAddRoom;
        UIEventListener.Get(chatBtn.gameObject).onClick = SendChat;
        UIEventListener.Get(closeBtn.gameObject).onClick = Close;
        UIEventListener.Get(autoAddBtn.gameObject).onClick = SendAutoAddBtn;
        UIEventListener.Get(refreshBtn.gameObject).onClick = MSGRefresh;
        UIEventListener.Get(explainBtn.gameObject).onClick = OnClickAskMore;
        UIEventListener.Get(awardBtn.gameObject).onClick = MSGAward;
        UIEventListener.Get(allroomBtn.gameObject).onClick = MSGAllBoss;
    }
    // 领取奖励
    private void MSGAward(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        TipsConsumWnd.TipsConsumData cms = new TipsConsumWnd.TipsConsumData();
            cms.name = Game.GetLanguageByKey("TeamChallenge00016");
            cms.test = Game.GetLanguageByKey("MainUI000606");
            cms.yesName = "Global00082";
            cms.isShowConsum = true;
            cms.type = TipsConsumWnd.TipsConsumType.Item;
            cms.two = false;
        cms.consum = challenge.TeamReward.Reward;
        ErrorCodeWnd.OpenConsumConfirmation(cms, () => {
            SendGetAward();
        } , () => {
            challenge.SendGiveUpAward();
        }, null, null);
    }
    // 发送领取奖励
    private void SendGetAward() {
        challenge.SendGetAward();
    }
    // 刷新房间
    public void RefreshRoomList() {
        advanceAward.gameObject.SetActive(!challenge.GetAdvanceBl());
        InitRoomList();
        if (!hasInitBossList) {
            InitBossList();
        }
    }
    // 刷新关卡
    public void RefreshBoss() {
        // Adopts the lobby type held by the room lobby as the selected level id, then re-renders
        // the visible level items so the tick moves.
        index = challenge.getRoomLobby.GetLobbyType;
        bossWrap.RefreshList();
    }
    // 刷新刷新时间
    public void RefreshTime() {
        time = challenge.GetRefreshTime();
    }
    // 刷新房间
    private void InitRoomList() {
        // Takes a fresh list from the lobby; with no rooms the wrap's parent panel is hidden and
        // the empty-room sprite is shown instead.
        roomList = new List<TeamPVERoom>(challenge.getRoomLobby.TeamPveRoomList());
        if (roomList.Count > 0) {
            nullPlayer.gameObject.SetActive(false);
            roomWrap.transform.parent.gameObject.SetActive(true);
            PublicFunction.SetPUIWrapContent(roomWrap, false, roomList.Count, 5, null, InitRoomItem); 
        }
        else {
            nullPlayer.gameObject.SetActive(true);
            roomWrap.transform.parent.gameObject.SetActive(false);
        }
    }
    // 发送自己结伴
    private void SendAutoAddBtn(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Auto-join sends 0 as the first argument together with the currently selected level id.
        challenge.SendRoomJoin(0, (uint)index);
    }

    // 聊天
    private void SendChat(GameObject go) {
    }
    // 关闭
    private void Close(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TeamPVERoomLobbyWnd.NAME);
    }
    // 创建队伍
    private void MSGAddRoom(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Opens the create-room window, passing the current lobby type.
        Game.GetUIManager().OpenWnd(TeamEstablishRoomWnd.NAME, false, false, challenge.getRoomLobby.GetLobbyType);
    }
    // 初始化房间条
    private void InitRoomItem(GameObject go, int index) {
        TeamPVERoom meRoom = roomList[index];
        go.GetComponent<UILabel>().text = meRoom.RoomID.ToString();
        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UIGrid grid = PublicFunction.GetComponentByLocalPath<UIGrid>(go, "PlayerPar");
        Transform addBtn = PublicFunction.GetComponentByLocalPath<Transform>(go, "AddBtn");
        UILabel roomLevel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "RoomLevel");
        UISprite bG = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
        UISprite advance = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Advance");
        nameLabel.text = string.Format("[b]{0}{1}", meRoom.RoomSummary.Leadername, Game.GetLanguageByKey("TeamChallenge00064"));
        TeamChallengeLevel teamcl = DBStore.instance.getTeamChallengeLevel((int)meRoom.RoomSummary.bossid);
        advance.gameObject.SetActive(false);
        // 取得我的玩家数据
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        // When the room carries a nonzero advanceID that resolves to an item, the advance badge is
        // shown, the background tinted and the item name inserted in brackets into the level text;
        // otherwise the background is white and an empty string fills that slot.
        if (meRoom.RoomSummary.advanceID != 0) {
            SanGuo.DB.Item item = DBStore.instance.getItem((int)meRoom.RoomSummary.advanceID);
            if (item != null) {
                advance.gameObject.SetActive(true);
                bG.color = new Color32(225, 255, 251, 255);
                roomLevel.text = string.Format("[b][846342]{0} {1}[-]", Game.GetLanguageByKey("TeamChallenge00093", string.Format("【{0}】", Game.GetLanguageByKey(item.ItemName)), Game.GetLanguageByKey(teamcl.Name)), Game.GetLanguageByKey("TeamChallenge00094", meRoom.ChallengePoint.LevelLimit));
            }
            else {
                bG.color = Color.white;
                roomLevel.text = string.Format("[b][846342]{0} {1}[-]", Game.GetLanguageByKey("TeamChallenge00093", string.Empty, Game.GetLanguageByKey(teamcl.Name)), Game.GetLanguageByKey("TeamChallenge00094", meRoom.ChallengePoint.LevelLimit));
            }    
        }
        else {
            bG.color = Color.white;
            roomLevel.text = string.Format("[b][846342]{0} {1}[-]", Game.GetLanguageByKey("TeamChallenge00093", string.Empty, Game.GetLanguageByKey(teamcl.Name)), Game.GetLanguageByKey("TeamChallenge00094", meRoom.ChallengePoint.LevelLimit));
        }
        roomLevel.gameObject.SetActive(true);
        
        // Resets the grid's y to 0 and keeps x before laying out member icons.
        grid.transform.localPosition = new Vector3(grid.transform.localPosition.x, 0);
        BetterList<Transform> list = grid.GetChildList();
        if (list.size > 0) {
            // Existing child icons are reused: slots below the member count show that member's
            // face, level and leader flag, and are named with the member uid for MSGMemberIcon;
            // further slots up to MaxPlayerNum show an empty backdrop without a click handler; the
            // rest are hidden. E.g. 3 children, 2 members, MaxPlayerNum 4 gives 2 faces, 1
            // backdrop, then one more backdrop is added below.
            for (int i = 0; i < list.size; i++) {
                if (i < meRoom.MemberList.Count) {
                    Game.GetResourceManager().GetIconByKey(list[i].gameObject, (int)meRoom.MemberList[i].MemberSummary.pic, IconType.PlayerIcon, 10, IconSize.Thick);
                    list[i].gameObject.gameObject.SetActive(true);
                    list[i].GetComponent<UIIconManager>().SetNewHeroLv((int)meRoom.MemberList[i].MemberSummary.level);
                    list[i].GetComponent<UIIconManager>().ShowIfLeader(meRoom.MemberList[i].MemberSummary.uid == meRoom.Leaberid);
                    list[i].GetComponent<UIIconManager>().SetNewHeroLv((int)meRoom.MemberList[i].MemberSummary.level);
                    list[i].name = meRoom.MemberList[i].MemberSummary.uid.ToString();
                    UIEventListener.Get(list[i].gameObject).onClick = MSGMemberIcon;
                    list[i].transform.localScale = Vector3.one * 0.45f;
                }
                else if ( i < teamcl.MaxPlayerNum) { 
                    list[i].GetComponent<UIIconManager>().ShowBG();
                    list[i].gameObject.SetActive(true);
                    UIEventListener.Get(list[i].gameObject).onClick = null; 
                }
                else {
                    list[i].gameObject.SetActive(false);
                }
            }
        }
        // Creates extra icons when the room has more members than the grid has children, adding
        // each to list so the padding loop below starts after them.
        if(list.size < meRoom.MemberList.Count) {
            int temp = list.size;
            for (int i = temp; i < meRoom.MemberList.Count; i++) {
                GameObject icon = Game.GetResourceManager().GetIconByKey( null, (int)meRoom.MemberList[i].MemberSummary.pic, 
                    IconType.PlayerIcon, 10, IconSize.Thick);
                icon.transform.parent = grid.transform;
                icon.transform.localPosition = Vector3.zero;
                icon.transform.localScale = Vector3.one * 0.45f;
                icon.GetComponent<UIIconManager>().SetNewHeroLv((int)meRoom.MemberList[i].MemberSummary.level);
                icon.GetComponent<UIIconManager>().ShowIfLeader(meRoom.MemberList[i].MemberSummary.uid == meRoom.Leaberid);
                icon.GetComponent<UIIconManager>().SetNewHeroLv((int)meRoom.MemberList[i].MemberSummary.level);
                list.Add(icon.transform);
                icon.name = meRoom.MemberList[i].MemberSummary.uid.ToString();
                UIEventListener.Get(icon).onClick = MSGMemberIcon;
            }
        }
        // Pads the grid up to MaxPlayerNum with backdrop-only icons built from the local player's
        // picture id. E.g. 0 children, 2 members, MaxPlayerNum 4: the loop above adds 2 faces,
        // list.size becomes 2, and this loop adds 2 backdrops.
        if (list.size < teamcl.MaxPlayerNum) {
            for (int i = list.size; i < teamcl.MaxPlayerNum; i++) {
                GameObject icon = Game.GetResourceManager().GetIconByKey( null, (int)playerProxy.playerBaseInfo.playerPicID, 
                    IconType.PlayerIcon, 10, IconSize.Thick);
                icon.transform.parent = grid.transform;
                icon.transform.localPosition = Vector3.zero;
                icon.transform.localScale = Vector3.one * 0.45f;
                icon.GetComponent<UIIconManager>().ShowBG();
                UIEventListener.Get(icon).onClick = null;
            }

        }
        // Lays out all children, including the icons created above.
        grid.Reposition();    
        UIEventListener.Get(addBtn.gameObject).onClick = MSGAddRoomItem;
    }
    // 点击队友头像
    private void MSGMemberIcon(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        int idf = 0;
        int.TryParse(go.name, out idf);
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME);
        ChatProxy chatProxy = (ChatProxy)Facade.Instance.RetrieveProxy(ChatProxy.NAME);
        chatProxy.SendReqChatInfo((uint)idf);
    }
    // 点击加入房间
    private void MSGAddRoomItem(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        int idf  = 0;
        int.TryParse(go.transform.parent.GetComponent<UILabel>().text, out idf);
        // A room whose seats are all taken is refused here with a tip, and no join is sent.
        if (roomList != null) {
            TeamPVERoom room = roomList.Find(r => r.RoomID == idf);
            // teamcl stays null when the room is not in roomList, and in that case the join is
            // sent without the seat check.
            TeamChallengeLevel teamcl = room != null ? DBStore.instance.getTeamChallengeLevel((int)room.RoomSummary.bossid) : null;
            if (room != null && teamcl != null && room.MemberList.Count >= teamcl.MaxPlayerNum) {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TeamChallenge00120"));
                return;
            }
        }
        challenge.SendRoomJoin((uint)idf);
    }
    // 初始化关卡列表
    private void InitBossList() {
        if (challenge != null && challenge.TeamBossList != null && challenge.TeamBossList.Count > 0) {
            hasInitBossList = true;
            boosList = PublicFunction.Clone(challenge.TeamBossList);
            float bID = 0;
            // Finds the list position of the selected level; if no level matches, bID stays 0, and
            // with duplicates the last match wins.
            if (boosList.Count > 0) {
                for (int i = 0; i < boosList.Count; i++) {
                    if (boosList[i].Id == index) {
                        bID = i;
                    }
                }
            }
            // Clamps near the end of the list: with 10 levels and the selection at position 7, 7 +
            // 4 >= 10, so bID becomes 10 - 4 - 0.4 = 5.6; the float is passed as the last argument
            // of SetPUIWrapContent.
            if (bID + 4 >= boosList.Count) {
                bID = boosList.Count - 4 - 0.4f;
            }
            PublicFunction.SetPUIWrapContent(bossWrap, false, boosList.Count, 5, null, InitBoosItem, bID);
        }
    }
    // 初始化
    private void InitBoosItem(GameObject go, int index) {
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        TeamChallengeLevel level = boosList[index];
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Icon");
        UISprite check = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Checked");
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UISprite state = PublicFunction.GetComponentByLocalPath<UISprite>(go, "State");
        UILabel limitLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "LimitBG/Label");
        UISprite noBossBg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
        UISprite shade = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Shade");

        icon.spriteName = level.Icon;
        go.GetComponent<UILabel>().text = level.Id.ToString();
        if (this.index == level.Id) {
            check.gameObject.SetActive(true);
        }
        else {
            check.gameObject.SetActive(false);
        }
        // Every rendered item also sets the all-rooms button sprite from the field index, so it
        // reflects whether all rooms are selected.
        if (this.index == 0) {
            allroomBtn.GetComponent<UISprite>().spriteName = "SG2_UI_List2";
        }
        else {
            allroomBtn.GetComponent<UISprite>().spriteName = "SG2_UI_List1";

        }
        // Levels above the player's level get a red label and a shade, and clicking them only
        // shows a tip; otherwise clicking selects the level.
        if (level.RequiredLevel > playerProxy.level) {
            limitLabel.text = string.Format("[b][ff1515]{0}", Game.GetLanguageByKey("TeamChallenge00017", level.RequiredLevel));
            UIEventListener.Get(noBossBg.gameObject).onClick = MSGNoBossID;
            shade.gameObject.SetActive(true);
        }
        else {
            limitLabel.text = string.Format("[b][fff3c5]{0}", Game.GetLanguageByKey("TeamChallenge00017", level.RequiredLevel));
            UIEventListener.Get(noBossBg.gameObject).onClick = MSGBossID;
            shade.gameObject.SetActive(false);
        }
        // The reward preview stays clickable whether or not the level is locked.
        UIEventListener.Get(state.gameObject).onClick = MSGBossAward;
        name.text = Game.GetLanguageByKey(level.Name);
    }

    // 没有通关点
    private void MSGNoBossID(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TeamChallenge00061"));
    }
    // 奖励数据
    private void MSGBossAward(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        int bID = 0;
        int.TryParse(go.transform.parent.GetComponent<UILabel>().text, out bID);
        // Adds the local y of the item and its ancestors, minus 30, to place the reward window
        // beside the clicked level, then fills it for that level id.
        clearenceAwardWnd.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y - 30);
        clearenceAwardWnd.Init(bID);
    }
    // 点击关卡
    private void MSGBossID(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        int bID = 0;
        int.TryParse(go.transform.parent.GetComponent<UILabel>().text, out bID);
        // Acts only when the selection changes: stores it in the lobby, redraws the ticks and
        // rebuilds the room list.
        if (index != bID) {
            index = bID;
            challenge.SetRoomLobbyType(bID);
            bossWrap.RefreshList();
            InitRoomList();
        }
    }
    // 全部房间
    private void MSGAllBoss(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Selecting 0 shows rooms for all levels; does nothing if already selected.
        if (index != 0) {
            index = 0;
            challenge.SetRoomLobbyType(0);
            bossWrap.RefreshList();
            InitRoomList();
        }
    }

    // 刷新房间
    private void MSGRefresh(GameObject go) {
        // Clicks only reach here while the collider is on, i.e. the cooldown has ended; the
        // request is sent for the selected level and the list is redrawn from what the lobby holds
        // now. The cooldown is reset only by RefreshTime.
        Game.GetAudioManager().PlayUIAudio(700039);
        challenge.SendRoomRefresh(index);
        InitRoomList();
    }
    /// <summary>
    /// 点击更多说明
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickAskMore (GameObject go) {
        Game.GetAudioManager ().PlayUIAudio (1001);
        Game.GetUIManager ().OpenWnd (CampInstructionWnd.NAME, false, true, CampSys.Team);
    }
}
