/*
 * Shows one prize mail with its attachment grid and lets the player claim it. ShowMailItem reads
 * the mail entity and fills sender, title, body and date; template mails get their placeholders
 * resolved by AnalysisMailDescribe. InitPropsList then sets up PUIWrapContent paging, and its row
 * callback fills each row over several frames in a coroutine. Clicking receive checks artifact
 * space with IsBagFull, sends a mail operation through MailProxy, hides the panel and plays a
 * collect animation that starts from the filled views.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using static ErrorCodeWnd;
using SanGuo.Protocol;

public class PrizeMailItemComponent : MonoBehaviour {

	
	public UILabel title;
	public UILabel date;
	public UILabel detail;
	public UILabel senderName;
	public UIButton receivePrizeBtn;
	public GameObject spaceClose;
	public GameObject prizeItemAttachObj;
	
	[HideInInspector]
	public bool lastOver = false;
	
	/// <summary>
	/// Set by ShowMailItem; the receive handler reads its tag and id, so ShowMailItem must run
	/// before a click.
	/// </summary>
	private NGTMailEntity prizeMailItem = null;
	private bool isAwardEmpty = false;
	/// <summary>
	/// Total count of attachments with ItemType 11, rebuilt by InitPropsList and passed to
	/// IsBagFull as the space needed.
	/// </summary>
	private uint artifactCount = 0;
	
	private ItemCoinCollect itemCoinCollect = new ItemCoinCollect();
	public int num = 0;
	public float line;
	public PUIWrapContent wrap;
	/// <summary>
	/// Views in the order InitItemData filled them; ShowGetRewardAnim takes animation start points
	/// from it by index.
	/// </summary>
	private List<GameObject> itemList = new List<GameObject>();

	protected int EachTypeNum = 0;
	protected int EachTypeSpacing = 0;
	protected List<NGTMailAttach> mListData = new List<NGTMailAttach>();

	// Use this for initialization
	void Start () {
		UIEventListener.Get(receivePrizeBtn.gameObject).onClick += OnClickRecveivePrizeBtn;
		// Assigning replaces any earlier handler on spaceClose, while the receive handler is added
		// to the button's list.
		UIEventListener.Get(spaceClose).onClick = OnClickSpaceClose;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShowMailItem(NGTMailEntity item)
	{
		prizeMailItem = item;
		// Labels, date and grid are filled only for type 0 mails; the button text below is set for
		// every type.
		if (item.type == 0)
		{
			// With bit value 8 set in tag, info holds an NGTMailTemplate whose templateID picks an
			// Email row; if that row is missing the labels keep their earlier text.
			if((item.tag&8) != 0)
			{
				NGTMailTemplate sysMail = new NGTMailTemplate();
				CommonFunc.ReadMSGByStream<NGTMailTemplate>(sysMail, item.info);
				Email emailTemplateInfo = DBStore.instance.getEmail((int)sysMail.templateID);
				List<NGTMailParameter> parasList = sysMail.parameters;
				
				if(emailTemplateInfo != null)
				{
					senderName.text = "[b]"+ Game.GetLanguageByKey(emailTemplateInfo.SenderName);
					title.text = "[b]"+ Game.GetLanguageByKey(emailTemplateInfo.Titile);
					detail.text = "[b]"+AnalysisMailDescribe(emailTemplateInfo,parasList);
				}
			}
			else
			{
				NGTMailText mail = new NGTMailText();
				CommonFunc.ReadMSGByStream<NGTMailText>(mail, item.info);
				senderName.text= "[b]"+ Game.GetLanguageByKey(mail.senderName);
				title.text = "[b]"+ Game.GetLanguageByKey(mail.title);
				detail.text = "[b]"+mail.body;
			}
			
			DateTime time = CommonDefine.SeverTimeCDate((long)item.time).ToLocalTime();
			date.text = "[b]"+time.ToString("yyyy/MM/dd");

			// Moves the attachment grid down by the body label's height so it sits below the text.
			wrap.transform.localPosition = new Vector3(0, 0 - detail.localSize.y, 0);
			InitPropsList(item.attachs);
		}
		if(item.attachs == null || item.attachs.Count < 1)
		{
			isAwardEmpty = true;
			receivePrizeBtn.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("LoginUI0016");
		}
		else
		{
			isAwardEmpty = false;
			receivePrizeBtn.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("MailUI0002");
		}
	}
	
	public void OnClickRecveivePrizeBtn(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700009);

		// Stops before any request when this mail's artifacts would not fit; IsBagFull shows the
		// tip itself.
		if(IsBagFull((int)artifactCount)) return;
		
			MailProxy proxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
			MailProxy.MailOperateType deleteType = MailProxy.MailOperateType.kDelete;

			// A tag exactly equal to 16 sends a read operation and any other tag a receive, so the
			// initial kDelete is always replaced.
			if(prizeMailItem.tag == 16)
			{
				deleteType = MailProxy.MailOperateType.kRead;
			}
			else
			{
				deleteType = MailProxy.MailOperateType.kRecv;
			}
			
			proxy.SendReqOperateMail(deleteType, prizeMailItem.id);
			NGUITools.SetActive(this.gameObject, false);

			ShowGetRewardAnim();
	}
	
	private void OnClickSpaceClose(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// End callback of the collect animation, also called directly when there are no attachments;
	/// the mail window closes only if lastOver was set on this item.
	/// </summary>
	void rewardAnimCallBack()
	{
		if(lastOver)
		{
			Game.GetUIManager().CloseWnd(PlayerMailWnd.NAME);
		}
	}
	
	class SplitRules
	{
		public string mask;
		public string value;
	}
	
	/// <summary>
	/// ClientRule is a comma list of name/kind pairs; each rule replaces "{name}" using the
	/// parameter with that name. With rule VIPLevel/Number, the value "0" removes "{VIPLevel}" and
	/// "5" writes 5. A value that is not a number becomes 0.
	/// </summary>
	string AnalysisMailDescribe(Email tempmail, List<NGTMailParameter> parameters)
	{
		string content = Game.GetLanguageByKey(tempmail.Content);
		if (!string.IsNullOrEmpty (tempmail.ClientRule)) {
			List<SplitRules> rules = new List<SplitRules> ();
			string[] multiStrings = tempmail.ClientRule.Split(',');
			for (int a = 0; a < multiStrings.Length; a++) {
				SplitRules rule = new SplitRules ();
				string[] single = multiStrings [a].Split ('/');
				rule.mask = single [0];
				rule.value = single [1];
				rules.Add (rule);
			}
			foreach (SplitRules rule in rules) {
				foreach (NGTMailParameter para in parameters) {
					if (para.name.Equals (rule.mask)) {
						int result = 0;
						int.TryParse (para.value, out result);
						string replaceStr = string.Empty;
						replaceStr = "{" + rule.mask + "}";
						if (rule.value.Equals ("Number")) {
							if (rule.mask.Equals ("VIPLevel") && result == 0) {
								content = content.Replace (replaceStr, string.Empty);
							}
							else
							{
								content = content.Replace(replaceStr, result.ToString());
							}
						} else if (rule.value.Equals ("String")) {
							if(para.value != null){ 
								content = content.Replace (replaceStr, para.value);
							}
						} else {
							// Any other kind must begin with ReadTable_; the text after the first
							// underscore names the table, the parsed value is the row id, and the
							// row's localized name fills the placeholder. An unknown table or a
							// missing row leaves the placeholder in place.
							string ReadTable = rule.value.Substring (0, 10);
							if (ReadTable.Equals ("ReadTable_")) {
								string[] str = rule.value.Split(new char[]{'_'});
								if(str[1].Equals("Arena"))
								{
									Arena detail = DBStore.instance.getArena(result);
									if(detail != null)
										content = content.Replace(replaceStr, Game.GetLanguageByKey(detail.Name));
								}
								else if(str[1].Equals("CampGrain"))
								{
									CampGrain detail = DBStore.instance.getCampGrain(result);
									if(detail != null)
										content = content.Replace(replaceStr, Game.GetLanguageByKey(detail.GrainName));
								}
								else if(str[1].Equals("Task"))
								{
									Task detail = DBStore.instance.getTask(result);
									if(detail != null)
										content = content.Replace(replaceStr, Game.GetLanguageByKey(detail.TaskName));
								}
								else if(str[1].Equals("KickOutReason"))
								{
									KickOutReason detail = DBStore.instance.getKickOutReason(result);
									if(detail != null)
										content = content.Replace(replaceStr, Game.GetLanguageByKey(detail.Language));
								}
								else if(str[1].Equals("Pay"))
								{
									Pay detail = DBStore.instance.getPay(result);
									if(detail != null)
										content = content.Replace(replaceStr, Game.GetLanguageByKey(detail.NameID));
								}
								else if(str[1].Equals("GuildBattleCity"))
								{
									GuildBattleCity detail = DBStore.instance.getGuildBattleCity(result);
									if(detail != null)
										content = content.Replace(replaceStr, Game.GetLanguageByKey(detail.CityNameLangId));
								}
                                else if (str[1].Equals("PeakArena"))
                                {
                                    PeakArena detail = DBStore.instance.getPeakArena(result);
                                    if (detail != null)
                                        content = content.Replace(replaceStr, Game.GetLanguageByKey(detail.Name1));
                                }
							}
						}
					}
				}
			}
		} else {
			// Without rules, each parameter whose name appears anywhere in content replaces its
			// braced form with the raw value.
			foreach (NGTMailParameter para in parameters) {
				if(content.Contains(para.name))
				{
					content = content.Replace("{"+para.name+"}",para.value);
				}
			}
		}
		return content;
	}


	void InitItemDataMain(GameObject item, int index)
	{
		StartCoroutine (InitItemDataMaintest(item, index));
	}


	/// <summary>
	/// The row's "Item" child fills the first slot. Siblings named Item0, Item1 and so on are
	/// collected and hidden, and missing slots are cloned from "Item", each k+1 spacings to its
	/// right. The first attachment index is row times EachTypeNum: with 3 slots, row 2 starts at 6,
	/// and the extra views show 7 and 8, or are hidden when that index is at or past num.
	/// </summary>
	IEnumerator InitItemDataMaintest(GameObject item, int index)
	{
		List<bool> intlist = new List<bool> ();

		GameObject items = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Item").gameObject;
		List<GameObject> objlist = new List<GameObject> ();
		for (int i = 0; i < EachTypeNum - 1; ++i)
		{
			intlist.Add(false);
		}
		Transform tran = items.transform.parent;
		for(int i = 0; i < tran.childCount; i++){
			GameObject obj = tran.GetChild(i).gameObject;
			for(int j = 0; j < EachTypeNum; j++)
			{
				if(obj.name == "Item"+j)
				{
					obj.SetActive(false);
					intlist[j] = true;
					objlist.Add(obj);
				}
			}
		}

		yield return 0.0001f;
		for (int k = 0; k < intlist.Count; k++)
		{
			if(intlist[k] == false)
			{
				GameObject clone;         
				clone = Instantiate (items) as GameObject;
				clone.transform.parent = items.transform.parent;
				clone.transform.localPosition = new Vector3(items.transform.localPosition.x+(k+1)*EachTypeSpacing, items.transform.localPosition.y, items.transform.localPosition.z);
				clone.transform.localScale = Vector3.one;
				clone.name = "Item"+k;
				intlist[k] = true;
				objlist.Add(clone);
			}
		}


		index = index * EachTypeNum;
		InitItemData (items, index);
		items.SetActive (false);
		yield return 0.0001f;
		items.SetActive (true);
		for (int i = 0; i < objlist.Count; i++)
		{
			if(index+i+1 >= num)
			{
				objlist[i].SetActive (false);
			}
			else
			{
				objlist[i].SetActive (false);
				// Each visible extra slot is switched off, then on again a frame later, before its
				// data is set.
				yield return 1;
				objlist[i].SetActive(true);
				InitItemData (objlist[i], index+i+1);
			}
		}
	}

	/// <summary>
	/// Pages round up: 7 attachments at 3 per page give (7+2)/3 = 3 pages, and 6 give 2. From 1 up
	/// to EachTypeNum attachments always make one page.
	/// </summary>
	void InitPropsList(List<NGTMailAttach> attach)
	{
		itemList.Clear ();
		mListData = attach;

		artifactCount = 0;

		foreach (NGTMailAttach current in attach)
		{
			SanGuo.DB.Item item = DBStore.instance.getItem((int)current.tid);
			if(item != null && item.ItemType == 11)
			{
				artifactCount += current.count;
			}
		}

		num = mListData.Count;
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		if (num % EachTypeNum == 0) {
			wrap.maxNum = num / EachTypeNum;
		} else {
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		}
		if (num <= EachTypeNum && num > 0)
		{
			wrap.maxNum = 1;
		}
		wrap.first = 0;
		
		Transform tran = wrap.transform;
		for(int i = 0; i < tran.childCount; i++){
			GameObject obj = tran.GetChild(i).gameObject;
			obj.transform.localPosition = new Vector3(5000, 0, 0);
		}
		wrap.updateItemCallback = new PUIWrapContent.Callback(InitItemDataMain);
		wrap.Reset(false);

		// Height estimate assumes 3 per line at 130 each: a 100-high body with 7 attachments gives
		// 100+260+130 = 490, so scrolling stays on; below 400 it is turned off.
		float lineHeight = detail.localSize.y;
		lineHeight += mListData.Count / 3 * 130;
		if(mListData.Count % 3 != 0)
			lineHeight += 130;
		if(lineHeight < 400)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
	}
	
	/// <summary>
	/// Binds attachment at index to a view and records the view for the reward animation.
	/// </summary>
	private void InitItemData(GameObject item, int index)
	{
		itemList.Add (item);
		NGTMailAttach current = mListData [index];
		item.GetComponent<MailAwardItem> ().InitItemData (current);
	}


	/// <summary>
	/// Adds one entry for each attachment that has a filled view, typed 0 for an item row or 1 for
	/// a coin row; ids found in neither table are skipped.
	/// </summary>
	void ShowGetRewardAnim()
	{
		if(mListData.Count > 0)
		{
			ItemCoinCollect itemcoincollect = new ItemCoinCollect();
			itemcoincollect.collects = new List<ItemCoinCollectInfo>();
			itemcoincollect.useItemPos = true;
			itemcoincollect.bagAnchor = POSANCHOR.RIGHT;
			itemcoincollect.playItemScale = false;
			itemcoincollect.playEndCallBack = rewardAnimCallBack;
			for(int i = 0; i < mListData.Count; i++)
			{
				if(i < itemList.Count)
				{
					ItemCoinCollectInfo mail_gettreasure = new ItemCoinCollectInfo();
					if(DBStore.instance.getItem((int)mListData[i].tid) != null)
					{
						mail_gettreasure.type = 0;
					}
					else if(DBStore.instance.getCoin((int)mListData[i].tid) != null)
					{
						mail_gettreasure.type = 1;
					}
					else{
						continue;
					}
					mail_gettreasure.tid = mListData[i].tid;
					mail_gettreasure.count = (int)mListData[i].count;
					mail_gettreasure.pos = itemList[i].transform.position;
					mail_gettreasure.localScale = itemList[i].transform.localScale;
					itemcoincollect.collects.Add(mail_gettreasure);
				}
			}
			Facade.Instance.SendNotification(NotifyEnum.ShowItemCoinCollectAnim,itemcoincollect);
		}
		else
		{
			rewardAnimCallBack();
		}

	}
	
	/// <summary>
	/// Free space is the limit from role base row 171 minus the artifacts already held (none before
	/// the artifact list has come); if the row is missing the limit is 0.
	/// </summary>
	bool IsBagFull(int needCount)
	{
		RoleBase roleBase = DBStore.instance.getRoleBase(171);
		int maxCount = 0;
		if(roleBase != null)
		{
			int.TryParse(roleBase.Value, out maxCount);
		}

		ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
		// Below the artifact unlock level no artifact list has come, so the bag holds none.
		int heldCount = artifactProxy.BagArtufactDic != null ? artifactProxy.BagArtufactDic.Count : 0;
		// With a limit of 50, 48 held and 3 needed, 2 < 3, so the tip shows and true stops the
		// claim.
		if(maxCount - heldCount >= needCount)
			return false;
		else
		{				
			Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Artifact00115"));
		}
		return true;
	}
	
}
