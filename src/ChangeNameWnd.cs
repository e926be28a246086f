/*
 * Reacts to a successful image change by closing this window, advancing the forced guide when it
 * sits on sub-step 1, and giving the scene NPC the hero model keyed by the player's picture ID.
 * ListNotificationInterests returns the list holding that one notification ID. OnOpen shows the
 * window only when the player proxy exists and reports updated info, and passes the boolean
 * transData on to ShowWnd.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
/// <summary>
/// 起名界面
/// </summary>
public class ChangeNameWnd : BaseWnd
{
    public static string NAME = "ChangeNameWnd";
    public ChangeNameWndComponent mChangeNameWndComp;
    /// <summary>
    /// Returned as-is by ListNotificationInterests, so this single ID is the only notification
    /// routed here.
    /// </summary>
    private List<int> mListNotification = new List<int> { NotifyComm.Notifys.CHANGE_IMAGE_SUCCESS };
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if(notification.ID == NotifyComm.Notifys.CHANGE_IMAGE_SUCCESS)
        {
            Game.GetUIManager().CloseWnd(NAME);
            GuideProxy mGuideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
            // A null top forced step skips the advance; only sub-guide 1 moves on.
            if(mGuideProxy.topForceGuideStep != null && mGuideProxy.topForceGuideStep.curSubGuideID == 1)
            {
                mGuideProxy.ToNextForceSubGuide(true);
            }
            
            PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
            CameraWay cwScene = CameraWay.pCameraWay;
            if (cwScene != null)
            {
                // The picture ID is cast to int to key the hero table; a missing key only logs a
                // warning and the NPC keeps its current model.
                if (((DBStore)DBStore.instance).HeroDic().ContainsKey((int)playerProxy.playerBaseInfo.playerPicID))
                {
                    AgentLocomotion  play = cwScene.NPC.GetComponent<AgentLocomotion>();
                    play.ChangeTransfiguration(((DBStore)DBStore.instance).HeroDic()[(int)playerProxy.playerBaseInfo.playerPicID].Model);
                }
                else
                {
                    Debug.LogWarning("HeroDic is not have" + playerProxy.playerBaseInfo.playerPicID);
                }
            }
            else
            {
                Debug.LogWarning("not find scene ");
            }
        }
    }
	
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mChangeNameWndComp = WndRootGameobject.GetComponent<ChangeNameWndComponent>();

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy != null)
        {
            if(playerProxy.isInfoUpdate == true)
            {   
                WndRootGameobject.SetActive(true);
                // transData is unboxed to bool here, so a null or non-bool value would throw.
                if ((bool)transData)
                {
                    mChangeNameWndComp.ShowWnd(true);
                }
                else
                {
                    mChangeNameWndComp.ShowWnd(false);
                }
            }
            else
            {
                WndRootGameobject.SetActive(false);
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
    
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
