/*
 * Opens the magical book window: it finds MagicalBookWndComp on the root, calls InitData and wires
 * the close button to close the window by NAME. Its notification list is empty, so
 * HandleNotification only defers to the base.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;

public class MagicalBookWnd : BaseWnd
{
    public static string NAME = "MagicalBookWnd";
    ArtifactProxy proxy;
    MagicalBookWndComp mMagicalBookComp;
    List<int> mlistNotification = new List<int>();
    public MagicalBookWnd() : base( NAME ) { }
    protected override void OnOpen( object transData )
    {
        base.OnOpen( transData );
        // Both checks let the window open without the component, in which case nothing is
        // initialised and the close button is not wired.
        if ( WndRootGameobject != null )
        {
            mMagicalBookComp = WndRootGameobject.GetComponent<MagicalBookWndComp>();
            if ( mMagicalBookComp != null )
            {
                mMagicalBookComp.InitData();
                UIEventListener.Get( mMagicalBookComp.m_close ).onClick = this.onclose;
            }
        }
    }
    void onclose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio( 700007 );
        Game.GetUIManager().CloseWnd( NAME, false );
    }
    public override void HandleNotification( INotification notification )
    {
        base.HandleNotification( notification );
    }

    public override IList<int> ListNotificationInterests()
    {
        return mlistNotification;
    }
}
