/*
 * Window for switching artifacts between a source and a target equipment entry. OnOpen clears
 * both, binds the ArtifactSwitchWndComponent on the window root and, when given an equipment id,
 * fills in the source from the artifact proxy. Later picks arrive through SetSelectEquipInfo,
 * routed by lastSelectSide. A successful switch notification redraws the component with its flag
 * set to true and shows a tip.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Patterns;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class ArtifactSwitchWnd : BaseWnd
{
    public static string NAME = "ArtifactSwitchWnd";

    public ArtifactProxy.EquipBase fromEquip;
    public ArtifactProxy.EquipBase toEquip;
    /// <summary>
    /// Which slot the next SetSelectEquipInfo fills: 1 for the source, 2 for the target. It is
    /// reset to 0 after each pick, so it must be set again before every selection.
    /// </summary>
    public int lastSelectSide;
    public ArtifactSwitchWndComponent mSwitchWndComp;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == DJNotificationType.ARTIFACT_HERO_SWITCH_SUCC)
        {
            mSwitchWndComp.ShowInfo(fromEquip, toEquip, true);
            Facade.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("ArtifactSwitchWnd002"));
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        fromEquip = null;
        toEquip = null;
        mSwitchWndComp = WndRootGameobject.GetComponent<ArtifactSwitchWndComponent>();
        if (mSwitchWndComp != null)
        {
            mSwitchWndComp.gameObject.SetActive(true);
            mSwitchWndComp.Init(this);
            if (transData != null)
            {
                // transData is read as a numeric equipment id, and ulong.Parse throws if its text
                // is not one. The hero dictionary is checked after the bag, so an id present in
                // both resolves to the hero entry.
                ulong sourceID = ulong.Parse(transData.ToString());
                ArtifactProxy artifactProxy = Facade.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
                if (artifactProxy.BagArtufactDic.ContainsKey(sourceID))
                {
                    fromEquip = artifactProxy.BagArtufactDic[sourceID];
                }
                if (artifactProxy.HeroArtifactDic.ContainsKey(sourceID))
                {
                    fromEquip = artifactProxy.HeroArtifactDic[sourceID];
                }
                mSwitchWndComp.ShowInfo(fromEquip, toEquip, false);
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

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
        mSwitchWndComp.ShowInfo(fromEquip, toEquip, false);
        // Any other side value leaves both slots unchanged but still redraws.
        lastSelectSide = 0;
    }

    /// <summary>
    /// The only notification this window subscribes to through ListNotificationInterests.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        DJNotificationType.ARTIFACT_HERO_SWITCH_SUCC,
    };
}
