/*
 * Drives the team PVE rewards window through its stages, all using one icon grid: pass rewards
 * with a remaining-claims count, advance rewards, and friend rewards. curIsPass and curIsFrend
 * record the current stage, and closePassPanel reads them to choose the next step. From the pass
 * stage it goes to the first-pass box panel, advance rewards, friend rewards or closing. From
 * advance it goes to friend rewards or closing, and from friend it closes. Claiming only sends a
 * request. The continue buttons play a collect animation, and WhenFinish then advances or shows
 * the nothing-left state.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class TeamPVERewardsWndComponent : MonoBehaviour
{
    public GameObject canGetObj;
    public GameObject canNotGetObj;
    public GameObject closeBtn;
    public GameObject giveUpBtn;
    public GameObject getBtn;
    public UIGrid grid;
    public UILabel count;
    public GameObject passLevelObj;
    public GameObject firstPassObj;
    public UILabel passTitle;
    public GameObject pass;
    public GameObject advance;
    public GameObject friend;
    public UILabel des_CanNoGet;
    public GameObject sureBtn;
    public GameObject sureBtn_friend;
    private Vector3 itemLocalScale = new Vector3(1f, 1f, 1f);
    /// <summary>
    /// Snapshot of TeamChallenge.SurplusNum taken in refreshRewardsPanel; WhenFinish and
    /// closePassPanel use it to tell whether claims remained.
    /// </summary>
    private int lessCount;
    /// <summary>
    /// mRewards and rewardGameList are kept in parallel by setGrid: icon i shows reward i, which
    /// ShowGetRewardAnim relies on for positions.
    /// </summary>
    private List<IDCount> mRewards = new List<IDCount>();
    private List<GameObject> rewardGameList = new List<GameObject>();
    private TeamPVEProxy teamPveProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
	/// <summary>
	/// Stage flags: pass stage when curIsPass is true, friend stage when curIsFrend is true, and
	/// advance stage when both are false.
	/// </summary>
	private bool curIsPass = true;
	private bool curIsFrend = false;

    void Start()
    {
        // The pass panel starts visible and the first-pass panel hidden; closePassPanel swaps them
        // when first-pass awards exist.
        passLevelObj.SetActive(true);
        firstPassObj.SetActive(false);
        addEventListener();
    }
	
	//显示通关界面
	void showPass()
	{
		pass.SetActive(true);
		advance.SetActive(false);
		friend.SetActive(false);
		passTitle.text = Game.GetLanguageByKey("CampThroughUI00000021");
	}
	//显示通关奖励界面
	void showAdvance()
	{
		pass.SetActive(false);
		advance.SetActive(true);
		friend.SetActive(false);
		passTitle.text = Game.GetLanguageByKey("TeamChallenge00078");
	}
	//显示好友奖励界面
	void showFriend()
	{
		pass.SetActive(false);
		advance.SetActive(false);
		friend.SetActive(true);
		passTitle.text = Game.GetLanguageByKey("TeamChallenge00099");
		// The remaining-times label is found as the child named "remain"; a count of 0 switches to
		// a separate message instead of the formatted count.
		UILabel lab = friend.transform.FindChild("remain").GetComponent<UILabel>();
		if(teamPveProxy.TeamChallenge.getResidueFriendTimes==0)
		{
			lab.text = Game.GetLanguageByKey("TeamChallenge00098");
		}else
		{
			lab.text = string.Format(Game.GetLanguageByKey("TeamChallenge00097"),teamPveProxy.TeamChallenge.getResidueFriendTimes);
		}
	}

	//通关奖励
	public void showAdvanceAward()
	{
		passLevelObj.SetActive(true);
		firstPassObj.SetActive(false);
		curIsPass = false;
		curIsFrend = false;
		// With no advance awards, the can't-get state is shown and the method returns before
		// showAdvance and setGrid, so the grid keeps whatever it held before.
		if(teamPveProxy.TeamChallenge.GetAdvanceAward.Count==0)
		{
			canGetObj.SetActive(false);
			canNotGetObj.SetActive(true);
			passTitle.text = Game.GetLanguageByKey("TeamChallenge00078");
			des_CanNoGet.text = Game.GetLanguageByKey("TeamChallenge00079");
			return;
		}
		canGetObj.SetActive(true);
		canNotGetObj.SetActive(false);
		showAdvance();
		List<IDCount> rewardlist = new List<IDCount>();
		for(int i=0;i<teamPveProxy.TeamChallenge.GetAdvanceAward.Count;i++)
		{
			IDCount myID = new IDCount();
			myID.id = (int)teamPveProxy.TeamChallenge.GetAdvanceAward[i].id;
			myID.count = (int)teamPveProxy.TeamChallenge.GetAdvanceAward[i].count;
			rewardlist.Add(myID);
		}
		setGrid(rewardlist);
	}
	//好友奖励
	public void showFriendAward()
	{
		passLevelObj.SetActive(true);
		firstPassObj.SetActive(false);
		curIsPass = false;
		curIsFrend = true;
		canGetObj.SetActive(true);
		canNotGetObj.SetActive(false);
		showFriend();
		
		List<IDCount> rewardlist = new List<IDCount>();
		// The parameter's values are read as id,count pairs at even indices. Example: values
		// [a,b,c,d] give rewards (a,b) and (c,d).
		Parameters paraMeter = DBStore.instance.getParameters(58);
		for (int i =0;i<paraMeter.Value.Count;i++)
		{
			if(i%2==0)
			{
				IDCount myID = new IDCount();
				myID.id = paraMeter.Value[i];
				myID.count =paraMeter.Value[i+1];
				rewardlist.Add(myID);
			}
		}
		setGrid(rewardlist);
	}
	
	//完成第一次挑战后，刷新界面
    public void refreshRewardsPanel()
    {
		curIsPass = true;
		curIsFrend = false;
        // With claims left, the pass rewards go into the grid; otherwise the order is advance
        // rewards, then friend rewards, then the pass view with the no-claims message.
        lessCount = teamPveProxy.TeamChallenge.SurplusNum;
        if (lessCount > 0)
        {
            canGetObj.SetActive(true);
            canNotGetObj.SetActive(false);
            //过关
			showPass();
            setGrid(teamPveProxy.TeamChallenge.TeamReward.Reward);
            // "[b]" is NGUI bold markup in front of the remaining count.
            count.text = "[b]" + lessCount;
        }else
        {
			if(teamPveProxy.TeamChallenge.GetAdvanceAwardBl)
			{
				//显示通关奖励
				showAdvanceAward();
				return;
			}
			else if(teamPveProxy.TeamChallenge.GetFriendAwardBl)
			{
				showFriendAward();
				return;
			}
			//过关
			showPass();
			canNotGetObj.SetActive(true);
            canGetObj.SetActive(false);
            des_CanNoGet.text = Game.GetLanguageByKey("TeamChallenge00053");
        }
    }

    private void setGrid(List<IDCount> Reward)
    {
        BetterList<Transform> list = grid.GetChildList();
        foreach (Transform t in list)
        {
            // Children are detached before Destroy because Destroy only takes effect at the end of
            // the frame, and the Reposition below would otherwise still lay out the old icons.
            t.parent = null;
            Destroy(t.gameObject);
        }
        grid.Reposition();
        rewardGameList.Clear();
        // The caller's list is stored as is, so later changes to that list also change mRewards.
        mRewards = Reward;
		
        for (int i = 0; i < mRewards.Count; ++i)
        {
            GameObject go = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
            go.transform.parent = grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = this.itemLocalScale;
            go.SetActive(true);
            go.name = mRewards[i].id.ToString();
			go.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
            UIEventListener.Get(go).onClick = this.OnClickRewardIcon;
            rewardGameList.Add(go);
        }
        grid.Reposition();
    }

    public void OnClickRewardIcon(GameObject go)
    {
        int tid = 0;
        int.TryParse(go.name,out tid);
        if (tid > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (null != vipProxy)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0.0f);
                vipProxy.OpenTipById(tid);
            }
        }
        
    }

    /// <summary>
    /// Builds one collect entry for each reward that has an icon: type 0 for items, type 1 for
    /// coins, and ids found in neither table are skipped. Each entry uses its icon's world position
    /// and scale. With no icons nothing is sent, so WhenFinish does not run.
    /// </summary>
    public void ShowGetRewardAnim()
    {
        if (rewardGameList.Count > 0)
        {
            ErrorCodeWnd.ItemCoinCollect colle = new ErrorCodeWnd.ItemCoinCollect();
            colle.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            colle.useItemPos = true;
            colle.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
            colle.playItemScale = false;
            colle.playEndCallBack = this.WhenFinish;
            for (int i = 0; i < mRewards.Count; i++)
            {
                if (i < rewardGameList.Count)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
                    IDCount id = mRewards[i];
                    if (DBStore.instance.getItem(id.id) != null)
                    {
                        info.type = 0;
                    }
                    else if (DBStore.instance.getCoin(id.id) != null)
                    {
                        info.type = 1;
                    }
                    else
                    {
                        continue;
                    }
                    info.tid = (uint)id.id;
                    info.count = id.count;
                    info.pos = rewardGameList[i].transform.position;
                    info.localScale = rewardGameList[i].transform.localScale;
                    colle.collects.Add(info);
                }
            }
            Facade.Instance.SendNotification(NotifyEnum.ShowItemCoinCollectAnim, colle);
        }
    }

    void WhenFinish()
    {
        // lessCount is the value from the last refresh; if claims were left, the flow goes on
        // through closePassPanel, otherwise the pass view shows the no-claims message.
        if (lessCount > 0)
        {
            closePassPanel();
        }
        else
        {
            showPass();
            canNotGetObj.SetActive(true);
            canGetObj.SetActive(false);

            des_CanNoGet.text = Game.GetLanguageByKey("TeamChallenge00053");
        }
    }
	
	/// <summary>
	/// 关闭第一次完成挑战的界面
	/// </summary>
	private void closePassPanel()
	{
		//过场
		if(curIsPass)
		{
			// Pass stage: first-pass awards take priority and open the box panel, which later
			// chains into advance and friend rewards itself; after that come advance rewards,
			// friend rewards, and closing.
			int firPassCount = teamPveProxy.TeamChallenge.MyFirstAward.Count;
			if(firPassCount>0)
			{
	       	 //有首通奖励
	            passLevelObj.SetActive(false);
	            firstPassObj.SetActive(true);
	            firstPassObj.GetComponent<TeamPVERewardsFirstPassComponent>().Init();
			}else if(teamPveProxy.TeamChallenge.GetAdvanceAwardBl)
			{
				//显示通关奖励
				showAdvanceAward();
			}else if(teamPveProxy.TeamChallenge.GetFriendAwardBl)
			{
				showFriendAward();
			}else
			{
				closeWnd();
			}
		}else if(!curIsFrend)//通关奖励
		{
			if(teamPveProxy.TeamChallenge.GetFriendAwardBl)
			{
				showFriendAward();
			}else
			{
				// Leaving the advance stage with no friend reward pending clears both the advance
				// and friend flags in the proxy.
				teamPveProxy.TeamChallenge.CloseAdvanceAward();
				teamPveProxy.TeamChallenge.ClearFriendAwardBl();
				if(lessCount>0)
				{
					closeWnd();
				}else
				{
					// The title still equals the advance title only when this stage was reached
					// with no claims left; in that case the no-claims pass view is shown instead
					// of closing.
					if(passTitle.text!=Game.GetLanguageByKey("TeamChallenge00078"))
					{	
						closeWnd();
					}else
					{
						//过场
						showPass();
				       	canNotGetObj.SetActive(true);
				        canGetObj.SetActive(false);
			            des_CanNoGet.text = Game.GetLanguageByKey("TeamChallenge00053");
					}
				}
			}
		}else//好友奖励
		{
			// The friend stage always ends the flow, after clearing both flags.
			teamPveProxy.TeamChallenge.CloseAdvanceAward();
			teamPveProxy.TeamChallenge.ClearFriendAwardBl();
			closeWnd();
		}
	}
	//关闭这个界面
	private void closeWnd()
	{
		Game.GetUIManager().CloseWnd(TeamPVERewardsWnd.NAME);
			
		// When the stronghold scene is loaded, all other windows are closed and play returns to
		// the main scene with its main window on the top layer.
		if (Game.GetScenesManager().IsSceneLoaded(TeamStrongholdScene.NAME))
		{
            Game.GetUIManager().CloseAllWndExceptTop();
			Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
			Game.GetUIManager().OpenWnd(MainSceneWnd.NAME,false,false,null,EUILayer.MaxLayer);
		}
	}

    private void addEventListener()
    {
        UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        UIEventListener.Get(giveUpBtn).onClick = OnGiveUpAwardBtn;
        UIEventListener.Get(getBtn).onClick = OnClickGetBtn;
        UIEventListener.Get(sureBtn).onClick = OnClickSureBtn;
        // Both continue buttons share one handler, which plays the collect animation; the stage
        // change happens afterwards in WhenFinish.
        UIEventListener.Get(sureBtn_friend).onClick = OnClickSureBtn;
    }
	
    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
		closePassPanel();
    }
	
	/// <summary>
	/// 点击放弃奖励
	/// </summary>
	/// <param name="obj"></param>
	private void OnGiveUpAwardBtn(GameObject obj)
	{
		//放弃奖励
		Game.GetAudioManager().PlayUIAudio(700007, 0.0f);
		// The give-up request is sent and the panel moves to the next stage at once, without
		// waiting for a reply.
		teamPveProxy.TeamChallenge.SendGiveUpAward();
		closePassPanel();
	}

    /// <summary>
    /// 点击继续
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickSureBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700009, 0.0f);
        ShowGetRewardAnim(); 
    }

    /// <summary>
    /// 点击领取奖励
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickGetBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700009, 0.0f);
        // Only sends the claim request; this handler does not change the UI.
        teamPveProxy.TeamChallenge.SendGetAward();  
    }
}
