/*
 * Opens the hero upgrade window. OnOpen reads a hero id from transData and initializes
 * UI_HeroUpgradeWnd with it. Each RES_UPGRADE_LEVEL reply refreshes the panel and plays the
 * level-up animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Interfaces;

public class HeroUpgradeWnd : BaseWnd {
    public static string NAME = "HeroUpgradeWnd";

    public UI_HeroUpgradeWnd mHeroUpgrade = null;

    private List<int> mListNotification = new List<int> { NotifyConst.RES_UPGRADE_LEVEL };

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
        base.HandleNotification(notification);
        if (notification.ID == NotifyConst.RES_UPGRADE_LEVEL) {    //升级成功
            //响应升级
            mHeroUpgrade.Refresh();
            mHeroUpgrade.ShowLevelUpAnim();
        }
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mHeroUpgrade = WndRootGameobject.GetComponent<UI_HeroUpgradeWnd>();
        if (mHeroUpgrade != null && transData!=null) {
            int heroId = 0;
            // transData's string form is parsed, so "1005" gives 1005. If parsing fails, heroId
            // stays 0 and Init(0) still runs.
            int.TryParse(transData.ToString(), out heroId);
            mHeroUpgrade.Init(heroId);
        }
    }
}
