/*
 * Drives a reward panel that shows either the camp-wide task or the player's own task. OpenTask
 * and OpenSelfTask reset the panel and send a request through PlayerCampNewBattleProxy. The
 * matching InitData overload then reads the task record from DBStore, fills the labels and picks
 * which reward button to show. For the camp-wide task, CampTaskAction fills the reward list only
 * once both InitData and OverMove have run, tracked by two flags. SendGetReward queues the reward
 * items on the scene component and sends the claim request for whichever task isSelfTask selects.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;

public class UICampPanelTask : MonoBehaviour
{
	
	/// <summary>
	/// Receives the reward-collect list in SendGetReward and supplies the click handler for the
	/// reward items.
	/// </summary>
	public HRSceneCampNewBattleWndComponent mHRSceneCampNewBattleWndComponent;
	private PUIWrapContent wrap1;
	private TweenPosition tweenpos;

	/// <summary>
	/// Chooses the branch in SendGetReward and whether OverMove takes part in filling the list; set
	/// by OpenTask and OpenSelfTask.
	/// </summary>
	public bool isSelfTask;

	private NGAckCampNewBattleNationalTask mNGAckCampNewBattleNationalTask;
	private CampBattleTask mCampBattleTask;
	/// <summary>
	/// True from OpenSelfTask until the first personal-task reply is handled, so only that reply
	/// replays the slide tween and always builds the reward list.
	/// </summary>
	private bool isfirst = false;

	private NGAckCampNewBattleSelfTaskData mNGAckCampNewBattleSelfTaskData;
	/// <summary>
	/// Kept across replies so InitData can tell whether the task shown has changed and the reward
	/// list must be rebuilt.
	/// </summary>
	private CampBattlePersonalTask mCampBattlePersonalTask;


	/// <summary>
	/// sevact is set when camp-wide task data has arrived and objact when OverMove has run.
	/// CampTaskAction fills the list once both are true and then clears them, so the two events may
	/// come in either order.
	/// </summary>
	private bool sevact;
	private bool objact;

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

	/// <summary>
	/// Clears the labels and empties the reward list before sending the request, so nothing from an
	/// earlier task shows while the reply is pending. The slide tween is restarted from its
	/// beginning.
	/// </summary>
	public void OpenTask()
	{		
		isSelfTask = false;
		tweenpos = PublicFunction.GetComponentByLocalPath<TweenPosition>(gameObject, "PanelReward/Reward");
		wrap1 = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelReward/Reward/PanelShow/Items");
		
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnGiveUpTask").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Gou").gameObject.SetActive(false);
		gameObject.SetActive(true);
		PublicFunction.SetPUIWrapContent(wrap1, false, 0, 2, null, InitDataItem);
		tweenpos.ResetToBeginning();
		tweenpos.PlayForward();
		
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tips").text = null;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "text").text = null;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelReward/Reward/text1").text = null;
		PublicFunction.SetPUIWrapContent(wrap1, false, 0, 2, null, InitDataItem);
		
		PlayerCampNewBattleProxy.SendReqCampNewBattleNationalTask();

	}

	/// <summary>
	/// Handles the camp-wide task reply. Config entry 223 holds comma-separated thresholds that are
	/// compared with the server time value modulo 86400 (the seconds in a day) to choose the time
	/// shown in the description.
	/// </summary>
	public void InitData(NGAckCampNewBattleNationalTask dat)
	{
		mNGAckCampNewBattleNationalTask = dat;
		UILabel mTips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tips");
		UILabel text_mTips = PublicFunction.GetComponentByLocalPath <UILabel>(gameObject, "text");
		text_mTips.transform.localPosition = new Vector3(0, 170, 0);
		GameObject mButton1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelReward/Reward/BtnGetReward").gameObject;
		GameObject mButton2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelReward/Reward/BtnGetRewardAn").gameObject;
		wrap1 = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelReward/Reward/PanelShow/Items");

		string tastimelist = DBStore.instance.getCampBase(223).Value;
		List<int> tastimelistInt = new List<int>();
		CommonFunc.StringSplitListValue<int>(tastimelist, tastimelistInt, ',');

		// With no task record, this path uses thresholds from config entry 222 and shows the first
		// one above the current remainder. It shows the alternate button with a fixed label and
		// returns before sevact is set, so the reward list stays empty.
		if (!DBStore.instance.CampBattleTaskDic().ContainsKey((int)dat.id))
		{
			Debug.LogWarning("CampBattleTask 异常，没有任务id = " + dat.id);
			string liststr = DBStore.instance.getCampBase(222).Value;
			List<int> listtime = new List<int>();
			CommonFunc.StringSplitListValue<int>(liststr, listtime, ',');

			mTips.text = Game.GetLanguageByKey("CampBattle00018");

			for (int i = 0;i<listtime.Count;i++)
			{
				if(Game.GetTimeManager().serverRemainTime() % 86400 < listtime[i])
				{
					text_mTips.text = string.Format(Game.GetLanguageByKey("CampTaskDes00054"), PublicFunction.TransTimeSecondIntToString(listtime[i]));
					break;
				}
			}	

			mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(mButton2, "Text").text = Game.GetLanguageByKey("CampThroughUI00000020");
			return;
		}
		mCampBattleTask = DBStore.instance.CampBattleTaskDic()[(int)dat.id];

		mTips.text = Game.GetLanguageByKey(mCampBattleTask.TaskName);

		// Status 1 shows the first threshold still ahead, and any other status shows the one
		// before it. Example: with thresholds 36000,72000 and a remainder of 40000, the match
		// comes at i = 1, so status 1 shows 72000 and other statuses show 36000. If no threshold
		// exceeds the remainder, the label keeps its text.
		for (int i = 0;i<tastimelistInt.Count;i++)
		{
			if(dat.status ==1)
			{
				if(Game.GetTimeManager().serverRemainTime() % 86400 < tastimelistInt[i])
				{
					text_mTips.text = string.Format(Game.GetLanguageByKey(mCampBattleTask.TaskDes), PublicFunction.TransTimeSecondIntToString(tastimelistInt[i]));
					break;
				}
			}
			else
			{
				// i = 0 and i = 1 both map to index 0, so a match on the first or second threshold
				// shows the first one.
				int index = i - 1;
				if(index <= 0)
				index = 0;

				if(Game.GetTimeManager().serverRemainTime() % 86400 < tastimelistInt[i] )
				{
					text_mTips.text = string.Format(Game.GetLanguageByKey(mCampBattleTask.TaskDes), PublicFunction.TransTimeSecondIntToString(tastimelistInt[index]));
					break;
				}
			}

		}

		// Status 2 is the only case that shows the claim button, which matches the rewardStatus ==
		// 2 check in SendGetReward. Statuses 1 and 3 show the alternate button with different
		// localized labels, and any other value hides both buttons.
		switch (dat.rewardStatus) {
		case 1:
			mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(mButton2, "Text").text = Game.GetLanguageByKey("CampThroughUI00000020");
			break;
		case 2:
			mButton1.gameObject.SetActive(true);
			mButton2.gameObject.SetActive(false);
			break;
		case 3:
			mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(mButton2, "Text").text = Game.GetLanguageByKey("CustomsPointUI00000016");
			break;
		default:mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(false);
			Debug.LogWarning("dat.rewardStatus Error = " + dat.rewardStatus);
			break;
		}

		// Sets the data half of the handshake; the list is built right away only if OverMove has
		// already run.
		sevact = true;
		CampTaskAction();
	}

	/// <summary>
	/// Item callback for the camp-wide reward list. It draws reward entry index through
	/// PublicFunction.SetPic at scale 0.9, reading mCampBattleTask, so that record must be set
	/// before the list is filled with a nonzero count. Turning the icon off and then on makes Unity
	/// run its OnDisable and OnEnable again.
	/// </summary>
	void InitDataItem (GameObject item, int index)
	{
		GameObject icon = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject, mCampBattleTask.Reward[index].id, 15, mCampBattleTask.Reward[index].count);
		icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		icon.gameObject.SetActive(false);
		icon.gameObject.SetActive(true);

	}

	//个人任务

	public void OpenSelfTask()
	{
		// isfirst lets the first reply after opening replay the tween and build the reward list.
		// Here the tween is only snapped to its start; it is played from InitData.
		isfirst = true;
		isSelfTask = true;
		tweenpos = PublicFunction.GetComponentByLocalPath<TweenPosition>(gameObject, "PanelReward/Reward");
		wrap1 = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelReward/Reward/PanelShow/Items");
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Gou").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnGiveUpTask").gameObject.SetActive(false);
		gameObject.SetActive(true);
		PublicFunction.SetPUIWrapContent(wrap1, false, 0, 2, null, InitDataItemSelf);
		tweenpos.transform.localPosition = tweenpos.from;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tips").text = null;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "text").text = null;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelReward/Reward/text1").text = null;
		PlayerCampNewBattleProxy.SendReqCampNewBattleSelfTaskData();
		
	}

	/// <summary>
	/// Handles the personal-task reply. Config entry 236 is used as a limit for dat.index and must
	/// parse as an integer, or the uint.Parse and int.Parse calls below throw.
	/// </summary>
	public void InitData(NGAckCampNewBattleSelfTaskData dat)
	{
		mNGAckCampNewBattleSelfTaskData = dat;
		UILabel mTips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tips");
		UILabel text_mTips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "text");

		GameObject mButton1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelReward/Reward/BtnGetReward").gameObject;
		GameObject mButton2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelReward/Reward/BtnGetRewardAn").gameObject;
		wrap1 = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelReward/Reward/PanelShow/Items");
		mTips.text = Game.GetLanguageByKey("CampBattle00019");
		
		// For an unknown task id this path logs a warning and checks config entry 225 only for
		// being empty. It then shows the alternate button and ends the first-open phase without
		// building the list.
		if (!DBStore.instance.CampBattlePersonalTaskDic().ContainsKey((int)dat.taskid))
		{
			Debug.LogWarning("CampBattlePersonalTask 异常，没有任务id = " + dat.taskid);

			string listtime_str = DBStore.instance.getCampBase(225).Value;
			List<int> listtime2 = new List<int>();
			CommonFunc.StringSplitListValue<int>(listtime_str, listtime2, ',');
				
				if(listtime2.Count > 0)
				{
					
				}				
				else
				{
					Debug.LogWarning("个人任务开启时间异常"+listtime_str);
				}

			
			mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(mButton2, "Text").text = Game.GetLanguageByKey("CampThroughUI00000020");
			isfirst = false;
			return;
		}

		CampBattlePersonalTask lastPersonalTask = mCampBattlePersonalTask;
		mCampBattlePersonalTask = DBStore.instance.CampBattlePersonalTaskDic()[(int)dat.taskid];
		// Promotes status 1 to 2 when both progress values reach the record's targets, so the
		// claim button and SendGetReward treat the task as claimable. Because dat is the stored
		// reply, the change stays in mNGAckCampNewBattleSelfTaskData as well.
		if 	((long)mNGAckCampNewBattleSelfTaskData.value1 >= mCampBattlePersonalTask.Value1 && 
			 (long)mNGAckCampNewBattleSelfTaskData.value2 >= mCampBattlePersonalTask.Value2 && 
			  dat.status == 1)
		{
			dat.status = 2;
		}

		// When index equals the limit with status 3, or is past the limit with any status, the
		// panel shows only the finished text. It returns before the buttons and list are updated;
		// on a first load it also hides the check mark and the give-up button and snaps the tween
		// back.
		if(dat.index == uint.Parse(DBStore.instance.getCampBase(236).Value) 
			&& dat.status == 3)
		{
			text_mTips.text = Game.GetLanguageByKey("CampTaskDes00074");
			if(isfirst)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Gou").gameObject.SetActive(false);
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnGiveUpTask").gameObject.SetActive(false);
				tweenpos.transform.localPosition = tweenpos.from;
				isfirst = false;
			}
			return;
		}
		if(dat.index > uint.Parse(DBStore.instance.getCampBase(236).Value))
		{
			text_mTips.text = Game.GetLanguageByKey("CampTaskDes00074");
			if(isfirst)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Gou").gameObject.SetActive(false);
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnGiveUpTask").gameObject.SetActive(false);
				tweenpos.transform.localPosition = tweenpos.from;
				isfirst = false;
			}
			return;
		}


		
		// Replays the slide tween only for the first reply after OpenSelfTask; later replies leave
		// the panel where it is.
		if(isfirst)
		{
			tweenpos.ResetToBeginning();
		}
		if(isfirst)
		{
			tweenpos.PlayForward();
		}
		

		// In the localized task name, the placeholders N1 and N2 take the current progress values,
		// and X1 and X2 take the record's targets.
		text_mTips.text = Game.GetLanguageByKey(mCampBattlePersonalTask.TaskName).Replace("N1", mNGAckCampNewBattleSelfTaskData.value1.ToString()).Replace("N2", mNGAckCampNewBattleSelfTaskData.value2.ToString()).Replace("X1", mCampBattlePersonalTask.Value1.ToString()).Replace("X2", mCampBattlePersonalTask.Value2.ToString());
		// The remaining count is limit - index + 1. With a limit of 5, index 3 shows 3 and index 5
		// shows 1.
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelReward/Reward/text1").text = string.Format("{0}", string.Format(Game.GetLanguageByKey("CampTaskDes00072"), int.Parse(DBStore.instance.getCampBase(236).Value) - dat.index + 1));
		// The give-up button is shown unless status is 2 or 3, and this check uses the status
		// after any promotion above.
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnGiveUpTask").gameObject.SetActive(!(dat.status == 3 || dat.status == 2));
		
		switch (dat.status)
		{
		case 1:
			mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(mButton2, "Text").text = Game.GetLanguageByKey("CampThroughUI00000020");
			break;
		case 2:
			mButton1.gameObject.SetActive(true);
			mButton2.gameObject.SetActive(false);
			break;
		case 3:
			mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(mButton2, "Text").text = Game.GetLanguageByKey("CustomsPointUI00000016");
			break;
		default:mButton1.gameObject.SetActive(false);
			mButton2.gameObject.SetActive(false);
			Debug.LogWarning("dat.rewardStatus Error = " + dat.status);
			break;
		}

		// Places the description at y 195 when the give-up button is visible and at y 170
		// otherwise, which is the same height the camp-wide view uses.
		if(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnGiveUpTask").gameObject.activeSelf)
		{
			text_mTips.transform.localPosition = new Vector3(0, 195, 0);
		}
		else
		{
			text_mTips.transform.localPosition = new Vector3(0, 170, 0);
		}
		// Rebuilds the list only on a first load or when a different task record is shown, so
		// repeated progress updates for the same task do not refill it.
		if(isfirst || lastPersonalTask != mCampBattlePersonalTask)
		{
			PublicFunction.SetPUIWrapContent(wrap1, false, mCampBattlePersonalTask.Reward.Count, 2, mHRSceneCampNewBattleWndComponent.DealClickUIButton, InitDataItemSelf);
		}
		isfirst = false;
	}

	/// <summary>
	/// Draws items the same way as InitDataItem but reads mCampBattlePersonalTask, so it relies on
	/// the personal record being set.
	/// </summary>
	void InitDataItemSelf (GameObject item, int index)
	{
		GameObject icon = PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject, mCampBattlePersonalTask.Reward[index].id, 15, mCampBattlePersonalTask.Reward[index].count);
		icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		icon.gameObject.SetActive(false);
		icon.gameObject.SetActive(true);
		
	}

	/// <summary>
	/// Acts only when the stored reply is claimable (status 2) and its task record is known;
	/// otherwise it does nothing. Each reward becomes an ITEM entry in a new itemCoinCollect on the
	/// scene component, replacing any earlier one, before the claim request is sent.
	/// </summary>
	public void SendGetReward()
	{
		

		wrap1 = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "PanelReward/Reward/PanelShow/Items");
		if(isSelfTask == false)
		{
			if(mNGAckCampNewBattleNationalTask!=null && mNGAckCampNewBattleNationalTask.rewardStatus == 2 && mCampBattleTask!=null)
			{
				mHRSceneCampNewBattleWndComponent.itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.useItemPos = false;
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.playItemScale = false;
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
				
				mCampBattleTask.Reward.ForEach ((x) => 
				                                {
					ErrorCodeWnd.ItemCoinCollectInfo value = new ErrorCodeWnd.ItemCoinCollectInfo();
					value.type = ProtoTable.ResultType.ITEM;
					value.tid = (uint)x.id;
					value.count = x.count;
					mHRSceneCampNewBattleWndComponent.itemCoinCollect.collects.Add(value);
				});

				PlayerCampNewBattleProxy.SendReqCampNewBattleNationalTaskGetGift();

				
			}	
		}
		else
		{
			if(mNGAckCampNewBattleSelfTaskData != null && mNGAckCampNewBattleSelfTaskData.status == 2 && mCampBattlePersonalTask != null)
			{
				mHRSceneCampNewBattleWndComponent.itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.useItemPos = false;
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.playItemScale = false;
				mHRSceneCampNewBattleWndComponent.itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
				mCampBattlePersonalTask.Reward.ForEach ((x) => 
				                                        {
					ErrorCodeWnd.ItemCoinCollectInfo value = new ErrorCodeWnd.ItemCoinCollectInfo();
					value.type = ProtoTable.ResultType.ITEM;
					value.tid = (uint)x.id;
					value.count = x.count;
					mHRSceneCampNewBattleWndComponent.itemCoinCollect.collects.Add(value);
				});
				
				PlayerCampNewBattleProxy.SendReqCampNewBattleSelfTaskGetGift();
				
			}	
		}
	}

	public void CloseTask()
	{
		gameObject.SetActive(false);

	}

	/// <summary>
	/// Shows the check mark and re-enables the list. For the camp-wide task it also sets the second
	/// flag, so the list fills now if the data has already arrived.
	/// </summary>
	public void OverMove()
	{
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Gou").gameObject.SetActive(true);
		wrap1.gameObject.SetActive(false);
		wrap1.gameObject.SetActive(true);


		if(!isSelfTask)
		{
			objact = true;
			CampTaskAction();
		}

	}

	/// <summary>
	/// Because both flags are cleared, a later InitData waits for another OverMove before the list
	/// is built again.
	/// </summary>
	private void CampTaskAction()
	{
		if(sevact && objact)
		{

			sevact = false;
			objact = false;
			PublicFunction.SetPUIWrapContent(wrap1, false, mCampBattleTask.Reward.Count, 2, mHRSceneCampNewBattleWndComponent.DealClickUIButton, InitDataItem);

		}

	}
}
