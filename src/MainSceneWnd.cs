/*
 * Drives the main-scene window. It subscribes to a fixed list of notification IDs and, on each
 * one, refreshes badges, buttons and chat panels held by the MainSceneWndComponent that OnOpen
 * takes from the window root. Red-dot and button visibility come from several proxies retrieved
 * through the Facade. Most of that work is in GetNavSystemUpdate and GetNotNavSystemUpdate, which
 * both OnOpen and the login-info notification call. OnOpen also restores the persisted green-dot
 * flag and wires every button's click handler. Most handlers do nothing but show a loading message
 * until PlayerProxy.allInitDataLoaded is true; after that they play a click sound, send any
 * request and open the target window.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// Window controller on top of BaseWnd. mMainSceneWndComp stays null until OnOpen runs, which is
/// why many handlers below check it first.
/// </summary>
public class MainSceneWnd : BaseWnd
{
	/// <summary>
	/// Set to true when a newly recruited hero with StartStar of 3 or more arrives. saveLocalData
	/// writes it to PlayerPrefs and loadLocalData reads it back when the window opens. Being
	/// static, it is shared by every instance.
	/// </summary>
	public static bool IsShowGreenDot = false;			//绿点
	public static bool IsFromJump = false;
	/// <summary>
	/// Set to true by OnClickActiveRecruitBtn just before HeroRecruitWnd is opened.
	/// </summary>
	public static bool IsOpenstarPavilion = false;	//星魂阁
	/// <summary>
	/// Starts true and is cleared by OnClickPromotionsBtn when the player opens the promotions
	/// window.
	/// </summary>
	public static bool IsOpenAct = true;	//促销礼包
	/// <summary>
	/// Assigned in OnOpen from the root object's MainSceneWndComponent; null before the first open.
	/// </summary>
	public MainSceneWndComponent mMainSceneWndComp;
	public static string NAME = "MainSceneWnd";


	/// <summary>
	/// Notification IDs reported by ListNotificationInterests. An ID only has an effect if
	/// HandleNotification has a branch for it, and the two literal numbers at the end are matched
	/// as literals there.
	/// </summary>
	private List<int> mListNotification = new List<int> { GameCommandList.GSNtyLoginInitInfo, (int)ProtocalEventID_GS.NGAckPullModulePersons,
		MsgCommandList.CheckNavUpdate, MsgCommandList.CheckNotNavUpdate, MsgCommandList.CheckModulePrompt, GameCommandList.GSNtyBroadcastCountChanged,
		GameCommandList.GSNtyNewRecruitNum, GameCommandList.GSNtyRPGInfoResult, GameCommandList.GSNtyFundInfoResult, GameCommandList.GSNtyCrystalInfoResult,
		GameCommandList.GSNtyGetCoupletMsgRet, GameCommandList.GSNtyPushCoupletMsgResult, GameCommandList.GSAckUpdateFund,
		GameCommandList.GSAckMonthlyCardHasReward, GameCommandList.GSAckMonthlyCardRewarded, GameCommandList.GSAckYellowMonthlyCardHasReward,
		GameCommandList.GSResPushHeroRec, GameCommandList.GSResActiveRecruitInfo, MsgCommandList.OpenJingjiYindao, MsgCommandList.CloseJingjiYindao,
		MsgCommandList.GSNtyBarbarianInfo, MsgCommandList.GSAckPvpWarRet, MsgCommandList.UIPveManager, MsgCommandList.GSAckUpdateRefreshTime,
		MsgCommandList.GSAckUpdateLoginRefreshTime, MsgCommandList.GSAckRecordTimeInfo, MsgCommandList.GSNtySnowManInfoResult,
		MsgCommandList.GSAckProcessApply, MsgCommandList.GSAckProcessASevenDApply, MsgCommandList.GSAckRecordShopTimeInfo,
		MsgCommandList.GSActFriendTimeInfo, 2097203, 2097202 };


	/// <summary>
	/// Returns the stored list itself rather than a copy.
	/// </summary>
	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	/// <summary>
	/// Forwards to the component; this is a no-op before OnOpen has fetched it.
	/// </summary>
	public void SetAgentLocomotion(string str)
	{
		if (mMainSceneWndComp != null)
		{
			mMainSceneWndComp.SetAgentLocomotion(str);
		}
	}

    //获取本地存储
    void loadLocalData()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a 0 leaves the current
        // flag untouched. A stored 1 makes the flag true and a stored -1 makes it false.
        int pvalue = PlayerPrefs.GetInt("IsShowGreenDot");
        if (pvalue != 0)
        {
            IsShowGreenDot = !(PlayerPrefs.GetInt("IsShowGreenDot") == -1);
        }
    }

    //新招降武将显示绿点，进入招降界面保存值
    public void saveLocalData()
    {
        // Writes 1 for true and -1 for false, never 0, so loadLocalData can tell a saved false
        // apart from a missing key.
        PlayerPrefs.SetInt("IsShowGreenDot", IsShowGreenDot ? 1 : -1);
    }

	/// <summary>
	/// The base handler runs first, then an if/else chain dispatches on notification.ID, so only
	/// one branch runs per notification. PlayerProxy is retrieved up front for the branches that
	/// need it. Most branches return quietly when the component has not been fetched yet.
	/// </summary>
	override public void HandleNotification(INotification notification)
	{
		base.HandleNotification(notification);
		PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// Ignored entirely while playerProxy.hasPVESweep is true, so neither the first-login setup
		// nor the refresh happens during a sweep.
		if (notification.ID == GameCommandList.GSNtyLoginInitInfo)
		{
			if (playerProxy.hasPVESweep == false)
			{
				if (PublicFunction.ShowLogSign)
				{
					UnityEngine.Debug.Log("Handle GSNtyLoginInitInfo");
				}
				// The body must be a boxed bool; any other non-null type makes this cast throw
				// InvalidCastException.
				bool firstLogin = (bool)notification.Body;
				if (firstLogin)
				{
					// OnOpen hides the root when player info was not ready yet, so a first login
					// turns it back on. The guide check is the same one OnOpen does: if the top
					// forced guide step is still at sub-step 0, GuideStepFinished is sent.
					WndRootGameobject.SetActive(true);
					GuideProxy guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
					if (guideProxy.topForceGuideStep != null &&
						guideProxy.topForceGuideStep.curSubGuideIndex == 0)
					{
						SendNotification(MsgCommandList.GuideStepFinished);
					}
				}
				// Runs on every login-info notification outside a sweep, first login or not.
				HandleNtyLoginInitInfo(playerProxy.playerBaseInfo);
			}
		}
		else if (notification.ID == (int)ProtocalEventID_GS.NGAckPullModulePersons)
		{
			Debug.LogWarning("AckPullModulePersons " + DateTime.Now.ToString("  yyyy:MM:dd hh:mm:ss.fff"));
			// Resolves the UIOtherPlayers component at the child path "UIOtherPlayers" twice: once
			// to test for null and once to call CloneOtherPlayers.
			if (mMainSceneWndComp != null && PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(mMainSceneWndComp.gameObject, "UIOtherPlayers") != null)
				PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(mMainSceneWndComp.gameObject, "UIOtherPlayers").CloneOtherPlayers();
		}
		else if (notification.ID == MsgCommandList.CheckNavUpdate)
		{
			// As with CheckNotNavUpdate below, nothing is recomputed during a sweep or while the
			// root is inactive in the hierarchy. Badges for a hidden window are recalculated when
			// OnOpen or the login-info branch runs.
			if (playerProxy.hasPVESweep == false)
			{
				if (PublicFunction.ShowLogSign)
				{
					UnityEngine.Debug.Log("Handle CheckNavUpdate");
				}
				if (mMainSceneWndComp != null && WndRootGameobject.activeInHierarchy)
				{
					GetNavSystemUpdate();
				}
			}
		}
		else if (notification.ID == MsgCommandList.CheckNotNavUpdate)
		{
			if (playerProxy.hasPVESweep == false)
			{
				if (PublicFunction.ShowLogSign)
				{
					UnityEngine.Debug.Log("Handle CheckNotNavUpdate");
				}
				if (mMainSceneWndComp != null && WndRootGameobject.activeInHierarchy)
				{
					GetNotNavSystemUpdate();
				}
			}
		}
		else if (notification.ID == MsgCommandList.CheckModulePrompt)
		{
			// The body is a boxed int holding an UpdateSytemType value, and a null body is
			// ignored. GetModulePrompt always runs first for the type, then some types get extra
			// work: guild refreshes the friend spot, task recomputes the task badge, activity sets
			// its badge to 0 or 1 from the server tip flag, and promotions re-runs ReFresh.
			if (notification.Body != null)
			{
				UpdateSytemType func = (UpdateSytemType)(int)notification.Body;
				if ((mMainSceneWndComp != null && WndRootGameobject.activeInHierarchy))
				{
					GetModulePrompt(func);
					if (func == UpdateSytemType.UP_GUILD)
					{
						mMainSceneWndComp.HandelFriendSpot();
					}
					if (func == UpdateSytemType.UP_TASK)
					{
						GetNavSystemUpdate();
					}
					if (func == UpdateSytemType.UI_ACTIVITY)
					{
						int sum = 0;
						if (playerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_ACTIVITY)) sum =1;
						mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_ACTIVITY, sum);
					}
					if (func == UpdateSytemType.UP_PROMOTIONS)//刷新促销图标
					{
						mMainSceneWndComp.ReFresh(playerProxy.playerBaseInfo);
					}
				}
			}
		}
		else if (notification.ID == GameCommandList.GSNtyBroadcastCountChanged)
		{
			// Clears the broadcast chat data through ClearAllData10, then the general data with
			// ClearAllData(false).
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.ChatWndComponent.ClearAllData10();
				mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
			}
		}
		else if (notification.ID == GameCommandList.GSNtyNewRecruitNum)
		{
			if (mMainSceneWndComp != null)
			{
				// ChatProxy.GunMain3 decides whether ClearAllData10 or ClearAllData11 runs before
				// the common ClearAllData(false). When BarbarianIsOpen is set, isUnLockBtn is also
				// called.
				ChatProxy chatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
				if (chatProxy.GunMain3)
				{
					mMainSceneWndComp.ChatWndComponent.ClearAllData10();
				}
				else
				{
					mMainSceneWndComp.ChatWndComponent.ClearAllData11();
				}
				mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
				if (chatProxy.BarbarianIsOpen)
				{
					mMainSceneWndComp.isUnLockBtn();
				}
			}

		}
		else if (notification.ID == GameCommandList.GSNtyRPGInfoResult)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.ChatWndComponent.InitRPGData();
			}

		}
		else if (notification.ID == GameCommandList.GSNtyFundInfoResult)//1级礼包提示
		{
			// Calls the chat component's InitActGiftRecord, not the InitActGiftRecord(int) defined
			// in this class. The crystal branch below does the same.
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.ChatWndComponent.InitActGiftRecord();
			}
		}
		else if (notification.ID == GameCommandList.GSNtyCrystalInfoResult)//2级礼包提示
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.ChatWndComponent.InitActGiftRecord();
			}
		}
		else if (notification.ID == GameCommandList.GSNtyGetCoupletMsgRet)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.ChatWndComponent.AckRolesShowInfo();
			}

		}
		else if (notification.ID == GameCommandList.GSNtyPushCoupletMsgResult)
		{
			if (PublicFunction.ShowLogSign)
			{
				UnityEngine.Debug.Log("发送成功");
			}
			if (mMainSceneWndComp != null)
			{
				// A successful couplet push clears chat data with true, unlike the false used by
				// the broadcast branches.
				mMainSceneWndComp.ChatWndComponent.ClearAllData1(true);
			}

		}
		else if (notification.ID == GameCommandList.GSAckUpdateFund)
		{
			// This branch, the two monthly-card branches below and the last numeric branch all
			// re-run ReFresh with the current PlayerProxy base info.
			if (mMainSceneWndComp != null)
			{
				PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				mMainSceneWndComp.ReFresh(proxy.playerBaseInfo);
			}
		}
		else if (notification.ID == GameCommandList.GSAckMonthlyCardHasReward
            || notification.ID == GameCommandList.GSAckMonthlyCardRewarded)
		{
			if (mMainSceneWndComp != null)
			{
				PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				mMainSceneWndComp.ReFresh(proxy.playerBaseInfo);
			}
		}
		else if (notification.ID == GameCommandList.GSAckYellowMonthlyCardHasReward)
		{
			if (mMainSceneWndComp != null)
			{
				PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				mMainSceneWndComp.ReFresh(proxy.playerBaseInfo);
			}
		}
		else if (notification.ID == GameCommandList.GSResPushHeroRec)
		{
			if (mMainSceneWndComp != null)
			{
				// Only entries with type 0 are examined, and each tid is looked up in DBStore. The
				// first hero with StartStar of 3 or more sets the flag, saves it and updates the
				// icon. After that the flag is true, so later entries do nothing, and
				// HandelIconBtn runs at most once per notification. For example, with type-0
				// heroes of 2, 4 and 5 stars, the 2 is skipped, the 4 sets the flag and the 5 is
				// skipped.
				HeroRecruitProxy proxy = Facade.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
				for (int i = 0; i < proxy.heroRec.Count; i++)
				{
					if (proxy.heroRec[i].type == 0)
					{
						Hero hero = DBStore.instance.getHero((int)proxy.heroRec[i].tid);
						if (hero.StartStar >= 3 && IsShowGreenDot == false)
						{
							IsShowGreenDot = true;
                            saveLocalData();
							mMainSceneWndComp.HandelIconBtn();
						}
					}
				}
			}
		}
		else if (notification.ID == GameCommandList.GSResActiveRecruitInfo)
		{
			if (mMainSceneWndComp != null)
			{
				// The body must be a boxed uint tid. It is placed in a new NGTRecruitHero with
				// status 0, and the hero lookup then reads the tid from that record. The star test
				// and its once-only effect are the same as in the branch above.
				uint tid = (uint)notification.Body;
				NGTRecruitHero proxy = new NGTRecruitHero();
				proxy.tid = tid;
				proxy.status = 0;
				Hero hero = DBStore.instance.getHero((int)proxy.tid);
				if (hero.StartStar >= 3 && IsShowGreenDot == false)
				{
					IsShowGreenDot = true;
                    saveLocalData();
					mMainSceneWndComp.HandelIconBtn();
				}
			}
		}
		else if (notification.ID == MsgCommandList.OpenJingjiYindao)
		{
			// The open-guide, close-guide and barbarian-info notifications all end in the same
			// SetMajorDoorplateUIStatus call.
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.SetMajorDoorplateUIStatus();
			}
		}
		else if (notification.ID == MsgCommandList.CloseJingjiYindao)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.SetMajorDoorplateUIStatus();
			}
		}
		else if(notification.ID == MsgCommandList.GSNtyBarbarianInfo)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.SetMajorDoorplateUIStatus();
			}
		}
		else if (notification.ID == MsgCommandList.GSAckPvpWarRet)
		{
			if (mMainSceneWndComp != null)
			{
				// A PvP war result calls FinishGetBun, while the PVE manager notification below
				// calls SetBunState.
				mMainSceneWndComp.FinishGetBun();
			}
		}
		else if (notification.ID == MsgCommandList.UIPveManager)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.SetBunState();
			}
		}
		else if (notification.ID == MsgCommandList.GSAckUpdateRefreshTime)//通知抽卡按钮倒计时
		{
			// Each of the countdown branches that follow hands off to one button handler on the
			// component and has no logic of its own.
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.handleLotteryBtn();
			}
		}
		else if (notification.ID == MsgCommandList.GSAckUpdateLoginRefreshTime)//通知登录抽卡按钮倒计时
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.handleLoginLotteryBtn();
			}
		}
		else if (notification.ID == MsgCommandList.GSAckRecordTimeInfo)//通知活动转盘按钮倒计时
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.handleActiveTableBtn();
			}
		}
		else if (notification.ID == MsgCommandList.GSNtySnowManInfoResult)//通知雪人状态
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.SetSnowManState();
			}
		}
		else if (notification.ID == MsgCommandList.GSAckProcessApply)//通知七日活动按钮倒计时
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.handleSevenTaskBtn();
			}
		}
		else if (notification.ID == MsgCommandList.GSAckProcessASevenDApply)//通知新七日活动按钮倒计时
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.handleASevenTaskBtn();
			}
		}
		else if (notification.ID == MsgCommandList.GSAckRecordShopTimeInfo)	//通知新活动商店按钮倒计时
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.handleActiveShopBtn();
			}
		}
		else if (notification.ID == MsgCommandList.GSActFriendTimeInfo)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.HandelFriendSpot();
			}
		}
		else if (notification.ID == 2097203)
		{
			// DoStatue checks the component itself, so there is no null guard here.
			DoStatue();
		}
		else if (notification.ID == 2097202)
		{
			if (mMainSceneWndComp != null)
			{
				PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				mMainSceneWndComp.ReFresh(proxy.playerBaseInfo);
			}
		}
	}

	/// <summary>
	/// Calls AckStatueBaseInfo only when the peak-arena lobby data and its champion info have both
	/// arrived; otherwise nothing happens.
	/// </summary>
	public void DoStatue()
	{
		if (mMainSceneWndComp != null)
		{
			PeakednessArenaProxy proxy = Facade.RetrieveProxy(PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
			if (proxy.PeakednessLobbyData != null && proxy.PeakednessLobbyData.GetChampionInfo != null)
			{
				mMainSceneWndComp.AckStatueBaseInfo();
			}
		}
	}

	/// <summary>
	/// A sign of 0 drives the red dot on signBtn, and any other value drives the one on haoliBtn.
	/// Either way the "Sign" child sprite is enabled or disabled. The method returns early if
	/// either button is missing, but it reads mMainSceneWndComp directly, so it must be called
	/// after OnOpen.
	/// </summary>
	public void InitActGiftRecord(int sign)
	{
		if (mMainSceneWndComp.signBtn == null ||
			mMainSceneWndComp.haoliBtn == null)
		{
			return;
		}
		VIPProxy mVipProxy = Facade.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		if (sign == 0)
		{
			// Example: mRewardRecordNum 5 with 3 records shows the dot; 3 with 3 hides it.
			if (mVipProxy.mRewardRecordNum > mVipProxy.mListRewardRecord.Count)
			{
				PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.signBtn, "Sign").enabled = true;
			}
			else
			{
				PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.signBtn, "Sign").enabled = false;
			}
		}
		else
		{
			// Counts claimable entries. Level-gift entries with status 1 count only when act2 is
			// set, the second gift list only when act3 is set, and fund entries with status 1
			// always count. Example: two status-1 level gifts with act2 false plus one status-1
			// fund gives 1, so the dot shows.
			int claimableCount = 0;
			for (int i = 0; i < mVipProxy.mlevelgift.Count; i++)
			{
				if (mVipProxy.mlevelgift[i].status == 1 && mVipProxy.act2)
				{
					claimableCount++;
				}
			}

			for (int i = 0; i < mVipProxy.mlevelgift1.Count; i++)
			{
				if (mVipProxy.mlevelgift1[i].status == 1 && mVipProxy.act3)
				{
					claimableCount++;
				}
			}

			for (int i = 0; i < mVipProxy.mListFundStatus.Count; i++)
			{
				if (mVipProxy.mListFundStatus[i].status == 1)
				{
					claimableCount++;
				}
			}


			if (claimableCount > 0)
				PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.haoliBtn, "Sign").enabled = true;
			else
				PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.haoliBtn, "Sign").enabled = false;
		}
	}

	/// <summary>
	/// Gets the module prompt.一些小红点
	/// </summary>
	/// <param name="type">Type.</param>
	private void GetModulePrompt(UpdateSytemType type)
	{
		// If ShowMainPrompt has the type, its stored bool is shown, except for UP_RECRUIT, whose
		// prompt is left unchanged. If the key is missing, the prompt is cleared with false.
		PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(proxy.ShowMainPrompt.ContainsKey(type))
		{
			if(type != UpdateSytemType.UP_RECRUIT)
			{
				mMainSceneWndComp.NoticeSpriteModulePrompt(type, proxy.ShowMainPrompt[type]);
			}
		}
		else
		{
			mMainSceneWndComp.NoticeSpriteModulePrompt(type, false);
		}
	}
	/// <summary>
	/// Gets the nav system update.
	/// </summary>
	private void GetNavSystemUpdate()
	{
		// The task badge is the main-task count plus the daily-task count. If both are 0, the
		// server tip flag for tasks can still force it to 1. Example: 2 + 1 gives 3; 0 + 0 with
		// the tip set gives 1.
		TaskProxy proxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
		int taskCount = proxy.CheckTaskUpdata() + proxy.CheckDailyTaskUpdata();
		if (taskCount == 0)
		{
			PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if (mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_TASK)) taskCount =1;
		}
		mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_TASK, taskCount);
	}
	/// <summary>
	/// Recomputes badges and visibility for mail, mount, daily tasks, promotions, special recharge,
	/// VIP, daily and first charge, and camp rewards, one section after another.
	/// rightGrid.Reposition follows each visibility change so the grid re-lays out the buttons that
	/// remain.
	/// </summary>
	private void GetNotNavSystemUpdate()
	{
		//邮件
		MailProxy mailProxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
		mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_MAIL, mailProxy.CheckMailUpdate());
		//马匹
		MountProxy mountProxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
		mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_MOUNT, mountProxy.MountOperation);
		//每日任务
		TaskProxy proxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
		// When daily tasks are not open, their badge keeps its previous value.
		if (proxy.IsDailyTaskOpen())
		{
			mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_DAILYTASK, proxy.CheckDailyTaskUpdata());
		}
		//促销活动(在线礼包)
		PromotionsProxy promotionsProxy = Facade.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
		PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// A PromotionsNum of 0 hides the promotions button. Otherwise the button shows, and its
		// badge is set only if ShowMainPrompt holds a value for UP_PROMOTIONS.
		if (promotionsProxy.PromotionsNum == 0)
		{
			mMainSceneWndComp.promotionsBtn.SetActive(false);
			mMainSceneWndComp.rightGrid.Reposition();
		}
		else
		{
			mMainSceneWndComp.promotionsBtn.SetActive(true);
			mMainSceneWndComp.rightGrid.Reposition();
			if(mPlayerProxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_PROMOTIONS))
			{
				mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_PROMOTIONS, mPlayerProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS]?1:0);
			}
		}
		//商城-特惠充值
		if(mPlayerProxy.wareFareStatus != null)
		{
			mMainSceneWndComp.wareFareBtn.SetActive(true);
			mMainSceneWndComp.rightGrid.Reposition();
			// The badge is 1 when status is 1 and rewardStatus is 0, or when the server charge tip
			// is set. Otherwise it is 0.
			if ((mPlayerProxy.wareFareStatus.status == 1 && mPlayerProxy.wareFareStatus.rewardStatus == 0) || mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_CHARGE))
			{
				mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_WARE_FARE, 1);
			}
			else
			{
				mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_WARE_FARE, 0);
			}

		}
		else
		{
			// Without a cached status, a request is sent and visibility follows the server charge
			// tip until the reply arrives. In this path the badge is only ever set to 1, never
			// cleared.
			mPlayerProxy.SendReqWareFareStatus();
			mMainSceneWndComp.wareFareBtn.SetActive(mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_CHARGE));
            if (mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_CHARGE)) {
                mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_WARE_FARE, 1);
            }
			mMainSceneWndComp.rightGrid.Reposition();
		}
		//累充活动
		if (VIPProxy.VipGiftHaveSign)
		{
			mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_VIP, 1);
		}
		else
		{
			mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_VIP, 0);
		}
		//每日首冲
		VIPProxy vipProxy = Facade.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
		// The daily-charge button is hidden only when mIsFirst2 and mIsFirst3 are both negative
		// and neither UI flag is set. Otherwise it shows: a non-negative mIsFirst2 selects the
		// first-day label and count, and anything else selects the second-day ones. In both cases
		// a count of 0 becomes 1 when the matching server tip is set. Example: mIsFirst2 = 0 with
		// the first-day tip set gives a badge of 1.
		if (vipProxy.mIsFirst2 < 0 && vipProxy.mIsFirst3 < 0 && !mPlayerProxy.GetServerSytemTypeUI(ServerSytemType.MODULE_TIPS_DAYFIRSTCHARGE_UI)
			&& !mPlayerProxy.GetServerSytemTypeUI(ServerSytemType.MODULE_TIPS_DAYSECONDCHARGE_UI))
		{
			if (mMainSceneWndComp.firstChargeDayBtn != null)
			{
				mMainSceneWndComp.firstChargeDayBtn.SetActive(false);
				mMainSceneWndComp.rightGrid.Reposition();
			}
		}
		else
		{
			if (mMainSceneWndComp.firstChargeDayBtn != null)
			{
				mMainSceneWndComp.firstChargeDayBtn.SetActive(true);
				mMainSceneWndComp.rightGrid.Reposition();
				if (vipProxy.mIsFirst2 >= 0)
				{
					int badgeCount = 0;
					badgeCount = vipProxy.mIsFirst2;
					if ((badgeCount == 0) && mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_DAYFIRSTCHARGE))
						badgeCount = 1;
					mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_FIRSTCHARGRDAY, badgeCount);
					PublicFunction.GetComponentByLocalPath<UILabel>(mMainSceneWndComp.firstChargeDayBtn, "Label").text = Game.GetLanguageByKey("AddTxt1000004");
				}
				else
				{
					int badgeCount = 0;
					badgeCount = vipProxy.mIsFirst3;
					if ((badgeCount == 0) && mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_DAYSECONDCHARGE))
						badgeCount = 1;
					PublicFunction.GetComponentByLocalPath<UILabel>(mMainSceneWndComp.firstChargeDayBtn, "Label").text = Game.GetLanguageByKey("MainUI00054");
					mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_FIRSTCHARGRDAY, badgeCount);
				}
			}
		}
		//首充活动
		if (vipProxy.mIsFirst1 < 0 && !mPlayerProxy.GetServerSytemTypeUI(ServerSytemType.MODULE_TIPS_FIRSTCHARGE_UI))
		{
			if (mMainSceneWndComp.firstChargeBtn != null)
			{
				mMainSceneWndComp.firstChargeBtn.SetActive(false);
				mMainSceneWndComp.rightGrid.Reposition();
			}
		}
		else
		{
			if (mMainSceneWndComp.firstChargeBtn != null)
			{
				mMainSceneWndComp.firstChargeBtn.SetActive(true);
				mMainSceneWndComp.rightGrid.Reposition();
				int badgeCount = 0;
				badgeCount = vipProxy.mIsFirst1;
				if ((badgeCount == 0) && mPlayerProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_FIRSTCHARGE))
					badgeCount = 1;
				mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_FIRSTCHARGR, badgeCount);
			}
		}
		//阵营战
		LegionCheckpointProxy topProxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
		// A missing LegionCheckpointProxy is treated as having nothing to claim, so the badge
		// becomes 0.
		if (topProxy != null && topProxy.mCanGetSign())
		{
			mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_BACKREWARD, 1);
		}
		else
		{
			mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_BACKREWARD, 0);
		}
	}
	/// <summary>
	/// Handles the part of notify login initial info.
	/// </summary>
	/// <param name="data">Data.</param>
	private void HandleNtyLoginInitInfo(PlayerBaseInfo data)
	{
		// Runs only when the root and component both exist. It refreshes the base info first, then
		// both badge passes, then asks HeroProxy to rebuild its hero list.
		if (WndRootGameobject != null && mMainSceneWndComp != null)
		{
			mMainSceneWndComp.ReFresh(data);
			GetNavSystemUpdate();
			GetNotNavSystemUpdate();
			HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			mHeroProxy.RefreshHeroList();
		}
	}
	/// <summary>
	/// The base OnOpen runs first so WndRootGameobject is available. The component is then fetched
	/// and the green-dot flag restored before any refresh that could use them. If player info is
	/// not yet updated, or PlayerProxy is missing, the root stays hidden until a first-login
	/// notification re-enables it. Click handlers are wired in every case.
	/// </summary>
	override protected void OnOpen(System.Object transData)
	{
		base.OnOpen(transData);
		mMainSceneWndComp = WndRootGameobject.GetComponent<MainSceneWndComponent>();
		PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		loadLocalData();//获取本地存储
		if (playerProxy != null)
		{
			if (playerProxy.isInfoUpdate)
			{
				WndRootGameobject.SetActive(true);
				mMainSceneWndComp.ReFresh(playerProxy.playerBaseInfo);
				GetNavSystemUpdate();
				GetNotNavSystemUpdate();
				// On open, only the hero and relics module prompts are refreshed from
				// ShowMainPrompt.
				GetModulePrompt(UpdateSytemType.UP_HERO);
				GetModulePrompt(UpdateSytemType.UI_RELICS);
				GuideProxy guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
				if (guideProxy.topForceGuideStep != null &&
					guideProxy.topForceGuideStep.curSubGuideIndex == 0)
				{
					SendNotification(MsgCommandList.GuideStepFinished);
				}
			}
			else
			{
				WndRootGameobject.SetActive(false);
			}
		}
		else
		{
			WndRootGameobject.SetActive(false);
		}
		AddEventListener();
		// transData must be null or a boxed bool; true hides the root's parent object as well.
		if (transData != null && (bool)transData)
		{
			WndRootGameobject.transform.parent.gameObject.SetActive(false);
		}
	}

	override protected void OnClose() 
	{ 
		base.OnClose(); 
	}

	/// <summary>
	/// Each handler is assigned with =, which replaces any earlier delegate, so wiring again does
	/// not stack handlers. The top-bar variants reuse the handlers of their main buttons. Only the
	/// last five buttons are null-checked, so every other referenced button must be set on the
	/// component.
	/// </summary>
	private void AddEventListener()
	{
		if (mMainSceneWndComp != null)
		{
			UIEventListener.Get(mMainSceneWndComp.testDataBtn.gameObject).onClick = OpenChat;
			UIEventListener.Get(mMainSceneWndComp.tVIPBtn.gameObject).onClick = OnClickOpentTVIP;
			UIEventListener.Get(mMainSceneWndComp.dailyTaskBtn).onClick = OpenDailyTask;
			UIEventListener.Get(mMainSceneWndComp.addPowerBtn).onClick = OnClickAddPowerBtn;
			UIEventListener.Get(mMainSceneWndComp.addStaminaBtn).onClick = OnClickAddStaminaBtn;
			UIEventListener.Get(mMainSceneWndComp.addSilverBtn).onClick = OnClickAddSilverBtn;
			UIEventListener.Get(mMainSceneWndComp.addDiamondBtn).onClick = OnClickAddDiamondBtn;
			UIEventListener.Get(mMainSceneWndComp.promotionsBtn).onClick = OnClickPromotionsBtn;
			UIEventListener.Get(mMainSceneWndComp.guildCallBtn).onClick = OnClickGuildCall;
			UIEventListener.Get(mMainSceneWndComp.campBattleBtn).onClick = OnClickCampBattle;
			UIEventListener.Get(mMainSceneWndComp.lotteryBtn).onClick = OnClickLotteryBtn;
			UIEventListener.Get(mMainSceneWndComp.aSevenTaskBtn).onClick = OnClickASevenTaskBtn;
			UIEventListener.Get(mMainSceneWndComp.loginLotteryBtn).onClick = OnClickLoginLotteryBtn;
			UIEventListener.Get(mMainSceneWndComp.activeTableBtn).onClick = OnClickActiveTableBtn;
			UIEventListener.Get(mMainSceneWndComp.ActiveGiftBtn).onClick = OnClickActiveGiftBtn;
			UIEventListener.Get(mMainSceneWndComp.shopSpecialBtn).onClick = OnClickShopSpecialBtnBtn;
			UIEventListener.Get(mMainSceneWndComp.fiveOpenBtn).onClick = OnClickFiveOpenBtn;
			UIEventListener.Get(mMainSceneWndComp.backRewardBtn).onClick = OnClickBackRewardBtn;
			UIEventListener.Get(mMainSceneWndComp.heroBtn).onClick = ShowHeroWnd;
			UIEventListener.Get(mMainSceneWndComp.teamPVEBtn).onClick = ShowTeamPVEWnd;
			UIEventListener.Get(mMainSceneWndComp.topMatchBtn).onClick = ShowTopMatchWnd;
			UIEventListener.Get(mMainSceneWndComp.worldBossBtn).onClick = ShowWorldBossWnd;
			UIEventListener.Get(mMainSceneWndComp.topMatchBtn_top).onClick = ShowTopMatchWnd;
			UIEventListener.Get(mMainSceneWndComp.barbarianBreakoutBtn).onClick = ShowBarbarianBreakoutWnd;
			UIEventListener.Get(mMainSceneWndComp.barbarianBreakoutBtn_top).onClick = ShowBarbarianBreakoutWnd;
			UIEventListener.Get(mMainSceneWndComp.worldBossBtn_top).onClick = ShowWorldBossWnd;
			UIEventListener.Get(mMainSceneWndComp.skillBtn).onClick = ShowSkillWnd;
			UIEventListener.Get(mMainSceneWndComp.emBattleBtn).onClick = ShowEmbattleWnd;
			UIEventListener.Get(mMainSceneWndComp.bagButton).onClick = ShowBagWnd;
			UIEventListener.Get(mMainSceneWndComp.taskBtn).onClick = OpenTask;
			UIEventListener.Get(mMainSceneWndComp.artifactBtn).onClick = OpenArtifact;
			UIEventListener.Get(mMainSceneWndComp.mineBtn).onClick = OpenMine;
			UIEventListener.Get(mMainSceneWndComp.signBtn).onClick = OpenSign;
			UIEventListener.Get(mMainSceneWndComp.haoliBtn).onClick = OpenHaoli;
			UIEventListener.Get(mMainSceneWndComp.appointBtn).onClick = OpenAppoint;
			if (mMainSceneWndComp.activeShopBtn != null)
			{
				UIEventListener.Get(mMainSceneWndComp.activeShopBtn).onClick = OnClickActiveShopBtn;
			}
			if (mMainSceneWndComp.firstChargeBtn != null)
			{
				UIEventListener.Get(mMainSceneWndComp.firstChargeBtn).onClick = OnClickFirstCharge;
			}
			if(mMainSceneWndComp.firstChargeDayBtn != null)
			{
				UIEventListener.Get(mMainSceneWndComp.firstChargeDayBtn).onClick = OnClickFirstDayCharge;
			}
			if (mMainSceneWndComp.starPavilionBtn != null)
			{
				UIEventListener.Get(mMainSceneWndComp.starPavilionBtn).onClick = OnClickActiveRecruitBtn;
			}
			if (mMainSceneWndComp.wareFareBtn != null)
			{
				UIEventListener.Get(mMainSceneWndComp.wareFareBtn).onClick = OnClickWareFare;
			}
		}
	}

	/// <summary>
	/// Does the same as the success path of ShowTopMatchWnd, but without the level check or the
	/// click sound.
	/// </summary>
	private void ShowPeakedness(GameObject go)
	{
		PeakednessArenaProxy.SendReqProgress();
		Game.GetUIManager().OpenWnd(PeakednessLobbyWnd.NAME, false, false, null, EUILayer.MaxLayer);
	}

	/// <summary>
	/// Shows the blur BG.
	/// </summary>
	/// <param name="show">If set to <c>true</c> show.</param>
	public void ShowBlurBG(bool show)
	{
		if (mMainSceneWndComp != null)
		{
			if (CameraWay.Rans == 1)
			{
				mMainSceneWndComp.blurBGSprite1.gameObject.SetActive(show);
				mMainSceneWndComp.blurBGSprite2.gameObject.SetActive(false);
			}
			else
			{
				mMainSceneWndComp.blurBGSprite1.gameObject.SetActive(false);
				mMainSceneWndComp.blurBGSprite2.gameObject.SetActive(show);
			}
            Vector2 size = Game.GetUIManager().GetUIRootSize();
			mMainSceneWndComp.blurBGSprite1.width = (int)(size.x + 2);
			mMainSceneWndComp.blurBGSprite1.height = (int)(size.y + 2);
			mMainSceneWndComp.blurBGSprite2.width = (int)(size.x + 2);
			mMainSceneWndComp.blurBGSprite2.height = (int)(size.y + 2);
			if (mMainSceneWndComp.mainSceneDoorplate != null)
			{
				mMainSceneWndComp.mainSceneDoorplate.SetActive(!show);
			}
		}
	}

	public void ClickMenuBtn()
	{
		if (mMainSceneWndComp != null)
		{
			// Passes no sender object and true as the second argument.
			mMainSceneWndComp.OnClickMenuBtn(null ,true);
		}
	}

	public void GuideClickMenu2Btn(bool hideBoxColllider = false)
	{
		if (mMainSceneWndComp != null)
		{
			mMainSceneWndComp.GuideClickMenuBtn2(null);
			// When requested, the box collider on menuSpr2 is disabled; that object must carry a
			// BoxCollider.
			if (hideBoxColllider)
			{
				if (mMainSceneWndComp.menuSpr2 != null)
					mMainSceneWndComp.menuSpr2.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
		
		}
	}

	public void ClickMenuInterior()
	{
		if (mMainSceneWndComp != null)
		{
			mMainSceneWndComp.OnClickInteriorBtn(null, true);
		}
	}

	public void ClickMenuSpr(string btnName)
	{
		// ClickName receives a newly created GameObject whose name is the only property set here,
		// and it is created even when the component is null.
		GameObject btn = new GameObject();
		btn.name = btnName;
		if (mMainSceneWndComp != null)
		{
			mMainSceneWndComp.ClickName(btn);
		}
	}
	public void ShowRoleInfo()
	{
		// Like most entry points below, this refuses to act until all initial data has loaded. It
		// shows the "LoginGameDataLoading" text through RequestDataFailed and returns.
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		if (mMainSceneWndComp != null)
		{
			mMainSceneWndComp.OnClickRoleInfoBtn(null);
		}
	}

	public void OnClickOpentTVIP(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// OnClickAddDiamondBtn opens the same window with this flag set to true, so the flag
		// decides how PlayerVIPWnd is entered.
		VIPProxy.mPanelRechargeSign = false;
		Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}
	/// <summary>
	/// Passed as the SceneLoadingFadeInEnd callback in OpenHeroTrial, so it runs once the top
	/// loading window has faded in.
	/// </summary>
	public void ToTrialSceneFadeInSceneLoadingEnd()
	{
		HeroTrialScene gs = Game.GetScenesManager().GetHeroTrialScene();
		gs.EnterScene(HeroTrialScene.NAME);
	}

	/// <summary>
	/// Callback for OpenGetStar, used the same way as the trial callback above.
	/// </summary>
	public void ToGetStarSceneFadeInSceneLoadingEnd()
	{
		GetStarScene gs = Game.GetScenesManager().GetGetStarScene();
		gs.EnterScene(GetStarScene.NAME);
	}

	public void OpenHeroTrial(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		SendNotification(global::MsgCommandList.OpenTopLoadingWnd, new TopLoadingWnd.SceneLoadingFadeInEnd(ToTrialSceneFadeInSceneLoadingEnd));
	}

	public void OpenMagicalBoxAndTalentChooseCardPanel()
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		// Reads mMainSceneWndComp without a null check, so this requires OnOpen to have run.
		mMainSceneWndComp.magicalBoxAndTalentChooseCard.SetActive(true);
	}

	public void OpenGetStar(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		SendNotification(global::MsgCommandList.OpenTopLoadingWnd, new TopLoadingWnd.SceneLoadingFadeInEnd(ToGetStarSceneFadeInSceneLoadingEnd));
	}

	public void OpenChat(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// Also reads the component directly, which relies on OnOpen having run.
		mMainSceneWndComp.OpenChat();
	}
	public void OnClickAddPowerBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// The power, stamina and silver buttons all send OpenCommonBuyDialog and differ only in
		// the CommonBuyType they pass.
		SendNotification(Cmd.OpenCommonBuyDialog, CommonBuyType.eCBT_PowerBuy);
	}

	public void OnClickAddStaminaBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		SendNotification(Cmd.OpenCommonBuyDialog, CommonBuyType.ecbt_StaminaBuy);
	}
	public void OnClickAddSilverBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		SendNotification(Cmd.OpenCommonBuyDialog, CommonBuyType.ecbt_SilverBuy);
	}
	public void OnClickAddDiamondBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// The VIP window opens only if ErrorCodeWnd.PlayerInfoCheck accepts RA_DIAMOND with 1.
		if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1))
		{
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
		}
	}
	/// <summary>
	/// OpenDailyTask btn 
	/// </summary>
	/// <param name="go">Go.</param>
	public void OpenDailyTask(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		Game.GetAudioManager().PlayUIAudio(1001);
		// The static task type is set before the daily-task request is sent and before TaskWnd
		// opens.
		TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
		
		TaskProxy mTaskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
		mTaskProxy.SendReqDailyTaskList();
		
		Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}
	private void OnClickPromotionsBtn(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		// The flag and the promotions badge are cleared at once, before the window opens. IsOrBL
		// is reset before ShowPromotionHint is called.
		IsOpenAct = false;
		mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_PROMOTIONS, 0);
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(PromotionsWnd.NAME, true, true, null, EUILayer.MaxLayer);
		PromotionsProxy.SendReqGMTActiveList();
		PromotionsProxy proxy = Facade.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
		proxy.IsOrBL = false;
		proxy.ShowPromotionHint();
	}
	private void OnClickFirstCharge(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// Both charge buttons open PlayerFirstWnd: this one sets mOpenAct to 1 and
		// OnClickFirstDayCharge sets it to 2.
		VIPProxy.mOpenAct = 1;
        Game.GetUIManager().OpenWnd(PlayerFirstWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
	//首日充值
	private void OnClickFirstDayCharge(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		VIPProxy.mOpenAct = 2;
		Game.GetUIManager().OpenWnd(PlayerFirstWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}

	private void OnClickWareFare(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(WareFareWnd.NAME, true, false, null, EUILayer.MaxLayer);
		// Opening the window is followed by OverServerSytemType for MODULE_TIPS_CHARGE, the same
		// tip type GetNotNavSystemUpdate reads for this button's badge.
		mPlayerProxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_CHARGE);
	}
	private void OnClickCampBattle(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
	}
	private void OnClickGuildCall(GameObject obj)
	{
		// There is no allInitDataLoaded check here. Two level gates apply instead: the player
		// level against guild base entry 68, then the server guild level against entry 87. Both
		// values are parsed with int.Parse, which throws on non-numeric text. Example: entry 68 of
		// "30" with player level 25 shows the GuildBattleDes00006 message filled with 30 and
		// stops.
		PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		GuildProxy mLeagueProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		if (int.Parse(DBStore.instance.getGuildBase(68).Value) > proxy.level)
		{
			this.SendNotification(Cmd.RequestDataFailed,
						Game.GetLanguageByKey("GuildBattleDes00006", DBStore.instance.getGuildBase(68).Value));
			return;
		}
		if (int.Parse(DBStore.instance.getGuildBase(87).Value) > mLeagueProxy.lobbyGuildInfo.serverInfo.level)
		{
			this.SendNotification(Cmd.RequestDataFailed,
						Game.GetLanguageByKey("GuildBattleDes00005", DBStore.instance.getGuildBase(87).Value));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		LeagueFightProxy.SendReqSelfInfo();
		if(mLeagueProxy!=null)mLeagueProxy.SendReqGuildMemberList(0);
	}
	private void OnClickLotteryBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		LotteryProxy mLotteryProxy = Facade.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
		mLotteryProxy.SendReqGetRecruitInfo();
		// Both lottery buttons open LotteryWnd. This one passes false as transData, and the login
		// lottery button passes true.
		Game.GetUIManager().OpenWnd(LotteryWnd.NAME, true, false, false, EUILayer.MaxLayer);
	}

	private void OnClickASevenTaskBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// Sets TaskWnd.s_taskType even though ASevenTaskWnd is the window that opens.
		TaskWnd.s_taskType = TaskProxy.TaskType.ASevenDayTask;
		TaskProxy mTaskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
		mTaskProxy.SendReqASevenDayTasks();
		Game.GetUIManager().OpenWnd(ASevenTaskWnd.NAME, true, false, false, EUILayer.MaxLayer);
	}
	private void OnClickLoginLotteryBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		LotteryProxy mLotteryProxy = Facade.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
		mLotteryProxy.SendReqGetLoginLotteryInfo();
		Game.GetUIManager().OpenWnd(LotteryWnd.NAME, true, false, true, EUILayer.MaxLayer);
	}
	private void OnClickShareBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		FBShareProxy fbShareProxy = Facade.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
		// Sends the share-info request before FBShareWnd is opened.
		fbShareProxy.SendReqShareInfo();
		Game.GetUIManager().OpenWnd(FBShareWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
	private void OnClickActiveRecruitBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
        // Sets the static flag before the window opens; the recruit-info request is sent
        // afterwards.
        MainSceneWnd.IsOpenstarPavilion = true;
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, true, null, EUILayer.MaxLayer);
		HeroRecruitProxy.SendReqActiveRecruitInfo();
	}
	private void OnClickActiveTableBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(PlayerTurntableWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
	private void OnClickShopSpecialBtnBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
	private void OnClickActiveGiftBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(PlayerActiveGiftWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}

	private void OnClickFiveOpenBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// Unlike the daily-task path, this sends the seven-day request after the window is opened.
		TaskWnd.s_taskType = TaskProxy.TaskType.SevenOpenTask;
		TaskProxy mTaskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
		Game.GetUIManager().OpenWnd(SevenTaskWnd.NAME, true, false, null, EUILayer.MaxLayer);
		mTaskProxy.SendReqSevenDayTasks();
	}
	private void OnClickBackRewardBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(PlayerBackGiftWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}
	private void OnClickActiveShopBtn(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(ActiveShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
		ActiveShopProxy.SendReqShopInfo();
	}
    /// <summary>
    /// Shows the bag wnd.
    /// </summary>
    /// <param name="obj">Object.</param>
    private void ShowBagWnd(GameObject obj)
    {
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

        Game.GetAudioManager().PlayUIAudio(700023);
		
		PlayerBagProxy mPlayerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // isRecvData is cleared before the bag request is sent; the window opens even if the proxy
        // is missing.
        if (mPlayerBagProxy != null)
        {
            mPlayerBagProxy.isRecvData = false;
            mPlayerBagProxy.SendReqBagItems();
        }
		
        Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// Shows the skill wnd.
    /// </summary>
    /// <param name="obj">Object.</param>
    private void ShowSkillWnd(GameObject obj)
    {
        // No allInitDataLoaded check here. The skill request asks for the common skill type.
        Game.GetAudioManager().PlayUIAudio(1001);
        SkillTreeProxy mSkillTreeProxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        if (mSkillTreeProxy != null)
        {
            mSkillTreeProxy.isRecvData = false;
            mSkillTreeProxy.SendReqRoleSkills((int)SkillTreeTree.SkillType.SKT_COMMON);
        }
        Game.GetUIManager().OpenWnd(SkillTreeWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
	/// <summary>
	/// Shows the hero wnd.
	/// </summary>
	/// <param name="go">Go.</param>
	/// 
	public void ShowHeroWnd(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		Game.GetAudioManager().PlayUIAudio(1001);	
		HeroProxy mtHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if (mtHeroProxy != null)
		{
			// The hero list is requested before AllHeroWnd opens.
			mtHeroProxy.SendReqHeroList();
		}
		Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}
	/// <summary>
	/// Shows the world boss wnd.
	/// </summary>
	/// <param name="go">Go.</param>
	/// 
	public void ShowWorldBossWnd(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		// When the level check fails, SystemLockCode1000001 is formatted with the first value of
		// world boss base entry 14 and the module name text.
		if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_WORLDBOSS))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}
		else
		{
			SendNotification(Cmd.RequestDataFailed,
				string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
				              DBStore.instance.getWorldBossBase(14).Value[0],
				              Game.GetLanguageByKey("MainUI00053")));
		}
	}
	
	public void ShowBarbarianBreakoutWnd(GameObject go){
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int level = mPlayerProxy.playerBaseInfo.level;
		BarbarianBase invadeBase = DBStore.instance.getBarbarianBase(15);
		// The player level must reach Value[0] of barbarian base entry 15. On success, only
		// SendInvadeStatus(true) is sent and no window is opened here.
		if(level >= invadeBase.Value[0])
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			InvadeProxy mInvadeProxy = Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
			mInvadeProxy.SendInvadeStatus(true);
		}
		else
		{
			SendNotification(Cmd.RequestDataFailed,
				string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
				              invadeBase.Value[0],
				              Game.GetLanguageByKey("Barbarian00001")));
		}
	}
	/// <summary>
	/// Shows the top match wnd.
	/// </summary>
	/// <param name="go">Go.</param>
	/// 
	public void ShowTopMatchWnd(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int level = mPlayerProxy.playerBaseInfo.level;
		Parameters unlockParam = DBStore.instance.getParameters(56);
		// The unlock level is Value[0] of parameters entry 56, and the same number fills the lock
		// message.
		if(level >= unlockParam.Value[0])
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			PeakednessArenaProxy.SendReqProgress();
			Game.GetUIManager().OpenWnd(PeakednessLobbyWnd.NAME, false, false, null, EUILayer.MaxLayer);
		}
		else
		{
			SendNotification(Cmd.RequestDataFailed,
				string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
				              unlockParam.Value[0],
				              Game.GetLanguageByKey("MainUI00052")));
		}
	}
	/// <summary>
	/// Shows the T_P VE wnd.
	/// </summary>
	/// <param name="go">Go.</param>
	public void ShowTeamPVEWnd(GameObject go)
	{
		if(!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		// The lock message shows Value[0] of parameters entry 7, which is read separately from the
		// PlayerLevelSatisfy check.
		if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TEAMBATTLE))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			TeamPVEProxy mTeamPVEProxy = Facade.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
			mTeamPVEProxy.TeamChallenge.SendBasicInfo();
			Game.GetUIManager().OpenWnd(TeamPVERoomLobbyWnd.NAME, false, false, null, EUILayer.MaxLayer);
		}
		else
		{
			SendNotification(Cmd.RequestDataFailed,
				string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
				              DBStore.instance.getParameters(7).Value[0],
				              Game.GetLanguageByKey("IngameUI0054")));
		}
	}
	/// <summary>
	/// Shows the embattle wnd.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void ShowEmbattleWnd(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// Both the static embattle type and the data passed to OpenWnd are set to kMainFormId.
		EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
		EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
		data.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data, EUILayer.MaxLayer);
	}
	/// <summary>
	/// Opens the appoint.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void OpenAppoint(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			HeroOfficeProxy.SendReqOfficInfo();
			Game.GetUIManager().OpenWnd(AppointWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}
		else
		{
			// The lock message uses the integer parsed from office base entry 1.
			SendNotification(Cmd.RequestDataFailed,
				string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
				              int.Parse(DBStore.instance.getOfficeBase(1).Value),
				              Game.GetLanguageByKey("OfficeUI1015")));
		}
    }
	
	/// <summary>
	/// Callback for OpenMine, run once the top loading window has faded in.
	/// </summary>
	public void ToCampResSceneFadeInSceneLoadingEnd()
	{
		CampResScene gs = Game.GetScenesManager().GetCampResScene();
		gs.EnterScene(CampResScene.NAME);
	}

	/// <summary>
	/// Opens the mine.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OpenMine(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_MINE))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			SendNotification(global::MsgCommandList.OpenTopLoadingWnd, new  TopLoadingWnd.SceneLoadingFadeInEnd(ToCampResSceneFadeInSceneLoadingEnd));
		}
		else
		{
			SendNotification(Cmd.RequestDataFailed,
				string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
				              DBStore.instance.getMineBase(1).Value[0],
				              Game.GetLanguageByKey("CampChooseUI00000007")));
		}
	}
	/// <summary>
	/// Opens the artifact.
	/// </summary>
	/// <param name="go">Go.</param>
	public void OpenArtifact(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			RelicsProxy.SendReqRelicsInfo();
			Game.GetUIManager().OpenWnd(RelicsWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}
		else
		{
			// The lock message uses the integer parsed from camp base entry 150.
			SendNotification(Cmd.RequestDataFailed,
				string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),
				              int.Parse(DBStore.instance.getCampBase(150).Value),
				              Game.GetLanguageByKey("RelicsUI016")));
		}
	}
	/// <summary>
	/// OpenTask btn 
	/// </summary>
	/// <param name="go">Go.</param>
	void OpenTask(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		
		Game.GetAudioManager().PlayUIAudio(1001);
		TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
		
		if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
		{
			TaskProxy mTaskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
			// Requests both the daily and the main task lists. After opening, it passes
			// MODULE_TIPS_TASK to OverServerSytemType, the tip type that GetNavSystemUpdate falls
			// back on when both task counts are 0.
			mTaskProxy.SendReqDailyTaskList();
			mTaskProxy.SendReqTaskList();
		}
		
		Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
		PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		mPlayerProxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_TASK);
    }
	private void OpenSign(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		// Record type 0 pairs with the signBtn red dot drawn by InitActGiftRecord(0). This handler
		// plays no click sound.
		VIPProxy.mRewardRecordType = 0;
		Game.GetUIManager().OpenWnd(PlayerGiftWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}

	private void OpenHaoli(GameObject go)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			SendNotification(Cmd.RequestDataFailed,
				Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(1001);
		// Record type 1 pairs with the haoliBtn red dot drawn by InitActGiftRecord for nonzero
		// signs. It opens the same PlayerGiftWnd as OpenSign.
		VIPProxy.mRewardRecordType = 1;
		Game.GetUIManager().OpenWnd(PlayerGiftWnd.NAME, true, false, null, EUILayer.MaxLayer);
		PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
	}
}
