/*
 * Opens the bet-info window and, when its root carries a PeakednessBetInfoComponent, runs its Init
 * to load the lobby data and fill the slots.
 */
using System;
using CALNEREN.Patterns;
using UnityEngine;

public class PeakednessBetInfoWnd : BaseWnd
{
    public static String NAME = "PeakednessBetInfoWnd";

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        PeakednessBetInfoComponent com = WndRootGameobject.GetComponent<PeakednessBetInfoComponent>();
        if (com != null)
        {
            com.Init();
        }
    }
}
