/*
 * Window that hosts the artifact panel. Opening parses a "type,pos" pair from the open data into
 * UI_ArtifactWnd.Init, and artifact replies routed through HandleNotification redraw the matching
 * section of that panel. OnRefresh reloads the hero list in HeroProxy before asking the panel to
 * redraw its artifact. mAtrifacrWnd is set in OnOpen and used by both later paths, so
 * notifications depend on the window having been opened first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Interfaces;

public class HeroArtifactWnd : BaseWnd
{
	public static string NAME = "HeroArtifactWnd";
	public UI_ArtifactWnd mAtrifacrWnd;

	// Wear position of an artifact slot (the guide wears the first artifact at position 1).
	public enum EnumArtifactType
	{
		WEAPON = 1,
	}

	/// <summary>
	/// These are the replies this window subscribes to, and each one has a refresh case in
	/// HandleNotification.
	/// </summary>
	private List<int> mListNotification = new List<int>
	{
		(int)AppNotification.ReceiveArtifactInherit,
		(int)AppNotification.ArtifactBreakGradeSucess,
		(int)AppNotification.ArtifactWashResult,
		(int)AppNotification.RcHeroresetWashArtifactRecover,
		(int)AppNotification.ReceiveArtifactInheritResult,
	};

    /// <summary>
    /// The artifact replies whose panels this window redraws.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
		return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        int id = notification.ID;

        // Both inherit replies redraw the intensify section, a grade-break success redraws the
        // stars, and a wash result or wash recovery redraws the wash section; the other listed
        // cases do nothing here.
        switch (id)
        {
            case (int)AppNotification.ArtifactNeedLvExchangeRes:
                break;

            case (int)AppNotification.ReceiveArtifactInherit:
                mAtrifacrWnd.RefreshIntensify();
                break;

            case (int)AppNotification.ArtifactBreakGradeSucess:
                mAtrifacrWnd.RefreshStar();
                break;

            case (int)AppNotification.ArtifactBreakGradeFail:
                break;

            case (int)AppNotification.ArtifactWashResult:
                mAtrifacrWnd.RefreshWash();
                break;

            case (int)AppNotification.ArtifactWashIsExit:
                break;

            case (int)AppNotification.AppErrorNotification:
                break;

            case (int)AppNotification.ArtifcatWashSaveReturn:
                break;
            case (int)AppNotification.RcHeroresetWashArtifactRecover:
                mAtrifacrWnd.RefreshWash();
                break;
            case (int)AppNotification.ReceiveArtifactInheritResult:
                mAtrifacrWnd.RefreshIntensify();
                break;
            default:
                break;
        }
    }

	protected override void OnOpen(object transData)
	{
        base.OnOpen(transData);
		mAtrifacrWnd = WndRootGameobject.GetComponent<UI_ArtifactWnd>();
		if (mAtrifacrWnd != null && transData != null)
		{
            string[] paraStrs = transData.ToString().Split(new char[]{','});
            // Missing or unparsable fields stay 0: "2" yields type 2 and pos 0, while "2,3" yields
            // type 2 and pos 3.
            int type = 0;
            int pos = 0;
            if(paraStrs.Length > 0)
            {
                int.TryParse(paraStrs[0], out type);
                if (paraStrs.Length > 1)
                {
                    int.TryParse(paraStrs[1], out pos);
                }
            }

            
            WndRootGameobject.SetActive(true);
            mAtrifacrWnd.Init(type, pos);
		}
	}

    

    public override void OnRefresh()
    {
        base.OnRefresh();

        // The proxy's hero list is refreshed before the panel redraw below reads from it.
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        heroProxy.RefreshHeroList();

        if (WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);

            // The artifact is redrawn only while the current scene is the main scene; elsewhere
            // the window is just reactivated.
            if (mAtrifacrWnd != null && Game.GetScenesManager().CurrentScene.SceneName == MainScene.NAME)
            {
                mAtrifacrWnd.RefreshArtifact();
            }
        }
    }

}
