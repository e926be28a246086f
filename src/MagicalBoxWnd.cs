/*
 * Shows the magical box over a campaign scene. The main view is drawn once both the scene's
 * MagicalBoxSceneComp and HeroRecruitProxy's box info exist, by whichever arrives second:
 * ShowCampThrough checks isMagicalBoxInfoBack, and the info broadcast checks for the stored scene
 * component. The open and use broadcasts pass the box result on to the window component.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class MagicalBoxWnd : BaseWnd
{
    public static string NAME = "MagicalBoxWnd";

    public MagicalBoxWndComponent mMagicalBoxWndComp;
    List<int> mListNotification = new List<int> { (int)RES_BRD_MSG.RES_BRD_MAGICAL_BOX_INFO, (int)RES_BRD_MSG.RES_BRD_OPEN_MAGICAL_BOX,
        (int)RES_BRD_MSG.BRD_PLAYER_USE_MAGICALBOX };
    MagicalBoxSceneComp mMagicalBoxSceneComp;

    public static bool IsOpenMagicalBoxWnd = false;
    public static bool IsShowDot = false;//仪式感红点标记
    public static bool IsHaveOpenMagicalBox = false;//是否开过魔法宝箱

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// 通过战役场景播放
    /// </summary>
    /// <param name="campThroughSceneComp"></param>
    public void ShowCampThrough( MagicalBoxSceneComp campThroughSceneComp )
    {
        mMagicalBoxSceneComp = campThroughSceneComp;
        // Until OnOpen sets the window component, this only stores the scene component.
        if ( mMagicalBoxWndComp != null )
        {
            mMagicalBoxWndComp.gameObject.SetActive( true );

            HeroRecruitProxy mProxy = (HeroRecruitProxy)Facade.RetrieveProxy( HeroRecruitProxy.NAME );
            if ( mProxy.isMagicalBoxInfoBack )
            {
                mMagicalBoxWndComp.ShowMainWnd( mProxy , mMagicalBoxSceneComp );
            }
        }
    }

    public override void HandleNotification( INotification notification )
    {
        HeroRecruitProxy recruitProxy = (HeroRecruitProxy)Facade.RetrieveProxy( HeroRecruitProxy.NAME );
        // Broadcasts are ignored until the window root exists.
        if ( WndRootGameobject != null )
        {
            if ( notification.ID == (int)RES_BRD_MSG.RES_BRD_MAGICAL_BOX_INFO )
            {
                if ( recruitProxy.magicalBoxInfo != null && mMagicalBoxSceneComp != null )
                {
                    mMagicalBoxWndComp.ShowMainWnd( recruitProxy , mMagicalBoxSceneComp );
                }
            }

            if ( notification.ID == (int)RES_BRD_MSG.RES_BRD_OPEN_MAGICAL_BOX )
            {
                if ( recruitProxy.magicalBox != null )
                {
                    mMagicalBoxWndComp.ShowResult( recruitProxy.magicalBox );
                }
            }

            if ( notification.ID == (int)RES_BRD_MSG.BRD_PLAYER_USE_MAGICALBOX )
            {
                if ( recruitProxy.magicalBox != null )
                {
                    mMagicalBoxWndComp.RefreshUse( false );
                }
            }
        }
    }

    protected override void OnOpen( object transData )
    {
        base.OnOpen( transData );

        BaseWnd topLoadingWnd = GetWndByName( "TopLoadingWnd" );
        // Hides the scene loading view only when TopLoadingWnd is open and its SceneLoadingWnd
        // child is active; if FindChild finds no such child, this line throws.
        if ( topLoadingWnd != null && topLoadingWnd.IsOpen() && topLoadingWnd.WndRootGameobject.transform.FindChild( "SceneLoadingWnd" ).gameObject.activeSelf )
        {
            Facade.SendNotification( (int)GUIEvent.HIDE_SCENE_LOADINGWND );
        }

        mMagicalBoxWndComp = WndRootGameobject.GetComponent<MagicalBoxWndComponent>();
        // A scene component stored before the window opened is shown now, since ShowCampThrough
        // could not draw before mMagicalBoxWndComp was set.
        if ( mMagicalBoxSceneComp != null )
        {
            mMagicalBoxWndComp.gameObject.SetActive( true );
            ShowCampThrough( mMagicalBoxSceneComp );
        }
        Game.GetAudioManager().PlayBackgroundMusic( 700024 );

        //判断战役界面是否可以播放魔法宝箱
        MagicalBoxSceneComp magicalBoxSceneComp = null;
        // Marks the info as back on a scene component found in the scene and, if its resources are
        // loaded, asks it to show.
        magicalBoxSceneComp = GameObject.FindObjectOfType<MagicalBoxSceneComp>();
        if ( magicalBoxSceneComp != null )
        {
            magicalBoxSceneComp.isMagicalBoxInfoBack = true;
            if ( magicalBoxSceneComp.isResLoad )
            {
                magicalBoxSceneComp.ShowCampThrough();
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
