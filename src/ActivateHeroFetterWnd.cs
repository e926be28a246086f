/*
 * Opens a hero fetter window whose transData carries an id as text, passes that id to its
 * component, and closes the component whenever the window is refreshed.
 */
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using UnityEngine;

public class ActivateHeroFetterWnd : BaseWnd
{
	public static string NAME = "ActivateHeroFetterWnd";	
	
	public ActivateHeroFetterWndComponent mActivateFetterWndComp;
	
	public ActivateHeroFetterWnd() : base(NAME) {}

	protected override void OnOpen(System.Object transData)
	{
		base.OnOpen(transData);
		mActivateFetterWndComp = WndRootGameobject.GetComponent<ActivateHeroFetterWndComponent>();
		if(mActivateFetterWndComp != null)
		{
			if(transData != null)
			{
				int Id = 0;
				// A failed parse leaves Id at 0 and Init still runs with 0; "15" gives 15. With
				// null transData the root's active state is left as it was.
				int.TryParse(transData.ToString(), out Id);
				WndRootGameobject.SetActive(true);
				mActivateFetterWndComp.Init(Id);				
			}			
		}
		else
		{
			// Without the component the window has nothing to show, so its root is hidden.
			WndRootGameobject.SetActive(false);
		}
	}
	
	public override void OnRefresh()
	{
		base.OnRefresh();
		
		if (mActivateFetterWndComp != null)
		{
			mActivateFetterWndComp.Close();
		}				
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
}
