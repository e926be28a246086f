/*
 * Opens the arena formation window: it takes UI_ArenaEmbattle from its root object and passes in
 * the NGTRoleFormInfo it was opened with. ClickChallenge forwards to MSGChallenge with null.
 */
using SanGuo.Protocol;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class ArenaEmbattle : BaseWnd
{
    public UI_ArenaEmbattle mEmbattleSceneWndCom;

    public static string NAME = "ArenaEmbattle";

    public ArenaEmbattle()
        : base(NAME)
    {

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        NGTRoleFormInfo info = new NGTRoleFormInfo();
        mEmbattleSceneWndCom = WndRootGameobject.GetComponent<UI_ArenaEmbattle>();
        // transData must be an NGTRoleFormInfo when given; with null the component is fetched but
        // receives no data.
        if (transData !=null)
        {
            info = (NGTRoleFormInfo) transData;
            mEmbattleSceneWndCom.SetEmbattleData(info);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public void ClickChallenge()
    {
        mEmbattleSceneWndCom.MSGChallenge(null);
    }
}
