/*
 * Routes PVE scene window actions to the ChapterSceneWndComponent on chapterSceneWnd: showing a
 * stage, redrawing it after data changes, forwarding tutorial battle and one-sweep clicks, and
 * spawning a copy of chapterSweepWnd for sweep drops. Init must store a proxy first, or showing
 * and refreshing do nothing.
 */
using UnityEngine;

public class PVESceneWndComponent : UnityEngine.MonoBehaviour
{
	public GameObject		chapterSceneWnd;
	public GameObject		chapterSweepWnd;
	private PVEProxy	proxy;
	
	public void Init(PVEProxy proxy)
	{
		this.proxy = proxy;
	}
	
	public void UpdateChapterSceneWnd()
	{
		// Only redraws while the panel is active, reloading the scene by ID from PVEProxy so star
		// and fight counts are current.
		if (proxy != null && chapterSceneWnd != null)
		{
			ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
			if (comp.gameObject.activeSelf)
			{
				PVEProxy proxy1 = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
				comp.mSceneInfo = proxy1.GetSceneBySceneID(comp.mSceneInfo.scene.ID);
				comp.ShowSceneWnd(comp.mSceneInfo);
				comp.InitSweepCount();
				comp.UpdateExp();
			}
		}
	}

	public void ClickBattleBtn(int index)
	{
		ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
		if (comp != null)
		{
			comp.OnClickBattleBtnGuide(index);
		}
	}

	public void OnClickOneSweepBtn()
	{
		ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
		if (comp != null)
		{
			// The click handler ignores its argument, so null is passed.
			comp.OnClickOneSweepBtn(null);
		}
	}
	
	public void ShowPVEChapterScenes(PVEProxy.ChapterScene sceneInfo)
	{
		if (null != proxy && null != chapterSceneWnd)
		{
			ChapterSceneWndComponent comp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
			if (comp != null)
			{
				chapterSceneWnd.SetActive(true);
				comp.ShowSceneWnd(sceneInfo);
			}
		}
	}
	
	//开启扫荡掉落界面
	public void ShowPVESweep(SanGuo.Protocol.NGAckPVESweepDrop msg)
	{
		// A new drop window is created for each message that has drops, placed under the scene
		// panel's parent, and given the scene component.
		if (msg.dropList.Count > 0 && null != chapterSweepWnd)
		{
			GameObject obj = (GameObject)GameObject.Instantiate(chapterSweepWnd);
			obj.transform.parent = chapterSceneWnd.transform.parent;
			obj.transform.localScale = Vector3.one;
			PVESweepDropWndComponent comp = obj.GetComponent<PVESweepDropWndComponent>();
			ChapterSceneWndComponent chapterComp = chapterSceneWnd.GetComponent<ChapterSceneWndComponent>();
			if (comp != null)
			{
				obj.SetActive(true);
				comp.ShowDrops(msg.dropList,chapterComp);
			}
		}
	}
}
