/*
 * Shows the reward popup for one box level. ShowReward clears the icon grid and builds one icon
 * per reward of that level from TaskProxy.aSevenTaskReward. It then picks the button, label and
 * box sprite from that box's entry in aSevenBaseInfo.taskBoxs. The get button sends a claim
 * request for the stored level. ShowGetRewardAnim passes the icons' positions to the collect
 * animation, hides the popup and rebuilds it with the same level and index. ShowReward must run
 * before either button or ShowGetRewardAnim, since it sets taskProxy, mRewards and the icon list
 * they read.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using System;
using SanGuo.DB;
using SanGuo.Protocol;
	public class ASevenTaskBoxWndComponent : MonoBehaviour
	{
	
		public UIGrid gridItemSet;
		
		public GameObject getBtn;

		public UILabel getLabel;
		public GameObject hasGetObj;
	
		public UISprite bgSprite;
	
		public UILabel titleLabel;

		public UISprite boxSprite;
		public GameObject prizeInfoObj;
		public GameObject scaleObj;
	
		/// <summary>
		/// Level saved by ShowReward; it is the argument of the claim request and of the rebuild in
		/// ShowGetRewardAnim.
		/// </summary>
		private int mRewardLevel;
		private TaskProxy taskProxy;
		private List<IDCount> mRewards;
		/// <summary>
		/// Icons built by ShowReward in the same order as mRewards, so index i of both lists refers
		/// to the same reward.
		/// </summary>
		private List<GameObject> rewardGameList = new List<GameObject> ();
		/// <summary>
		/// 记录显示道具的local缩放比例
		/// </summary>
		private Vector3 itemLocalScale = new Vector3 (0.6F, 0.6F, 0.6F);
	    
		/// <summary>
		/// Number appended to the box sprite name; it stays 1 until ShowReward sets it.
		/// </summary>
		private int mIndex=1;
		void Start ()
		{
	
			// A click on the background closes the popup.
			UIEventListener.Get (bgSprite.gameObject).onClick = OnClickCloseBtn;
		}
	
		void Update ()
		{
			
		}
		public void OnClickCloseBtn (GameObject obj)
		{
			Game.GetAudioManager ().PlayUIAudio (700007);
			gameObject.SetActive (false);
		}

		public void OnClickGetBtn (GameObject obj)
		{
			Game.GetAudioManager ().PlayUIAudio (1001);
			taskProxy.SendReqASevenTaskReward ((UInt32)mRewardLevel);
		}



    /// <summary>
    /// 领取奖励动画
    /// </summary>
    public void ShowGetRewardAnim ()
		{
			// With no icons there is nothing to animate, but the popup is still hidden and rebuilt
			// below.
			if (rewardGameList.Count > 0) {
				ErrorCodeWnd.ItemCoinCollect collect = new ErrorCodeWnd.ItemCoinCollect ();
				collect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo> ();
				collect.useItemPos = true;
				collect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
				collect.playItemScale = false;

				// Pairs reward i with icon i. A reward without an icon, or whose id is in neither
				// the item table (type 0) nor the coin table (type 1), is left out of the
				// animation.
				for (int i = 0; i < mRewards.Count; i++) {
					if (i < rewardGameList.Count) {
						ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo ();
						IDCount reward = mRewards [i];
						if (DBStore.instance.getItem (reward.id) != null) {
							info.type = 0;		
						} else if (DBStore.instance.getCoin (reward.id) != null) {
							info.type = 1;			
						} else {
							continue;	// 不是道具、金钱
						}
						info.tid = (uint)reward.id;
						info.count = reward.count;
						// World position and scale are read now, before ShowReward below destroys
						// these icons.
						info.pos = rewardGameList [i].transform.position;
						info.localScale = rewardGameList [i].transform.localScale;
						collect.collects.Add (info);
					}
				}
				CALNEREN.Patterns.Facade.Instance.SendNotification (NotifyEnum.ShowItemCoinCollectAnim, collect);
			}
			// Hidden first, then rebuilt with the saved level and index from the latest proxy
			// data; ShowReward does not reactivate the popup.
			this.gameObject.SetActive (false);
			ShowReward (mRewardLevel,mIndex);	
		}

		public void ShowReward (int rewardLevel,int index)
		{
			mRewardLevel = rewardLevel;
			mIndex=index;
			taskProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy ("TaskProxy") as TaskProxy;
			// Detaching before Destroy matters because Destroy only takes effect at the end of the
			// frame; without it, Reposition would still lay out the old icons.
			foreach (Transform item in gridItemSet.GetChildList ()) {
				item.parent = null;
				UnityEngine.Object.Destroy (item.gameObject);
			}

			gridItemSet.Reposition ();
			rewardGameList.Clear ();
			titleLabel.text = Game.GetLanguageByKey ("ASevenTaskBoxLabel", rewardLevel);
			//判断任务是否完成，后台返回了任务，那么就是任务完成了
			int taskFini = 0;
			for(int i=0;i<taskProxy.aSevenBaseInfo.taskBoxs.Count;i++){
				if(taskProxy.aSevenBaseInfo.taskBoxs[i].id==rewardLevel){
					taskFini=(int)taskProxy.aSevenBaseInfo.taskBoxs[i].count;
				}
			}
			// Without an entry for this level, mRewards is left as it was; while it is null, none
			// of the setup below runs.
			if (taskProxy.aSevenTaskReward.ContainsKey (rewardLevel)) {
				mRewards = taskProxy.aSevenTaskReward [rewardLevel];
			}
			if (mRewards != null) {
				for(int i =0;i<mRewards.Count;i++) {
					GameObject item = IconManager.GetInstance ().GetIconByKey (null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
					item.transform.parent = gridItemSet.transform;
					item.transform.localPosition = Vector3.zero;
					item.transform.localScale=itemLocalScale;
					item.SetActive (true);
						
					item.GetComponent<UIIconManager> ().SetIconQuantity (mRewards[i].count.ToString ());
					item.GetComponent<UIIconManager> ().ActiveIconName (false);
					item.name = mRewards[i].id.ToString ();//点击的时候用来记录Id,并在点击后打开奖励提示界面
					// Handlers are assigned, not added, so repeated calls keep one handler per
					// icon.
					UIEventListener.Get (item).onClick = OnClickRewardIcon;
					rewardGameList.Add (item);
				}
				gridItemSet.Reposition ();
				getLabel.gameObject.SetActive(true);
				switch (taskFini) {
				case 2:
					getBtn.gameObject.SetActive (false);
					hasGetObj.SetActive (true);
					getLabel.text=string.Empty;
					// A claimed box uses the _1 variant, e.g. index 3 gives
					// Sanguo_UI_BFuben_iconbox3_1; the other states use Sanguo_UI_BFuben_iconbox3.
					boxSprite.spriteName = string.Format("Sanguo_UI_BFuben_iconbox{0}_1",mIndex.ToString());
					break;
				case 1:
					// Assigned with = so showing the popup again does not stack claim requests.
					UIEventListener.Get (getBtn).onClick = OnClickGetBtn;
					getBtn.gameObject.SetActive (true);
					hasGetObj.SetActive (false);
					getLabel.text=string.Empty;
					boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox"+ mIndex.ToString();
					
					break;
				case 0:
					getBtn.gameObject.SetActive (false);
					hasGetObj.SetActive (false);
					getLabel.text=Game.GetLanguageByKey("Activity1000");
					boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox"+ mIndex.ToString();
					break;
				default:
					break;
				}
			}
		}
		public void OnClickRewardIcon (GameObject go)
		{
			int tid = 0;
			// The icon's name holds the reward id; a name that fails to parse leaves tid at 0, and
			// the click does nothing.
			Int32.TryParse (go.name, out tid);
			if (tid > 0) {
				VIPProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;	
				if (proxy != null) {
					Game.GetAudioManager().PlayUIAudio (1001);
					proxy.OpenTipById (tid);
				}
			}
		}
	}
