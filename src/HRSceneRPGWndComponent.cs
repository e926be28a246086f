/*
 * Fills a player profile popup from the shared chat data and handles its buttons. Start hooks
 * every child collider's click to DealClickUIButton, which picks an action by the clicked object's
 * name. InitRPGData reads ChatProxy.mNewRPGData and fills in the buttons, labels, camp, guild,
 * arena, hero and hired-hero slots, using SetPic to build or reuse each icon. InitRPGData must run
 * before any button is clicked, because the click handler reads the proxies it stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class HRSceneRPGWndComponent : MonoBehaviour
{
    public bool DebugSign = true;

    ChatProxy mChatProxy;
    FriendProxy mFriendProxy;
    PlayerProxy mPlayerProxy;

    /// <summary>
    /// Colliders on inactive children are included, so buttons that InitRPGData shows later are
    /// already wired; every button shares one handler.
    /// </summary>
    void Start()
    {

        DebugSign = false;
        BoxCollider[] tsBoxArr = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider tsBox in tsBoxArr)
        {
            UIEventListener tsListener = UIEventListener.Get(tsBox.gameObject);
            tsListener.onClick = DealClickUIButton;
        }

    }

    /// <summary>
    /// Must run after mNewRPGData has been filled, because every field below reads it without a
    /// null check.
    /// </summary>
    public void InitRPGData()
    {
        mChatProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        mFriendProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        mPlayerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        //是否已经是自己的好友
        if (!mFriendProxy.FriendDic.ContainsKey(mChatProxy.mNewRPGData.showInfo.roleId))
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes2").gameObject.SetActive(true);
        }
        // PlayerRPGWnd.isOpenChat is a one-shot flag: the whisper and blacklist buttons show once,
        // and the flag is then cleared for the next opening.
        if (PlayerRPGWnd.isOpenChat) 
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes1").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes3").gameObject.SetActive(true);
            PlayerRPGWnd.isOpenChat = false;
        }
        // Runs after the checks above, so when viewing yourself all three action buttons end
        // hidden whatever was shown before.
        if (mPlayerProxy.playerBaseInfo.userID == mChatProxy.mNewRPGData.showInfo.roleId) 
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes1").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes2").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn/Yes3").gameObject.SetActive(false);
        }
        // Repositioning comes after all visibility changes so the grid lays out only the buttons
        // left active.
        PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "Btn").Reposition();

        UILabel mName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mName"),
            mLevel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/Level"),
            mId = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mId");
        UISprite mIcon = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mIcon");
        UILabel mVIP = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mVIP");

        mName.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.roleName);
        mLevel.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.level);
        mId.text = string.Format("[b]ID {0}", mChatProxy.mNewRPGData.showInfo.roleId);

        SetPic(mIcon.gameObject, mChatProxy.mNewRPGData.showInfo.avatarId, 20, mIconType: IconType.PlayerIcon);
        mVIP.text = string.Format("Z{0}", mChatProxy.mNewRPGData.showInfo.vipLevel);

        //玩家阵营
        UISprite mCamp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mCamp");
        mCamp.enabled = true;
        // Camp ids 1 to 4 each pick a flag sprite; any other value hides the sprite.
        if (mChatProxy.mNewRPGData.showInfo.campId == 1)
        {
            mCamp.spriteName = "SG_UI_BCAMP_Flag_wei";
        }
        else if (mChatProxy.mNewRPGData.showInfo.campId == 2)
        {
            mCamp.spriteName = "SG_UI_BCAMP_Flag_shu";
        }
        else if (mChatProxy.mNewRPGData.showInfo.campId == 3)
        {
            mCamp.spriteName = "SG_UI_BCAMP_Flag_wu";
        }
        else if (mChatProxy.mNewRPGData.showInfo.campId == 4)
        {
            mCamp.spriteName = "SG_UI_BCAMP_Flag_qun";
        }
        else
        {
            mCamp.enabled = false;
        }
        //军团信息
        UISprite mSprGang = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mSprGang");
        UILabel mLabGang = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabGang"),
            mLabGangLeader = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabGangLeader");
        if (mChatProxy.mNewRPGData.showInfo.leagueId > 0)
        {
            // The flag index is shifted by one and zero-padded to three digits, so leagueFlag 4
            // gives "Flag005".
            mSprGang.spriteName = string.Format("Flag{0:000}", mChatProxy.mNewRPGData.showInfo.leagueFlag + 1);
            mSprGang.enabled = true;
            mLabGang.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.leagueName);
            // Title values 0 to 3 each map to a language key; any other value leaves the leader
            // label's text as it was.
            if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 0)
            {
                mLabGangLeader.text = Game.GetLanguageByKey("GuildHallUI0075");
            }
            else if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 1)
            {
                mLabGangLeader.text = Game.GetLanguageByKey("GuildTitle00001");
            }
            else if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 2)
            {
                mLabGangLeader.text = Game.GetLanguageByKey("GuildHallUI0040");
            }
            else if (mChatProxy.mNewRPGData.showInfo.leagueTitle == 3)
            {
                mLabGangLeader.text = Game.GetLanguageByKey("GuildHallUI0039");
            }
        }
        else
        {
            mSprGang.enabled = false;
            mLabGang.text = null;
            mLabGangLeader.text = null;
        }
        //竞技场信息
        UILabel mBattle =  PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mBattle");
        UISprite mSprArena = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mSprArena");
        UILabel mLabArenaName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabArenaName"),
            mLabArenaRank = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mLabArenaRank");
        List<UISprite> mUISprHeros = new List<UISprite>();
        // Slots Icon1 to Icon6 are all hidden first, so only the slots refilled in the next loop
        // stay visible.
        for (int i = 1; i < 7; i++)
        {
            mUISprHeros.Add(PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon" + i));
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Icon" + i).gameObject.SetActive(false);
        }
        // Hero i goes into slot Icon(i+1); the list index and the slot number differ by one.
        for (int i = 0; i < mChatProxy.mNewRPGData.heros.Count; i++)
        {
            mUISprHeros[i].gameObject.SetActive(true);
            int mEvolveID = (int)mChatProxy.mNewRPGData.heros[i].evolveid;
            // An evolve id of 0 is replaced by the value read from role base row 221 before the
            // frame is drawn.
            if (mEvolveID == 0)
            {
                mEvolveID = int.Parse(DBStore.instance.getRoleBase(221).Value);//初始化进阶
            }
            SetPic(mUISprHeros[i].gameObject, mChatProxy.mNewRPGData.heros[i].dwFashionId, 16, (int)mChatProxy.mNewRPGData.heros[i].star,
                CommonDefine.HeroEvolutionID(mChatProxy.mNewRPGData.heros[i].evolveid), (int)mChatProxy.mNewRPGData.heros[i].level, mEvolveID, (int)mChatProxy.mNewRPGData.heros[i].awakeLv, 
                (int)mChatProxy.mNewRPGData.heros[i].armsLv,IconType.HeroIcon);
        }

        if (mChatProxy.mNewRPGData.showInfo.arenaZoneId > 0)
        {
            SanGuo.DB.Arena mArena = DBStore.instance.getArena((int)mChatProxy.mNewRPGData.showInfo.arenaZoneId);
            mBattle.gameObject.SetActive(true);
            mBattle.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.mainFormPower);
            // Arena levels 1 to 3 each pick a badge sprite; any other level keeps the previous
            // sprite and logs a warning.
            if (mArena.Level == 1)
            {
                mSprArena.spriteName = "Sanguo_UI_Bleitai_silver";
            }
            else if (mArena.Level == 2)
            {
                mSprArena.spriteName = "Sanguo_UI_Bleitai_GOLD";
            }
            else if (mArena.Level == 3)
            {
                mSprArena.spriteName = "Sanguo_UI_Bleitai_zuanshisaiqu";
            }
            else
            {
                //异常消息
                Debug.LogWarning("赛区类型异常 mArena.Level = " + mArena.Level);
            }
            // MakePixelPerfect sizes the sprite to its native size, so the half scale set next is
            // applied to that size.
            mSprArena.MakePixelPerfect();
            mSprArena.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            mLabArenaName.text = Game.GetLanguageByKey(mArena.Name);
            mLabArenaRank.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.showInfo.arenaZoneRank);
        }
        else
        {
            mBattle.gameObject.SetActive(false);
            // Without an arena zone, the silver badge is still shown, with no name and "-" as the
            // rank.
            mSprArena.spriteName = "Sanguo_UI_Bleitai_silver";
            mSprArena.MakePixelPerfect();
            mSprArena.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            mLabArenaName.text = null; 
            mLabArenaRank.text = "-";
        }

        //外援武将信息
        UISprite mOutHeroIcon = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoleData/mOutHeroIcon");
        UILabel mOutHeroBattle = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RoleData/mOutHeroBattle");
        // A hired hero exists only when tid is positive; otherwise the icon is hidden and the
        // power shows "-".
        if (mChatProxy.mNewRPGData.employ.tid > 0)
        {
            mOutHeroIcon.gameObject.SetActive(true);
            SetPic(mOutHeroIcon.gameObject, mChatProxy.mNewRPGData.employ.tid, 20, (int)mChatProxy.mNewRPGData.employ.star, 
                CommonDefine.HeroEvolutionID(mChatProxy.mNewRPGData.employ.evolveid), (int)mChatProxy.mNewRPGData.employ.level, (int)mChatProxy.mNewRPGData.employ.evolveid, (int)mChatProxy.mNewRPGData.employ.awakeLv, (int)mChatProxy.mNewRPGData.employ.armsLv,IconType.HeroIcon);
            mOutHeroBattle.text = string.Format("[b]{0}", mChatProxy.mNewRPGData.employ_power);
        }
        else
        {
            mOutHeroIcon.gameObject.SetActive(false);
            mOutHeroBattle.text = "-";
        }
    }

    /// <summary>
    /// Looks for a child named "BtnIcon" and hands it to the resource manager for reuse, or passes
    /// null when none is found. The icon is then parented under objs at the local origin with unit
    /// scale and named "BtnIcon", so the next call on the same slot finds it again. Star, level and
    /// evolve frame are applied only when positive. Awake level and arms level are always applied.
    /// If several children match, the last one is used, because the loop does not stop early.
    /// </summary>
    GameObject SetPic(GameObject objs, uint id, int ph, int star = 0, int grade=0, int lv = 0, int evolveid = 0, int awakeLv = 0,int armsLv = 0,IconType mIconType = IconType.HeroIcon)
    {
        bool IsDestroy = false;
        GameObject Icon = null;

        Transform t = objs.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            GameObject go = t.GetChild(i).gameObject;
            if (go.name == "BtnIcon")
            {
                Icon = Game.GetResourceManager().GetIconByKey(go, (int)id, mIconType, ph);
                IsDestroy = true;
            }
        }
        if (!IsDestroy)
        {
            Icon = Game.GetResourceManager().GetIconByKey(Icon, (int)id, mIconType, ph);
        }

        Icon.transform.parent = objs.transform;
        Icon.transform.localPosition = new Vector3(0, 0, 0);
        Icon.transform.localScale = Vector3.one;
        Icon.name = "BtnIcon";
        Icon.GetComponent<BoxCollider>().enabled = false;

        if (star > 0)
        {
            Icon.GetComponent<UIIconManager>().SetStar(star);
        }
        if (lv > 0)
        {
            Icon.GetComponent<UIIconManager>().SetNewHeroLv(lv);
        }
        if (evolveid > 0)
        {    
                Icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite(evolveid);
        }
        Icon.GetComponent<UIIconManager>().SetHeroAwake(awakeLv);
        Icon.GetComponent<UIIconManager>().SetArmsIcon((int)id,armsLv);//设置兵书

        return Icon;
    }

    /// <summary>
    /// Picks the action by the clicked object's name. "No" closes the window. "Yes1" opens a
    /// whisper, "Yes2" sends a friend invite and "Yes3" adds the player to the blacklist, each
    /// aimed at the shown role id.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("No"))
        {
            //关闭界面
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);
        }
        else if (clickBtn.name.Equals("Yes1"))
        {
            //私聊对话框
            Game.GetAudioManager().PlayUIAudio(1001);
            // The search starts three parents up and includes inactive objects. Only the first
            // chat component found gets the whisper target, because the loop returns after it. The
            // warning below is logged only when none is found.
            HRSceneChatWndComponent[] chatComponents = transform.parent.parent.parent.gameObject.GetComponentsInChildren<HRSceneChatWndComponent>(true);
            foreach (HRSceneChatWndComponent chatComponent in chatComponents)
            {
                chatComponent.SetWhisperGoal((int)mChatProxy.mNewRPGData.showInfo.roleId, mChatProxy.mNewRPGData.showInfo.roleName);
                Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);
                return;
            }
            Debug.LogWarning("没有找到聊天主界面，打开私聊界面失败");
        }
        else if (clickBtn.name.Equals("Yes2"))
        {
            //添加好友
            Game.GetAudioManager().PlayUIAudio(1001);
            // The window closes and the tip shows right after the request is sent, without waiting
            // for a reply.
            FriendProxy.SendReqFriendInvite(mChatProxy.mNewRPGData.showInfo.roleId);
            Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);
            CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00015"));
        }
        else if (clickBtn.name.Equals("Yes3"))
        {
            //添加黑名单
            for (int i = 0; i < mChatProxy.GetBlackNameList().Count; i++)
            {
                if (mChatProxy.GetBlackNameList()[i].id == mChatProxy.mNewRPGData.showInfo.roleId)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Friend00035"));
                    return;
                }
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            mChatProxy.SendReqAddBlack(mChatProxy.mNewRPGData.showInfo.roleId);
            Game.GetUIManager().CloseWnd(PlayerRPGWnd.NAME);
        }
    }
}
