/*
 * Opens the battle-log window by taking the log component from the window root, showing the root,
 * and, when data is passed, handing its int array to the component as attacker, defender and type.
 */
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class PeakednessBattlelogWnd : BaseWnd
{
    PeakednessBattleLogWndComponent logCom;
    public static string NAME = "PeakednessBattlelogWnd";

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        logCom = WndRootGameobject.GetComponent<PeakednessBattleLogWndComponent>();
        if (WndRootGameobject != null && logCom != null)
        {
            WndRootGameobject.gameObject.SetActive(true);
            if (transData != null)
            {
                // The array needs at least three ints, and its order differs from Init's: index 0
                // is passed as the type, 1 as the attacker id and 2 as the defender id.
                int[] intarr = (int[])transData;
                logCom.Init(intarr[1], intarr[2], intarr[0]);
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
