/*
 * Drives a hero-recruitment window: it reads recruit costs from the DBStore recruit table, shows
 * diamond, voucher and friend-point prices, and sends one, ten or friend recruit requests through
 * HeroRecruitProxy.SendReqRecruit. ShowHeroRecruitWndInfo must run first, because it binds the
 * buttons, stores the proxy whose heroRec later holds the results, and starts the one-second timer
 * refresh. HandleCityPos then refreshes prices and vouchers and opens either the single or the
 * ten-hero result panel. Between requests, Update runs the free-recruit countdown and swaps the
 * speech line every 10 seconds. Repeating invokes animate voucher icons and parade three hero
 * portraits across the background.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;
using SanGuo.DB;
using System.Collections.Generic;
using System;
using ProtoBuf;

using SanGuo.Protocol;

public class HeroRecruitWndComponent : MonoBehaviour {
	public UILabel diamondAll;
	public UILabel time;
	public UILabel diaUseOne;
	public UILabel diaUseTen;
	public UILabel friendPoint;
	public GameObject free;
	public GameObject main;
	[HideInInspector]
	public float countDown;

	private List<uint> previewHeroID = new List<uint>();

	/// <summary>
	/// Speech lines shown in rotation; speakingCount is the index of the line last shown, counted
	/// down from Count.
	/// </summary>
	private List<string> speakingContent = new List<string>();
	private int speakingCount;
	[HideInInspector]
	public bool isFree;
	/// <summary>
	/// Request guard: a recruit request is sent only while this is false, and this class sets it
	/// true right after sending.
	/// </summary>
	public bool sendNews;
	public Camera camera;
	public GameObject one;
	public GameObject ten;
	public GameObject purplewnd;
	public GameObject oneTenShare;
	public GameObject oneBtn;
	public GameObject tenBtn;
	public GameObject friendBtn;
	public GameObject closeBtn;
	public GameObject bg;
	public GameObject people;
	public UILabel speaking;
	public GameObject left;
	public GameObject right;
	public GameObject right1;
	public GameObject threeDCity;
	public UITexture threeDRenderTex;
	public Camera threeDCamara;
	public GameObject limitRecruitWnd;
	public GameObject heroRecruitWnd;
	[HideInInspector]
	public int m_tenUse;
	[HideInInspector]
	public int m_oneUse; 
	[HideInInspector]
	public int m_Friend;
	[HideInInspector]
	public int m_tenUseAc;
	[HideInInspector]
	public int m_oneUseAc;

	public GameObject hero1;
	public GameObject hero2;
	public GameObject hero3;
	/// <summary>
	/// Heroes eligible for the background parade, limited to those whose Hero record has an
	/// AngerIcon, since that icon is what InitPlayHero loads.
	/// </summary>
	private List<RecruitShowList> heroNameList  = new List<RecruitShowList>();
	private string speakingTime;
	/// <summary>
	/// Seconds until the next speech-line swap, reset to 10 after every swap.
	/// </summary>
	private float speakinginterval = 10f;

	private HeroRecruitProxy proxy;
	/// <summary>
	/// Index into heroNameList of the next parade hero; it wraps to 0 once it reaches the list's
	/// count.
	/// </summary>
	private int heroCount;
    private GameObject OneChooseObj;
    private GameObject TenChooseObj;
	public bool isComeActive;
	public UITexture UIbg;
	public UILabel m_friend;
	public UILabel m_diam;
	/// <summary>
	/// 1 when the friend-point button started the recruit, 0 for the other buttons; it is passed on
	/// to ShowOne.
	/// </summary>
	public int isFriendBtn;
	public bool isHaveVouchers;
	public bool isHaveVouchers_Ten;
	public int VouchersID;
	public int VochersID_Ten;
	public int VochersID_Friend;
	public GameObject rightScroll;
	public GameObject map;
	public GameObject reward;
	UITexture heroIcon;
	private List<NGTRecruitHero> curHeroList = new List<NGTRecruitHero>();
	
	void Awake()
	{
		Vector2 size = Game.GetUIRootSize ();
		// The background is sized 4 units wider and 24 taller than the UI root.
		int height = (int)size.y + 24;
		int width = (int)size.x + 4;
		UIbg.SetDimensions(width,height);
		InitSpeakingContent();
		// Starting at Count means the first CityModelRecover call shows the last line, at index
		// Count - 1.
		speakingCount = speakingContent.Count;
		RecruitBase tenRec = DBStore.instance.getRecruitBase(3);
		int.TryParse(tenRec.Value, out m_tenUse);
		RecruitBase oneRec = DBStore.instance.getRecruitBase(2);
		int.TryParse(oneRec.Value, out m_oneUse);
		RecruitBase friendRec = DBStore.instance.getRecruitBase(33);
		int.TryParse(friendRec.Value, out m_Friend);
		InitHeroNameList ();
		// The result panels start hidden, as the window's prefab holds them, until a recruit
		// answer shows one of them.
		one.SetActive(false);
		ten.SetActive(false);
		purplewnd.SetActive(false);
	}

	void InitHeroNameList()
	{
		// Filled only once, so later calls keep the list built on the first call.
		if (heroNameList.Count == 0) 
		{
			List<RecruitShowList> data = new List<RecruitShowList>(DBStore.instance.RecruitShowListDic().Values);
			
			for (int i = 0; i < data.Count; i++)
			{
				Hero hero = DBStore.instance.getHero(data[i].HeroID);
				// Entries whose hero has an empty AngerIcon are left out, so the parade never asks
				// to load an empty texture name.
				if (!string.IsNullOrEmpty(hero.AngerIcon))
				{
					heroNameList.Add(data[i]);
				}		
			}
		}
	}

	void InitSpeakingContent()
	{
		// Lines are added in a fixed order, and the rotation walks them from the last index down
		// to 0.
		if (speakingContent.Count == 0) {
			speakingContent.Add (Game.GetLanguageByKey("RecruitUI00000035"));
			speakingContent.Add(Game.GetLanguageByKey("RecruitUI00000034"));
			speakingContent.Add(Game.GetLanguageByKey("RecruitUI00000033"));
			speakingContent.Add(Game.GetLanguageByKey("RecruitUI00000032"));
			speakingContent.Add(Game.GetLanguageByKey("RecruitUI00000031"));
			speakingContent.Add(Game.GetLanguageByKey("RecruitUI00000030"));
		}
	}

	// Use this for initialization
	void Start () {
		addEventLisener ();
		GameObject testure = PublicFunction.FindChildByNameInTager (this.gameObject, "Texture");
		Vector2 size = Game.GetUIManager().GetUIRootSize();
		if(testure != null)
		{
			// Stretches the "Texture" child to cover the whole UI root, centred on the origin.
			testure.GetComponent<UITexture>().SetRect(-size.x/2,-size.y/2,size.x, size.y);
		}
	}

	void Update()
	{
		// A zero or negative countDown makes the next single recruit free, and the timer stops
		// decreasing there.
		if(countDown <= 0)
		{
			isFree = true;
		}
		else
		{
			countDown -= Time.deltaTime;
		}

		if(speakinginterval <= 0)
		{
			// The line is swapped only while the main panel is visible, but the 10-second interval
			// restarts either way.
			if(main.activeSelf)
			{
				// Steps the index down and wraps from 0 to the last line; with six lines, index 0
				// becomes 5.
				if(speakingCount > 0)
				{
					speakingCount --;
				}
				else
				{
					speakingCount = speakingContent.Count - 1;
				}
				speaking.GetComponent<TweenScale> ().ResetToBeginning ();
				speaking.GetComponent<TweenPosition> ().ResetToBeginning ();
				speaking.text = speakingContent [speakingCount];
				speaking.GetComponent<TweenScale> ().PlayForward ();
				speaking.GetComponent<TweenPosition> ().PlayForward ();
			}
			speakinginterval = 10f;

		}
		else
		{
			speakinginterval -= Time.deltaTime;
		}
	}
	
	IEnumerator ShowHero()
	{
		// Only a single-hero or ten-hero result opens a panel; any other count in heroRec shows
		// nothing.
		if(proxy.heroRec.Count == 1)
		{
			one.SetActive(true);
			// The panel is activated first and ShowOne is called after a short wait.
			yield return new WaitForSeconds(0.01f);
			one.GetComponent<ShowOneHeroWndComponent>().ShowOne(proxy.heroRec[0], false, isFriendBtn);
		}else if(proxy.heroRec.Count == 10)
		{
			ten.SetActive(true);
			StartCoroutine(InitCurHeroListAndShowTen());
		}
	}

	IEnumerator InitCurHeroListAndShowTen()
	{
		List<NGTRecruitHero> frontHeroList = new List<NGTRecruitHero>();
		List<NGTRecruitHero> behindHeroList = new List<NGTRecruitHero>();

		// curHeroList is rebuilt from the first ten entries of proxy.heroRec, so heroRec must hold
		// at least ten items.
		if (curHeroList.Count != 0)
		{
			curHeroList.Clear();
		}
		
		for (int i = 0; i < 10; i++)
		{
			if (i < 5) 
			{
				frontHeroList.Add(proxy.heroRec[i]);
			}
			else
			{
				behindHeroList.Add(proxy.heroRec[i]);
			}
			curHeroList.Add(proxy.heroRec[i]);
		}

		// The ten heroes are shown in random order rather than in the order the server sent them.
		Reshuffle(curHeroList);
		yield return new WaitForSeconds(1f/1000f);
		ten.GetComponent<ShowTenHeroWndComponent>().ShowTen(curHeroList, false);
	}

	/// <summary>
	/// 洗牌算法
	/// </summary>
	/// <param name="cards">The cards.</param>
	private void Reshuffle(List<NGTRecruitHero> cards)
	{
		// Fisher–Yates shuffle: each pass swaps a random element from the unshuffled front into
		// the last unshuffled slot. With 10 cards, pass 0 picks an index from 0 to 9 and swaps it
		// into slot 9, and the last pass can only pick index 0. Each call creates a new
		// time-seeded System.Random.
		int randomIndex;
		NGTRecruitHero temp;
		System.Random random = new System.Random();
		for (int i = 0; i < cards.Count; i++)
		{
			randomIndex = random.Next(0, cards.Count - i);
			temp = cards[randomIndex];
			cards[randomIndex] = cards[cards.Count - 1 - i];
			cards[cards.Count - 1 - i] = temp;
		}
	}
	
	public void ShowPurpleWnd(int tid)
	{
		Vector2 size = Game.GetUIManager().GetUIRootSize();
		ShowPurpleHeroInfo compoent = purplewnd.GetComponent<ShowPurpleHeroInfo> ();
		// The portrait quad fills the UI root size but sits 6755 units lower than centred, and it
		// shows what the purple window's camera renders into the new texture.
		compoent.texture.SetRect (-size.x / 2, -size.y / 2-6755, size.x, size.y);
		// A render texture the size of the UI root, with a 24-bit depth buffer, is created on
		// every call.
		RenderTexture tex = new RenderTexture ((int)size.x, (int)size.y, 24);
		tex.name = "PurpleRecruit";
		compoent.texture.mainTexture = tex;
		compoent.camera.targetTexture = tex;

		NGTRecruitHero purpleHero = new NGTRecruitHero();
		purpleHero.tid = (uint)tid;
		// The first purple display marks the hero with status 1 and sets IsShowTips, so every
		// later display uses status 0.
		if (HeroRecruitWnd.IsShowTips)
		{
			purpleHero.status = (byte)0;
		}
		else
		{
			HeroRecruitWnd.IsShowTips =  true;
			purpleHero.status = (byte)1;
		}
		main.SetActive(false);
		purplewnd.SetActive (true);
		// The close button's parent is hidden while the purple window is showing.
		closeBtn.transform.parent.gameObject.SetActive(false);
		compoent.heroSpr.GetComponent<TweenScale> ().ResetToBeginning ();
		compoent.heroSpr.gameObject.SetActive (false);
		compoent.effects.SetActive (false);
		compoent.ShowPurPleInfo (purpleHero,true,0);
	}

	public void IsHaveVouchers()
	{
		PlayerBagProxy proxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME);
		RecruitBase oneVoucherRec = DBStore.instance.getRecruitBase(20);
		RecruitBase tenVoucherRec = DBStore.instance.getRecruitBase(30);
		RecruitBase friendVoucherRec = DBStore.instance.getRecruitBase(31);
		// Voucher item IDs come from recruit records 20 (one), 30 (ten) and 31 (friend); int.Parse
		// throws if a value is not an integer.
		VouchersID = int.Parse (oneVoucherRec.Value);
		VochersID_Ten = int.Parse(tenVoucherRec.Value); 
		VochersID_Friend = int.Parse (friendVoucherRec.Value);
		// Both flags are cleared before the scan, so they are true only when a bag item with a
		// matching ItemID exists now.
		isHaveVouchers = false;
		isHaveVouchers_Ten = false;
		foreach(PlayerBagProxy.PackItem item in proxy.packItems.Values)
		{
			// Bag items without clientInfo are skipped.
			if(item.clientInfo != null )
			{
				if(item.clientInfo.ItemID == VouchersID)
				{
					isHaveVouchers = true;
				}
				if(item.clientInfo.ItemID == VochersID_Ten)
				{
					isHaveVouchers_Ten = true;
				}
			}
		}
	}

	void RefreshDiamond()
	{
		PlayerBagProxy proxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME);
		var playerInfoProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		GameObject oneDia = PublicFunction.FindChildByNameInTager (diaUseOne.gameObject, "diamond");
		GameObject TenDia = PublicFunction.FindChildByNameInTager (diaUseTen.gameObject, "diamond");
		GameObject friendDia = PublicFunction.FindChildByNameInTager (friendPoint.gameObject, "diamond");
		// When a voucher is owned, its icon is enlarged to 1.3 times, spins once a second through
		// InvockRepeadOnePlay, and the label shows the voucher count instead of the diamond price.
		if (isHaveVouchers)
		{
			oneDia.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			OneChooseObj = oneDia;
            // The IsInvoking check stops a second repeating invoke from being stacked when this
            // runs again.
            if (!IsInvoking("InvockRepeadOnePlay"))
            {
                InvokeRepeating("InvockRepeadOnePlay", 0, 1f);
            }
			oneDia.GetComponent<UISprite> ().spriteName = "Icon_21";
			diaUseOne.text = "[b][FFFFFF]"+proxy.GetItemCountByID(VouchersID).ToString();
		}else
		{
			oneDia.transform.localScale = new Vector3(1f,1f,1f);
            if (IsInvoking("InvockRepeadOnePlay"))
            {
                CancelInvoke("InvockRepeadOnePlay");
            }
			oneDia.GetComponent<UISprite>()
				.spriteName = "Icon_1";
			// The price is white when affordable and red otherwise; with 150 diamonds and a cost
			// of 200, the label turns red.
			if (playerInfoProxy.playerBaseInfo.diamond >= m_oneUse)
			{
				diaUseOne.text = "[b][FFFFFF]"+m_oneUse.ToString();
			}
			else
			{
				diaUseOne.text = "[b][ff0000]"+m_oneUse.ToString();
			}
		}
		
		if (isHaveVouchers_Ten)
		{
			TenDia.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			TenChooseObj = TenDia;
            if (!IsInvoking("InvockRepeadTenPlay"))
            {
                InvokeRepeating("InvockRepeadTenPlay", 0, 1f);
            }
			TenDia.GetComponent<UISprite> ().spriteName = "Icon40000419S";
			diaUseTen.text = "[b][FFFFFF]"+proxy.GetItemCountByID(VochersID_Ten).ToString();
		}else
		{
			TenDia.transform.localScale = new Vector3(1f,1f,1f);
            if (IsInvoking("InvockRepeadTenPlay"))
            {
                CancelInvoke("InvockRepeadTenPlay");
            }
			
			TenDia.GetComponent<UISprite>()
				.spriteName = "Icon_1";
			if (playerInfoProxy.playerBaseInfo.diamond >= m_tenUse)
			{
				diaUseTen.text = "[b][FFFFFF]"+m_tenUse.ToString();
			}
			else
			{
				diaUseTen.text = "[b][ff0000]"+m_tenUse.ToString();
			}
		}
		// Friend points are counted as bag items with the friend voucher ID and compared with the
		// friend cost m_Friend.
		int friendCount  = proxy.GetItemCountByID(VochersID_Friend);
		if (friendCount >= m_Friend)
		{
			friendPoint.text = "[b][FFFFFF]"+m_Friend.ToString();
		}
		else
		{
			friendPoint.text = "[b][ff0000]"+m_Friend.ToString();
		}
		m_diam.text = "[b]"+playerInfoProxy.playerBaseInfo.diamond.ToString();
		m_friend.text = "[b]"+friendCount.ToString();
	}

	public void ShowHeroRecruitWndInfo(HeroRecruitProxy msg)
	{
		// Button handlers are assigned with =, so calling this again replaces them rather than
		// adding more.
		UIEventListener.Get(oneBtn).onClick = OnClickOneBtn;
		UIEventListener.Get(tenBtn).onClick = OncClickTenBtn;
		UIEventListener.Get(friendBtn).onClick = OnClickFriendBtn;
		UIEventListener.Get (m_diam.transform.parent.gameObject).onClick = OnClickBuyDiamond;
		UIEventListener.Get (m_friend.transform.parent.gameObject).onClick = OnClickBuyFriend;
		if(HeroRecruitWnd.IsShowDot)
		{
			HeroRecruitWnd.IsHaveOpenHeroRecruit = true;
		}
		proxy = msg;
		IsHaveVouchers ();
		main.SetActive(true);
		// Restarts the background scene: speech, tweens and the hero parade.
		CityModelRecover();
		// Copies the server's remaining free-recruit time into the local countdown, and a time of
		// zero makes the next single recruit free at once.
		countDown = msg.heroRecInfo.last_time;
		if (msg.heroRecInfo.last_time == 0) {
			isFree = true;
		}
		else
		{
			isFree = false;
		}
		RefreshDia ();
		// Starts the once-a-second timer and free-state refresh of InvockRepead.
		InvokeRepeating ("InvockRepead",0f,1f);
	}

	private void OnClickBuyDiamond(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(AUDIO_TYPE.CLICK);
		// The recharge window opens only when PlayerInfoCheck returns true for one diamond.
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,1))
		{
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true);
		}

	}

	private void OnClickBuyFriend(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(AUDIO_TYPE.CLICK);
		ErrorCodeWnd.ShowItemGetTips(VochersID_Friend);
	}

	void OncClickTenBtn(GameObject obj)
	{
		isFriendBtn = 0;
		PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		// A ten-recruit voucher takes priority over diamonds, and that path records no diamond
		// use.
		if(isHaveVouchers_Ten)
		{
			// Each successful path stops the hero parade and hides the main scene before sending,
			// so the result panels start from a clean background.
			CancelInvoke ("InvockRepeadHeroPlay");
			ResetMainShow ();
			if (!sendNews)
			{
				HeroRecruitProxy.SendReqRecruit (1);
				sendNews = true;
			}
		}
		else if(proxy.diamond >= m_tenUse)
		{
            Game.GetAudioManager().PlayUIAudio(700039);
			CancelInvoke ("InvockRepeadHeroPlay");
			ResetMainShow ();
			Resources.UnloadUnusedAssets ();
			System.GC.Collect ();
			// The diamond spending is recorded before the request (type 1, ten heroes) is sent.
			proxy.SetDiamondUse (PlayerProxy.DiamondUse.TEN_RECRUIT, 1, m_tenUse);
			if (!sendNews)
			{
				HeroRecruitProxy.SendReqRecruit (1);
				sendNews = true;
			}
		}
		else
		{
            Game.GetAudioManager().PlayUIAudio(AUDIO_TYPE.ERROR);
			// Not enough diamonds: an error sound plays and the recharge prompt may open.
			HandleTwoSure(m_tenUse);
		}

	}

	void ResetMainShow()
	{
		bg.SetActive(false);
		main.SetActive (false);
		// Rewinds every main-scene tween so that PlayMainTween later replays them from the start.
		people.GetComponent<TweenColor> ().ResetToBeginning ();
		left.GetComponent<TweenColor> ().ResetToBeginning ();
		right.GetComponent<TweenColor> ().ResetToBeginning ();
		right1.GetComponent<TweenColor> ().ResetToBeginning ();
		rightScroll.GetComponent<TweenPosition> ().ResetToBeginning ();
		map.GetComponent<TweenSliderValue> ().ResetToBeginning ();
		reward.GetComponent<TweenColor> ().ResetToBeginning ();
		speaking.GetComponent<TweenScale> ().ResetToBeginning ();
		speaking.GetComponent<TweenPosition> ().ResetToBeginning ();
		InitHerosStateAndPos ();
	}

	void InitHerosStateAndPos()
	{
		hero1.SetActive(false);
		hero2.SetActive(false);
		hero3.SetActive(false);
		
		// hero1 is parked at the right edge (x 580) and hero2 and hero3 at x -300;
		// InvockRepeadHeroPlay relaunches a hero found at -300.
		hero1.transform.localPosition = new Vector3(580f, 76f, 0f);
		hero2.transform.localPosition = new Vector3(-300f, 76f, 0f);
		hero3.transform.localPosition = new Vector3(-300f, 76f, 0f);
	}

	void OnClickFriendBtn(GameObject obj)
	{
		isFriendBtn = 1;
		PlayerBagProxy proxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME);
		int friendCount  = proxy.GetItemCountByID(VochersID_Friend);
		// The friend recruit needs at least m_Friend friend points, counted from the bag;
		// otherwise the item source tips open.
		if (friendCount >= m_Friend)
		{
			CancelInvoke ("InvockRepeadHeroPlay");
			ResetMainShow ();
			SendReqRecruitFriend();
			
		}
		else
		{
            Game.GetAudioManager().PlayUIAudio(AUDIO_TYPE.ERROR);
			ErrorCodeWnd.ShowItemGetTips(VochersID_Friend);
		}
	}

	void OnClickOneBtn(GameObject obj)
	{
		isFriendBtn = 0;
		PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		// A free single recruit ignores vouchers and diamonds. Otherwise a voucher is used before
		// diamonds, and diamonds are recorded as spent before the request.
		if(!isFree)
		{
			if(isHaveVouchers)
			{
				CancelInvoke ("InvockRepeadHeroPlay");
				ResetMainShow ();
				SendReqRecruitOne();
			}
			else if(proxy.diamond >= m_oneUse)
			{
				CancelInvoke ("InvockRepeadHeroPlay");
				ResetMainShow ();
				proxy.SetDiamondUse (PlayerProxy.DiamondUse.ONE_RECRUIT, 1, m_oneUse);
				SendReqRecruitOne();			
			}
			else
			{
                Game.GetAudioManager().PlayUIAudio(AUDIO_TYPE.ERROR);
				HandleTwoSure(m_oneUse);
			}
		}
		else
		{
			CancelInvoke ("InvockRepeadHeroPlay");
			ResetMainShow ();
			isFree = false;
			// After a free recruit, the countdown restarts from the seconds in recruit record 1.
			RecruitBase rec = DBStore.instance.getRecruitBase(1);
			countDown = int.Parse (rec.Value);
			SendReqRecruitOne();
		}
	}

	void SendReqRecruitFriend()
	{
		if (!sendNews)
		{
			// Request type 2 is the friend recruit, 0 the single and 1 the ten; isAgain on the
			// single panel is cleared each time.
			HeroRecruitProxy.SendReqRecruit (2);
			sendNews = true;
			one.GetComponent<ShowOneHeroWndComponent> ().isAgain = false;
		} 
	}

	void SendReqRecruitOne()
	{
		if (!sendNews)
		{
			HeroRecruitProxy.SendReqRecruit (0);
			sendNews = true;
			one.GetComponent<ShowOneHeroWndComponent> ().isAgain = false;
		}
	}

	public void RecruitGuide()
	{
		// The guide path runs the ten-recruit handler, and that handler does not use its argument.
		OncClickTenBtn (null);
	}

	void OnClickCloseBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(AUDIO_TYPE.CLICK);

		// When the window was opened from the limited recruit window, closing returns to that
		// window's main panel instead of closing everything.
		if (isComeActive)
		{
			one.SetActive(false);
			limitRecruitWnd.GetComponent<LimitRecruitWndComponent>().main.SetActive(true);
			if(ten.activeSelf)
			{
				ten.SetActive(false);
				ten.GetComponent<ShowTenHeroWndComponent>().Return();
			}
		}
		else
		{
			// Closing the window also reactivates the main scene's root if it is inactive.
			Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME);
			MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
			if (mainSceneWnd != null && !mainSceneWnd.WndRootGameobject.activeInHierarchy)
			{
				mainSceneWnd.WndRootGameobject.SetActive(true);
			}
			
		}

		GuideProxy guideWndProxy = (GuideProxy)Facade.Instance.RetrieveProxy("GuideProxy");
        // Closing at the GuidePVE02 forced-guide step sends the guide event that advances that
        // step.
        if (guideWndProxy.topForceGuideStep != null && guideWndProxy.topForceGuideStep.guideID == (int)GuideStep.EnumKeys.GuidePVE02 )
        {
            Facade.Instance.SendNotification((int)GuideProxy.ForceGuideEventEnum.chujibaozhihouguanbi_EVENT);
        }
	}

	void InvockRepead()
	{
		// Runs once a second. In the free state it clears the countdown and single-price labels,
		// shows the free marker and hides the diamond icon, overriding what RefreshDiamond wrote.
		if(isFree)
		{
			time.text = "";
			diaUseOne.text = "";
			free.SetActive(true);
			GameObject oneDia = PublicFunction.FindChildByNameInTager (diaUseOne.gameObject, "diamond");
			if(oneDia != null)
			{
				oneDia.SetActive(false);
			}
		}
		else
		{
			PlayerProxy playerInfoProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
			free.SetActive(false);
			GameObject oneDia = PublicFunction.FindChildByNameInTager (diaUseOne.gameObject, "diamond");
			if(oneDia != null)
			{
				oneDia.SetActive(true);
			}
			// The countdown is shown as whole seconds, with the fractional part cut off, formatted
			// by TransTimeSecondIntToString.
			time.text = string.Format(Game.GetLanguageByKey("RecruitUI00000003"),PublicFunction.TransTimeSecondIntToString((int)countDown));
		}
	}

    void InvockRepeadTenPlay()
    {
        // TenChooseObj is assigned in RefreshDiamond before this invoke is started, so it points
        // to the ten-recruit diamond icon.
        TweenRotation tweenRotation = TenChooseObj.GetComponent<TweenRotation>();
        tweenRotation.enabled = true;
        tweenRotation.ResetToBeginning();
        tweenRotation.PlayForward();
    }

    void InvockRepeadOnePlay()
    {
        // Each second the rotation tween is rewound and replayed, which makes the voucher icon
        // spin once per second.
        TweenRotation tweenRotation = OneChooseObj.GetComponent<TweenRotation>();
        tweenRotation.enabled = true;
        tweenRotation.ResetToBeginning();
        tweenRotation.PlayForward();
    }

	void HandleTwoSure( int needCount )
	{
		// Opens the VIP recharge window only when PlayerInfoCheck returns true for the needed
		// diamond amount.
		if (ErrorCodeWnd.PlayerInfoCheck (PlayerProxy.RoleAttrType.RA_DIAMOND, needCount))
		{
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true);
		}
	}

	public void RefreshDia()
	{
		var playerInfoProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
		diamondAll.text = "[b]"+playerInfoProxy.playerBaseInfo.diamond.ToString();
		if(playerInfoProxy.diamond >= m_oneUse)
		{
			diaUseOne.text = "[b][FFFFFF]"+m_oneUse.ToString();
		}else
		{
			diaUseOne.text = "[b][ff0000]"+m_oneUse.ToString();
		}
		if(playerInfoProxy.diamond >= m_tenUse)
		{
			diaUseTen.text =  "[b][FFFFFF]"+m_tenUse.ToString();
		}else
		{
			diaUseTen.text = "[b][ff0000]"+m_tenUse.ToString();
		}
		// Result panels get the new diamond total only while they are active in the hierarchy.
		if (one.activeInHierarchy)
		{
			one.GetComponent<ShowOneHeroWndComponent> ().RefreshDia (playerInfoProxy.playerBaseInfo.diamond);
		}
		if (ten.activeInHierarchy)
		{
			ten.GetComponent<ShowTenHeroWndComponent> ().RefreshDia (playerInfoProxy.playerBaseInfo.diamond);
		}
		// RefreshDiamond runs last, so its voucher-aware labels replace the plain diamond prices
		// set above.
		RefreshDiamond ();
	}
	
	void addEventLisener()
	{
		UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
	}

	public void CityModelRecover()
	{
		// Steps back to the previous line, wrapping from 0 to the last, and restarts the 10-second
		// interval so Update does not swap it at once.
		if(speakingCount <= 0)
		{
			speakingCount = speakingContent.Count;
		}
		speakingCount --;
		speaking.text = speakingContent [speakingCount]; 
		speakinginterval = 10f;
		bg.SetActive(true);
		PlayMainTween(); 
		InitHerosStateAndPos();
		// The parade starts from a random hero; Random.Range with int bounds excludes the upper
		// bound, so the index stays between 0 and Count - 1.
		heroCount = UnityEngine.Random.Range (0, heroNameList.Count);
		ShowHeroPlay ();
	}
	
	void PlayMainTween()
	{
		people.GetComponent<TweenColor>().PlayForward ();
		left.GetComponent<TweenColor>().PlayForward ();
		right.GetComponent<TweenColor>().PlayForward ();
		right1.GetComponent<TweenColor>().PlayForward ();
		reward.GetComponent<TweenColor>().PlayForward ();
		rightScroll.GetComponent<TweenPosition> ().PlayForward ();
		map.GetComponent<TweenSliderValue> ().PlayForward ();
		speaking.GetComponent<TweenScale>().PlayForward ();
		speaking.GetComponent<TweenPosition>().PlayForward ();
	}
	
	void ShowHeroPlay()
	{
		// The IsInvoking check keeps only one parade invoke running, first after 0.5 seconds and
		// then every 4 seconds.
		if (!IsInvoking ("InvockRepeadHeroPlay"))
		{
			InvokeRepeating ("InvockRepeadHeroPlay",0.5f,4f);
		}
	}
	
	void InvockRepeadHeroPlay()
	{
		// heroCount wraps before use, so it is a valid index whenever the list is not empty.
		if(heroCount >= heroNameList.Count)
		{
			heroCount = 0;
		}
		// The first tick launches hero1 and the second hero2; after that, each tick relaunches
		// every hero found at x -300, so one tick can launch several.
		if(!hero1.activeSelf && !hero2.activeSelf && !hero3.activeSelf)
		{
			InitPlayHero(hero1);
		}
		else if (hero1.activeSelf && !hero2.activeSelf && !hero3.activeSelf)
		{
			InitPlayHero(hero2);
		}
		else
		{
			if(hero2.transform.localPosition.x == -300)
			{
				InitPlayHero(hero2);
			}
			if(hero1.transform.localPosition.x == -300)
			{
				InitPlayHero(hero1);
			}
			if(hero3.transform.localPosition.x == -300)
			{
				InitPlayHero(hero3);
			}
		}

		// The index moves on once per tick, however many heroes that tick launched.
		if(heroCount < heroNameList.Count)
		{
			heroCount ++;
		}
	}

	void InitPlayHero(GameObject hero)
	{
        // heroIcon is shared, so the texture callback writes to the hero of the most recent
        // InitPlayHero call.
        heroIcon = hero.GetComponent<UITexture> ();
		hero.transform.localPosition = new Vector3 (580f, 76f,0f);
		hero.GetComponent<TweenPosition> ().ResetToBeginning ();
		// With an empty list, the hero is reset but stays hidden.
		if (heroNameList.Count > 0) {
			string name = DBStore.instance.getHero (heroNameList [heroCount].HeroID).AngerIcon;
			ShowHeroIcon (name);
			hero.SetActive (true);	
			hero.GetComponent<TweenPosition> ().PlayForward ();
		}
	}
	
	void ShowHeroIcon(string iconName)
	{
		// The texture loads through a callback, so the icon appears when OnFinishHeroTexture2D
		// runs.
		Game.GetResourceManager().LoadTexture2D(iconName, OnFinishHeroTexture2D);
	}
	
	void OnFinishHeroTexture2D(string key, UnityEngine.Object obj, object userData)
	{
		// A failed load, where obj is null, leaves the previous texture in place.
		if (obj != null)
		{
			heroIcon.mainTexture = obj as Texture2D;
		}
	}

	public void HandleCityPos ( int type )
	{
		// Runs after a recruit result arrives: it refreshes prices, rescans vouchers, then opens
		// the result panel that matches proxy.heroRec.
		RefreshDia ();
		IsHaveVouchers();
		StartCoroutine(ShowHero());
	}
}
