/*
 * Window wrapper that, on open, passes the integer id from the open data to
 * UI_HeroFettersWndComponent.Init; closing does nothing beyond the base class.
 */
using UnityEngine;

public class HeroFettersWnd : BaseWnd
{
	public static string NAME = "HeroFettersWnd";
	public UI_HeroFettersWndComponent hfwnd;
	
	public HeroFettersWnd() : base(HeroFettersWnd.NAME)
	{}
	
	protected override void OnOpen(object transData)
	{
        base.OnOpen(transData);
        hfwnd = WndRootGameobject.GetComponent<UI_HeroFettersWndComponent>();
        if (transData != null)
        {
            int id = int.Parse(transData.ToString());
			hfwnd.Init(id);
        }
	}

    protected override void OnClose()
    {
        base.OnClose();
    }
}
