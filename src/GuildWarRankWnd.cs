/*
 * Wraps the guild war ranking window. OnOpen hooks the close button and keeps an optional int from
 * transData in the static type, with -1 meaning none was given. HandleNotification refreshes the
 * component when one of the four listed notifications arrives. 56105 fills the list by type only
 * when a type was given, and the other three act only when type is -1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;

public class GuildWarRankWnd:BaseWnd
{

    public static string NAME = "GuildWarRankWnd";
    /// <summary>
    /// Reset to -1 on every open, so a type left from an earlier open is not reused.
    /// </summary>
    public static int type = -1;
    private GuildWarRankWndComponent guildWarRankWndComp;

    /// <summary>
    /// Returned by ListNotificationInterests. These IDs must match the checks in
    /// HandleNotification.
    /// </summary>
    private List<int> mListNotification = new List<int>() { 56105, 61458, 61706, 61970 };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        type = -1;

        guildWarRankWndComp = WndRootGameobject.GetComponent<GuildWarRankWndComponent>();

        if (guildWarRankWndComp != null)
        {
            WndRootGameobject.SetActive(true);
            UIEventListener.Get(guildWarRankWndComp.m_close).onClick = close;

            if (transData != null)
            {
                type = (int)transData;
            }
        }
    }

    void close(GameObject obj)
    {
        // Unloads unused assets and forces a garbage collection before the window closes.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
		Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == 56105)
        {
            if (type != -1 && guildWarRankWndComp != null)
            {
                WndRootGameobject.SetActive(true);
                guildWarRankWndComp.Init(type);
            }
        }

        if (notification.ID == 61458)
        {
            if (type == -1 && guildWarRankWndComp != null)
            {
                WndRootGameobject.SetActive(true);
                guildWarRankWndComp.InitGetStar();
            }
        }

        if (notification.ID == 61706)
        {
            if (type == -1 && guildWarRankWndComp != null)
            {
                WndRootGameobject.SetActive(true);
                guildWarRankWndComp.InitGetSnow();
            }
        }
        if (notification.ID == 61970)
        {
            if (type == -1 && guildWarRankWndComp != null)
            {
                WndRootGameobject.SetActive(true);
                guildWarRankWndComp.InitGuildDamage();
            }
        }
    }
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
