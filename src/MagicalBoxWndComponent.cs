/*
 * Drives the treasure-box draw window: it shows the costs, free timers and balances, sends draw
 * requests, and plays the opening and reward animations that follow. ShowMainWnd must run first,
 * because it stores the proxies and box state and starts a once-per-second refresh, while Update
 * counts down the free timer every frame. A click handler checks the sendNews flag and bag space,
 * then pays with a free draw, a replacement item or currency, and calls
 * HeroRecruitProxy.SendReqMagicalBox. When the answer comes back, ShowResult starts the scene
 * animation and AfterOpen. Single draws then run Fly and FlyCallBack, which clears sendNews, while
 * ten-draws hand off to MagicalBoxTenComp.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SanGuo.DB;
using CALNEREN.Patterns;
using ProtoBuf;
using System.Collections;


public class MagicalBoxWndComponent : MonoBehaviour
{
	const int NotifyOpenGoldWnd = 1114116;
	const int NotifyPopupTip = 1114117;
	const int NotifyTopLoadingFadeIn = 1245186;

	/// <summary>
	/// Box type codes sent with each request and echoed back in the reply. AfterOpen and
	/// FlyCallBack treat BoxNormal and BoxRare as single draws and every other value as a ten-draw.
	/// </summary>
	const int BoxNormal = 1;
	const int BoxNormalTen = 2;
	const int BoxRare = 3;
	const int BoxRareTen = 4;
	const int BoxRareTenFirstFree = 5;

	public GameObject m_oneShowWnd;
	public GameObject m_tenShowWnd;
	public GameObject m_mainShowWnd;
	public GameObject m_vagueObj;
	public GameObject m_close;
	public GameObject m_shop;
	public GameObject m_bag;
	public GameObject m_combine;

	public GameObject m_oneN;
	public GameObject m_tenN;
	public GameObject m_oneR;
	public GameObject m_tenR;

	public UILabel m_coin;
	public UILabel m_silver;
	public UILabel m_diam;

	public UILabel m_oneUseN;
	public GameObject m_oneUseNFree;
	public UILabel m_tenUseN;

	public UILabel m_oneUseR;
	public GameObject m_oneUseRFree;
	public UILabel m_tenUseR;

	public UILabel m_countDownN;
	public UILabel m_countDownR;

	public UILabel m_remainTimesN;
	public UILabel m_remainTimesR;

	public UILabel m_firstFreeTenR;

	public HeroRecruitProxy recruitProxy = null;
	PlayerProxy playerProxy;

	public int oneUseN;
	public int tenUseN;
	public int oneUseR;
	public int tenUseR;

	/// <summary>
	/// Set to true by Update once countDownR reaches zero, and set back to false when a free single
	/// draw is spent.
	/// </summary>
	public bool isFreeR = false;
	int tenReplaceItemID;
	/// <summary>
	/// Seconds left before the next free single draw. Update lowers it by frame time, and
	/// InvockRepead shows its whole-second part.
	/// </summary>
	float countDownR;


	GameObject vagueClone;
	int boxType;
	/// <summary>
	/// Blocks new draw clicks while a request is pending. FlyCallBack clears it after a single
	/// draw.
	/// </summary>
	public bool sendNews = false;

	public MagicalBoxSceneComp magicalSceneComp = null;

	/// <summary>
	/// True while the first ten-draw is free, which is when the server's diaFirstFree field is 0.
	/// </summary>
	bool isDiamFirst = false;
	GameObject OneChooseObj;
	public GameObject TenChooseObj;

	bool isHaveVouchers;
	int VouchersID;

	/// <summary>
	/// Reads the draw costs and the replacement item ID from config rows. If a value does not
	/// parse, int.TryParse leaves the field at 0, which makes that draw look free in the
	/// comparisons.
	/// </summary>
	void Awake()
	{
		RoleBase tenN = DBStore.instance.getRoleBase(185);
		int.TryParse(tenN.Value, out tenUseN);

		RoleBase oneN = DBStore.instance.getRoleBase(183);
		int.TryParse(oneN.Value, out oneUseN);

		RoleBase tenR = DBStore.instance.getRoleBase(177);
		int.TryParse(tenR.Value, out tenUseR);

		RoleBase oneR = DBStore.instance.getRoleBase(175);
		int.TryParse(oneR.Value, out oneUseR);

		RoleBase tenRplace = DBStore.instance.getRoleBase(178);
		int.TryParse(tenRplace.Value, out tenReplaceItemID);
	}

	// Use this for initialization
	void Start()
	{
		// When MagicalBoxWnd.IsShowDot is set, opening this window also sets
		// MagicalBoxWnd.IsHaveOpenMagicalBox.
		if (MagicalBoxWnd.IsShowDot)
		{
			MagicalBoxWnd.IsHaveOpenMagicalBox = true;
		}

		UIEventListener.Get(m_shop).onClick = onClickShop;
		UIEventListener.Get(m_bag).onClick = onClickBag;
		UIEventListener.Get(m_combine).onClick = onClickCombine;
		UIEventListener.Get(m_close).onClick = CloseMagicalBox;
		UIEventListener.Get(m_oneN).onClick = OnClickNomalOne;
		UIEventListener.Get(m_tenN).onClick = OnClickNomalTen;
		UIEventListener.Get(m_oneR).onClick = OnClickRareOne;
		UIEventListener.Get(m_tenR).onClick = OnClickRareTen;
		UIEventListener.Get(m_tenR).onClick = OnClickRareTen;
		UIEventListener.Get(m_silver.transform.FindChild("bg").gameObject).onClick = OnClickBuyCoin;
		UIEventListener.Get(m_diam.transform.FindChild("bg").gameObject).onClick = OnClickBuyDiamond;

		// This only sets recruitProxy. playerProxy is still null until ShowMainWnd runs.
		recruitProxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
	}

	void OnClickBuyCoin(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		Facade.Instance.SendNotification(NotifyOpenGoldWnd, 2);
	}

	void OnClickBuyDiamond(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1))
		{
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME);
		}
	}

	/// <summary>
	/// Counts down the free timer using frame time and raises isFreeR once the timer reaches zero.
	/// The label itself is redrawn only by the once-per-second InvockRepead.
	/// </summary>
	void Update()
	{
		if (countDownR <= 0)
		{
			isFreeR = true;
		}
		else
		{
			countDownR -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Entry point for the main view. It must run before RefreshUse or any click handler, because
	/// it assigns playerProxy. A freeDiamSeconds value of 0 makes the free single draw available at
	/// once.
	/// </summary>
	public void ShowMainWnd(HeroRecruitProxy boxinfo, MagicalBoxSceneComp sceneComp)
	{
		magicalSceneComp = sceneComp;
		recruitProxy = boxinfo;
		if (boxinfo.magicalBoxInfo.diaFirstFree == 0)
		{
			isDiamFirst = true;
		}
		else
		{
			isDiamFirst = false;
		}
		playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		countDownR = boxinfo.magicalBoxInfo.freeDiamSeconds;

		if (countDownR == 0)
		{
			isFreeR = true;
		}
		else
		{
			isFreeR = false;
		}
		RefreshUse();
		m_countDownN.text = string.Format("{0}[9BED53]{1}", Game.GetLanguageByKey("Artifact00146"), recruitProxy.SilverTotal);

		// Starts a repeating call with no delay and a one-second period, which redraws the
		// free-timer label and the single-draw cost.
		InvokeRepeating("InvockRepead", 0, 1);
		RefreshRemainTimes(boxinfo.MagicalNomalRemainTime, boxinfo.MagicalRareRemainTime);
	}

	/// <summary>
	/// Handles the server reply. It hides the main view, then runs the scene's box animation and
	/// AfterOpen side by side. Without a scene component nothing else happens, so sendNews stays
	/// set.
	/// </summary>
	public void ShowResult(SanGuo.Protocol.NGAckMagicalBox box)
	{
		boxType = box.type;
		m_mainShowWnd.SetActive(false);
		if (magicalSceneComp != null)
		{
			magicalSceneComp.HideBox(box.type);
			StartCoroutine(magicalSceneComp.OpenBox(box.type));
			StartCoroutine(AfterOpen());
		}

	}

	/// <summary>
	/// Waits 1.3 seconds of scaled time so the box opens first. Single draws then start the
	/// one-result fly animation, with nomal true only for BoxNormal. Ten-draws open the ten-result
	/// window with the item list from the reply.
	/// </summary>
	IEnumerator AfterOpen()
	{
		yield return new WaitForSeconds(1.3f);
		if (boxType == BoxNormal || boxType == BoxRare)
		{
			bool nomal = false;
			if (boxType == BoxNormal)
			{
				nomal = true;
			}
			m_oneShowWnd.GetComponent<MagicalBoxOneComp>().FlyAni(nomal);
		}
		else
		{
			m_tenShowWnd.SetActive(true);
			m_tenShowWnd.GetComponent<MagicalBoxTenComp>().Init(boxType, recruitProxy.magicalBox.vecItemInfo);
		}
	}

	/// <summary>
	/// Sets isHaveVouchers to true if any bag entry with client info has the item ID from config
	/// row 222. int.Parse throws if that row's value does not parse.
	/// </summary>
	private void IsHaveVouchers()
	{
		PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		RoleBase VouchersIDBase = DBStore.instance.getRoleBase(222);
		VouchersID = int.Parse(VouchersIDBase.Value);
		isHaveVouchers = false;
		foreach (PlayerBagProxy.PackItem mPackInventNumItem in playerBagProxy.packItems.Values)
		{
			if (mPackInventNumItem.clientInfo != null && mPackInventNumItem.clientInfo.ItemID == VouchersID)
			{
				isHaveVouchers = true;
			}
		}
	}


	/// <summary>
	/// Runs once per second. In the free state it hides the cost and the currency icon. Otherwise
	/// it shows either the voucher count with the item's icon and a rotation loop, or the diamond
	/// cost, in red when the balance is too low.
	/// </summary>
	void InvockRepead()
	{
		if (countDownR > 0)
		{
			m_countDownR.text = string.Format(Game.GetLanguageByKey("Artifact00109"), PublicFunction.TransTimeSecondIntToString((int)countDownR));
		}
		if (isFreeR)
		{
			m_countDownR.text = string.Empty;
			m_oneUseR.text = string.Empty;
			m_oneUseRFree.SetActive(true);
			GameObject diamondIcon = PublicFunction.FindChildByNameInTager(m_oneUseR.gameObject, "diamond");
			if (diamondIcon != null)
			{
				diamondIcon.SetActive(false);
			}
		}
		else
		{
			m_oneUseRFree.SetActive(false);
			GameObject diamondIcon = PublicFunction.FindChildByNameInTager(m_oneUseR.gameObject, "diamond");
			if (diamondIcon != null)
			{
				diamondIcon.SetActive(true);
			}
			if (isHaveVouchers)
			{
				//图片排版修改
				diamondIcon.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
				OneChooseObj = diamondIcon;

				// The IsInvoking check keeps a single rotation loop running however many times
				// this tick repeats.
				if (!IsInvoking("InvockRepeadOnePlay"))
				{
					InvokeRepeating("InvockRepeadOnePlay", 0, 1);
				}
				PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
				Item itemInfo = DBStore.instance.getItem(VouchersID);
				diamondIcon.GetComponent<UISprite>().spriteName = itemInfo.ItemIcon;

				int bagNum = playerBagProxy.GetItemCountByID(VouchersID);
				m_oneUseR.text = "[b]" + bagNum.ToString();
			}
			else
			{
				if (IsInvoking("InvockRepeadOnePlay"))
				{
					CancelInvoke("InvockRepeadOnePlay");
				}
				diamondIcon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				diamondIcon.GetComponent<UISprite>().spriteName = "Icon_1";
				if (playerProxy.diamond >= oneUseR)
				{
					m_oneUseR.text = "[b]" + oneUseR.ToString();
				}
				else
				{
					m_oneUseR.text = "[b][ff0000]" + oneUseR.ToString();
				}
				m_countDownR.text = string.Format(Game.GetLanguageByKey("Artifact00109"), PublicFunction.TransTimeSecondIntToString((int)countDownR));
			}
		}
	}

	/// <summary>
	/// Restarts the rotation tween on OneChooseObj from its beginning, once per second.
	/// OneChooseObj must already be set by InvockRepead.
	/// </summary>
	void InvockRepeadOnePlay()
	{
		TweenRotation tw = OneChooseObj.GetComponent<TweenRotation>();
		tw.enabled = true;
		tw.ResetToBeginning();
		tw.PlayForward();
	}

	public void InvockRepeadTenPlay()
	{
		TweenRotation tw = TenChooseObj.GetComponent<TweenRotation>();
		tw.enabled = true;
		tw.ResetToBeginning();
		tw.PlayForward();
	}

	/// <summary>
	/// Both labels are localized format strings, and each count fills the {0} placeholder.
	/// </summary>
	void RefreshRemainTimes(int timesN, int timesR)
	{
		m_remainTimesN.text = string.Format(Game.GetLanguageByKey("Artifact00116"), timesN.ToString());
		m_remainTimesR.text = string.Format(Game.GetLanguageByKey("Artifact00110"), timesR.ToString());
	}

	/// <summary>
	/// Redraws every cost label and balance. The [ff0000] markup turns a cost red when the balance
	/// is below it, for example 90 silver against a cost of 100. Passing false also refreshes any
	/// result window that is currently active.
	/// </summary>
	public void RefreshUse(bool onlyRefreshMain = true)
	{
		// Rechecks the voucher state before drawing, so InvockRepead's next tick shows the right
		// single-draw option.
		IsHaveVouchers();
		//Common
		//oneN
		if (playerProxy.silver >= oneUseN)
		{
			m_oneUseN.text = "[b]" + oneUseN.ToString();
		}
		else
		{
			m_oneUseN.text = "[b][ff0000]" + oneUseN.ToString();
		}

		//tenN
		if (playerProxy.silver >= tenUseN)
		{
			m_tenUseN.text = "[b]" + tenUseN.ToString();
		}
		else
		{
			m_tenUseN.text = "[b][ff0000]" + tenUseN.ToString();
		}  

		//Refinement
		//tenR
		if (isDiamFirst)
		{
			m_tenUseR.gameObject.SetActive(false);
			m_firstFreeTenR.gameObject.SetActive(true);
			m_firstFreeTenR.text = "[9bed53]" + Game.GetLanguageByKey("Artifact00130");
		}
		else
		{
			m_firstFreeTenR.gameObject.SetActive(false);
			m_tenUseR.gameObject.SetActive(true);
			if (playerProxy.diamond >= tenUseR)
			{
				m_tenUseR.text = "[b]" + tenUseR.ToString();
			}
			else
			{
				m_tenUseR.text = "[b][ff0000]" + tenUseR.ToString();
			}
			// When the player holds the replacement item, the diamond cost on the ten-draw button
			// is replaced by the item icon and its count.
			changeReplaceState(m_tenUseR);
		}


		if (!onlyRefreshMain)
		{
			if (m_oneShowWnd.activeInHierarchy)
			{
				m_oneShowWnd.GetComponent<MagicalBoxOneComp>().RefreshDiam();
			}
			if (m_tenShowWnd.activeInHierarchy)
			{
				m_tenShowWnd.GetComponent<MagicalBoxTenComp>().RefreshDiam();
			}
		}

		m_coin.text = "[b]" + playerProxy.playerBaseInfo.dwEquipBenediction.ToString();
		m_diam.text = "[b]" + playerProxy.playerBaseInfo.diamond.ToString();
		m_silver.text = "[b]" + playerProxy.playerBaseInfo.silver.ToString();
	}

	/// <summary>
	/// Returns the count of the first pack entry whose tid matches tenReplaceItemID. It searches
	/// regular items first, then hero fragments, and returns 0 when there is no match.
	/// </summary>
	public int GetBagNum()
	{
		int count = 0;
		PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

		foreach (PlayerBagProxy.PackItem mPackInventNumItem in playerBagProxy.packItems.Values)
		{
			if (mPackInventNumItem.serverInfo.tid == tenReplaceItemID)
			{
				count = (int)mPackInventNumItem.serverInfo.count;
				return count;
			}
		}

		foreach (PlayerBagProxy.HeroPackItem mHeroInventNumItem in playerBagProxy.heroFragmentItems.Values)
		{
			if (mHeroInventNumItem.serverInfo.tid == tenReplaceItemID)
			{
				count = (int)mHeroInventNumItem.serverInfo.count;
				return count;
			}
		}
		return 0;
	}
	/// <summary>
	/// Cancels any running ten-draw rotation first, so restarting it never stacks a second
	/// repeating call. It returns early if the label has no "diamond" child. With isDiam false, the
	/// icon is only reset to the "Icon_2" sprite.
	/// </summary>
	public void changeReplaceState(UILabel changeBtn, bool isDiam = true)
	{
		int num = GetBagNum();
		GameObject diamondIcon = PublicFunction.FindChildByNameInTager(changeBtn.gameObject, "diamond");
		if (diamondIcon == null)
		{
			return;
		}

		if (IsInvoking("InvockRepeadTenPlay"))
		{
			CancelInvoke("InvockRepeadTenPlay");
		}

		if (num > 0 && isDiam)
		{
			//图片排版修改
			diamondIcon.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			TenChooseObj = diamondIcon;
			InvokeRepeating("InvockRepeadTenPlay", 0, 1);
			Item temp = DBStore.instance.getItem(tenReplaceItemID);
			if (temp != null)
			{
				// For example, with 3 replacement items the label reads "X 3" in the [ffdb00]
				// colour.
				changeBtn.text = string.Format("[b][ffdb00]X {0}", num);
				diamondIcon.GetComponent<UISprite>().spriteName = temp.ItemIcon;
			}
		}
		else
		{
			diamondIcon.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			if (isDiam)
			{
				diamondIcon.GetComponent<UISprite>().spriteName = "Icon_1";
			}
			else
			{
				diamondIcon.GetComponent<UISprite>().spriteName = "Icon_2";

			}
		}
	}

	/// <summary>
	/// Reuses a child named "IconPrefab(Clone)" if one exists and destroys every other child. When
	/// several children share that name, the result for the last one is kept. The icon is then
	/// re-parented, reset to local origin and scaled evenly. A count of 1 shows no count label.
	/// </summary>
	public void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale, int count)
	{
		GameObject child = null;
		Transform iconTran = iconPar.transform;
		bool HaveIcon = false;
		for (int i = 0; i < iconTran.childCount; i++)
		{
			GameObject childTemp = iconTran.GetChild(i).gameObject;

			if (childTemp.name == "IconPrefab(Clone)")
			{
				child = Game.GetResourceManager().GetIconByKey(childTemp, heroId, iconType, 10,IconSize.Fine);
				HaveIcon = true;
			}
			else
			{
				NGUITools.Destroy(childTemp);
			}
		}

		if (!HaveIcon)
		{
			child = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10 ,IconSize.Fine);
		}


		if (child != null)
		{
			BoxCollider box = child.GetComponent<BoxCollider>();
			if (box != null)
			{
				box.enabled = true;
			}
			// Clicking the icon opens its item tip through OnClickRewardIcon.
			UIEventListener.Get(child).onClick = OnClickRewardIcon;
			Transform heroTran = child.transform;
			heroTran.parent = iconPar.transform;
			heroTran.localPosition = Vector3.zero;
			heroTran.localRotation = Quaternion.identity;
			heroTran.localScale = new Vector3(scale, scale, scale);
			child.name = "IconPrefab(Clone)";
			UIIconManager iconManager = child.GetComponent<UIIconManager>();
			if (iconManager != null)
			{
				iconManager.SetRotateLight(PlayerBagProxy.BagItemType.ARTIFACT,3);
				if (count != 1)
				{
					iconManager.SetIconCount(count);
				}
			}
		}
	}

	void onClickShop(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(PlayerShopActivityWnd.NAME);
		MallProxy shopData = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if (shopData != null)
		{
			// Clears isRecvData and sets the shop tab sign before asking MallProxy to fetch items
			// for the shop window that was just opened.
			shopData.isRecvData = false;
			PlayerShopWnd.mTypeSign = 14;
			shopData.SendShopDatasItems();
		}
	}

	void onClickBag(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(MagicalBookWnd.NAME);
	}

	void onClickCombine(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		PackageWndComponent.buttonState = PackageWndComponent.ButtonState.ARTIFACT_ITEMS;
		Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME);
	}

	/// <summary>
	/// Starts a fade through a notification that carries FadeInSceneLoadingEnd as its callback. The
	/// scene change happens only once the fade-in ends.
	/// </summary>
	void CloseMagicalBox(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		Facade.Instance.SendNotification(NotifyTopLoadingFadeIn, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
	}

	void FadeInSceneLoadingEnd()
	{
		Game.GetUIManager().CloseWnd(MagicalBoxWnd.NAME, false);
		Game.GetScenesManager().ChangeScene(MainScene.NAME);
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
	}

	/// <summary>
	/// Order of checks: a pending request or a full bag stops silently. Then SilverTotal below 1
	/// shows a tip. Then a silver shortfall asks for confirmation, and confirming opens the gold
	/// window through HandleTwoSureNomal.
	/// </summary>
	void OnClickNomalOne(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		if (sendNews || IsBagFull(1))
		{
			return;
		}

		if (recruitProxy.SilverTotal < 1)
		{
			Game.GetAudioManager().PlayUIAudio(1002);
			Facade.Instance.SendNotification(NotifyPopupTip, Game.GetLanguageByKey("Artifact00112"));
			return;
		}

		if (playerProxy.silver >= oneUseN)
		{
			HeroRecruitProxy.SendReqMagicalBox(BoxNormal, 0);
			sendNews = true;
		}
		else
		{
			Game.GetAudioManager().PlayUIAudio(1002);
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"), HandleTwoSureNomal);
		}
	}


	void OnClickNomalTen(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		if (sendNews || IsBagFull(10))
		{
			return;
		}

		// Frees unused assets and forces a garbage collection before a ten-draw, ahead of the
		// larger result window.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		if (recruitProxy.SilverTotal < 10)
		{
			Game.GetAudioManager().PlayUIAudio(1002);
			Facade.Instance.SendNotification(NotifyPopupTip, Game.GetLanguageByKey("Artifact00112"));
			return;
		}

		// This checks playerBaseInfo.silver, while the single draw checks playerProxy.silver.
		if (playerProxy.playerBaseInfo.silver >= tenUseN)
		{
			HeroRecruitProxy.SendReqMagicalBox(BoxNormalTen, 0);
			sendNews = true;
		}
		else
		{
			Game.GetAudioManager().PlayUIAudio(1002);
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"), HandleTwoSureNomal);
		}
	}

	/// <summary>
	/// A free draw is used first. Sending it resets countDownR from config row 184 on the client
	/// side. Otherwise the draw uses vouchers, sent with a second argument of 1, or else diamonds.
	/// The diamond spend is recorded through SetDiamondUse before the request.
	/// </summary>
	void OnClickRareOne(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);

		if (sendNews || IsBagFull(1))
		{
			return;
		}

		if (isFreeR)
		{
			HeroRecruitProxy.SendReqMagicalBox(BoxRare, 0);
			int countDown = 0;
			RoleBase tempBase = DBStore.instance.getRoleBase(184);
			int.TryParse(tempBase.Value, out countDown);
			countDownR = countDown;
			isFreeR = false;
			sendNews = true;
		}
		else
		{
			if (!isHaveVouchers)
			{
				if (playerProxy.diamond >= oneUseR)
				{
					playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.MAGICALBOX_ONE, 1, oneUseR);
					HeroRecruitProxy.SendReqMagicalBox(BoxRare, 0);
					sendNews = true;
				}
				else
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					HandleTwoSure(oneUseR);
				}
			}
			else
			{
				HeroRecruitProxy.SendReqMagicalBox(BoxRare, 1);
				sendNews = true;
			}
		}
	}

	public void OnClickRareTen(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		if (sendNews || IsBagFull(10))
		{
			return;
		}

		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// Priority goes to the free first ten-draw, then to the replacement item from GetBagNum
		// (sent with a second argument of 1), then to diamonds.
		if (isDiamFirst)
		{
			HeroRecruitProxy.SendReqMagicalBox(BoxRareTenFirstFree, 0);
			isDiamFirst = false;
			sendNews = true;
		}
		else if (GetBagNum() > 0)
		{
			HeroRecruitProxy.SendReqMagicalBox(BoxRareTen, 1);
			sendNews = true;
		}
		else
		{
			if (playerProxy.diamond >= tenUseR)
			{
				playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.MAGICALBOX_TEN, 1, tenUseR);
				HeroRecruitProxy.SendReqMagicalBox(BoxRareTen, 0);
				sendNews = true;
			}
			else
			{
				Game.GetAudioManager().PlayUIAudio(1002);
				HandleTwoSure(tenUseR);
			}
		}
	}

	/// <summary>
	/// Opens the VIP window with the recharge sign set when ErrorCodeWnd.PlayerInfoCheck accepts
	/// the diamond amount needed.
	/// </summary>
	public void HandleTwoSure(int needCount)
	{
		if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, needCount))
		{
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME);
		}
	}

	public void HandleTwoSureNomal()
	{
		Facade.Instance.SendNotification(NotifyOpenGoldWnd, 2);
	}

	void OnClickRewardIcon(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		// A tip is shown only for icons whose UIIconManager has a nonzero tid.
		if (go.GetComponent<UIIconManager>() != null && go.GetComponent<UIIconManager>().tid != 0)
		{
			VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			if (vipProxy != null)
			{
				vipProxy.OpenTipById(go.GetComponent<UIIconManager>().tid);
			}
		}
	}


	/// <summary>
	/// Builds the flying clone and its position, rotation and scale tweens only when they are
	/// missing. On a repeat call before FlyCallBack, the existing tweens keep their first from and
	/// to values. When the position tween finishes, it calls FlyCallBack by method name.
	/// </summary>
	public void Fly(Vector3 from, Vector3 to)
	{

		Game.GetAudioManager().PlayUIAudio(700008);
		if (vagueClone == null)
		{
			vagueClone = NGUITools.AddChild(this.gameObject, m_vagueObj);
			vagueClone.name = "modelItem(Clone)";
			vagueClone.transform.localPosition = from;
			vagueClone.SetActive(true);
		}

		if (vagueClone.GetComponent<TweenPosition>() == null)
		{
			TweenPosition ta = vagueClone.AddComponent<TweenPosition>();
			ta.animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2));
			ta.from = from;
			ta.to = to;
			ta.duration = 0.4f;
			ta.ignoreTimeScale = false;

			EventDelegate mOpenWndEvent = new EventDelegate();
			mOpenWndEvent.target = this;
			mOpenWndEvent.methodName = "FlyCallBack";
			ta.onFinished.Add(mOpenWndEvent);
		}

		if (vagueClone.GetComponent<TweenRotation>() == null)
		{
			TweenRotation tr = vagueClone.AddComponent<TweenRotation>();
			tr.animationCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2) });
			tr.from = new Vector3(0, 0, 1);
			tr.to = new Vector3(0, 0, 360);
			tr.duration = 0.5f;
			tr.ignoreTimeScale = false;
			tr.style = UITweener.Style.Loop;
		}
		if (vagueClone.GetComponent<TweenScale>() == null)
		{
			TweenScale ts = vagueClone.AddComponent<TweenScale>();
			ts.animationCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2) });
			ts.to = new Vector3(2, 2, 2);
			ts.from = Vector3.one;
			ts.duration = 0.5f;
			ts.ignoreTimeScale = false;
		}
	}

	/// <summary>
	/// Destroys the clone so the next Fly builds fresh tweens. A single draw then shows the
	/// one-result window, closes the scene box and clears sendNews. A ten-draw only reveals the
	/// items in the ten-result window.
	/// </summary>
	void FlyCallBack()
	{
		if (vagueClone != null)
		{
			DestroyImmediate(vagueClone);
			vagueClone = null;
		}

		if (boxType == BoxNormal || boxType == BoxRare)
		{
			m_oneShowWnd.SetActive(true);
			m_oneShowWnd.GetComponent<MagicalBoxOneComp>().Init(recruitProxy.magicalBox.type, recruitProxy.magicalBox.vecItemInfo);
			bool nomal = false;
			if (boxType == BoxNormal)
			{
				nomal = true;
			}
			magicalSceneComp.CloseBox(nomal);
			sendNews = false;
		}
		else
		{
			m_tenShowWnd.GetComponent<MagicalBoxTenComp>().SetItemActive();
		}
	}

	/// <summary>
	/// Compares free slots with the items needed, using the limit from config row 171 (0 if that
	/// row is missing). For example, with a limit of 100 and 95 artifacts held, a ten-draw fails
	/// because 5 &lt; 10, while a single draw passes. On failure it shows a tip and returns true.
	/// </summary>
	public bool IsBagFull(int needCount)
	{
		//需要判断魔箱开出的东西是不是有包裹
		RoleBase bagLimit = DBStore.instance.getRoleBase(171);
		int num = 0;
		if (bagLimit != null)
		{
			int.TryParse(bagLimit.Value, out num);
		}

		ArtifactProxy ArtifactData = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;

		if ((num - ArtifactData.BagArtufactDic.Count) >= needCount)
		{
			return false;
		}
		else
		{
			Facade.Instance.SendNotification(NotifyPopupTip, Game.GetLanguageByKey("Artifact00115"));
			return true;
		}
	}
}
