/*
 * Runs the first-pass reward pick, in which the local player opens one of three boxes. Init shows
 * the three boxes and wires clicks on them only after a short delay. Picking a box shows the
 * player's own first-pass awards on that box and fills each remaining box, in order, with the
 * awards of a teammate from TeamChallenge.LeaderFirstAward. Closing clears the first-pass awards
 * and hands control back to the parent TeamPVERewardsWndComponent for advance or friend rewards,
 * or closes the window and returns to the main scene.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System.Collections;

public class TeamPVERewardsFirstPassComponent : MonoBehaviour {
	public UIButton leftItem;
	public UIButton centerItem;
	public UIButton rightItem;
	public GameObject tipsLabel;
	public GameObject closeBtn;
	/// <summary>
	/// Number of boxes taking part; Init sets it to 3, and onClickCenterItem maps the center box to
	/// slot 0 only when it is 1.
	/// </summary>
	private int firstAwardCount = 0;
	private TeamPVERewardsWndComponent teamPVERewardsWndComponent;
	private TeamPVEProxy teamPveProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
	
	public void  Init()
	{
		// The parent's window component is kept so the close handler can move on to the next
		// reward stage.
		teamPVERewardsWndComponent = gameObject.transform.parent.GetComponent<TeamPVERewardsWndComponent>();
		
		tipsLabel.SetActive(true);
		// The close button stays hidden until a box has been picked in ShowUserGetReward.
		closeBtn.SetActive(false);
		UIEventListener.Get(closeBtn).onClick = onClickCloseBtn;
		firstAwardCount = 3;
		centerItem.gameObject.SetActive(true);
		leftItem.gameObject.SetActive(true);
		rightItem.gameObject.SetActive(true) ;
		StartCoroutine(RegItemEvent());
	}
	
	/// <summary>
	/// Box clicks are wired only after 1.2 seconds, and only for boxes that exist and are active,
	/// so no box can be picked during that delay.
	/// </summary>
	IEnumerator RegItemEvent()
	{
		yield return new WaitForSeconds(1.2f);
		if (leftItem != null && leftItem.gameObject.activeSelf)
		{
			UIEventListener.Get(leftItem.gameObject).onClick = this.onClickLeftItem;
		}
		if(centerItem != null && centerItem.gameObject.activeSelf)
		{
			UIEventListener.Get(centerItem.gameObject).onClick = this.onClickCenterItem;
		}
		if(rightItem != null && rightItem.gameObject.activeSelf)
		{
			UIEventListener.Get(rightItem.gameObject).onClick = this.onClickRightItem;
		}
		tipsLabel.SetActive(true);
	}
	
	/// <summary>
	/// pos is the index of the picked box (0 left, 1 center, 2 right). All three click handlers are
	/// cleared first, so only one pick is handled.
	/// </summary>
	void ShowUserGetReward(GameObject go,int pos)
	{
		UIEventListener.Get(leftItem.gameObject).onClick = null;
		UIEventListener.Get(centerItem.gameObject).onClick = null;
		UIEventListener.Get(rightItem.gameObject).onClick = null;
		tipsLabel.SetActive(false);
		closeBtn.SetActive(true);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		GameObject curTrue_Obj = null;
		
		bool curIsSelMe = false; 
		List<IdCount> myAwardList = new List<IdCount>();
		// Teammate awards are keyed by uid; when a uid repeats, the last entry's awards replace
		// the earlier ones.
		Dictionary<uint,List<IdCount>> leadersAwardList = new Dictionary<uint, List<IdCount>>();
		
		//防止把队长的成员对应上
		for (int i =0;i<teamPveProxy.TeamChallenge.LeaderFirstAward.Count;i++)
		{
			if(leadersAwardList.ContainsKey(teamPveProxy.TeamChallenge.LeaderFirstAward[i].uid))
			{
				List<IdCount> newList = new List<IdCount>(teamPveProxy.TeamChallenge.LeaderFirstAward[i].awards);
				leadersAwardList[teamPveProxy.TeamChallenge.LeaderFirstAward[i].uid] = newList;
			}else
			{
				List<IdCount> newList = new List<IdCount>(teamPveProxy.TeamChallenge.LeaderFirstAward[i].awards);
				leadersAwardList.Add(teamPveProxy.TeamChallenge.LeaderFirstAward[i].uid,newList);
			}
		}
		//取出奖励
		myAwardList		= new List<IdCount>(teamPveProxy.TeamChallenge.MyFirstAward);
	
		List<IdCount>otherAwardList = new List<IdCount>();
		int roomMateCount = 0;
		
		// roomMateCount counts the boxes that were not picked and selects the matching
		// LeaderFirstAward entry. Example: pos 1 gives box 0 entry 0 and box 2 entry 1. A box
		// stays unfilled when the dictionary holds fewer entries than roomMateCount.
		for (int i = 0; i < firstAwardCount; ++i)
		{
			if (i != pos)
			{
				roomMateCount++;
				curIsSelMe = false;
				if (i == 0)
				{
					curTrue_Obj = leftItem.gameObject;
				}else if (i == 1)
				{
					curTrue_Obj = centerItem.gameObject;
				}else if (i == 2)
				{
					curTrue_Obj = rightItem.gameObject;
				}
				if (leadersAwardList.Count >= roomMateCount)
				{
					otherAwardList = leadersAwardList[teamPveProxy.TeamChallenge.LeaderFirstAward[roomMateCount-1].uid];
					for (int index = 0 ; index < otherAwardList.Count ; index++)
					{
						string pos2NameStr = teamPveProxy.TeamChallenge.LeaderFirstAward[roomMateCount-1].name;
						curTrue_Obj.GetComponent<BattleLotteryItemBoxComponent>().ShowName(pos2NameStr,false);
						// Each award icon is placed at the box's position under the box's parent,
						// and its name is set to the item id so OnClickRewardIcon can parse the id
						// back.
						GameObject obj = Game.GetResourceManager().GetIconByKey(null,
								(int)otherAwardList[index].id, IconType.ItemIcon, 10, IconSize.Fine);
						obj.transform.parent = curTrue_Obj.transform.parent;
						obj.transform.localScale = Vector3.one;
						obj.transform.localPosition = curTrue_Obj.transform.localPosition;
						obj.GetComponent<UIIconManager>().SetIconCount((int)otherAwardList[index].count);
						obj.name = otherAwardList[index].id.ToString();
						UIEventListener.Get(obj).onClick = this.OnClickRewardIcon;
						curTrue_Obj.GetComponent<BattleLotteryItemBoxComponent>().ShowBoxOpen(obj, curIsSelMe,true);
					}
				}
				
			}
		}
		
		// The player's own awards all go on the clicked object, with the local player's name and
		// the self flag set to true.
		for (int i = 0; i < myAwardList.Count; ++i)
		{
			curIsSelMe = true ;
			curTrue_Obj = go;
			curTrue_Obj.GetComponent<BattleLotteryItemBoxComponent>().ShowName(playerProxy.playerBaseInfo.name,true);
			GameObject obj = Game.GetResourceManager().GetIconByKey(null,
								(int)myAwardList[i].id, IconType.ItemIcon, 10, IconSize.Fine);
			obj.transform.parent = curTrue_Obj.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = curTrue_Obj.transform.localPosition;
			obj.GetComponent<UIIconManager>().SetIconCount((int)myAwardList[i].count);
			obj.name = myAwardList[i].id.ToString();
			UIEventListener.Get(obj).onClick = this.OnClickRewardIcon;
			curTrue_Obj.GetComponent<BattleLotteryItemBoxComponent>().ShowBoxOpen(obj, curIsSelMe,true);
		}
	}
	
	/// <summary>
	/// Reads the item id back from the icon name; a name that does not parse leaves tid at 0, and
	/// no tip opens for ids of 0 or less.
	/// </summary>
	public void OnClickRewardIcon(GameObject go)
	{
		int tid = 0;
		int.TryParse(go.name,out tid);
		if (tid>0)
		{
			VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (null != vipProxy)
			{
				Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
				vipProxy.OpenTipById(tid);
			}
		}
	}
	
	
	public void onClickLeftItem(GameObject go)
	{
		ShowUserGetReward(go,0);
	}
	
	public void onClickCenterItem(GameObject go)
	{
		if(firstAwardCount == 1)
		{
			ShowUserGetReward(go,0);
		}else{
			ShowUserGetReward(go,1);
		}
	}
	
	public void onClickRightItem(GameObject go)
	{
		ShowUserGetReward(go,2);
	}
	
	void onClickCloseBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
	
		// First-pass awards are cleared before the next stage is picked. Advance rewards come
		// before friend rewards; if neither is pending, the window closes.
		teamPveProxy.TeamChallenge.ClearFirstAward();
		//根据后面是否有通关奖励来继续打开下面的界面
		if(teamPveProxy.TeamChallenge.GetAdvanceAwardBl)
		{
			teamPVERewardsWndComponent.showAdvanceAward();
		}
		else if(teamPveProxy.TeamChallenge.GetFriendAwardBl)
		{
			teamPVERewardsWndComponent.showFriendAward();
		}else
		{
			Game.GetUIManager().CloseWnd(TeamPVERewardsWnd.NAME);
			
			if (Game.GetScenesManager().IsSceneLoaded(TeamStrongholdScene.NAME))
			{
	            Game.GetUIManager().CloseAllWndExceptTop();
				Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
				Game.GetUIManager().OpenWnd(MainSceneWnd.NAME,false,false,null,EUILayer.MaxLayer);
			}
		}
		
		
	}
}
