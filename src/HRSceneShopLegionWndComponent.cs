/*
 * Runs a shop window with five shop tabs, all driven by the static PlayerShopWnd.mTypeSign, which
 * every method reads to pick the shop type, currency, texts and refresh rules. Start or
 * InitDataShopItems set up the header through NoDataRephe, and EndInitData then loads the item
 * list and item table through MoniTest and builds the scrolling rows through InitPropsList. The
 * PUIWrapContent calls back into InitItemDataMain for each visible row, and that coroutine fills
 * each cell through InitItemData. Every click is routed by GameObject name into DealClickUIButton,
 * which drives the buy panel, the quantity buttons, the paid refresh confirmation and tab
 * switching. For the JADE_SHOP type, Update counts mLogictime down and sends one timed refresh
 * request, guarded by the static SendSign flag.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
/// <summary>
/// 商店－军团事件 界面组件类
/// </summary>
public class HRSceneShopLegionWndComponent : MonoBehaviour {

	//测试用代码－begin
	private bool TestBol = false;

	//测试用代码－end

	//购买的ID
	public int mMainBuyId = 0;
	
	/// <summary>
	/// Taken from mGameObjectItems in InitPropsList. ReturnOnClickBuyBack and
	/// ReturnOnClickRefreshBack use it directly, so InitPropsList must have run before either of
	/// them is called.
	/// </summary>
	private PUIWrapContent wrap;
	//可添加的物品具体
	public GameObject mGameObjectItems;
	//点击跳转商店的btn
	public GameObject BtnGotoShop;
	//没物品时的显示
	public UISprite mLabelTips;
	//底图
	public UISprite mLabelTips1;
	// 显示没有物品可供添加
	public UILabel mLabelShowText; 
	// 显示倒计时
	public UILabel mLabelRefresh;
	// 刷新按鈕
	public GameObject mRefresh;
	// 擁有的金幣数量
	public int mShowGold;
	// 擁有的銀幣数量
	public int mShowSilver;
	// 金幣颜色的sprite;
	public UISprite mSpriteShowGold;
	// 銀幣数量的Sprite;
	public UISprite mSpriteShowSilver;
	// 显示的金币数量
	public UILabel mLabelShowGold;
	// 显示的银币数量
	public UILabel mLabelShowSilver;
	// 显示购买物品的资源
	public UISprite mBuyPic1;
	// 显示购买资源的数量类型
	public UISprite mBuyPic2;
	// 显示物品的名字
	public UILabel mBuyText1;
	// 显示库存 
	public UILabel mBuyText2;
	// 显示描述
	public UILabel mBuyText3;
	// 显示消耗的资源的数量
	public UILabel mBuyText4;
	// 显示消耗的资源的类型
	public UILabel mBuyText5;
	// 显示该角色拥有的数量
	public UILabel mBuyText6;
	// 显示购买的数量
	public UILabel mBuyText99;
	// 保存购买物品的资源
	public UISprite BuyPic1;
	// 购买界面 (默认不显示)
	public GameObject mPanelBuy;
	// 自身保存角色基础信息
	private PlayerBaseInfo info;

	//显示的物品数量
	public int num;
	//每行显示的物品数量
	protected int EachTypeNum;
	//每个物品之间的间距
	protected int EachTypeSpacing;
	//当前选中的物品
	private Shopitem itd;
	/// <summary>
	/// Set to the same Shopitem as itd when a Buy button is clicked. addvo reads the currency type
	/// from it, and the Yes branch reads limits and cost from it.
	/// </summary>
	private Shopitem gShopItemWhithClick;
	//点击的物品图标
	private GameObject objclick;
	/// <summary>
	/// RIGHT when the clicked cell is the row template "Item" or the first clone "Item0", LEFT for
	/// any later column. It is passed to MallProxy.SendShopingFrag together with objclick.
	/// </summary>
	private ErrorCodeWnd.POSANCHOR objclickbol;
	//选择购买的数量
	private int ChooseUseNum;
	/// <summary>
	/// Start sets this true, which makes InitItemDataMain1 yield a frame between steps so a row is
	/// built over several frames. A Buy click sets it false, after which rows rebuild in one pass;
	/// no other shown code sets it back to true.
	/// </summary>
	private bool Refreshbol;

	/// <summary>
	/// Gates the Debug.Log calls in this class. Start overwrites it with false, so the inspector
	/// value only applies before Start runs.
	/// </summary>
	public bool DebugSign = true;

	//显示物品的list
	private List<Shopitem> mListShopData = new List<Shopitem>();
	
	/// <summary>
	/// Item table keyed by item id, reloaded by MoniTest. InitItemData and the Buy branch index it
	/// directly with ShopItemID, so every listed ShopItemID needs an entry here.
	/// </summary>
	private Dictionary<int,Item> mShopXml = new Dictionary<int, Item>();
	
	//记时器
	public float mLogictime = -1.0f;
	
	/// <summary>
	/// Runs at field initialisation, before Start, so DBStore must already be loaded. int.Parse
	/// throws if the stored value is not an integer. It serves as the upper limit on paid shop
	/// refreshes, compared with MallProxy.mHaveReftimeNum.
	/// </summary>
	private int mMaxValue = int.Parse(DBStore.instance.getRoleBase(105).Value);
	
	/// <summary>
	/// Looked up again in Start, EndInitData and RefreshGolds, so the latest proxy and
	/// playerBaseInfo are used whenever the currencies are redrawn.
	/// </summary>
	private PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
	
	/// <summary>
	/// Reloads the shop list for the current mTypeSign and the item table. It must run before any
	/// row-count calculation or wrap refresh, so that num and the cells match the new data.
	/// </summary>
	private void MoniTest()
	{
		//显示的商品的list
		mListShopData = MallProxy.GetListShopDatas(PlayerShopWnd.mTypeSign);

		//获取商品给出的属性
		mShopXml = DBStore.instance.ItemDic();
	}
	/// <summary>
	/// Static, so every instance shares it. It becomes true once the timed refresh request has been
	/// sent, which stops Update from sending again. EndInitData and the BtnSign2 tab clear it.
	/// </summary>
	public static bool SendSign = false;
	/// <summary>
	/// Start fetches info first because SetShopLeftRoRight and SetShopLegionIsCanBuy read
	/// info.level and info.leagueID. It then draws the header, hooks every collider and colours the
	/// five tabs. FindAllChild must run before any selectedBtnSignN, since those methods use the
	/// fields FindAllChild fills.
	/// </summary>
	private void Start () 
	{
		proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		//自身保存角色基础信息
		info = proxy.playerBaseInfo;

		Refreshbol = true;

		// This forces logging off no matter what the inspector holds.
		DebugSign = false;
		
		//无商品显示的提示(需要手动隐藏哦)
		NoDataRephe();
		
		//加载 每一个按钮
		BoxCollider[] boxColliders=gameObject.GetComponentsInChildren<BoxCollider>(true);
		
		// Inactive children are included (the true argument), so the buttons of the hidden buy
		// panel also get the click handler.
		foreach(BoxCollider boxCollider in boxColliders)
		{
			// UIEventListener.Get returns the listener already on the object or adds one.
			// Assigning onClick replaces the old handler, so hooking the same collider again does
			// not stack calls.
			UIEventListener listener= UIEventListener.Get(boxCollider.gameObject);
			listener.onClick=DealClickUIButton;
		}

		//判断伤病馆是否开放
		if (SetShopLegionIsCanBuy(8))
		{
			// A tab icon is tinted white when the player's league defends a city whose shop id is
			// 8, and black otherwise. The same check repeats below for ids 9 to 12.
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign1/Sprite").color = new Color(1,1,1);
		}
		else
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign1/Sprite").color = new Color(0,0,0);
		}
		
		//判断休息室是否开放
		if (SetShopLegionIsCanBuy(9))
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign2/Sprite").color = new Color(1,1,1);
		}
		else
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign2/Sprite").color = new Color(0,0,0);
		}
		
		//判断士兵补给是否开放
		if (SetShopLegionIsCanBuy(10))
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign3/Sprite").color = new Color(1,1,1);
		}
		else
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign3/Sprite").color = new Color(0,0,0);
		}
		
		//判断威望商店是否开放
		if (SetShopLegionIsCanBuy(11))
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign4/Sprite").color = new Color(1,1,1);
		}
		else
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign4/Sprite").color = new Color(0,0,0);
		}
		
		//判断军团商店是否开放
		if (SetShopLegionIsCanBuy(12))
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign5/Sprite").color = new Color(1,1,1);
		}
		else
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"PanelBg/WindegetBg/BtnSign5/Sprite").color = new Color(0,0,0);
		}
		
		// Caches the tab background and text objects before the highlight methods below use them.
		FindAllChild();
		
		// Only the values 8 to 12 highlight a tab. Any other mTypeSign leaves the tab sprites as
		// they are in the prefab.
		if (PlayerShopWnd.mTypeSign == 8)
		{
			selectedBtnSign1();
		}
		else if (PlayerShopWnd.mTypeSign == 9)
		{
			selectedBtnSign2();
		}
		else if (PlayerShopWnd.mTypeSign == 10)
		{
			selectedBtnSign3();
		}
		else if (PlayerShopWnd.mTypeSign == 11)
		{
			selectedBtnSign4();
		}
		else if (PlayerShopWnd.mTypeSign == 12)
		{
			selectedBtnSign5();
		}
		
	}
	
	//标签所有按钮寻找控件和设置控件
	private void FindAllChild()
	{
		// If any of these paths is missing, FindChild returns null and .gameObject throws, so the
		// prefab hierarchy must keep these exact names.
		BtnSign1Spr = transform.FindChild("PanelBg/WindegetBg/BtnSign1/Background").gameObject;
		BtnSign1Text = transform.FindChild("PanelBg/WindegetBg/BtnSign1/Text").gameObject;
		BtnSign2Spr = transform.FindChild("PanelBg/WindegetBg/BtnSign2/Background").gameObject;
		BtnSign2Text = transform.FindChild("PanelBg/WindegetBg/BtnSign2/Text").gameObject;
		BtnSign3Spr = transform.FindChild("PanelBg/WindegetBg/BtnSign3/Background").gameObject;
		BtnSign3Text = transform.FindChild("PanelBg/WindegetBg/BtnSign3/Text").gameObject;
		BtnSign4Spr = transform.FindChild("PanelBg/WindegetBg/BtnSign4/Background").gameObject;
		BtnSign4Text = transform.FindChild("PanelBg/WindegetBg/BtnSign4/Text").gameObject;
		BtnSign5Spr = transform.FindChild("PanelBg/WindegetBg/BtnSign5/Background").gameObject;
		BtnSign5Text = transform.FindChild("PanelBg/WindegetBg/BtnSign5/Text").gameObject;
	}
	
	private GameObject BtnSign1Spr;
	private GameObject BtnSign1Text;
	private GameObject BtnSign2Spr;
	private GameObject BtnSign2Text;
	private GameObject BtnSign3Spr;
	private GameObject BtnSign3Text;
	private GameObject BtnSign4Spr;
	private GameObject BtnSign4Text;
	private GameObject BtnSign5Spr;
	private GameObject BtnSign5Text;
	
	//按钮选中
	private void selectedBtnSign1()
	{
		// All five highlight methods follow one pattern: the chosen tab gets the selected sprite
		// and shows its text, and the other four get the unselected sprite with their text hidden.
		BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
		BtnSign1Text.SetActive(true);
		
		BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign2Text.SetActive(false);
		
		BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign3Text.SetActive(false);
		
		BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign4Text.SetActive(false);
		
		BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign5Text.SetActive(false);
		
	}
	
	//按钮选中
	private void selectedBtnSign2()
	{
		BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign1Text.SetActive(false);
		
		BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
		BtnSign2Text.SetActive(true);
		
		BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign3Text.SetActive(false);
		
		BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign4Text.SetActive(false);
		
		BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign5Text.SetActive(false);
		
	}
	
	//按钮选中
	private void selectedBtnSign3()
	{
		BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign1Text.SetActive(false);
		
		BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign2Text.SetActive(false);
		
		BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
		BtnSign3Text.SetActive(true);
		
		BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign4Text.SetActive(false);
		
		BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign5Text.SetActive(false);
	}
	
	//按钮选中
	private void selectedBtnSign4()
	{
		BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign1Text.SetActive(false);
		
		BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign2Text.SetActive(false);
		
		BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign3Text.SetActive(false);
		
		BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
		BtnSign4Text.SetActive(true);
		
		BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign5Text.SetActive(false);
	}
	
	//按钮选中
	private void selectedBtnSign5()
	{
		BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign1Text.SetActive(false);
		
		BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign2Text.SetActive(false);
		
		BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign3Text.SetActive(false);
		
		BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
		BtnSign4Text.SetActive(false);
		
		BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
		BtnSign5Text.SetActive(true);
		
	}
	
	/// <summary>
	/// 无数据的时候调用
	/// </summary>
	private void NoDataRephe()
	{
		// Sets the header art and currency icon for the current shop type, then refreshes the
		// currency labels and the arrow buttons. The cases differ only in sprite names and coin
		// id. GONG_XUN and the five legion shop types all use the same sprite and coin 12.
		mLabelTips1.enabled = true;
		
		switch(PlayerShopWnd.mTypeSign)
		{
			
		case (int)ShopType.DIAMOND_SHOP:
			mLabelTips.spriteName = "SG_UI_BShop_YuanBao";
			mLabelTips1.spriteName = "SG_UI_BShop_YuanBao";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(1).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;

			break;
		// The jade case also calls MakePixelPerfect on the refresh button's "gold" sprite, so it
		// is resized to match whatever sprite it shows.
		case (int)ShopType.JADE_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_ShenMi";
			mLabelTips1.spriteName = "SG_UI_BShop_ShenMi";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(8).CoinIcon;
			PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject,"gold").MakePixelPerfect();
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.HONOUR_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_ShengWang";
			mLabelTips1.spriteName = "SG_UI_BShop_ShengWang";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(6).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.GONG_XUN: 
			mLabelTips.spriteName = "SG_UI_BShop_GongXun";
			mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.EXPLOIT_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_YueLi";
			mLabelTips1.spriteName = "SG_UI_BShop_YueLi";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(5).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.NC_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_GuoGong";
			mLabelTips1.spriteName = "SG_UI_BShop_GuoGong";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(11).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.INLURY_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_GongXun";
			mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.REST_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_GongXun";
			mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.SOLDIERS_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_GongXun";
			mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.GUANGXIAN_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_GongXun";
			mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
		case (int)ShopType.OCCUPYLEAGUE_SHOP: 
			mLabelTips.spriteName = "SG_UI_BShop_GongXun";
			mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
			//金币图标设置
			mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
			//不显示跳转按钮
			BtnGotoShop.SetActive(false);
			//显示刷新时间
			mLabelRefresh.enabled = true;
			
			break;
			
		// An unknown type only logs a warning. The sprites keep whatever the previous shop set,
		// but the code below still runs.
		default:
			
			Debug.LogWarning("Never happen!");
			break;
		}
		mLabelTips.MakePixelPerfect();
		mLabelTips1.MakePixelPerfect();
		mSpriteShowGold.MakePixelPerfect();
		// Two icon names get a 0.99 scale and every other icon is reset to 1. The reset matters
		// because this sprite is reused when the shop type changes.
		if (mSpriteShowGold.spriteName == "Icon_8" || mSpriteShowGold.spriteName == "Icon_10")
		{
			mSpriteShowGold.transform.localScale = new Vector3(0.99f,0.99f,1);
		}
		else
		{
			mSpriteShowGold.transform.localScale = Vector3.one;
		}
		
		// The jade shop shows a countdown. While mLogictime is still at its initial -1, the same
		// format string is filled with an empty string instead of a time.
		if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
		{
			//显示时间
			if (mLogictime >= 0.0f)
			{
				mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"),PublicFunction.TransTimeSecondIntToString((int)mLogictime));
			}
			else
			{
				mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"),string.Empty);
			}
		}
		else
		{
			// Every other shop shows one fixed text instead of a countdown.
			mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000018"));
		}
		
		//刷新金币和银币
		RefreshGolds();
		
		//按钮功能开放 检测左右
		SetShopLeftRoRight();
	}
	
	//每帧刷新倒计时
	private void Update()
	{
		//刷新商店倒计时
		if (!SendSign && PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
		{
			//显示时间
			if (mLogictime >= 0.0f)
			{
				// Counts down in real seconds. The cast to int truncates for display, so 59.7
				// seconds shows as 59.
				mLogictime -= Time.deltaTime;
				mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"),PublicFunction.TransTimeSecondIntToString((int)mLogictime));
			}
			else
			{
				// The flag is set before the request is sent, so later frames fall through. Update
				// then stays idle until EndInitData or the BtnSign2 tab clear SendSign.
				SendSign = true;
				MallProxy.SendShopRefreshFrag(1);
				
				if (DebugSign)
				{
					Debug.Log("时间到，发送定时刷新消息");
				}
				
			}
		}
		
	}
	
	//备用－－－－－－－－－－－－－－－－－－－－－开始
	/// <summary>
	/// 初始化完成时的时间
	/// </summary>
	public void EndInitData()
	{
		// Completes loading after shop data is available: header, countdown from
		// MallProxy.mShopRefTime, data reload, SendSign cleared, and then the rows rebuilt.
		// mLogictime must be set before SendSign is cleared, or Update could see the old negative
		// value and send another refresh.
		proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		//自身保存角色基础信息
		info = proxy.playerBaseInfo;
		
		if (DebugSign)
		{
			Debug.Log("初始化完成");
		}
		
		//无商品显示的提示(需要手动隐藏哦)
		NoDataRephe();
		
		//设置刷新时间
		mLogictime = MallProxy.mShopRefTime;
		
		MoniTest();
		
		// Allows Update to send the next timed refresh once the new countdown reaches zero.
		SendSign = false;//设置不发送刷新消息
		
		//刷新可添加的物品
		InitPropsList(false);
		
		// Hides the RefreshAn1 indicator that OpenSendResetShopBuyCount shows while a paid refresh
		// is pending.
		PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject,"RefreshAn1").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// After a purchase, this reloads the data and redraws the visible rows and currency labels. It
	/// does not recompute wrap.maxNum, so the row count stays as it was.
	/// </summary>
	public void ReturnOnClickBuyBack()
	{
		MoniTest();
		// Redraws the current rows with the reloaded mListShopData through the InitItemDataMain
		// callback.
		wrap.RefreshList();
		RefreshGolds();
	}
	
	
	/// <summary>
	/// After a refresh, this scrolls back to the first row, reloads the data and rebuilds the wrap.
	/// It also redraws the refresh button's cost text the same way InitPropsList does.
	/// </summary>
	public void ReturnOnClickRefreshBack()
	{
		PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject,"RefreshAn1").gameObject.SetActive(false);
		if (DebugSign)
		{
			Debug.LogWarning("刷新成功");
		}
		// Scrolls back to the first row before the data is reloaded.
		wrap.first = 0;
		MoniTest();
		
		// Here the row count assumes a fixed 4 items per row, while InitPropsList uses
		// wrap.EachPageNum.
		num = mListShopData.Count;
		// Rounds up to whole rows. For example, 10 items give 10 % 4 = 2, then (10 + 2) / 4 = 3
		// rows, and 0 items give 0 rows.
		if (num % 4 == 0)
		{
			wrap.maxNum = num / 4;
		}
		else
		{
			wrap.maxNum = (num + (4 - num % 4)) / 4;
		}
		
		
		// Rebuilds the visible rows from the new maxNum and first.
		wrap.Reset(false);
		
		//刷新花钱提示 -- 商店
		
		UILabel mRefreshLabel= PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject,"Label");
		UISprite mLabelRefreshGold= PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject,"gold");
		
		MallProxy mmproxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		// For the jade shop, the cost of the next refresh comes from the refresh cost table keyed
		// by the refresh number.
		if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
		{
			mRefresh.SetActive(true);
			if (mmproxy != null)
			{
				int refreshCost = 0;
				int haveTime = mmproxy.mHaveReftimeNum;
				// The refresh count is capped at 14, so the key looked up is at most 15. For
				// example, 20 refreshes done looks up key 15, and 3 done looks up key 4.
				if (haveTime >= 14)
				{
					haveTime = 14;
				}
				if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(haveTime + 1))
				{
					refreshCost = DBStore.instance.MysticshopRefreshCostDic()[haveTime + 1].Cost;
				}
				
				// A missing key or a cost of 0 shows the free-refresh text and hides the coin
				// icon.
				if (refreshCost > 0)
				{
					mRefreshLabel.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"),refreshCost);
					mLabelRefreshGold.enabled = true;
				}
				else
				{
					mRefreshLabel.text = string.Format(Game.GetLanguageByKey("LingKai1015063"));
					mLabelRefreshGold.enabled = false;
				}
			}
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.GONG_XUN ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.INLURY_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.REST_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.SOLDIERS_SHOP||
		         PlayerShopWnd.mTypeSign == (int)ShopType.GUANGXIAN_SHOP||
		         PlayerShopWnd.mTypeSign == (int)ShopType.OCCUPYLEAGUE_SHOP)
		{
			// Scans the reset table for the row of this shop whose ResetTime is the next refresh
			// number, mHaveReftimeNum + 1. It registers that row's CostType[1] with
			// PlayerProxy.SetDiamondUse under a key chosen by shop type.
			int resetCost = 0;
			foreach(ShopReset ress in DBStore.instance.ShopResetDic().Values)
			{
				if (ress.ShopID == (int)PlayerShopWnd.mTypeSign &&
				    ress.ResetTime == mmproxy.mHaveReftimeNum + 1)
				{
					
					
					PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					// HONOUR, EXPLOIT and NC each have their own DiamondUse key, and the five
					// legion shop types share ARMY_BATTLE_SHOP_RESET. GONG_XUN matches none of
					// them, so for it only resetCost is recorded.
					if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
						
					}
					else if (PlayerShopWnd.mTypeSign == (int)ShopType.SOLDIERS_SHOP ||
					         PlayerShopWnd.mTypeSign == (int)ShopType.REST_SHOP ||
					         PlayerShopWnd.mTypeSign == (int)ShopType.INLURY_SHOP ||
					         PlayerShopWnd.mTypeSign == (int)ShopType.GUANGXIAN_SHOP||
					         PlayerShopWnd.mTypeSign == (int)ShopType.OCCUPYLEAGUE_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BATTLE_SHOP_RESET,1,ress.CostType[1],ress.ResetTime);
						
					}
					else if (PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
						
					}
					else if (PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
					}
					resetCost = ress.CostType[1];
					
				}
			}
			// Both branches hide the RefreshAn mask object, whether or not the refresh limit has
			// been reached.
			GameObject mRefreshMask = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject,"RefreshAn").gameObject;
			if (mmproxy.mHaveReftimeNum >= mMaxValue)
			{
				mRefreshMask.SetActive(false);
			}
			else
			{
				mRefreshMask.SetActive(false);
			}
			// Logs the current refresh count and the limit on every call.
			Debug.LogWarning("1 = " + mmproxy.mHaveReftimeNum + "//2 = " + mMaxValue);
				
			// For these shops the refresh button shows a fixed text with no coin icon.
			mRefreshLabel.text = string.Format(Game.GetLanguageByKey("LingKai1015042"));
			mLabelRefreshGold.enabled = false;
			
		}
	}
	//备用－－－－－－－－－－－－－－－－－－－－－结束
	
	
	public void RefreshGolds()
	{
		//自身保存角色基础信息
		proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// Picks the balance shown for the current shop's currency. GONG_XUN and the five legion
		// shop types all show info.gong. On an unknown type mShowGold keeps its previous value,
		// while silver is always taken from info.silver.
		info = proxy.playerBaseInfo;
		
		//设置显示的金币数量
		switch(PlayerShopWnd.mTypeSign)
		{
		case (int)ShopType.DIAMOND_SHOP:
			mShowGold = info.diamond;
			break;
		case (int)ShopType.JADE_SHOP:
			mShowGold = info.jade;
			break;
		case (int)ShopType.HONOUR_SHOP:
			mShowGold = info.honour;
			break;
		case (int)ShopType.GONG_XUN:
			mShowGold = info.gong;
			break;
		case (int)ShopType.EXPLOIT_SHOP:			
			mShowGold = info.exploit;
			break;
		case (int)ShopType.NC_SHOP:
			mShowGold = info.nationContribute;
			break;
		case (int)ShopType.INLURY_SHOP:
			mShowGold = info.gong;
			break;
		case (int)ShopType.REST_SHOP:
			mShowGold = info.gong;
			break;
		case (int)ShopType.SOLDIERS_SHOP:
			mShowGold = info.gong;
			break;
		case (int)ShopType.GUANGXIAN_SHOP:
			mShowGold = info.gong;
			break;
		case (int)ShopType.OCCUPYLEAGUE_SHOP:
			mShowGold = info.gong;
			break;
			
		default:
			
			Debug.LogWarning("Sign Error!");
			break;
		}
		mShowSilver = info.silver;
		// The "[b]" prefix is NGUI markup that renders the number in bold.
		mLabelShowGold.text= string.Format("[b]{0}",mShowGold.ToString());
		mLabelShowSilver.text= string.Format("[b]{0}",mShowSilver.ToString());
	}
	
	//重新获取数据并显示
	public void InitDataShopItems(int type)
	{
		// Switching shops only changes the shared type, redraws the header and requests new data
		// from MallProxy. The item list itself is reloaded later, by MoniTest in EndInitData or in
		// the return callbacks.
		PlayerShopWnd.mTypeSign = type;
		
		//无数据显示提示
		NoDataRephe();
		
		//开始请求需要显示的商品类型
		MallProxy.SendShopDatasItemsByWnd();
	}
	
	//显示的时候为了适应美术，左右两边先关闭
	private void SetShopLeftRoRight()
	{
		// Both arrow buttons are hidden first. Each SetFunctionOpenEnumKeys call below shows both
		// arrows if its feature is open at the player's level, so the arrows end up visible if any
		// listed feature is open.
		GameObject BtnSign1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
		                                                                        "PanelBuy/BtnSign1").gameObject;
		BtnSign1.SetActive(false);
		GameObject BtnSign2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
		                                                                        "PanelBuy/BtnSign2").gameObject;
		BtnSign2.SetActive(false);
		
		
		//显示的时候为了适应美术，左右两边先关闭
		if (PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP)
		{
			SetFunctionOpenEnumKeys(2);
			SetFunctionOpenEnumKeys(1);
			SetFunctionOpenEnumKeys(3);
			SetFunctionOpenEnumKeys(5);
			SetFunctionOpenEnumKeys(4);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.GONG_XUN)
		{
			SetFunctionOpenEnumKeys(6);
			SetFunctionOpenEnumKeys(2);
			SetFunctionOpenEnumKeys(1);
			SetFunctionOpenEnumKeys(3);
			SetFunctionOpenEnumKeys(5);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP)
		{
			SetFunctionOpenEnumKeys(6);
			SetFunctionOpenEnumKeys(4);
			SetFunctionOpenEnumKeys(2);
			SetFunctionOpenEnumKeys(1);
			SetFunctionOpenEnumKeys(3);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP)
		{
			SetFunctionOpenEnumKeys(6);
			SetFunctionOpenEnumKeys(4);
			SetFunctionOpenEnumKeys(5);
			SetFunctionOpenEnumKeys(2);
			SetFunctionOpenEnumKeys(1);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.DIAMOND_SHOP)
		{
			SetFunctionOpenEnumKeys(6);
			SetFunctionOpenEnumKeys(4);
			SetFunctionOpenEnumKeys(5);
			SetFunctionOpenEnumKeys(3);
			SetFunctionOpenEnumKeys(2);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
		{
			SetFunctionOpenEnumKeys(6);
			SetFunctionOpenEnumKeys(4);
			SetFunctionOpenEnumKeys(5);
			SetFunctionOpenEnumKeys(3);
			SetFunctionOpenEnumKeys(1);
		}
		
		
	}
	
	/// <summary>
	/// Maps ids 1 to 6 to FunctionOpen keys, with any other id mapped to TYPE_1. It compares
	/// info.level with that feature's OpenLevel, so info must already be set. It only ever shows
	/// the arrows and never hides them.
	/// </summary>
	private void SetFunctionOpenEnumKeys(int id)
	{
		FunctionOpen.EnumKeys tmpKey;
		if (id == 1)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_9;//队友系統
		}
		else if (id == 2)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_T2;//熔炉
		}
		else if (id == 3)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_11;//竞技场
		}
		else if (id == 4)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_12;//论功行赏
		}
		else if (id == 5)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_10;//军团
		}
		else if (id == 6)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_14;//国战
		}
		else
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_1;//强化系统
		}
		
		//开启左边
		if (info.level >= DBStore.instance.getFunctionOpen((int)tmpKey).OpenLevel)
		{
			GameObject BtnSign1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
			                                                                        "PanelBuy/BtnSign1").gameObject;
			BtnSign1.SetActive(true);
			GameObject BtnSign2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
			                                                                        "PanelBuy/BtnSign2").gameObject;
			BtnSign2.SetActive(true);

		}
	}
	
	//显示的时候为了适应美术，左右两边先关闭
	private void SetShopLeft()
	{
		// Walks a fixed list of candidate ids for the current shop. The first one whose feature is
		// open at the player's level switches the shop through SetEnumKeys, and the walk stops
		// there. If none are open, nothing changes.
		if (PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP)
		{
			if (SetEnumKeys(2))
			{
				return;
			}
			if (SetEnumKeys(1))
			{
				return;
			}
			if (SetEnumKeys(3))
			{
				return;
			}
			if (SetEnumKeys(5))
			{
				return;
			}			
			// The last candidate's return value is ignored because nothing follows it.
			SetEnumKeys(4);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.GONG_XUN)
		{
			if (SetEnumKeys(6))
			{
				return;
			}
			if (SetEnumKeys(2))
			{
				return;
			}
			if (SetEnumKeys(1))
			{
				return;
			}
			if (SetEnumKeys(3))
			{
				return;
			}			
			SetEnumKeys(5);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP)
		{
			if (SetEnumKeys(4))
			{
				return;
			}
			if (SetEnumKeys(6))
			{
				return;
			}
			if (SetEnumKeys(2))
			{
				return;
			}
			if (SetEnumKeys(1))
			{
				return;
			}			
			SetEnumKeys(3);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP)
		{
			if (SetEnumKeys(5))
			{
				return;
			}
			if (SetEnumKeys(4))
			{
				return;
			}
			if (SetEnumKeys(6))
			{
				return;
			}
			if (SetEnumKeys(2))
			{
				return;
			}			
			SetEnumKeys(1);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.DIAMOND_SHOP)
		{
			if (SetEnumKeys(3))
			{
				return;
			}
			if (SetEnumKeys(5))
			{
				return;
			}
			if (SetEnumKeys(4))
			{
				return;
			}
			if (SetEnumKeys(6))
			{
				return;
			}			
			SetEnumKeys(2);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
		{
			if (SetEnumKeys(1))
			{
				return;
			}
			if (SetEnumKeys(3))
			{
				return;
			}
			if (SetEnumKeys(5))
			{
				return;
			}
			if (SetEnumKeys(4))
			{
				return;
			}			
			SetEnumKeys(6);
		}
	}
	
	//显示的时候为了适应美术，左右两边先关闭
	private void SetShopRight()
	{
		// Same walk as SetShopLeft, in a different order per shop, so stepping right reaches a
		// different neighbour than stepping left.
		if (PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP)
		{
			if (SetEnumKeys(4))
			{
				return;
			}
			if (SetEnumKeys(5))
			{
				return;
			}
			if (SetEnumKeys(3))
			{
				return;
			}
			if (SetEnumKeys(1))
			{
				return;
			}			
			SetEnumKeys(2);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.GONG_XUN)
		{
			if (SetEnumKeys(5))
			{
				return;
			}
			if (SetEnumKeys(3))
			{
				return;
			}
			if (SetEnumKeys(1))
			{
				return;
			}
			if (SetEnumKeys(2))
			{
				return;
			}			
			SetEnumKeys(6);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP)
		{
			if (SetEnumKeys(3))
			{
				return;
			}
			if (SetEnumKeys(1))
			{
				return;
			}
			if (SetEnumKeys(2))
			{
				return;
			}
			if (SetEnumKeys(6))
			{
				return;
			}			
			SetEnumKeys(4);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP)
		{
			if (SetEnumKeys(1))
			{
				return;
			}
			if (SetEnumKeys(2))
			{
				return;
			}
			if (SetEnumKeys(6))
			{
				return;
			}
			if (SetEnumKeys(4))
			{
				return;
			}			
			SetEnumKeys(5);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.DIAMOND_SHOP)
		{
			if (SetEnumKeys(2))
			{
				return;
			}
			if (SetEnumKeys(6))
			{
				return;
			}
			if (SetEnumKeys(4))
			{
				return;
			}
			if (SetEnumKeys(5))
			{
				return;
			}			
			SetEnumKeys(3);
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
		{
			if (SetEnumKeys(6))
			{
				return;
			}
			if (SetEnumKeys(4))
			{
				return;
			}
			if (SetEnumKeys(5))
			{
				return;
			}
			if (SetEnumKeys(3))
			{
				return;
			}			
			SetEnumKeys(1);
		}
	}
	
	//显示的时候为了适应美术，左右两边先关闭
	private bool SetEnumKeys(int id)
	{
		// Uses the same id-to-key mapping as SetFunctionOpenEnumKeys. Unlike that method, it
		// switches the shop instead of showing the arrows.
		FunctionOpen.EnumKeys tmpKey;
		if (id == 1)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_9;//队友系統
		}
		else if (id == 2)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_T2;//熔炉
		}
		else if (id == 3)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_11;//竞技场
		}
		else if (id == 4)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_12;//论功行赏
		}
		else if (id == 5)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_10;//军团
		}
		else if (id == 6)
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_14;//国战
		}
		else
		{
			tmpKey = FunctionOpen.EnumKeys.TYPE_1;//强化系统
		}
		
		// The FunctionOpen row is used without a null check, so every mapped key needs a row in
		// the table.
		FunctionOpen mtmp = DBStore.instance.getFunctionOpen((int)tmpKey);
		
		//开启左边
		if (info.level >= mtmp.OpenLevel)
		{
			// The small id itself, from 1 to 6, is passed on as the new shop type.
			InitDataShopItems(id);
			return true;
		}
		else
		{
			return false;
		}
	}
	
	//刷新可添加的物品
	private void InitPropsList(bool bol)
	{
		//刷新花钱提示 -- 商店
		UILabel mRefreshLabel= PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject,"Label");
		// Sets up the refresh button for the current shop, hooks the colliders, hides the buy
		// panel, then sizes and resets the wrap. The argument bol is passed straight to
		// wrap.Reset.
		UISprite mLabelRefreshGold= PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject,"gold");
		
		MallProxy mmproxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
		{
			// In the jade branch mmproxy is used without a null check, so MallProxy must be
			// registered with the Facade.
			mRefresh.SetActive(true);

			int refreshCost = 0;
			int haveTime = mmproxy.mHaveReftimeNum;
			// Same cap as in ReturnOnClickRefreshBack: the cost key is at most 15.
			if (haveTime >= 14)
			{
				haveTime = 14;
			}
			if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(haveTime + 1))
			{
				refreshCost = DBStore.instance.MysticshopRefreshCostDic()[haveTime + 1].Cost;
			}
			
			if (refreshCost > 0)
			{
				mRefreshLabel.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"),refreshCost);
				mLabelRefreshGold.enabled = true;
			}
			else
			{
				mRefreshLabel.text = string.Format(Game.GetLanguageByKey("LingKai1015063"));
				mLabelRefreshGold.enabled = false;
			}
		}
		else if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.GONG_XUN ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.INLURY_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.REST_SHOP ||
		         PlayerShopWnd.mTypeSign == (int)ShopType.SOLDIERS_SHOP||
		         PlayerShopWnd.mTypeSign == (int)ShopType.GUANGXIAN_SHOP||
		         PlayerShopWnd.mTypeSign == (int)ShopType.OCCUPYLEAGUE_SHOP)
		{
			int resetCost = 0;
			// Same reset-cost lookup and SetDiamondUse registration as in ReturnOnClickRefreshBack
			// and in the Refresh click.
			foreach(ShopReset ress in DBStore.instance.ShopResetDic().Values)
			{
				if (ress.ShopID == (int)PlayerShopWnd.mTypeSign &&
				    ress.ResetTime == mmproxy.mHaveReftimeNum + 1)
				{
					
					
					PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);

					}
					else if (PlayerShopWnd.mTypeSign == (int)ShopType.SOLDIERS_SHOP ||
					         PlayerShopWnd.mTypeSign == (int)ShopType.REST_SHOP ||
					         PlayerShopWnd.mTypeSign == (int)ShopType.INLURY_SHOP ||
					         PlayerShopWnd.mTypeSign == (int)ShopType.GUANGXIAN_SHOP ||
					         PlayerShopWnd.mTypeSign == (int)ShopType.OCCUPYLEAGUE_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BATTLE_SHOP_RESET,1,ress.CostType[1],ress.ResetTime);

					}
					else if (PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);

					}
					else if (PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP)
					{
						_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
					}
					resetCost = ress.CostType[1];
 
				}
			}
			GameObject mRefreshMask = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject,"RefreshAn").gameObject;
			if (mmproxy.mHaveReftimeNum >= mMaxValue)
			{
				mRefreshMask.SetActive(false);
			}
			else
			{
				mRefreshMask.SetActive(false);
			}
			
			
			// Non-jade shops always show the refresh label, with fixed text.
			mLabelRefresh.enabled = true;
			mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000018"));
			mRefreshLabel.text = string.Format(Game.GetLanguageByKey("LingKai1015042"));
			mLabelRefreshGold.enabled = false;
		}
		
		//加载 每一个按钮
		BoxCollider[] boxColliders=gameObject.GetComponentsInChildren<BoxCollider>();
		
		// Without the true argument only active colliders are found, so hidden ones keep the
		// handler that Start gave them.
		foreach(BoxCollider boxCollider in boxColliders)
		{
			UIEventListener listener= UIEventListener.Get(boxCollider.gameObject);
			listener.onClick=DealClickUIButton;
		}
		
		// The buy panel is closed and moved back to the origin whenever the list is rebuilt.
		mPanelBuy.SetActive(false);
		mPanelBuy.transform.localPosition = Vector3.zero;
		
		// The wrap supplies the number of items per row and the x spacing between cells. Both are
		// used here and in the row coroutine.
		wrap = mGameObjectItems.GetComponent<PUIWrapContent> ();
		
		//显示的物品现在的数量
		num = mListShopData.Count;
		EachTypeNum = wrap.EachPageNum;
		EachTypeSpacing = wrap.EachPageSpacing;
		
		// Rounds up to whole rows. For example, 4 per row and 9 items give 9 % 4 = 1, then (9 + 3)
		// / 4 = 3 rows. An EachPageNum of 0 throws DivideByZeroException.
		if (num % EachTypeNum == 0)
		{
			wrap.maxNum = num / EachTypeNum;
		}
		else
		{
			wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
		}
		
		// Any count from 1 to EachTypeNum gives exactly one row.
		if (num <= EachTypeNum && num > 0)
		{
			wrap.maxNum = 1;
		}
		wrap.first = 0;
		
		// The wrap calls InitItemDataMain with a row index for each row it shows, and forwards
		// cell clicks to DealClickUIButton.
		wrap.updateItemCallback = InitItemDataMain;
		wrap.clickCallback = DealClickUIButton;
		wrap.Reset (bol);
		
		// Scrolling is turned off when there are two rows or fewer.
		if(wrap.maxNum <= 2){
			mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled=false;
		}else{
			mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled=true;
		}
		
		//无物品时显示提示
		if(wrap.maxNum > 0){
			// The "nothing available" label is shown only when there are no rows.
			mLabelShowText.enabled=false;
		}else{
			mLabelShowText.enabled=true;
		}
	}
	
	
	/// <summary>
	/// Each row is filled in a coroutine so that, while Refreshbol is true, the work is spread over
	/// frames.
	/// </summary>
	private void InitItemDataMain(GameObject item, int index)
	{
		StartCoroutine(InitItemDataMain1(item,index));
	}

	/// <summary>
	/// The child "Item" is the template cell and column 0. Clones named "Item0" and up fill the
	/// remaining columns of the row. Cells left over from earlier calls are found by name and
	/// reused, and the missing ones are cloned.
	/// </summary>
	private IEnumerator InitItemDataMain1(GameObject item, int index)
	{
		// Has one flag per clone column, EachTypeNum - 1 in all. A flag is true once a cell with
		// that name exists.
		List<bool> intlist = new List<bool>();
		GameObject items = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject,
		                                                                     "Item").gameObject;
		List<GameObject> objlist = new List<GameObject>();
		
		for(int i = 0;i < EachTypeNum - 1;i++)
		{
			intlist.Add(false);
		}
		Transform mmtran = items.transform.parent;
		for (int i = 0; i < mmtran.childCount; i++)
		{
			GameObject tmpObj = mmtran.GetChild(i).gameObject;
			
			for (int kk = 0; kk < EachTypeNum; kk++)
			{
				if (tmpObj.name == "Item" + kk)
				{
					// Existing clones are hidden first and shown again later only if their item
					// index is in range.
					tmpObj.SetActive(false);
					intlist[kk] = true;
					objlist.Add(tmpObj);
				}
			}
		}
		
		if (Refreshbol)
		{
			// Yielding any plain value in a Unity coroutine waits one frame.
			yield return 1;
		}
		for(int i = 0;i < intlist.Count;i++)
		{
			if (!intlist[i])
			{
				GameObject clone = Instantiate(items) as GameObject;
				clone.transform.parent = items.transform.parent;
				// Clone i sits (i + 1) spacings to the right of the template. For example, with a
				// spacing of 200, "Item0" sits 200 to the right and "Item1" sits 400 to the right.
				clone.transform.localPosition = new Vector3(items.transform.localPosition.x + (i + 1) * EachTypeSpacing,
				                                            items.transform.localPosition.y,
				                                            items.transform.localPosition.z);
				clone.transform.localScale = Vector3.one;
				
				clone.name = "Item" + i;
				intlist[i] = true;
				objlist.Add(clone);
				// Clones are created after InitPropsList hooked the colliders, so their colliders
				// are hooked here.
				BoxCollider[] mColliders=clone.gameObject.GetComponentsInChildren<BoxCollider>();
				foreach(BoxCollider mCollider in mColliders)
				{
					UIEventListener listener= UIEventListener.Get(mCollider.gameObject);
					listener.onClick=DealClickUIButton;
				}
				clone.SetActive(false);
			}
		}
		// Turns the row index into the first item index. For example, row 2 with 4 per row starts
		// at item 8, so the clones show items 9, 10 and 11.
		index = index * EachTypeNum;
		InitItemData(items, index);
		items.SetActive(false);
		
		if (Refreshbol)
		{
			yield return 1;
		}
		items.SetActive(true);
		for(int i = 0;i < objlist.Count;i++)
		{
			// Clone i shows item index + i + 1 and stays hidden when that index is past the end of
			// the list.
			if (index + (i + 1) >= num)
			{
				objlist[i].SetActive(false);
			}
			else
			{
				// The cell is turned off and then on again, with an optional frame wait between,
				// so it is re-enabled after its contents are refilled.
				objlist[i].SetActive(false);
				if (Refreshbol)
				{
					yield return 1;
				}
				objlist[i].SetActive(true);
				
				InitItemData(objlist[i], (index + i + 1));
			}
		}
		yield return 0.001;
	}
	
	
	//显示每一个需要显示的物品
	private void InitItemData(GameObject item, int index)
	{
		// The item index is stored as the cell's own label text even when it is out of range. The
		// Buy branch reads it back from the button's parent to find which item was clicked.
		item.GetComponent<UILabel>().text = index.ToString();
		if (index >= mListShopData.Count)
		{
			return;
		}
		
		Shopitem tmpShopData = mListShopData[index];
		
		UILabel _name= PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject,"Icon/Label");
		UILabel _kucun= PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject,"Text/Text");
		UILabel _gold= PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject,"Gold/Gold");
		UILabel _goldType= PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject,"Gold/Text");
		UISprite _goldTypeImage= PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject,"Gold/Pic");
		UISprite _sprite= PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject,"Icon");
		UISprite _hasNone= PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject,"HasNone");
		UILabel _vip = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject,"VIP");
		
		// Reuses an existing child named "BtnIcon" if the cell has one, and otherwise asks the
		// resource manager to create an icon from null. If several children match, the last one
		// wins.
		bool reused = false;
		GameObject icon = null;
		Transform iconParent = _sprite.transform;
		for(int i = 0;i<iconParent.childCount;i++)
		{
			GameObject child = iconParent.GetChild(i).gameObject;
			if (child.name == "BtnIcon")
			{
				icon = Game.GetResourceManager().GetIconByKey(child,tmpShopData.ShopItemID,IconType.GemIcon,
				                                             (int)EnumGemIconSize.EGIS_40,IconSize.Fine);
				reused = true;
			}
		}
		if (!reused)
		{
			icon = Game.GetResourceManager().GetIconByKey(icon,tmpShopData.ShopItemID,IconType.GemIcon,
			                                             (int)EnumGemIconSize.EGIS_40,IconSize.Fine);
		}
		icon.transform.parent = _sprite.transform;
		icon.transform.localPosition = Vector3.zero;
		icon.transform.localScale = Vector3.one;
		icon.name = "BtnIcon";
		// The scale is set twice, and the 0.8 value is the one that takes effect.
		icon.transform.localScale = new Vector3(0.8f,0.8f,1);
		
		//处理情景为没有icon
		icon.GetComponent<BoxCollider>().enabled = false;
		// The base sprite is hidden because the icon object now draws the item.
		_sprite.enabled = false;
		UIEventListener listenerss= UIEventListener.Get(icon);
		listenerss.onClick=DealClickUIButton;
		
		//通过key值读取icon 名称
		if (mShopXml.ContainsKey(tmpShopData.ShopItemID))
		{
			// The atlas is changed only when the resource manager finds one for this icon name.
			if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[tmpShopData.ShopItemID].ItemIcon) != null)
			{
				_sprite.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[tmpShopData.ShopItemID].ItemIcon);
			}
			
		}
		else
		{
			// An unknown item id only logs here, and the lookup below then throws
			// KeyNotFoundException for it.
			Debug.LogWarning(tmpShopData.ShopItemID);
		}
		
		_sprite.spriteName = mShopXml[tmpShopData.ShopItemID].ItemIcon;
		
		switch(tmpShopData.CostValue[0])
		{
		case (int)PropertyType.COIN_TYPE_DIAMOND:
			_goldTypeImage.spriteName = "SG_UI_AIngame_gold";
			break;
		case (int)PropertyType.COIN_TYPE_SILVER:
			_goldTypeImage.spriteName = "SG_UI_AIngame_silver";
			break;
		case (int)PropertyType.COIN_TYPE_EXPLOIT:
			_goldTypeImage.spriteName = "SG_UI_BTrial_exploit";
			break;
		case (int)PropertyType.COIN_TYPE_HONOUR:
			_goldTypeImage.spriteName = "SG_UI_BPvp_reputation";
			break;
		case (int)PropertyType.COIN_TYPE_JADE:
			_goldTypeImage.spriteName = "JiangHun_Icon";
			break;
		case (int)PropertyType.COIN_TYPE_NC:
			_goldTypeImage.spriteName = "SG_UI_BCAMP_Offer";
			break;
		case (int)PropertyType.COIN_TYPE_GONGXUN:
			_goldTypeImage.spriteName = "SG_UI_BPvp_reputation";
			break;
		
		}
		
		// The currency icon finally comes from the coin table for the cost type, which replaces
		// whatever name the switch above set.
		_goldTypeImage.spriteName = DBStore.instance.getCoin(tmpShopData.CostValue[0]).CoinIcon;
		_goldTypeImage.MakePixelPerfect();
		if (_goldTypeImage.spriteName == "Icon_8" || _goldTypeImage.spriteName == "Icon_10")
		{
			_goldTypeImage.transform.localScale = new Vector3(0.99f,0.99f,1);
		}
		else
		{
			_goldTypeImage.transform.localScale = Vector3.one;
		}
		
		//名字位置
		_name.transform.localPosition = new Vector3(0,_name.transform.localPosition.y,_name.transform.localPosition.z);
		
		//VIP标志
		_vip.gameObject.SetActive(false);
		//需求vip等级-判定显示
		if (tmpShopData.Limit != null && tmpShopData.Limit.Count > 1)
		{
			// A limit list of the form [COND_VIPLEVEL, level] shows a VIP tag when the required
			// level is above the player's. The name then moves to x = 40 to make room; for
			// example, a required 5 with a player VIP level of 3 shows the tag.
			if (tmpShopData.Limit[0] == (int)PropertyType.COND_VIPLEVEL &&
			    tmpShopData.Limit[1] > info.vipLevel)
			{
				_vip.text = string.Format(Game.GetLanguageByKey("LingKai1015026"),tmpShopData.Limit[1]);
				_vip.gameObject.SetActive(true);
				_name.transform.localPosition = new Vector3(40,_name.transform.localPosition.y,_name.transform.localPosition.z);
			}
		}


		// Count is the stock left. A Count of 0 or less shows the sold-out overlay.
		if (tmpShopData.Count > 0)
		{
			_hasNone.gameObject.SetActive(false);
		}
		else
		{
			_hasNone.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(_hasNone.gameObject, "HasNone/name").text= Game.GetLanguageByKey("MainUI00029");
		}
		
		// If the player's league holds no city for this shop, a notice label appears, the refresh
		// button hides, and every cell gets the other overlay text. This overrides the stock
		// overlay above.
		if (!SetShopLegionIsCanBuy(PlayerShopWnd.mTypeSign))
		{
			PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject,"PanelBg/WindegetBg/Label").gameObject.SetActive(true);
			mRefresh.gameObject.SetActive(false);
		
			_hasNone.gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel>(_hasNone.gameObject, "HasNone/name").text= Game.GetLanguageByKey("MainUI00030");
		}
		else
		{
			PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject,"PanelBg/WindegetBg/Label").gameObject.SetActive(false);
			mRefresh.gameObject.SetActive(true);
		}
		
		//其他
		_gold.text= string.Format("[b]{0}",tmpShopData.CostValue[1].ToString());
		
		// CountCondition values 1, 2 and 3 each choose their own text key, and any other value
		// uses the default one. Every format is given Count.
		if (tmpShopData.CountCondition == 1)
		{
			_goldType.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000015"),tmpShopData.Count);
		}
		else if (tmpShopData.CountCondition == 2)
		{
			_goldType.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000016"),tmpShopData.Count);
		}
		else if (tmpShopData.CountCondition == 3)
		{
			_goldType.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000017"),tmpShopData.Count);
		}
		else
		{
			_goldType.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000007"),tmpShopData.Count);
		}

		// The name is drawn bold from the localized item name and then coloured per item.
		_name.text = string.Format("[b]{0}",Game.GetLanguageByKey(mShopXml[tmpShopData.ShopItemID].ItemName));
		
		PlayerShopWnd.AddColourWithLabel(_name,tmpShopData.ShopItemID);
	}
	
	/// <summary>
	/// Scans the city table for rows whose Shop equals ind. It returns true as soon as one of the
	/// league's cities in selfInfo.wCity has that city id and the player's leagueID as defender.
	/// With no such city it returns false.
	/// </summary>
	private bool SetShopLegionIsCanBuy(int ind)
	{
		foreach(GuildBattleCity index in DBStore.instance.GuildBattleCityDic().Values)
		{
			if (index.Shop == ind)
			{
				LeagueFightProxy tmpleaguefig = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
				
				for (int j = 0; j < tmpleaguefig.selfInfo.wCity.Count; j++)
				{
					if (tmpleaguefig.selfInfo.wCity[j].byCityId == index.CityID && 
					    tmpleaguefig.selfInfo.wCity[j].dwDefendLegueId == info.leagueID)
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	//chooseUseNum向上加i
	//chooseUseNum向下减i
	private void addvo (Shopitem lis, int indd)
	{
		// Shows the total cost as unit price times quantity. For example, a price of 30 and a
		// quantity of 4 show 120, turned red below when the balance of the item's currency is
		// lower.
		mBuyText5.text = string.Format("[b][4f392c]{0}",(this.itd.CostValue[1]*ChooseUseNum));
		
		if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_DIAMOND))
		{
			if (proxy.playerBaseInfo.diamond < this.itd.CostValue[1]*ChooseUseNum)
			{
				mBuyText5.text = string.Format("[b][FF0000]" 
				                               + "{0}",(this.itd.CostValue[1]*ChooseUseNum));
			}
		}
		else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_SILVER))
		{
			if (proxy.playerBaseInfo.silver < this.itd.CostValue[1]*ChooseUseNum)
			{
				mBuyText5.text = string.Format("[b][FF0000]" 
				                               + "{0}",(this.itd.CostValue[1]*ChooseUseNum));
			}
		}
		else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_HONOUR))
		{
			if (proxy.playerBaseInfo.honour < this.itd.CostValue[1]*ChooseUseNum)
			{
				mBuyText5.text = string.Format("[b][FF0000]" 
				                               + "{0}",(this.itd.CostValue[1]*ChooseUseNum));
			}
		}
		else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_GONGXUN))
		{
			if (proxy.playerBaseInfo.gong < this.itd.CostValue[1]*ChooseUseNum)
			{
				mBuyText5.text = string.Format("[b][FF0000]" 
				                               + "{0}",(this.itd.CostValue[1]*ChooseUseNum));
			}
		}
		else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_EXPLOIT))
		{
			if (proxy.playerBaseInfo.exploit < this.itd.CostValue[1]*ChooseUseNum)
			{
				mBuyText5.text = string.Format("[b][FF0000]" 
				                               + "{0}",(this.itd.CostValue[1]*ChooseUseNum));
			}
		}
		else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_NC))
		{
			if (proxy.playerBaseInfo.nationContribute < this.itd.CostValue[1]*ChooseUseNum)
			{
				mBuyText5.text = string.Format("[b][FF0000]" 
				                               + "{0}",(this.itd.CostValue[1]*ChooseUseNum));
			}
		}
		else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_JADE))
		{
			if (proxy.playerBaseInfo.jade < this.itd.CostValue[1]*ChooseUseNum)
			{
				mBuyText5.text = string.Format("[b][FF0000]" 
				                               + "{0}",(this.itd.CostValue[1]*ChooseUseNum));
			}
		}
		
		// The two "App" buttons lower the quantity and the two "Add" buttons raise it, despite the
		// variable names.
		GameObject mAddFiveBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
		                                                                           "PanelBuy/PanelBuy/App5").gameObject;
		GameObject mAppFiveBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
		                                                                           "PanelBuy/PanelBuy/App").gameObject;
		GameObject mAddPioneeBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
		                                                                             "PanelBuy/PanelBuy/Add5").gameObject;
		GameObject mAppPioneeBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject,
		                                                                             "PanelBuy/PanelBuy/Add").gameObject;
		
		Shopitem _proItem = null;
		_proItem = lis;
		
		int count1 = 0;
		count1 = lis.Count;
		// At quantity 1 or below, both decrease buttons are disabled.
		if (indd <= 1)
		{
			RecyclingProxy.SetAddAndAppBtn(mAddFiveBtn.gameObject,false);
			RecyclingProxy.SetAddAndAppBtn(mAppFiveBtn.gameObject,false);
		}
		else
		{
			RecyclingProxy.SetAddAndAppBtn(mAddFiveBtn.gameObject, true);
			RecyclingProxy.SetAddAndAppBtn(mAppFiveBtn.gameObject, true);
		}
		
		// When the quantity reaches the item's stock Count, both increase buttons are disabled.
		if (indd >= count1)
		{
			RecyclingProxy.SetAddAndAppBtn(mAddPioneeBtn.gameObject,false);
			RecyclingProxy.SetAddAndAppBtn(mAppPioneeBtn.gameObject,false);
		}
		else
		{
			RecyclingProxy.SetAddAndAppBtn(mAddPioneeBtn.gameObject, true);
			RecyclingProxy.SetAddAndAppBtn(mAppPioneeBtn.gameObject, true);
		}
	}

	private void DealClickUIButton(GameObject clickBtn)
	{
		// Each branch handles one button name. A name that matches none of them does nothing.
		if (clickBtn.name.Equals("CloseBtn"))
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerShopLegionWnd.NAME,false);
		}
		//Buy
		else if(clickBtn.name.Equals("Buy"))
		{
			// After the first purchase click, row rebuilds stop yielding frames.
			Refreshbol = false;
			int eee = 0;
			// The item index comes from the label text that InitItemData wrote on the cell. If the
			// text does not parse, the index stays 0, which is the first item.
			int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text,out eee);

			itd = mListShopData[eee];
			gShopItemWhithClick = itd;

			if(DebugSign)
			{
				Debug.Log("发送购买消息,购买的物品id = " + itd.ShopItemID);
			}
			
			// A sold-out item plays the error sound and the panel stays closed.
			if (itd.Count <= 0)
			{
				if(DebugSign)
				{
					Debug.LogWarning("该商品已经达到购买上限！");
				}
				Game.GetAudioManager().PlayUIAudio(1002);
				return;
			}
			else
			{
				Game.GetAudioManager().PlayUIAudio(1001);
			}
			
			
			objclick = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject,
			                                                             "Icon").gameObject;
			// The first two cells of a row anchor feedback to the right, and the rest to the left.
			if (clickBtn.transform.parent.name == "Item0" || clickBtn.transform.parent.name == "Item")
			{
				objclickbol = ErrorCodeWnd.POSANCHOR.RIGHT;
			}
			else
			{
				objclickbol = ErrorCodeWnd.POSANCHOR.LEFT;
			}
			
			
			//显示购买界面
			mPanelBuy.SetActive(true);
			//存储购物ID
			mMainBuyId = itd.ID;
			
			uint _haveNum = 0;
			PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
			// The pack loop keeps the last matching entry. A hero fragment match in the next loop
			// then replaces that value.
			foreach(PlayerBagProxy.PackItem index in bagProxy.packItems.Values)
			{
				if (index.serverInfo.tid == itd.ShopItemID)
				{
					_haveNum = index.serverInfo.count;
				}
				
			}
			
			foreach(PlayerBagProxy.HeroPackItem index in bagProxy.heroFragmentItems.Values)
			{
				if (index.serverInfo.tid == itd.ShopItemID)
				{
					_haveNum = index.serverInfo.count;
					break;
				}
				
			}
			
			//显示的物品现在的物品的图片
			bool reused = false;
			GameObject icon = null;
			Transform iconParent = mBuyPic1.transform;
			for(int i = 0;i<iconParent.childCount;i++)
			{
				GameObject child = iconParent.GetChild(i).gameObject;
				if (child.name == "BtnIcon")
				{
					// Uses the same icon reuse as InitItemData, at the larger icon size.
					icon = Game.GetResourceManager().GetIconByKey(child,itd.ShopItemID,IconType.GemIcon,
					                                             (int)EnumGemIconSize.EGIS_94,IconSize.Fine);
					reused = true;
				}
			}
			if (!reused)
			{
				icon = Game.GetResourceManager().GetIconByKey(icon,itd.ShopItemID,IconType.GemIcon,
				                                             (int)EnumGemIconSize.EGIS_94,IconSize.Fine);
			}
			icon.transform.parent = mBuyPic1.transform;
			icon.transform.localPosition = new Vector3(0,5,0);
			icon.transform.localScale = Vector3.one;
			icon.name = "BtnIcon";
			icon.transform.localScale = new Vector3(0.999f,0.999f,1);
			
			//处理情景为没有icon
			mBuyPic1.enabled = false;
			
			
			//显示的物品现在的物品的价格类型
			mBuyPic2.spriteName = DBStore.instance.getCoin(itd.CostValue[0]).CoinIcon;
			mBuyPic2.MakePixelPerfect();
			// Applies the same 0.99 scale rule as the header icon.
			if (mBuyPic2.spriteName == "Icon_8" || mBuyPic2.spriteName == "Icon_10")
			{
				mBuyPic2.transform.localScale = new Vector3(0.99f,0.99f,1);
			}
			else
			{
				mBuyPic2.transform.localScale = Vector3.one;
			}
			
			//显示的物品现在的物品的名字
			mBuyText1.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemName)) ;
			// Colours the item name the same way as in the grid.
			PlayerShopWnd.AddColourWithLabel(mBuyText1,itd.ShopItemID);
			
			//显示的物品现在的物品的数量
			mBuyText2.gameObject.SetActive(true);
			mBuyText2.text = string.Format(Game.GetLanguageByKey("ShopUI00000009"),_haveNum);
			// The owned count is unsigned, so this hides the line only when the player owns none.
			if (_haveNum <= 0)
			{
				mBuyText2.gameObject.SetActive(false);
			}

			// 显示的物品现在的物品的描述
			if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
			{
				// Hero fragments show how many are needed to combine and the localized name of the
				// hero they combine into.
				mBuyText3.text= string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"),
				                                      DBStore.instance.getItem(itd.ShopItemID).CombineCount,
				                                      Game.GetLanguageByKey(
						DBStore.instance.getHero(DBStore.instance.getItem(
							itd.ShopItemID).CombineResult).NameID));
			}
			else if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.GEM)
			{
				// Gem text puts the gem's own description, formatted with its Effect values, into
				// the item's description. If there is no gem row, the previous text stays.
				SanGuo.DB.Gem  gemItem = DBStore.instance.getGem(itd.ShopItemID);
				if (gemItem != null)
				{
					string _propTypeName = CommonDefine.PropertyType(gemItem.PropID).name;
					object[] _props = gemItem.Effect.ToArray();
					mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes),
					                                Game.GetLanguageByKey(gemItem.Des,_props));
				}
			}
			else if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.HORSE_EQUIP)
			{
				// Mount equipment shows its first property name and value; for example, a property
				// with count 50 shows its name followed by "+50".
				MountsEquip mountsEquipItem = DBStore.instance.getMountsEquip(itd.ShopItemID);
				
				if (mountsEquipItem != null)
				{
					MountsEquip mountsEquipItemm = DBStore.instance.getMountsEquip(itd.ShopItemID);
					if (mountsEquipItemm != null && mountsEquipItemm.Prop.Count > 0)
					{
						string _propTypeName = CommonDefine.PropertyType(mountsEquipItemm.Prop[0].id).name;
						mBuyText3.text = string.Format(Game.GetLanguageByKey(
							mShopXml[itd.ShopItemID].ItemDes), Game.GetLanguageByKey(_propTypeName) 
						                                + " +" + mountsEquipItemm.Prop[0].count.ToString());
					}
				}
				
			}
			else
			{

				// Every other item type formats its description with ItemEffectValue.
				mBuyText3.text= string.Format("[b]" + Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes),
				                              mShopXml[itd.ShopItemID].ItemEffectValue);
				
			}
			
			// For these three item ids, the second description is appended after a blank line.
			if (itd.ShopItemID == 40000009 || itd.ShopItemID == 40000010 || itd.ShopItemID == 40000011)
			{
				mBuyText3.text= string.Format("{0}\n\n{1}",mBuyText3.text,Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes1));
			}

			//魂魄描述图片
			UILabel mtmTmp = PublicFunction.GetComponentByLocalPath<UILabel>(mBuyText3.gameObject,"Desc");
			// Places the secondary label 20 units below the printed height of the description, so
			// it never overlaps, whatever the text length.
			mtmTmp.transform.localPosition = new Vector3(0,-mBuyText3.printedSize.y - 20,0);
			mtmTmp.text= Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes1);
			
			//显示的物品现在的物品的价格
			mBuyText4.text = "[b]" + Game.GetLanguageByKey("ShopUI00000010");
			
			mBuyText6.text = string.Format("[b]{0}{1}",Game.GetLanguageByKey("Code1000019"),itd.Count);
			
			//显示的物品现在的物品的数量
			ChooseUseNum = 1;
			// Each new purchase starts at quantity 1.
			mBuyText99.text = string.Format("[b]{0}",ChooseUseNum);
			
			// Refreshes the total cost text and the enabled state of the quantity buttons for the
			// new quantity.
			addvo(itd,ChooseUseNum);


		}
		//Add
		else if (clickBtn.name.Equals("Add"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			// Adds one, capped at the stock. For example, with Count 3, going up from 3 stays at
			// 3.
			int ceiling=itd.Count;
			ChooseUseNum++;
			if (ChooseUseNum >= ceiling)
			{
				ChooseUseNum = ceiling;
			}
			mBuyText99.text = string.Format("[b]{0}",ChooseUseNum.ToString());
		
			addvo(itd,ChooseUseNum);
		}
		//Add5
		else if (clickBtn.name.Equals("Add5"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			int ceiling=itd.Count;
			// Adds 10, capped at the stock. For example, 5 + 10 = 15 with Count 12 becomes 12.
			ChooseUseNum+=10;
			if(ChooseUseNum >= ceiling)
			{
				ChooseUseNum = ceiling;
			}
			mBuyText99.text = string.Format("[b]{0}",ChooseUseNum.ToString());
			
			addvo(itd,ChooseUseNum);
		}
		//App
		else if (clickBtn.name.Equals("App"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			// Subtracts one, with a floor of 1.
			ChooseUseNum--;
			if (ChooseUseNum <= 1)
				ChooseUseNum = 1;
			mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
			
			addvo(itd,ChooseUseNum);
		}
		//App5
		else if (clickBtn.name.Equals("App5"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			// Subtracts 10, with a floor of 1. For example, 7 - 10 = -3 becomes 1.
			ChooseUseNum-=10;
			if (ChooseUseNum <= 1)
			{
				ChooseUseNum = 1;
			}
			mBuyText99.text = string.Format("[b]{0}",ChooseUseNum.ToString());
			addvo(itd,ChooseUseNum);
		}
		//刷新按钮
		else if (clickBtn.name.Equals("Refresh"))
		{
			// Only the non-jade shop types are handled here. A click in the jade shop does nothing
			// in this method.
			MallProxy mmproxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
			if (mmproxy != null)
			{
				if (
					PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP ||
					PlayerShopWnd.mTypeSign == (int)ShopType.GONG_XUN ||
					PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP ||
					PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP ||
					PlayerShopWnd.mTypeSign == (int)ShopType.INLURY_SHOP ||
					PlayerShopWnd.mTypeSign == (int)ShopType.REST_SHOP ||
					PlayerShopWnd.mTypeSign == (int)ShopType.SOLDIERS_SHOP ||
					PlayerShopWnd.mTypeSign == (int)ShopType.GUANGXIAN_SHOP ||
					PlayerShopWnd.mTypeSign == (int)ShopType.OCCUPYLEAGUE_SHOP)
				{
					// While MallProxy.pMainShopR is not true, the refresh is refused with a tip
					// text.
					if (MallProxy.pMainShopR != true)
					{
						Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("Code1000005"));
						Game.GetAudioManager().PlayUIAudio(1002);
						return;
					}
					
					// Finds the cost of the next refresh for this shop and registers it, as in
					// InitPropsList.
					int resetCost = 0;
					foreach(ShopReset ress in DBStore.instance.ShopResetDic().Values)
					{
						if (ress.ShopID == (int)PlayerShopWnd.mTypeSign &&
						    ress.ResetTime == mmproxy.mHaveReftimeNum + 1)
						{
							
							
							PlayerProxy _playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
							if (PlayerShopWnd.mTypeSign == (int)ShopType.HONOUR_SHOP)
							{
								_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
								
							}
							else if (
								PlayerShopWnd.mTypeSign == (int)ShopType.SOLDIERS_SHOP ||
								PlayerShopWnd.mTypeSign == (int)ShopType.REST_SHOP ||
								PlayerShopWnd.mTypeSign == (int)ShopType.INLURY_SHOP ||
								PlayerShopWnd.mTypeSign == (int)ShopType.GUANGXIAN_SHOP ||
								PlayerShopWnd.mTypeSign == (int)ShopType.OCCUPYLEAGUE_SHOP)
							{
								_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BATTLE_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
								
							}
							else if (PlayerShopWnd.mTypeSign == (int)ShopType.EXPLOIT_SHOP)
							{
								_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
								
							}
							else if (PlayerShopWnd.mTypeSign == (int)ShopType.NC_SHOP)
							{
								_playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET,1,ress.CostType[1] ,ress.ResetTime);
							}
							resetCost = ress.CostType[1];
							
						}
					}
					
					// With refreshes left, a confirmation shows the cost, the number left and the
					// limit, and OpenSendResetShopBuyCount runs on confirm. For example, a limit
					// of 5 with 2 done shows 3 of 5.
					if (mMaxValue - mmproxy.mHaveReftimeNum > 0)
					{
						ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015043"),
						                                                     resetCost,mMaxValue - mmproxy.mHaveReftimeNum,mMaxValue),
						                                       OpenSendResetShopBuyCount,(ErrorCodeWnd.Callback)null);
					}
					else
					{
						// With no refreshes left, only a notice is shown, with no callback.
						ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015044")),
						                                       null,
						                                       false);
					}
				}
				
			}
			
		}
		//确认
		else if(clickBtn.name.Equals("Yes"))
		{
			// The panel closes before any check, so a failed check also leaves it closed.
			mPanelBuy.SetActive(false);
			// A limit list of the form [condition type, value] is checked against VIP level or
			// role level. A failed check plays the error sound and stops.
			if (gShopItemWhithClick.Limit != null && gShopItemWhithClick.Limit.Count > 0)
			{
				if (gShopItemWhithClick.Limit[0] == (int)PropertyType.COND_VIPLEVEL)
				{
					if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_VIP_LEVEL,
					                                  gShopItemWhithClick.Limit[1]))
					{
						Game.GetAudioManager().PlayUIAudio(1002);
						return;
					}
				}
				else if (gShopItemWhithClick.Limit[0] == (int)PropertyType.COND_ROLE_LEVEL)
				{
					if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL,
					                                  gShopItemWhithClick.Limit[1]))
					{
						Game.GetAudioManager().PlayUIAudio(1002);
						return;
					}
				}
			}
			// Checks the balance of the item's currency against unit price times quantity. Only
			// the diamond case also registers the spend with SetDiamondUse. The silver case checks
			// RA_GOLD.
			if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_DIAMOND))
			{
				if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,gShopItemWhithClick.CostValue[1] * ChooseUseNum))
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
				PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				mPlayerProxy.SetDiamondUse(PlayerProxy.DiamondUse.DIAMOND_SHOP,1,gShopItemWhithClick.CostValue[1] * ChooseUseNum,gShopItemWhithClick.ShopItemID);
			}
			else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_SILVER))
			{
				if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD,gShopItemWhithClick.CostValue[1] * ChooseUseNum))
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
			}
			else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_HONOUR))
			{
				if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_HONOUR,gShopItemWhithClick.CostValue[1] * ChooseUseNum))
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
			}
			else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_GONGXUN))
			{
				if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GONG,gShopItemWhithClick.CostValue[1] * ChooseUseNum))
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
			}
			else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_EXPLOIT))
			{
				if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_EXPLOIT,gShopItemWhithClick.CostValue[1] * ChooseUseNum))
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
			}
			else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_NC))
			{
				if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE,
				                                  gShopItemWhithClick.CostValue[1] * ChooseUseNum))
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
			}
			else if (gShopItemWhithClick.CostValue[0] == ((int)PropertyType.COIN_TYPE_JADE))
			{
				if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_JADE,gShopItemWhithClick.CostValue[1] * ChooseUseNum))
				{
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
			}
			
			// Resolves the stored entry id to the item id that is sent. If no entry matches, 0 is
			// sent.
			int Indd = 0;
			//sel中的物体序列号提取，以便于发送
			for(int i =0;i < mListShopData.Count;i ++)
			{
				if (mListShopData[i].ID == mMainBuyId)
				{
					Indd = mListShopData[i].ShopItemID;
					break;
				}
			}
			Game.GetAudioManager().PlayUIAudio(1003);
			// Sends the item id, the quantity and the clicked icon with its anchor side.
			MallProxy.SendShopingFrag(Indd,ChooseUseNum,objclick,objclickbol);

		}
		//取消
		else if(clickBtn.name.Equals("No"))
		{
			mPanelBuy.SetActive(false);
			Game.GetAudioManager().PlayUIAudio(700007);
		}
		else if(clickBtn.name.Equals("BtnSign1"))
		{
			// A click on the tab that is already active is ignored. Otherwise the tab is
			// highlighted and the shop type switched.
			if (PlayerShopWnd.mTypeSign != (int)ShopType.INLURY_SHOP)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
				selectedBtnSign1();
				InitDataShopItems((int)ShopType.INLURY_SHOP);
			}
		}
		else if(clickBtn.name.Equals("BtnSign2"))
		{
			if (PlayerShopWnd.mTypeSign != (int)ShopType.REST_SHOP)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
				selectedBtnSign2();
				InitDataShopItems((int)ShopType.REST_SHOP);
				// Only this tab also clears SendSign, which re-arms the timed refresh in Update.
				SendSign = false;
			}
		}
		else if(clickBtn.name.Equals("BtnSign3"))
		{
			if (PlayerShopWnd.mTypeSign != (int)ShopType.SOLDIERS_SHOP)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
				selectedBtnSign3();
				InitDataShopItems((int)ShopType.SOLDIERS_SHOP);
			}
		}
		else if(clickBtn.name.Equals("BtnSign4"))
		{
			if (PlayerShopWnd.mTypeSign != (int)ShopType.GUANGXIAN_SHOP)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
				selectedBtnSign4();
				InitDataShopItems((int)ShopType.GUANGXIAN_SHOP);
			}
			
		}
		else if(clickBtn.name.Equals("BtnSign5"))
		{
			if (PlayerShopWnd.mTypeSign != (int)ShopType.OCCUPYLEAGUE_SHOP)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
				selectedBtnSign5();
				InitDataShopItems((int)ShopType.OCCUPYLEAGUE_SHOP);
			}
		}
		else if (clickBtn.name.Equals("BtnGotoShop"))
		{
			// Closes this window and opens the recycling window.
			Game.GetAudioManager().PlayUIAudio(1001);
			Game.GetUIManager().CloseWnd(PlayerShopLegionWnd.NAME);
			Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME);
		}
		
	}
	
	/// <summary>
	/// Runs when the refresh confirmation is accepted. It shows the RefreshAn1 indicator, which
	/// EndInitData and ReturnOnClickRefreshBack hide again, and sends the reset request through
	/// MallProxy.
	/// </summary>
	private void OpenSendResetShopBuyCount()
	{
		
		Game.GetAudioManager().PlayUIAudio(1001);
		
		MallProxy mmproxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		if (mmproxy != null)
		{
			PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject,"RefreshAn1").gameObject.SetActive(true);
			
			mmproxy.SendResetShopBuyCount();
		}
		
	}
}
