/*
 * Window wrapper that, on open, parses the integer id in the open data and passes it to
 * UI_HeroRebirthWnd.Init; nothing happens without open data or the component.
 */
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;

public class HeroRebirthWnd : BaseWnd
{
	public static string NAME = "HeroRebirthWnd";
	public UI_HeroRebirthWnd heroAebirthWnd;
	
	public HeroRebirthWnd() : base(HeroRebirthWnd.NAME)
	{}
	
	protected override void OnOpen(object transData)
	{
		 heroAebirthWnd = WndRootGameobject.GetComponent<UI_HeroRebirthWnd>();
        if (heroAebirthWnd != null && transData != null)
        {
            int heroID = int.Parse(transData.ToString());
			heroAebirthWnd.Init(heroID);
        }
	}

}
