using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Watches the player's level and AP (the login info, then the role attribute updates). A rise
/// of level is kept as playerLvUpData (new level, AP before and after) with IfRefresh set until a
/// window shows the level-up popup; the AP the level brings, which comes after the level, is
/// added to it. During a PVE fight or sweep (PVELvUp) the result window shows the popup;
/// otherwise the open windows are told at once.
/// </summary>
public class PlayerLvUpProxy : NetProxy
{
    public new const string NAME = "PlayerLvUpProxy";

    // 任务界面记下升级 (TaskWnd)
    private const int NOTIFY_TASK_LEVEL_UP = 1179651;

    /// <summary>
    /// A level-up waits for its popup.
    /// </summary>
    public static bool IfRefresh = false;

    /// <summary>
    /// A PVE fight or sweep is under way: its result window shows the level-up.
    /// </summary>
    public bool PVELvUp = false;

    public PlayerLvUpData playerLvUpData = new PlayerLvUpData();

    private List<int> mListMSGInterests;
    private uint mLevel;
    private uint mAp;

    public PlayerLvUpProxy() : base(NAME)
    {
        mListMSGInterests = new List<int> { (int)MsgID.MSG_NOTIFY_USER_INFO, (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO };
    }

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        NetEventData netEvent = notification.Body as NetEventData;
        if (netEvent == null || netEvent.head.uMsgErrno != 0)
        {
            return;
        }
        if (notification.ID == (int)MsgID.MSG_NOTIFY_USER_INFO)
        {
            NGNtyLoginInitInfo loginInitInfo = new NGNtyLoginInitInfo();
            CommonFunc.ReadMSGByStream<NGNtyLoginInitInfo>(loginInitInfo, netEvent.buf);
            mLevel = (uint)loginInitInfo.level;
            mAp = (uint)loginInitInfo.power;
        }
        else if (notification.ID == (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO)
        {
            NGNtyUpdateRoleInfo msg = new NGNtyUpdateRoleInfo();
            CommonFunc.ReadMSGByStream<NGNtyUpdateRoleInfo>(msg, netEvent.buf);
            if (msg.type == (uint)PlayerProxy.RoleAttrType.RA_LEVEL)
            {
                if (msg.value > mLevel)
                {
                    PlayerLvUp(msg.value);
                }
                mLevel = msg.value;
            }
            else if (msg.type == (uint)PlayerProxy.RoleAttrType.RA_AP)
            {
                mAp = msg.value;
                if (IfRefresh)
                {
                    playerLvUpData.nAp = msg.value;
                }
            }
        }
    }

    private void PlayerLvUp(uint level)
    {
        playerLvUpData = new PlayerLvUpData();
        playerLvUpData.nLevel = level;
        playerLvUpData.oAp = mAp;
        playerLvUpData.nAp = mAp;
        IfRefresh = true;
        SendNotification(LevelUpProxy.MSG_RSP_LEVEL_UP);
        SendNotification(NOTIFY_TASK_LEVEL_UP);
        if (!PVELvUp)
        {
            SendNotification(NotificationDefine.NOTIFICATION_ROLE_UP);
        }
    }

    /// <summary>
    /// 升级数据: the level reached and the AP before and after it.
    /// </summary>
    public class PlayerLvUpData
    {
        public uint nLevel;
        public uint oAp;
        public uint nAp;
    }

    /// <summary>
    /// What UpgradeWnd shows: the kind of upgrade and its values (hero/equipment/artifact id,
    /// part or grade), or the player's level-up.
    /// </summary>
    public struct UpgradeData
    {
        public UI_UpgradeWnd.TypeWnd typeWnd;
        public uint Value1;
        public uint Value2;
        public float waitTime;
        public PlayerLvUpData playerLv;
    }
}
