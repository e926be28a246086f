/*
 * OnOpen takes an NGAckLFFightTarget from transData, initializes UI_LeagueBattleWnd with it and
 * shows the root.
 */
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class LeagueBattleWnd : BaseWnd {
    public static string NAME = "LeagueBattleWnd";

    public UI_LeagueBattleWnd mLeagueBattleWnd;

    public LeagueBattleWnd() : base(NAME) {
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        NGAckLFFightTarget ngAck = new NGAckLFFightTarget();
        if (transData != null) {
            ngAck = (NGAckLFFightTarget)transData;
            mLeagueBattleWnd = WndRootGameobject.GetComponent<UI_LeagueBattleWnd>();
            mLeagueBattleWnd.Init(ngAck);
            WndRootGameobject.SetActive(true);
        }
        else {
            // Without target data there is nothing to show, so the root stays hidden.
            WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose() {
        base.OnClose();
    }
}
