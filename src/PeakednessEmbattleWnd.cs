/*
 * Window registered under NAME through the base constructor; on open it activates its root and
 * asks PeakednessEmbattleWndComponent to load the embattle data.
 */
using UnityEngine;

public class PeakednessEmbattleWnd : BaseWnd
{
	public static string NAME = "PeakednessEmbattleWnd";

	public PeakednessEmbattleWndComponent mPeakednessWnd;

	public PeakednessEmbattleWnd()
		: base(NAME)
	{
	}

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mPeakednessWnd = WndRootGameobject.GetComponent<PeakednessEmbattleWndComponent>();
		if (WndRootGameobject != null && mPeakednessWnd != null)
		{
			WndRootGameobject.SetActive(true);
			mPeakednessWnd.PeakednessEmbattleData();
		}
	}

	protected override void OnClose()
	{
		base.OnClose();
	}
}
