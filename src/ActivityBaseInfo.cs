/*
 * Holds the state of one activity stage for the activity screens. The tActivity constructor fills
 * the id, close time, open flag and remaining fights from a server entry, and builds the sub-stage
 * lists from the activity table. The parameterless constructor leaves them empty, which
 * ActivityProxy uses for closed placeholders.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// 活动关卡信息
/// </summary>
public class ActivityBaseInfo
{
	//关闭时间
	public int closeTime;
	//活动关卡id
	public int tollgateID;
	//是否开启
	public bool openBl;
	//剩余挑战次数
	public int fightNum;
	//小关卡id
	public List<int> littleTollgate = new List<int>();
	//小关卡等级是否满足
	public List<bool> littleTollgateBl = new List<bool>();
	//挑战星级情况
	public NGAckGetActiveFightStartList fightStartList = new NGAckGetActiveFightStartList();

	public ActivityBaseInfo(tActivity info)
	{
		SetLittleTollgate((int)info.unActID);
		CloseTime((int)info.unTimeOutSec);
		openBl = info.unState != 0;
		SetFightNum((int)info.unRemainFightNum);
	}

	public ActivityBaseInfo()
	{
	}

	public void SetFightStart(NGAckGetActiveFightStartList info)
	{
		fightStartList = info;
	}

	/// <summary>
	/// Rebuilds both lists in step, so index i of littleTollgateBl tells whether the player's level
	/// reaches the count of FightID[i]; for example, level 20 against a count of 25 gives false.
	/// </summary>
	private void SetLittleTollgate(int tollgateID)
	{
		littleTollgate.Clear();
		littleTollgateBl.Clear();
		this.tollgateID = tollgateID;
		Activity activity = DBStore.instance.getActivity(tollgateID);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		for (int i = 0; i < activity.FightID.Count; i++)
		{
			littleTollgate.Add(activity.FightID[i].id);
			littleTollgateBl.Add(playerProxy.level >= activity.FightID[i].count);
		}
	}

	private void SetFightNum(int value)
	{
		fightNum = value;
	}

	private void CloseTime(int value)
	{
		closeTime = value;
	}
}
