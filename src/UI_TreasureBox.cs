/*
 * Presents hero-trial reward boxes and sweep rewards through the shared item tip window. Each
 * display path clears and refills RecyclingProxy's goods list and sets its label and tips text. It
 * then stores a follow-up action in the static PlayerBagProxy.mCallback, clears
 * PlayerBagProxy.CampResSign and opens PlayerBagTipWnd on the max layer. ShowReward keeps the box
 * in mBoxInfo so that the later callbacks can read it. Those callbacks hide this object and either
 * send the open-box request or call back into trailWnd.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
///宝箱
/// </summary>
public class UI_TreasureBox : MonoBehaviour {

	public UIGrid girdItemGride;
	public GameObject getBtn;
	public UILabel getLable;
	public GameObject closeBtn;
	public UILabel tips;
	public UI_HeroTrailWndComponent trailWnd;

	/// <summary>
	/// ShowReward sets this, and MSGClickGet and MSGClickCut read it later, so it must be assigned
	/// before they run.
	/// </summary>
	private HeroTrialProxy.DropPrizeBox mBoxInfo;
	private int tid;
	List<GameObject> rewardGameList = new  List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 扫荡奖励
	/// </summary>
	/// <param name="reward">Reward.</param>
	public void ShowSweepReward( List<IdCount> reward )
	{
		RecyclingProxy _recyclingproxy = Facade.Instance.RetrieveProxy( RecyclingProxy.NAME )as RecyclingProxy;
		_recyclingproxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey("TrialSweep06");

		// The stored callback re-requests trial data, camp history and the current user's trial
		// store data.
		PlayerBagProxy.mCallback = delegate
		{
			HeroTrialProxy.SendReqHeroTrials(1);
			HeroTrialProxy.SendReqGetTRialsCampHistoryList();
			PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy( PlayerProxy.NAME ) as PlayerProxy;
			HeroTrialProxy.SendReqTrialsStoreData( mPlayerProxy.playerBaseInfo.userID );
		};
		// The list is cleared first so that items from an earlier display do not remain. An empty
		// reward list still opens the window, with no items.
		_recyclingproxy.mRecyclingGoodsList.Clear();
		_recyclingproxy.mRecyclingGoodsTips = Game.GetLanguageByKey( "CampWar00000010" );
		if( reward.Count > 0 )
		{
			for( int i = 0; i < reward.Count; i++ )
			{
				HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
				item.tid = (int)reward[i].id;
				item.count = (int)reward[i].count;
				_recyclingproxy.mRecyclingGoodsList.Add( item );
			}
		}

		PlayerBagProxy.CampResSign = false;
		Game.GetUIManager().OpenWnd( PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer );
	}

	public  void ShowReward( HeroTrialProxy.DropPrizeBox boxInfo,int tid )
	{
		mBoxInfo = boxInfo;
		RecyclingProxy _recyclingproxy = Facade.Instance.RetrieveProxy( RecyclingProxy.NAME )as RecyclingProxy;
		// The open state decides the path. PASS, CUT and Cleared show the items at once, OPEN only
		// arms the get action, and CLOSE disables the get button.
		switch( mBoxInfo.openSate )
		{
		   case HeroTrialProxy.DropPrizeBox.OpenSate.PASS:
			_recyclingproxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey("TrialUI00000026");
			// Closing hides this box and calls trailWnd.ShowAccmplish.
			PlayerBagProxy.mCallback = delegate
			{
				MSGClickClose();
			};
			_recyclingproxy.mRecyclingGoodsList.Clear();
			_recyclingproxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
			for(int i=0; i< boxInfo.box.Items.Count;i++)
			{
				HeroBaseInfo.RecycleItem item=new HeroBaseInfo.RecycleItem();
				item.tid=boxInfo.box.Items[i].id;
				item.count=boxInfo.box.Items[i].count;
				_recyclingproxy.mRecyclingGoodsList.Add(item);
			}

            PlayerBagProxy.CampResSign = false;
			Game.GetUIManager().OpenWnd( PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer );
			break;
		   case HeroTrialProxy.DropPrizeBox.OpenSate.OPEN:
			// No window opens here: the label changes and MSGClickGet becomes the pending
			// callback.
			getLable.text="领取";
			PlayerBagProxy.mCallback = MSGClickGet;
			break;
		   case HeroTrialProxy.DropPrizeBox.OpenSate.CLOSE:
			getLable.text="未开启";
			// Setting onClick to null removes any click handler from getBtn.
			UIEventListener.Get( getBtn.gameObject ).onClick = null;
			break;
		   case HeroTrialProxy.DropPrizeBox.OpenSate.CUT:

			_recyclingproxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey( "TrialUI00000027" );
			// Unlike PASS, this callback goes through MSGClickCut, which hides this box and calls
			// trailWnd.CutNode.
			PlayerBagProxy.mCallback = MSGClickCut;
			_recyclingproxy.mRecyclingGoodsList.Clear();
			_recyclingproxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
			for(int i=0; i< boxInfo.box.Items.Count;i++)
			{
				HeroBaseInfo.RecycleItem item=new HeroBaseInfo.RecycleItem();
				item.tid=boxInfo.box.Items[i].id;
				item.count=boxInfo.box.Items[i].count;
				_recyclingproxy.mRecyclingGoodsList.Add(item);
			}
			PlayerBagProxy.CampResSign = false;
			Game.GetUIManager().OpenWnd( PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer );
			break;
		   case HeroTrialProxy.DropPrizeBox.OpenSate.Cleared:
            // Handled the same way as PASS, including the TrialUI00000026 label.
            _recyclingproxy.mRecyclingGoodsLabelText = Game.GetLanguageByKey("TrialUI00000026");
            PlayerBagProxy.mCallback = delegate
            {
                MSGClickClose();
            };
            _recyclingproxy.mRecyclingGoodsList.Clear();
            _recyclingproxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
            for (int i = 0; i < boxInfo.box.Items.Count; i++)
            {
                HeroBaseInfo.RecycleItem item = new HeroBaseInfo.RecycleItem();
                item.tid = boxInfo.box.Items[i].id;
                item.count = boxInfo.box.Items[i].count;
                _recyclingproxy.mRecyclingGoodsList.Add(item);
            }

            PlayerBagProxy.CampResSign = false;
            Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
			break;
		}
	}

	void MSGItemTips()
	{
		VIPProxy vIPProxy= Facade.Instance.RetrieveProxy( VIPProxy.NAME )as VIPProxy;
		if( vIPProxy != null )
		{
		}
	}

	void MSGClickGet()
	{
		// Uses the drop box ID of the box stored by ShowReward, and hides the box right after
		// sending without waiting for a reply.
		HeroTrialProxy.SendReqTrialOpenBox( mBoxInfo.box.DropboxID );
		this.gameObject.SetActive( false );
	}

	void MSGClickClose()
	{
		this.gameObject.SetActive( false );
		trailWnd.ShowAccmplish();
	}

	//扫荡
	void MSGClickCut()
	{

		// Ends in MSGTrialsStoreData, which hides the box and calls trailWnd.CutNode.
		ShowGetReward(mBoxInfo.box.Items );
	}

	void ShowGetReward( List<IDCount> items )
	{
		MSGTrialsStoreData ();
	}

    void MSGTrialsStoreData ()
	{
		this.gameObject.SetActive ( false );
		trailWnd.CutNode ();
	}

    void MSGClearanceEnemy(GameObject go)
    {
        // Shows the clearance object on the trail window's enemy model, resets the trail window
        // with a null sender, then hides this box.
        trailWnd.enemyModel.clearance.SetActive(true);
        trailWnd.MSGReset(null);
        this.gameObject.SetActive(false);
    }

}
