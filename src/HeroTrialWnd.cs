/*
 * Mediates the hero trial window. Five trial notifications are routed to the
 * UI_HeroTrailWndComponent that OnOpen fetches from the window root. Scene and enemy-hero data are
 * read from HeroTrialProxy when their notifications arrive, and battle-over codes pick which
 * component method runs. Closing does not happen at once: the close button asks for a
 * scene-loading fade. FadeInSceneLoadingEnd is the fade's callback, and it closes this window,
 * switches to the main scene and opens MainSceneWnd.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class HeroTrialWnd : BaseWnd {
    public static string NAME = "HeroTrialWnd";

    public UI_HeroTrailWndComponent mHeroTrailWndComp = null;

    /// <summary>
    /// Every call returns this same list instance. Each ID in it has a matching branch in
    /// HandleNotification.
    /// </summary>
    private List<int> mListNotification = new List<int>() { NotifyConst.OnResHeroTrialScene, NotifyConst.OnTrialEnemyHeroDataUpdate,
        NotifyConst.OnTrialBattleOver, NotifyConst.OnResTrialHeroChallengeRepayVip, NotifyConst.OnResTrialHeroChallengeSweeprobotic };

    /// <summary>
    /// The trial's notifications that HeroTrialProxy sends after its replies.
    /// </summary>
    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
        // The base handler runs before any trial-specific branch.
        base.HandleNotification(notification);
        if (notification.ID == NotifyConst.OnResHeroTrialScene) {
            HeroTrialProxy data = Facade.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
            // Both data branches activate the root before passing data, so the component receives
            // the data while it is visible.
            if (WndRootGameobject != null) {
                WndRootGameobject.SetActive(true);
                if (mHeroTrailWndComp != null) {
                    mHeroTrailWndComp.SetHeroTrailTollgateData(data.trialTollgate);
                }
            }
        }
        if (notification.ID == NotifyConst.OnTrialEnemyHeroDataUpdate) {
            HeroTrialProxy data = Facade.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
            if (WndRootGameobject != null) {
                WndRootGameobject.SetActive(true);
                if (mHeroTrailWndComp != null) {
                    mHeroTrailWndComp.ShowEnemyWnd(data.trialEnemyHero);
                }
            }
        }
        if (notification.ID == NotifyConst.OnTrialBattleOver) {
            // The body is converted to an int. 1 clears the enemy, 3 and 4 both reload box data,
            // and any other value does nothing. Unlike the branches above, mHeroTrailWndComp is
            // not null-checked here, so OnOpen must have run.
            if (Convert.ToInt32(notification.Body) == 1) {
                mHeroTrailWndComp.ClearanceEnemy();
            }
            if (Convert.ToInt32(notification.Body) == 3) {
                mHeroTrailWndComp.ServerBoxData();
            }

            if (Convert.ToInt32(notification.Body) == 4) {
                mHeroTrailWndComp.ServerBoxData();
            }
        }
        if (notification.ID == NotifyConst.OnResTrialHeroChallengeRepayVip) {
            mHeroTrailWndComp.fightWnd.wrapContent.RefreshList();
        }

        if (notification.ID == NotifyConst.OnResTrialHeroChallengeSweeprobotic) {
            // The body must be a List<IdCount>. A null body shows nothing.
            if (notification.Body != null) {
                List<IdCount> idCounts = (List<IdCount>)notification.Body;
                mHeroTrailWndComp.treasureBox.ShowSweepReward(idCounts);
            }
        }
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        // The component is fetched on every open, and AddEventListener depends on it, so it must
        // come first.
        mHeroTrailWndComp = WndRootGameobject.GetComponent<UI_HeroTrailWndComponent>();
        AddEventListener();
    }

    private void AddEventListener() {
        if (mHeroTrailWndComp != null) {
            // Assigning onClick replaces the handler, so reopening the window does not bind the
            // close twice.
            UIEventListener.Get(mHeroTrailWndComp.closeBtn.gameObject).onClick = OnCloseWnd;
        } 
    }

    public void FadeInSceneLoadingEnd() {
        // The order is to close this window, change to the main scene, and then open MainSceneWnd
        // on the top layer.
        Game.GetUIManager().CloseWnd(NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    private void OnCloseWnd(GameObject go) {
        Game.GetAudioManager().PlayUIAudio(AudioConfigConst.CLICK_BUTTON, 0f);
        // Passes FadeInSceneLoadingEnd as the fade-in-end callback, so the real close waits for
        // the loading screen.
        Facade.SendNotification(NotifyConst.OpenSceneLoading, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    protected override void OnClose() {
        base.OnClose();
    }
}
