/*
 * Opens the tower embattle window and, when given text shaped "staticPointId:mapId", parses both
 * ids and hands them to the window's component.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using System;


public class TowerEmbattleWnd : BaseWnd
{
    public TowerEmbattleWndComponent mTowerWndCom;

    public static string NAME = "TowerEmbattleWnd";
    public TowerEmbattleWnd()
        : base(NAME)
    {

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component stays null when the root object is missing, so the block below runs only
        // when both exist.
        mTowerWndCom = WndRootGameobject != null ? WndRootGameobject.GetComponent<TowerEmbattleWndComponent>() : null;
        if (WndRootGameobject != null && mTowerWndCom != null)
        {
            WndRootGameobject.SetActive(true);
            if (transData != null)
            {
                // For example, "12:5" yields staticPointId 12 and mapId 5.
                string[] strs = transData.ToString().Split(':');
                uint mapId = 0;
                // If parsing fails, TryParse sets the id to 0.
                uint.TryParse(strs[1], out mapId);
                uint staticPointId = 0;
                uint.TryParse(strs[0], out staticPointId);
                mTowerWndCom.TowerEmbattleData(mapId, staticPointId);
            }
        }
    }
}
