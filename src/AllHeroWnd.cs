/*
 * Shows the hero list window and keeps it in step with hero updates from the server. OnOpen takes
 * the UI component from the root object, asks HeroProxy to rebuild its list, reads a selection
 * index from transData, fills the view if the proxy already holds the list, and wires the close
 * button. A bonus-point upgrade reply opens HeroRecruitWnd with the upgrade type and then
 * refreshes the view; a level-up reply refills it with the stored index. Closing plays a sound,
 * closes the window, readies the guide and asks for a time-tips refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class AllHeroWnd : BaseWnd
{


    public UI_AllHeroWnd mAllHero;
    /// <summary>
    /// Selection index from the last open; it stays 0 until a transData is given and is reused when
    /// a level-up reply refills the view.
    /// </summary>
    int index;

    public static string NAME = "AllHeroWnd";

    List<int> mListNotification = new List<int>()
    {
        (int)EAllProtocolDefine.PID_HERO_BONUS_POINT_UPGRADE_SC,
        (int)EAllProtocolDefine.PID_HERO_LEVELUP_SC
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mAllHero = WndRootGameobject.GetComponent<UI_AllHeroWnd>();
        HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        mHeroProxy.RefreshHeroList();

        if (mAllHero != null)
        {
            if (transData != null)
            {
                // The value's string form must parse as an int, or int.Parse throws a
                // FormatException.
                index = int.Parse(transData.ToString());
            }

            // While the proxy hasn't received the hero list, the view is not filled here.
            if (mHeroProxy.HasAckHeroList == true)
            {
                mAllHero.SetAllHeroData(index);
            }
            AddEventListener();
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
		SendNotification((int)EMessengerType.UI_Refresh_TimeTips);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == (int)EAllProtocolDefine.PID_HERO_BONUS_POINT_UPGRADE_SC)
        {
            // Body has to be a boxed uint for this unboxing cast to succeed; the value then goes
            // to the recruit window as an int on the top layer.
            uint upType = (uint)notification.Body;
            Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, (int)upType, EUILayer.MaxLayer);

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);

                if (mAllHero != null)
                {
                    mAllHero.RefreshAllHeroData();
                }
            }
        }

        if (notification.ID == (int)EAllProtocolDefine.PID_HERO_LEVELUP_SC)
        {
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);

                if (mAllHero != null)
                {
                    mAllHero.SetAllHeroData(index);
                }
            }
        }

    }

    public override void OnRefresh()
    {
        base.OnRefresh();
        HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        mHeroProxy.RefreshHeroList();

        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);

            if (mAllHero != null)
            {
                // The hero view is redrawn only while the main scene is current.
                if (Game.GetScenesManager().CurrentScene.SceneName == MainScene.NAME)
                {
                    mAllHero.Refresh();
                }
                
            }
        }
    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {
        // Plain assignment replaces any earlier click handler, so opening the window again doesn't
        // stack handlers.
        UIEventListener.Get(mAllHero.close).onClick = OnCloseHero;
    }

    void OnCloseHero(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(ESoundDefine.EUAT_Click_Close, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);

        GuideProxy mGuideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
        mGuideProxy.ReadyForGuide();
		SendNotification((int)EMessengerType.UI_Refresh_TimeTips);
    }
}
