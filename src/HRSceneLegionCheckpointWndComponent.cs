/*
 * Runs the legion checkpoint window. Start caches the proxy and the five child panels found by
 * local path, hides the SaveGift object and asks the server for the boss base info. The reply
 * reaches RetrunAckPvebossBaseInfo through PlayerLegionCheckpointWnd, and that method chooses
 * between the difficulty picker, the main panel and the save panel from the level, spot list and
 * pending battle data held by the proxy. The open and save replies each request the base info
 * again, so that same method redraws the panels after them. A reset notification clears the
 * pending battle data and swaps this window for the guild lobby.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using Battle;

public class HRSceneLegionCheckpointWndComponent : MonoBehaviour 
{
	/// <summary>
	/// Shared proxy that the child panels reach through their parent transform, so Start must fill
	/// it before any panel's InitData runs.
	/// </summary>
	public LegionCheckpointProxy proxy;
	
	public UILegionCheckpointDifficultChoose mUILegionCheckpointDifficultChoose;
	public UILegionCheckpointMain 			 mUILegionCheckpointMain;
	public UILegionCheckpointBattleReadyPanel 			 mUILegionCheckpointBattleReadyPanel;
	public UILegionCheckpointBossPanel 			 mUILegionCheckpointBossPanel;
	public UILegionCheckpointSavePanel 			 mUILegionCheckpointSavePanel;

	public bool DebugSign = true;
	/// <summary>
	/// Last base-info reply, copied from the proxy on each RetrunAckPvebossBaseInfo; null until the
	/// first reply.
	/// </summary>
	public NGAckPvebossBaseInfo mNGAckPvebossBaseInfo = null;

	void Start () 
	{
		// The inspector default of true is overridden here, so the flag is false at runtime from
		// Start on.
		DebugSign = false;

		proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
		
		mUILegionCheckpointDifficultChoose = PublicFunction.GetComponentByLocalPath<UILegionCheckpointDifficultChoose>( gameObject, "EnterPanel");
		mUILegionCheckpointMain = PublicFunction.GetComponentByLocalPath<UILegionCheckpointMain>( gameObject, "MainPanel");
		mUILegionCheckpointBattleReadyPanel = PublicFunction.GetComponentByLocalPath<UILegionCheckpointBattleReadyPanel>( gameObject, "BattleReadyPanel");
		mUILegionCheckpointBossPanel = PublicFunction.GetComponentByLocalPath<UILegionCheckpointBossPanel>( gameObject, "BossPanel");
		mUILegionCheckpointSavePanel = PublicFunction.GetComponentByLocalPath<UILegionCheckpointSavePanel>( gameObject, "SavePanel");

		GameObject comObjs = PublicFunction.GetComponentByLocalPath<Transform>( gameObject, "SaveGift").gameObject;
		comObjs.SetActive(false);

		// The answer is handled in RetrunAckPvebossBaseInfo when the window receives
		// NG_ACK_PVEBOSS_BASE_INFO.
		proxy.SendReqPvebossBaseInfo();

		// A nonzero static fightErrorCode from an earlier fight is shown once: the current tips
		// are cleared now, and the code is sent as ShowErrorCodeID after a one-second TimeDelay.
		if(LegionCheckpointProxy.fightErrorCode != 0)
		{
			ErrorCodeWnd wnd=Facade.Instance.RetrieveMediator(ErrorCodeWnd.NAME) as ErrorCodeWnd;
			
			if(wnd!=null)
			{
				wnd.ClearTipsText();
			}
			
			TimeDelay delay= gameObject.AddComponent<TimeDelay>();
			delay.Init(1f,delegate() 
			               {
				Facade.Instance.SendNotification(NotificationID.ShowErrorCodeID,(int)LegionCheckpointProxy.fightErrorCode);
				// Resetting inside the callback consumes the code only after it has been shown, so
				// reopening the window does not show it again.
				LegionCheckpointProxy.fightErrorCode = 0;
			});
		}
	}
	
	public void RetrunAckPvebossBaseInfo()
	{
		// A null reply logs a warning and skips everything below, the gift window included.
		mNGAckPvebossBaseInfo = proxy.GetNGAckPvebossBaseInfo();

		if(mNGAckPvebossBaseInfo == null)
		{
			Debug.LogWarning("mNGAckPvebossBaseInfo == null");
			return;
		}
		
		// A level of zero or below sends the colonel, or a member whose tleaderPermissionDic entry
		// 3 is true, to the difficulty picker; anyone else gets the window closed and a notice.
		if(mNGAckPvebossBaseInfo.pvebosslv <= 0)
		{
			GuildProxy mGuildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;

			if(mGuildProxy.lobbyGuildInfo.colonel)//军团长
			{
				mUILegionCheckpointDifficultChoose.gameObject.SetActive(true);
				mUILegionCheckpointDifficultChoose.InitData();
			}
			else if(mGuildProxy.lobbyGuildInfo.tleaderPermissionDic[3])//不是军团长，判断是否拥有军团长权限
			{
				mUILegionCheckpointDifficultChoose.gameObject.SetActive(true);
				mUILegionCheckpointDifficultChoose.InitData();
			}
			else
			{
				Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME,false);
				//显示提示语言
				Facade.Instance.SendNotification( NotificationID.UI_SHOW_LEFT_INFO, Game.GetLanguageByKey("GuildDungeonTitle00021") );
			}
		}

		// Runs even after the level branch. A non-empty spot list hides the picker and shows the
		// main panel; for example, level 0 with an empty list leaves the picker open and logs the
		// warning.
		if(proxy.GetTPVEBossSpotList().Count > 0)
		{
			mUILegionCheckpointDifficultChoose.gameObject.SetActive(false);
			mUILegionCheckpointMain.gameObject.SetActive(true);
			mUILegionCheckpointMain.InitData();
			//检测是否存在上次未完成的战斗数据
			if(proxy.CommitCommPveBattleData != null)
			{
				//检测进度是否跟服务器的进度一致
				
				GuildBase mGuildDungeonBase =DBStore.instance.getGuildBase((int)GuildConstantID.SAVE_STARS_KEY);
				// int.Parse throws if the configured Value is not an integer.
				int nMaxSaveNum = int.Parse(mGuildDungeonBase.Value);
				//已保存过关数
				long nAllDispatchNum = proxy.GetNGAckPvebossBaseInfo().savecount;
				//剩余保存关数
				long nResidueSaveNum = nMaxSaveNum - nAllDispatchNum;
				
				// Remaining saves are max minus savecount: with a max of 3, savecount 3 gives 0
				// and hides the panel, while savecount 1 gives 2 and shows and fills it.
				if(nResidueSaveNum <= 0)
				{
					mUILegionCheckpointSavePanel.gameObject.SetActive(false);
				}
				else
				{
					mUILegionCheckpointSavePanel.gameObject.SetActive(true);
					mUILegionCheckpointSavePanel.InitData();
				}
			}

			// The lobby is closed only when spots exist; otherwise it stays open.
			Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME,false);
		}
		else
		{
			Debug.LogWarning("军团副本状态异常，未找到该难度的配置");
		}

		//返回保存进度奖励物品
		if(proxy.mSaveGiftList.Count > 0)
		{
			// Runs on every base-info reply while mSaveGiftList has entries; this method does not
			// clear the list.
			PlayerBagProxy playerBagProxy= Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
			playerBagProxy.OpenShowGiftWnd(proxy.mSaveGiftList, true, true, Game.GetLanguageByKey("Lottery1000007"),null   , null  , null);
		}
	}

	/// <summary>
	/// 设置icon图标
	/// </summary>
	GameObject SetPic(GameObject objs ,int id ,int num ,int ph, IconType icon)
	{
		// Reuses a child named BtnIcon under objs when there is one, or builds a fresh icon;
		// either way the icon is reparented, set to origin and unit scale and renamed BtnIcon,
		// which is the name DealClickUIButton matches.
		bool has =false;
		GameObject bu=null;
		
		Transform father=objs.transform;
		for (int i = 0; i < father.childCount; i++) 
		{
			GameObject child=father.GetChild(i).gameObject;
			if(child.name =="BtnIcon")
			{
				bu = Game.GetResourceManager().GetIconByKey(child.gameObject,id, icon, ph, IconSize.Fine);
				has=true;
			}
		}
		
		if(!has)
		{
			bu = Game.GetResourceManager().GetIconByKey(bu,id, icon, ph, IconSize.Fine);
		}
		
		bu.transform.parent=objs.transform;
		bu.transform.localPosition=new Vector3(0,0,0);
		bu.transform.localScale=new Vector3(1,1,1);
		bu.name ="BtnIcon";
		
		bu.GetComponent<BoxCollider> ().enabled=true;
		bu.GetComponent<UIIconManager>().SetRotateLight(3);
		
		// The count label is set only for positive num.
		if(num>0)
		{
			bu.GetComponent<UIIconManager>().SetIconCount(num);
		}
		
		//注册点击
		UIEventListener lis = UIEventListener.Get(bu.gameObject);
		lis.onClick = DealClickUIButton;
		
		return bu;
	}
	
	/// <summary>
	/// Dispatches on the clicked object's name: BtnIcon opens the item tip for the icon's tid, and
	/// Close hides SaveGift, found by the same path Start uses.
	/// </summary>
	void DealClickUIButton(GameObject clickBtn)
	{
		if(clickBtn.name.Equals("BtnIcon"))
		{
			
			VIPProxy mVIPProxy =Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			int tid=clickBtn.GetComponent<UIIconManager>().tid;
			Game.GetAudioManager().PlayUIAudio(1001);
			mVIPProxy.OpenTipById(tid);
		}
		if(clickBtn.name.Equals("Close"))
		{
			GameObject comObjs = PublicFunction.GetComponentByLocalPath<Transform>( gameObject, "SaveGift").gameObject;
			comObjs.SetActive(false);
		}
	}

	//返回开启军团副本结果
	public void RetrunAckOpenPveboss()
	{
		// Only requests a refresh; the panels change once the base-info reply arrives.
		proxy.SendReqPvebossBaseInfo();
	}
	//返回保存进度结果
	public void RetrunAckSaveSpotStars()
	{
		proxy.SendReqPvebossBaseInfo();
		// Hidden at once; the refresh can show it again if battle data is still pending and saves
		// remain.
		mUILegionCheckpointSavePanel.gameObject.SetActive(false);
	}
	//返回重置军团副本进度成功
	public void RetrunNtyLeagueLeaderResetPVEBOSS()
	{
		// Cleared first so later base-info replies skip the save-panel branch.
		proxy.CommitCommPveBattleData = null;
		Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME,false);
		// The main scene is reopened after this window closes and before the lobby opens, and the
		// notice comes last.
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME,false,false);
		Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true);
		Facade.Instance.SendNotification( NotificationID.UI_SHOW_LEFT_INFO, Game.GetLanguageByKey("GuildDungeonTitle00013") );
	}

	private void InitData()
	{
		mUILegionCheckpointDifficultChoose.gameObject.SetActive(true);
		mUILegionCheckpointDifficultChoose.InitData();
	}
}
