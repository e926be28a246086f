using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Fuse window: artifact compound, drawing combine, forge and, on its switch tab, the artifact
/// inherit panel. fromEquip/toEquip are the two artifacts of that panel; lastSelectSide (1 source,
/// 2 target) says which one the next pick in SelectArtifactWnd fills.
/// </summary>
public class PlayerFuseWnd : BaseWnd
{
    public static string NAME = "PlayerFuseWnd";

    /// <summary>
    /// Set when the window was opened from somewhere other than the bag, so closing it does not
    /// reopen the bag.
    /// </summary>
    public static bool NoJumpBag = false;

    public HRSceneFuseWndComponent mMainSceneWndComp;
    public ArtifactProxy.EquipBase fromEquip;
    public ArtifactProxy.EquipBase toEquip;
    public int lastSelectSide;

    private List<int> mListNotification = new List<int>()
    {
        ProtoMsgConst.CS_ACK_EQUIP_COMPOUND,
        (int)EC2GProtocalID.E_REQ_DRAWING_COMBINE,
        (int)EC2GProtocalID.E_REQ_FORGE,
        DJNotificationType.ARTIFACT_HERO_SWITCH_SUCC,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
            return;

        if (notification.ID == ProtoMsgConst.CS_ACK_EQUIP_COMPOUND)
        {
            mMainSceneWndComp.AckEquipCompound();
        }
        else if (notification.ID == (int)EC2GProtocalID.E_REQ_DRAWING_COMBINE)
        {
            mMainSceneWndComp.AckDrawingCombine();
        }
        else if (notification.ID == (int)EC2GProtocalID.E_REQ_FORGE)
        {
            mMainSceneWndComp.AckForge();
        }
        else if (notification.ID == DJNotificationType.ARTIFACT_HERO_SWITCH_SUCC)
        {
            mMainSceneWndComp.mArtifactSwitchWndComp.ShowInfo(fromEquip, toEquip, true);
            Facade.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("ArtifactSwitchWnd002"));
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        fromEquip = null;
        toEquip = null;
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneFuseWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Puts the artifact picked in SelectArtifactWnd on the side chosen last and redraws the
    /// inherit panel.
    /// </summary>
    public void SetSelectEquipInfo(ArtifactProxy.EquipBase equipInfo)
    {
        if (lastSelectSide == 1)
        {
            fromEquip = equipInfo;
        }
        else if (lastSelectSide == 2)
        {
            toEquip = equipInfo;
        }
        mMainSceneWndComp.mArtifactSwitchWndComp.ShowInfo(fromEquip, toEquip, false);
        lastSelectSide = 0;
    }
}
