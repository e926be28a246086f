/*
 * Shows a reward popup tied to a YuanBao total. ShowReward fills a progress bar and label from
 * curYuanBao over totalYuanBao and builds one icon per entry in aSevenBaseInfo.qianJinRewards. It
 * then uses qianJinState to show the go button, the get button or the claimed mark. The get button
 * asks TaskProxy to claim; the go button leaves for the VIP window. ShowGetRewardAnim passes the
 * icons' positions to the collect animation, hides the popup and rebuilds it from current proxy
 * data. ShowReward must run first because it sets taskProxy and mRewards.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using System;
using SanGuo.DB;
using SanGuo.Protocol;
	public class ASevenTaskQianJinWndComponent : MonoBehaviour
	{
	
		public UIGrid gridItemSet;
		

		public GameObject getBtn;

		public GameObject goBtn;
		public GameObject hasGetObj;
	

		public UISprite bgSprite;

		public GameObject prizeInfoObj;
		public GameObject scaleObj;
		/// <summary>
		/// Optional; without it, this class wires no close handler.
		/// </summary>
		public GameObject closeBtn;
		public UILabel progressLabel;
		public UISlider progress;
		public UILabel titleLabel;
	
		private TaskProxy taskProxy;
		/// <summary>
		/// Taken from the proxy in ShowReward; ids and counts are cast to int for table lookups and
		/// icon creation.
		/// </summary>
		private List<IdCount> mRewards;
		/// <summary>
		/// 用于生成道具的奖品
		/// </summary>
		private List<GameObject> rewardGameList = new List<GameObject> ();
		/// <summary>
		/// 记录显示道具的local缩放比例
		/// </summary>
		private Vector3 itemLocalScale = new Vector3 (0.6F, 0.6F, 0.6F);
	    
		void Start ()
		{
			if (closeBtn != null) {
				UIEventListener.Get (closeBtn).onClick = OnClickCloseBtn;
			}
	
		}
	

		public void OnClickCloseBtn (GameObject obj)
		{
			Game.GetAudioManager ().PlayUIAudio (700007);
			gameObject.SetActive (false);
		}

		public void OnClickGetBtn (GameObject obj)
		{
			Game.GetAudioManager ().PlayUIAudio (1001);
			// Takes no argument, since this popup has a single reward to claim.
			taskProxy.SendReqASevenTaskQianJin ();
		}

		public void OnClickGoBtn (GameObject obj)
		{
			// Closes the task window, sets VIPProxy.mPanelRechargeSign, then opens the VIP window
			// on the top layer, so the flag is already set when that window opens.
			Game.GetUIManager ().CloseWnd (ASevenTaskWnd.NAME);
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager ().OpenWnd (PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
		}

    /// <summary>
    /// 领取奖励动画
    /// </summary>
    public void ShowGetRewardAnim ()
		{
			if (rewardGameList.Count > 0) {
				ErrorCodeWnd.ItemCoinCollect collect = new ErrorCodeWnd.ItemCoinCollect ();
				collect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo> ();
				collect.useItemPos = true;
				collect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
				collect.playItemScale = false;

				// Reward i is paired with icon i, as ShowReward built them; ids found in neither
				// the item nor the coin table are skipped.
				for (int i = 0; i < mRewards.Count; i++) {
					if (i < rewardGameList.Count) {
						ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo ();
						IdCount reward = mRewards [i];
						if (DBStore.instance.getItem ((int)reward.id) != null) {
							info.type = 0;		
						} else if (DBStore.instance.getCoin ((int)reward.id) != null) {
							info.type = 1;			
						} else {
							continue;	// 不是道具、金钱
						}
						info.tid = reward.id;
						info.count = (int)reward.count;
						// Positions are captured before ShowReward below destroys the icons.
						info.pos = rewardGameList [i].transform.position;
						info.localScale = rewardGameList [i].transform.localScale;
						collect.collects.Add (info);
					}
				}
				//播放领取动画
				CALNEREN.Patterns.Facade.Instance.SendNotification (NotifyEnum.ShowItemCoinCollectAnim, collect);
			}
			// Hidden and rebuilt from current data; the rebuild does not reactivate the popup.
			this.gameObject.SetActive (false);
			ShowReward ();	
		}
		/// <summary>
		/// 显示奖励
		/// </summary>
		public void ShowReward ()
		{
			taskProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy ("TaskProxy") as TaskProxy;
			// Detached before Destroy, which is deferred to the end of the frame, so Reposition no
			// longer counts the old icons.
			foreach (Transform item in gridItemSet.GetChildList ()) {
				item.parent = null;
				UnityEngine.Object.Destroy (item.gameObject);
			}

			gridItemSet.Reposition ();
			rewardGameList.Clear ();
			//计算值
			float pro = (taskProxy.aSevenBaseInfo.curYuanBao * 1f) / (taskProxy.aSevenBaseInfo.totalYuanBao * 1f);
			if (pro > 1) {
				pro = 1;
			}
			progress.value = pro;
			// [b] is NGUI bold markup; the label shows the raw numbers, e.g. 1500/1000, even when
			// the bar is clamped.
			progressLabel.text = string.Format("[b]{0}/{1}", taskProxy.aSevenBaseInfo.curYuanBao, taskProxy.aSevenBaseInfo.totalYuanBao);
			if(titleLabel!=null){
				titleLabel.text=Game.GetLanguageByKeyValue("ASevenTaskTitle002", taskProxy.aSevenBaseInfo.totalYuanBao);
			}
			// 0 shows the go button, 1 the get button, 2 the claimed mark; any other value leaves
			// the buttons as they were.
			int taskFini = taskProxy.aSevenBaseInfo.qianJinState;
			mRewards = taskProxy.aSevenBaseInfo.qianJinRewards;


			// A null list skips both the icons and the button setup.
			if (mRewards != null) {
				for(int i =0;i<mRewards.Count;i++) {
					GameObject item = IconManager.GetInstance ().GetIconByKey (null, (int)mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
					item.transform.parent = gridItemSet.transform;
					item.transform.localPosition = Vector3.zero;
					item.transform.localScale=itemLocalScale;
					item.SetActive (true);
						
					item.GetComponent<UIIconManager> ().SetIconQuantity (mRewards[i].count.ToString ());
					item.GetComponent<UIIconManager> ().ActiveIconName (false);
					item.name = mRewards[i].id.ToString ();//点击的时候用来记录Id,并在点击后打开奖励提示界面
					UIEventListener.Get (item).onClick = OnClickRewardIcon;
					rewardGameList.Add (item);
				}
				gridItemSet.Reposition ();
				switch (taskFini) {
				case 2:
					getBtn.gameObject.SetActive (false);
					hasGetObj.SetActive (true);
					goBtn.SetActive (false);
					break;
				case 1:
					// Assigned with = so repeated ShowReward calls do not stack handlers.
					UIEventListener.Get (getBtn).onClick = OnClickGetBtn;
					getBtn.gameObject.SetActive (true);
					hasGetObj.SetActive (false);
					goBtn.SetActive (false);
					break;
				case 0:
					getBtn.gameObject.SetActive (false);
					hasGetObj.SetActive (false);
					goBtn.SetActive (true);
					UIEventListener.Get (goBtn).onClick = OnClickGoBtn;
					break;
				default:
					break;
				}
			}
		}

		public void OnClickRewardIcon (GameObject go)
		{
			int tid = 0;
			// A name that fails to parse leaves tid at 0, and nothing opens.
			Int32.TryParse (go.name, out tid);
			if (tid > 0) {
				VIPProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;	
				if (proxy != null) {
					Game.GetAudioManager().PlayUIAudio (1001);
					proxy.OpenTipById(tid);
				}
			}
		}
	}
