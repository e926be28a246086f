/*
 * Runs a four-page window for artifacts: page 1 fuses several same-color bag artifacts placed in
 * ring slots, page 2 forges from a drawing by filling material slots, page 3 lists drawings and
 * combines materials into one, and page 4 shows an artifact switch panel. Start wires every child
 * collider to DealClickUIButton, fetches the proxies and opens the page named by the static
 * pBagChooseType through ChooseCase and InitDataByType. DealClickUIButton picks its action from
 * the clicked object's name and edits the selection state. Page 1 selection lives in
 * ChooseArtifactList, ChooseArtifactDic and NowChooseColor; page 2 selection lives in NowChooseMap
 * and mMapDataDic. The public Ack methods handle replies to sent requests: they rebuild the lists,
 * reset that state and open result windows.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections;
using System.Collections.Generic;
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class HRSceneFuseWndComponent : MonoBehaviour
{
	/// <summary>
	/// Looked up in Start and assumed non-null afterwards; every page 1 and page 2 list read goes
	/// through BagArtufactDic on this proxy.
	/// </summary>
	private ArtifactProxy mArtifactProxy;
	private PlayerBagProxy mPlayerBagProxy;
	/// <summary>
	/// The drawing tip panel under "PlayerTipWnd". ShowmPlayerTipWnd fills and shows it, and
	/// AckDrawingCombine and BtnCloseTip hide it.
	/// </summary>
	private Transform mPlayerTipWnd;

	public bool DebugSign = true;
	/// <summary>
	/// Radius, in local units, of the ring on which Do1 places the BtnGift slots and InitShowList2
	/// places the BtnMap slots.
	/// </summary>
	private int hight=155;
	/// <summary>
	/// Number of fuse slots shown. Start overwrites it from role base 226, and Start and Do1 cap it
	/// at 16 because only BtnGift0..15 and Lock0..15 are looked up.
	/// </summary>
	public int allnum=10;

	/// <summary>
	/// Read once by Start as the first page to open. A value outside 1 to 4 makes ChooseCase only
	/// log a warning, so no page is set up.
	/// </summary>
	public static int pBagChooseType;
	/// <summary>
	/// When non-zero, Start copies it into NowChooseMap and resets it to 0, so only the next
	/// opening preselects that drawing on page 2.
	/// </summary>
	public static int pBagChooseId;

	private BetterList<ArtifactProxy.EquipBase> ArtifactDatas = new BetterList<ArtifactProxy.EquipBase>();
	/// <summary>
	/// All bag artifacts of colors 1 to 3, sorted by CompareList. SetData rebuilds it with
	/// ArtifactList1..3, which hold the same entries split by color.
	/// </summary>
	private List<ArtifactProxy.EquipBase> AllArtifactList = new List<ArtifactProxy.EquipBase>();
	private List<ArtifactProxy.EquipBase> ArtifactList1 = new List<ArtifactProxy.EquipBase>();
	private List<ArtifactProxy.EquipBase> ArtifactList2 = new List<ArtifactProxy.EquipBase>();
	private List<ArtifactProxy.EquipBase> ArtifactList3 = new List<ArtifactProxy.EquipBase>();

	/// <summary>
	/// Artifacts chosen for fusing, in pick order. SendReqCompound sends their equipment ids in
	/// this order, and its Count is compared with the color's required number.
	/// </summary>
	private List<ArtifactProxy.EquipBase> ChooseArtifactList = new List<ArtifactProxy.EquipBase>();

	/// <summary>
	/// Maps a ring slot index i (BtnGift{i}) to the artifact shown there. Entries enter only
	/// through AddChooseArtifactDic and leave together with the matching ChooseArtifactList entry,
	/// so both always hold the same artifacts.
	/// </summary>
	private Dictionary<int,ArtifactProxy.EquipBase> ChooseArtifactDic = new Dictionary<int, ArtifactProxy.EquipBase>();

	private UILabel BtnChoose1Lab;
	private UILabel BtnChoose2Lab;
	private UILabel BtnChoose3Lab;
	private UILabel BtnChoose4Lab;
	private UILabel BtnChooseCaseLab;

	/// <summary>
	/// Drawing items offered by the page 2 picker in mode 0. Row i of wrap2 shows entry i, so Buy2
	/// indexes this list with the row number.
	/// </summary>
	private List<Item> mGetMapNumInBag=new List<Item>();
	/// <summary>
	/// Equipment offered by the page 2 picker in modes 1 and 2, rebuilt each time a material slot
	/// opens the picker.
	/// </summary>
	private List<ArtifactProxy.EquipBase> mEquipInBag=new List<ArtifactProxy.EquipBase>();

	/// <summary>
	/// Index of the BtnMap slot whose picker is open, or -1. Buy2 in modes 1 and 2 uses it both as
	/// an index into the drawing's Cost list and as the key in mMapDataDic.
	/// </summary>
	private int mNowchooseMapData=-1;
	/// <summary>
	/// Material slot index mapped to the entry sent by DoBtnDoMap. Type 1 slots are filled by
	/// InitShowList2 and the others by Buy2. BtnDoMap only proceeds when its Count equals the
	/// drawing's Cost count.
	/// </summary>
	private Dictionary<int, cosumeforge> mMapDataDic=new Dictionary<int, cosumeforge>();

	public ArtifactSwitchWndComponent mArtifactSwitchWndComp;

	private Transform WindegetBg1;
	private Transform WindegetBg2;
	private Transform WindegetBg3;

	public PUIWrapContent wrap1;
	public PUIWrapContent wrap2;
	public PUIWrapContent wrap3;

	/// <summary>
	/// Picker mode of page 2: 0 lists drawings, 1 lists equipment of one color, 2 lists equipment
	/// whose item id is in a given list. InitItemData2 and Buy2 branch on it.
	/// </summary>
	private int mChoosetype=0;
	/// <summary>
	/// True during the two seconds between AckEquipCompound and the end of LateDo.
	/// DealClickUIButton returns at once while it is set, which blocks all clicks during the fuse
	/// effect.
	/// </summary>
	private bool IsShowLateDo=false;
	private Transform PanelShow1;
	private Transform PanelShow2;
	private Transform PanelShow3;

	/// <summary>
	/// Color of the artifacts being fused on page 1, or 0 when nothing is chosen. At 0 the list
	/// shows AllArtifactList and the next pick sets the color. Otherwise only that color's list is
	/// shown.
	/// </summary>
	private int NowChooseColor=0;
	/// <summary>
	/// Item id of the drawing chosen on page 2, or 0 when none. It keys both DrawingDic and
	/// ItemDic.
	/// </summary>
	private int NowChooseMap=0;

	/// <summary>
	/// Update runs Do1 on the next frame and then clears this flag. Start and the BtnChoose1 tab
	/// set it.
	/// </summary>
	public bool Dobol = false;

	/// <summary>
	/// Returns the radian offset added to each ring angle. With no argument it returns
	/// Atan(+infinity), that is π/2 cast to float. With 1 it also returns π/2, and with 2 it
	/// returns 3π/2.
	/// </summary>
	private float MathTan(int xory=0)
	{
		if (xory == 1) {
			return (float)Math.PI / 2;
		}
		else if (xory == 2) {
			return (float)Math.PI * 3 / 2;
		}
		return (float)Math.Atan(double.PositiveInfinity);
	}

	/// <summary>
	/// Lays out the page 1 ring. It hides all 16 BtnGift and Lock objects, places and shows the
	/// first allnum slots, and puts the locks on slots counted from the last one back.
	/// </summary>
	private void Do1()
	{
		int all = 20;
		if (allnum >= 16) 
		{
			allnum = 16;
		}
		// The 20 above is always replaced. With allnum 10, all is 2 + 570 = 572, so each slot adds
		// 360/572 ≈ 0.629 to the angle given to Cos and Sin, which take radians.
		all = 2 + 57 * (allnum);
		
		for (int i = 0; i < 16; i++) {
			if(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}",i))!=null)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}",i)).gameObject.SetActive (false);
			}
			if(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}",i))!=null)
			{
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}",i)).gameObject.SetActive (false);
			}
		}
		// Stops at the first missing BtnGift, so later slots stay hidden even when allnum is
		// larger.
		for (int i = 0; i < allnum; i++) {
			Transform Btngift;
			Btngift = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}",i));
			if(Btngift==null)
			{
				return;
			}
			float x;
			float y;
			// Worked example with allnum 10: slot 0 has angle π/2, so x ≈ 0 and y = 155, the top
			// of the ring. Slot 1 has angle ≈ 2.200, so x = -155·cos ≈ 91.3 and y = 155·sin ≈
			// 125.3. Later slots continue around the ring from there.
			x = -hight * (float)Math.Cos ((double)(((float)i) * (360f / all) + MathTan ()));
			
			y = hight * (float)Math.Sin ((double)(((float)i) * (360f / all) + MathTan ()));
			// The fallbacks only apply when the product is exactly 0. For x the fallback uses
			// MathTan(1), which is the same π/2 offset as the first try.
			if (x == 0) {
				x = -hight * (float)Math.Cos ((double)(((float)i) * (360f / all) + MathTan (1)));
			}
			if (y == 0) {
				y = hight * (float)Math.Sin ((double)(((float)i) * (360f / all) + MathTan (2)));
			}
			Btngift.localPosition = new Vector3 (x, y, 0);
			Btngift.gameObject.SetActive (true);
		}

		int tmplock=0;

		// Walks the shown slots from the last to the first, so Lock0 sits on slot allnum-1, Lock1
		// on slot allnum-2, and so on. GetNowChooseSign shows Lock0 up to Lock(allnum-Num-1),
		// which leaves slots 0 to Num-1 open. Those are exactly the keys that AddChooseArtifactDic
		// fills.
		for (int i = allnum - 1; i >= 0; i--) {
			Transform Btngift;

			Btngift = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}",i));
			if(Btngift!=null&&Btngift.gameObject.activeSelf)
			{
				Transform Lock;
				
				Lock = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}",tmplock));

				if(Lock!=null)
				{
					Lock.localPosition=Btngift.localPosition;
					tmplock = tmplock + 1;
				}
			}
		}
	}
	
	/// <summary>
	/// Run once by Unity before the first Update. The proxies must be fetched before ChooseCase,
	/// because building page 1 reads mArtifactProxy through SetData.
	/// </summary>
	void Start ()
	{
		mPlayerTipWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PlayerTipWnd"));
		// Throws if role base 226 is missing or not an integer. Capped at 16 here, as in Do1, since
		// the first tab's lists use it before Do1 runs.
		allnum = Math.Min(int.Parse(((DBStore)DBStore.instance).getRoleBase(226).Value), 16);
		// Makes the first Update lay out the ring when the opening page is page 1.
		Dobol = true;
		DebugSign = false;


		// Passing true includes colliders on inactive children, so objects hidden at start also
		// get the shared click handler.
		BoxCollider[] allbc = gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach (var item in allbc) {
			UIEventListener listener = UIEventListener.Get (item.gameObject);
			listener.onClick = DealClickUIButton;
		}
		// The tabs and the fuse button that the window lays out answer like every collider above
		// (a blank window only makes them as it asks for them).
		foreach (string path in new string[] { "PanelBg/BtnChoose1", "PanelBg/BtnChoose2", "PanelBg/BtnChoose3", "PanelBg/BtnChoose4", "PanelBg/WindegetBg1/BtnRefinery" }) {
			UIEventListener.Get (PublicFunction.GetComponentByLocalPath<Transform> (gameObject, path).gameObject).onClick = DealClickUIButton;
		}
		mArtifactProxy = Facade.Instance.RetrieveProxy (ArtifactProxy.NAME) as ArtifactProxy;
		mPlayerBagProxy = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME) as PlayerBagProxy;
		// The preselected drawing is stored before ChooseCase. InitDataByType for page 2 does not
		// reset NowChooseMap, so InitShowList2 shows that drawing right away.
		if (pBagChooseId != 0) {
			NowChooseMap = pBagChooseId;
			pBagChooseId = 0;
		}
		NowChoosetype = pBagChooseType;
		ChooseCase (NowChoosetype);
	}

	/// <summary>
	/// Handles the deferred ring layout: Do1 runs only when page 1 is active, but the flag is
	/// cleared on every page.
	/// </summary>
	void Update()
	{
		if (Dobol) {

			if (NowChoosetype == 1) {
				Do1 ();		
			}

			Dobol = false;
		}
	}

	/// <summary>
	/// Callback set on PlayerBagProxy.mCallback by LateDo. It shows the items listed in the
	/// compound reply's vecItemId in the gift window, or only logs when that list is empty.
	/// </summary>
	private void OnClickYes()
	{
		List<IdCount> lists = new List<IdCount>();
		for (int i = 0; i < mArtifactProxy.EquipCompound.vecItemId.Count; i++) {
			IdCount dat=new IdCount();
			dat.id=mArtifactProxy.EquipCompound.vecItemId[i].dwId;
			dat.count=mArtifactProxy.EquipCompound.vecItemId[i].dwCount;
			lists.Add(dat);
		}
		if (lists.Count > 0) {
			mPlayerBagProxy.OpenShowGiftWnd (lists,false,false,null,null,Game.GetLanguageByKey("Artifact00060"),null);
		} else {
			Debug.Log ("合成成功，没有返回消耗品");
		}
	}

	/// <summary>
	/// Callback set by AckForge. It does the same as OnClickYes but reads the forge reply's
	/// vecItemId, whose entries use id and count instead of dwId and dwCount.
	/// </summary>
	private void OnClickYes2()
	{
		List<IdCount> lists = new List<IdCount>();
		for (int i = 0; i < mPlayerBagProxy.mNGAckForge.vecItemId.Count; i++) {
			IdCount dat=new IdCount();
			dat.id=mPlayerBagProxy.mNGAckForge.vecItemId[i].id;
			dat.count=mPlayerBagProxy.mNGAckForge.vecItemId[i].count;
			lists.Add(dat);
		}
		if (lists.Count > 0) {
			mPlayerBagProxy.OpenShowGiftWnd (lists,false,false,null,null,Game.GetLanguageByKey("Artifact00060"),null);
		} else {
			Debug.Log ("锻造成功，没有返回消耗品");
		}
	}

	//装备合成回调
	public void AckEquipCompound()
	{
		// Handles the compound reply. It blocks clicks, swaps the BoneIng and Bone objects to show
		// the running effect, and leaves the result handling to LateDo.
		IsShowLateDo = true;
		Game.GetAudioManager().PlayUIAudio(700029);
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg1/BoneIng").gameObject.SetActive(true);
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg1/Bone").gameObject.SetActive(false);

			StartCoroutine(LateDo());
	}

	/// <summary>
	/// Waits two seconds, restores the effect objects and unblocks clicks, then shows the result
	/// according to dwCompoundResult.
	/// </summary>
	private IEnumerator LateDo()
	{
		yield return new WaitForSeconds(2);
		Game.GetAudioManager().PlayUIAudio(700044);
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg1/BoneIng").gameObject.SetActive(false);
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg1/Bone").gameObject.SetActive(true);
		IsShowLateDo = false;
		List<IdCount> lists = new List<IdCount>();
		// In this branch the recycling list is cleared before each add. Only bag artifacts whose
		// id equals vecEquipId[0] match, so the tip lists one artifact, and OnClickYes then shows
		// any returned items.
		if (mArtifactProxy.EquipCompound.dwCompoundResult == (uint)1) 
		{
			//删除的物品
			foreach (var itemi in mArtifactProxy.BagArtufactDic.Values) {
				for (int i = 0; i < mArtifactProxy.EquipCompound.vecEquipId.Count; i++) {
					if(mArtifactProxy.EquipCompound.vecEquipId[i] == itemi.ServerEquipInfo.qwEquipId && mArtifactProxy.EquipCompound.vecEquipId[0] == itemi.ServerEquipInfo.qwEquipId)
					{
						RecyclingProxy proxyRecyc = Facade.Instance.RetrieveProxy (RecyclingProxy.NAME) as RecyclingProxy;
						proxyRecyc.mRecyclingGoodsList.Clear ();
						HeroBaseInfo.RecycleItem data = new HeroBaseInfo.RecycleItem ();
						data.tid = itemi.ItemID;
						data.count = 1;
						proxyRecyc.mRecyclingGoodsList.Add (data);
						PlayerBagProxy.mCallback = OnClickYes;
						PlayerBagProxy.CampResSign = true;
						Game.GetUIManager ().OpenWnd (PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
					}
				}
			}

		}
		else
		{


			// In the other branch the gift window lists the returned items plus one entry per bag
			// artifact, with a non-null Artifact, whose id appears in vecEquipId.
			for (int i = 0; i < mArtifactProxy.EquipCompound.vecItemId.Count; i++) 
			{
				IdCount dat=new IdCount();
				dat.id=mArtifactProxy.EquipCompound.vecItemId[i].dwId;
				dat.count=mArtifactProxy.EquipCompound.vecItemId[i].dwCount;
				lists.Add(dat);
			}
			foreach (var itemi in mArtifactProxy.BagArtufactDic.Values) {
				if(itemi.Artifact!=null&&mArtifactProxy.EquipCompound.vecEquipId.Count>0)
				{
					for (int i = 0; i < mArtifactProxy.EquipCompound.vecEquipId.Count; i++) {
						if(mArtifactProxy.EquipCompound.vecEquipId[i] == itemi.ServerEquipInfo.qwEquipId)
						{
							IdCount data=new IdCount();
							data.id=(uint)itemi.ItemID;
							data.count=1;
							lists.Add(data);
						}
					}

				}
			}
			mPlayerBagProxy.OpenShowGiftWnd (lists,false,false,null,Game.GetLanguageByKey("Artifact00069"),Game.GetLanguageByKey("Artifact00059"),null);
		}
		// The color is reset before GetNowChooseSign, so that call hides every lock. The selection
		// is then cleared and the list and ring are rebuilt with the scroll value 0.
		NowChooseColor = 0;
		GetNowChooseSign ();
		ChooseArtifactDic.Clear ();
		ChooseArtifactList.Clear ();
		InitPropsList1 (false, 0);
		InitShowList1 ();


	}


	/// <summary>
	/// Handles the drawing-combine reply. It closes the tip, rebuilds the page 3 list so the owned
	/// counts are read again, and shows the combined drawing in the bag tip window.
	/// </summary>
	public void AckDrawingCombine()
	{
		mPlayerTipWnd.gameObject.SetActive (false);
		InitPropsList3 (false, 0);

		RecyclingProxy proxyRecyc = Facade.Instance.RetrieveProxy (RecyclingProxy.NAME) as RecyclingProxy;
		proxyRecyc.mRecyclingGoodsList.Clear ();
		proxyRecyc.mRecyclingGoodsTips=Game.GetLanguageByKey("CampWar00000010");
		HeroBaseInfo.RecycleItem data = new HeroBaseInfo.RecycleItem ();
		data.tid = (int)mPlayerBagProxy.mNGAckDrawingCombine.drawid;
		data.count = 1;
		proxyRecyc.mRecyclingGoodsList.Add (data);
		PlayerBagProxy.CampResSign = true;
		Game.GetUIManager ().OpenWnd (PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}


	/// <summary>
	/// Handles the forge reply. The chosen drawing and material slots are cleared first, so a
	/// redraw of page 2 shows the empty state.
	/// </summary>
	public void AckForge()
	{
		NowChooseMap=0;
		mMapDataDic.Clear ();
		if (NowChoosetype == 2) {
			InitShowList2 ();
		}

		RecyclingProxy proxyRecyc = Facade.Instance.RetrieveProxy (RecyclingProxy.NAME) as RecyclingProxy;
		proxyRecyc.mRecyclingGoodsList.Clear ();
		proxyRecyc.mRecyclingGoodsTips=Game.GetLanguageByKey("CampWar00000010");
		// Adds one tip entry for each consumed equipment id that is still found in BagArtufactDic.
		// Ids missing from the bag add nothing.
		for (int i = 0; i < mPlayerBagProxy.mNGAckForge.vecEquipId.Count; i++) {
			foreach (var itemi in mArtifactProxy.BagArtufactDic.Values) {
				if(itemi.ServerEquipInfo.qwEquipId==mPlayerBagProxy.mNGAckForge.vecEquipId[i])
				{
					HeroBaseInfo.RecycleItem data = new HeroBaseInfo.RecycleItem ();
					data.tid = itemi.ItemID;
					data.count = 1;
					proxyRecyc.mRecyclingGoodsList.Add (data);
				}
			}
		}

		// The tip window goes through this callback, so OnClickYes2 then shows the items returned
		// by the forge.
		PlayerBagProxy.mCallback = OnClickYes2;
		PlayerBagProxy.CampResSign = true;
		Game.GetUIManager ().OpenWnd (PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}


	/// <summary>
	/// Rebuilds the four page 1 lists from the bag. Entries with a null Artifact or a color other
	/// than 1 to 3 are left out. An item id missing from ItemDic throws KeyNotFoundException.
	/// </summary>
	void SetData()
	{
		if (mArtifactProxy == null) {
			Debug.LogWarning ("mArtifactProxy == null");
			return;
		}
		if (mArtifactProxy.BagArtufactDic == null) {
			Debug.LogWarning ("mArtifactProxy.BagArtufactDic == null");
			return;
		}
		AllArtifactList.Clear ();
		ArtifactList1.Clear ();
		ArtifactList2.Clear ();
		ArtifactList3.Clear ();
		foreach (var item in mArtifactProxy.BagArtufactDic.Values) {
			if(item.Artifact!=null)
			{
				if(ItemDic()[item.ItemID].ItemColor==1)
				{
					AllArtifactList.Add(item);
					ArtifactList1.Add(item);
				}
				if(ItemDic()[item.ItemID].ItemColor==2)
				{
					AllArtifactList.Add(item);
					ArtifactList2.Add(item);
				}
				if(ItemDic()[item.ItemID].ItemColor==3)
				{
					AllArtifactList.Add(item);
					ArtifactList3.Add(item);
				}
			}
		}
		AllArtifactList.Sort(CompareList);
		ArtifactList1.Sort(CompareList);
		ArtifactList2.Sort(CompareList);
		ArtifactList3.Sort(CompareList);
	}

	/// <summary>
	/// Rebuilds the page 1 data and gives wrap1 the length of the list that InitItemData1 will read
	/// for NowChooseColor. Callers pass either 0 or wrap1.GetNowSize() as flo.
	/// </summary>
	void InitPropsList1(bool bol,float flo)
	{
		

		SetData ();
		if (NowChooseColor == 1) 
		{
			PublicFunction.SetPUIWrapContent (wrap1, bol, ArtifactList1.Count , 4, DealClickUIButton, InitItemData1,flo);
		}
		else if (NowChooseColor == 2) 
		{
			PublicFunction.SetPUIWrapContent (wrap1, bol, ArtifactList2.Count , 4, DealClickUIButton, InitItemData1,flo);
		}
		else if (NowChooseColor == 3) 
		{
			PublicFunction.SetPUIWrapContent (wrap1, bol, ArtifactList3.Count , 4, DealClickUIButton, InitItemData1,flo);
		}
		else
		{
			PublicFunction.SetPUIWrapContent (wrap1, bol, AllArtifactList.Count , 4, DealClickUIButton, InitItemData1,flo);
		}
	}

	/// <summary>
	/// Refreshes the page 1 info area (luck bar, cost, success text) and the ring icons from the
	/// current selection.
	/// </summary>
	void InitShowList1()
	{
		// With no color or no pick, the luck bar is hidden, cost and rate show "-", and
		// GetNowChooseSign updates the locks.
		if (NowChooseColor == 0 || ChooseArtifactList.Count == 0) {

			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/LuckNum").gameObject.SetActive (false);
			PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "PanelBg/WindegetBg1/Luck").gameObject.SetActive (false);
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = "-";
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/probability").text =string.Format(Game.GetLanguageByKey("Artifact00057"), "-");
			GetNowChooseSign ();
		} else {
			float tmplnum=0;
			float tmpmax=1;

			// The luck value is capped at LuckyMax. Example: luck 37, max 120 gives 37/120·1000 =
			// 308.3, truncated to 308, then 30.8, so the label reads "[b]30.8%" and the bar is
			// (int)(150·0.308) = 46 wide.
			tmplnum = (float)mPlayerBagProxy.GetLuckyFormColor ((uint)NowChooseColor);
			if (((DBStore)DBStore.instance).ArtifactUpgradeDic ().ContainsKey (NowChooseColor)) {
				tmpmax = ((DBStore)DBStore.instance).ArtifactUpgradeDic () [NowChooseColor].LuckyMax;
				if (tmplnum >= tmpmax) {
					tmplnum = tmpmax;
				}
				PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/LuckNum").gameObject.SetActive (true);
				PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "PanelBg/WindegetBg1/Luck").gameObject.SetActive (true);
				PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/LuckNum").text =string.Format("[b]{0}%",(int)((tmplnum/tmpmax)*1000)/10f);
				PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "PanelBg/WindegetBg1/Luck").SetDimensions ((int)(150 * (tmplnum / tmpmax)), 22);
			} else {
				PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/LuckNum").gameObject.SetActive (false);
				PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "PanelBg/WindegetBg1/Luck").gameObject.SetActive (false);
				Debug.LogWarning ("Color is Error = " + NowChooseColor);
			}
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/BtnRefinery/Cost").text = ((DBStore)DBStore.instance).ArtifactUpgradeDic () [NowChooseColor].CostResource [0].count.ToString ();
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg1/probability").text =string.Format(Game.GetLanguageByKey("Artifact00057"), ((DBStore)DBStore.instance).ArtifactUpgradeDic () [NowChooseColor].SuccessRate/1000);
		}

		// Slot i shows the artifact stored under key i. Its icon gets the click handler through
		// SetBoxIcon, but its collider is then disabled.
		for (int i = 0; i < allnum; i++) {
			if (ChooseArtifactDic.ContainsKey(i)) {
				GameObject icon1=PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1",i)).gameObject;
			
				icon1.gameObject.SetActive (true);

					
					GameObject gameobj =PublicFunction.SetPic (icon1, ChooseArtifactDic [i].ItemID);
				SetBoxIcon (gameobj);
				if (ChooseArtifactDic [i].ServerEquipInfo.dwStar > 0) {
					gameobj.GetComponent<UIIconManager>().SetStar ((int)ChooseArtifactDic [i].ServerEquipInfo.dwStar);
				}
				gameobj.GetComponent<BoxCollider>().enabled=false;

			} else {
				PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg1/BtnGift{0}/Icon1/Icon1",i)).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Row callback for wrap1. It writes the row index into the row's UILabel so the Buy1 branch
	/// can read it back through the parent. It does nothing unless page 1 is active.
	/// </summary>
	void InitItemData1(GameObject item, int index)
	{
		if (NowChoosetype != 1) {
			return;
		}
		item.GetComponent<UILabel> ().text = index.ToString ();
		ArtifactProxy.EquipBase _item;
		if (NowChooseColor == 1) 
		{
			_item = ArtifactList1 [index];
		}
		else if (NowChooseColor == 2) 
		{
			_item = ArtifactList2 [index];
		}
		else if (NowChooseColor == 3) 
		{
			_item = ArtifactList3 [index];
		}
		else
		{
			// Only the all-colors branch checks the index range. The per-color lists are assumed
			// to match the count given to wrap1 by InitPropsList1.
			if(AllArtifactList.Count<=index)
			{
				return;
			}
			_item = AllArtifactList [index];
		}
		PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "BuyAn").gameObject.SetActive (false);
		// Shows the BuyAn marker on rows whose equipment id is already in ChooseArtifactList.
		for (int i = 0; i < ChooseArtifactList.Count; i++) {
			if(ChooseArtifactList[i].ServerEquipInfo.qwEquipId==_item.ServerEquipInfo.qwEquipId)
			{
				PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "BuyAn").gameObject.SetActive (true);
				break;
			}
		}
		GameObject iconSlot = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Buy1/Icon").gameObject;
		PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy1/Gold").text = string.Format(Game.GetLanguageByKey("EquipUI000053"), _item.Strengthen.Level);
		PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy1/Name").text = CommonDefine.NameColor(ItemDic ()[_item.ItemID].ItemColor, Game.GetLanguageByKey(ItemDic ()[_item.ItemID].ItemName));
		if (_item.ServerEquipInfo.dwStar > 0) {

			GameObject icon=PublicFunction.SetPic (iconSlot, _item.ItemID);
			icon.GetComponent<UIIconManager>().SetStar((int)_item.ServerEquipInfo.dwStar);
			SetBoxIcon (icon);
		} else {
			GameObject icon=PublicFunction.SetPic (iconSlot, _item.ItemID);
			SetBoxIcon (icon);
		}
	}

	/// <summary>
	/// Orders by color, then star, then strengthen level, then item id, and finally equipment id,
	/// all ascending. The auto-add branch takes entries from the front, so it chooses the lowest
	/// star and level first.
	/// </summary>
	int CompareList(ArtifactProxy.EquipBase a,ArtifactProxy.EquipBase b)
	{

		if (ItemDic () [a.ItemID].ItemColor.CompareTo (ItemDic () [b.ItemID].ItemColor) != 0) {
				return ItemDic () [a.ItemID].ItemColor.CompareTo (ItemDic () [b.ItemID].ItemColor);
			}

		if(a.ServerEquipInfo.dwStar.CompareTo (b.ServerEquipInfo.dwStar)!=0)
		{
			return a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar);
		}
		if(a.Strengthen.Level.CompareTo (b.Strengthen.Level)!=0)
		{
			return a.Strengthen.Level.CompareTo(b.Strengthen.Level);
		}
		if(a.ServerEquipInfo.dwItemId.CompareTo (b.ServerEquipInfo.dwItemId)!=0)
		{
			return a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId);
		}
		return a.ServerEquipInfo.qwEquipId.CompareTo(b.ServerEquipInfo.qwEquipId);
	}

	/// <summary>
	/// Places the artifact in the lowest free slot index below the required count for the current
	/// color. Example: slots 0 and 2 filled and 1 freed, so the next pick goes to slot 1. When all
	/// slots are taken it only logs a warning.
	/// </summary>
	void AddChooseArtifactDic(ArtifactProxy.EquipBase _item)
	{
		
		// GetNowChooseSign is called again on every iteration, and each call also updates the lock
		// sprites.
		for (int i = 0; i < GetNowChooseSign (); i++) {
			if(!ChooseArtifactDic.ContainsKey(i))
			{
				ChooseArtifactDic.Add(i,_item);
				return ;
			}
		}

		Debug.LogWarning ("存储字典异常，数据已满");
	}

	public void SendReqCompound()
	{

			// Sends the chosen equipment ids in pick order, together with the current color.
			NGReqEquipCompound Req = new NGReqEquipCompound ();
			ChooseArtifactList.ForEach (x => Req.vecEquipId.Add (x.ServerEquipInfo.qwEquipId));
			ArtifactProxy.SendReqCompound (Req, (uint)NowChooseColor);



	}

	/// <summary>
	/// Returns the number of artifacts a fuse of NowChooseColor requires, from ArtifactUpgradeDic,
	/// or 0 for a color without a row. As a side effect it hides the locks when the color is 0, and
	/// shows Lock0 up to Lock(allnum-Num-1) when the color has a row.
	/// </summary>
	int GetNowChooseSign()
	{
		if (NowChooseColor == 0) {
			for (int i = 0; i < allnum; i++) {
				
				if(PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}",i))!=null)
				{
					PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}",i)).gameObject.SetActive (false);
				}
			}
		}
		if (((DBStore)DBStore.instance).ArtifactUpgradeDic ().ContainsKey (NowChooseColor)) {
			// Example: allnum 10 and Num 4 show Lock0 to Lock5. Do1 placed them on slots 9 to 4,
			// so slots 0 to 3 stay usable.
			for (int i = 0; i < allnum-((DBStore)DBStore.instance).getArtifactUpgrade (NowChooseColor).Num; i++) {
				
				if(PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}",i))!=null)
				{
					PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, string.Format("PanelBg/WindegetBg1/Lock{0}",i)).gameObject.SetActive (true);
				}
			}
			return ((DBStore)DBStore.instance).getArtifactUpgrade (NowChooseColor).Num;

		}
		return 0;

	}

	/// <summary>
	/// Same lookup as GetNowChooseSign() for a given color, without touching the locks.
	/// </summary>
	int GetNowChooseSign(int i )
	{
		if (((DBStore)DBStore.instance).ArtifactUpgradeDic ().ContainsKey (i)) {

			return ((DBStore)DBStore.instance).getArtifactUpgrade (i).Num;
		}
		return 0;

	}

	/// <summary>
	/// Opens the page 2 picker in the given mode and sets wrap2's length to the list read by
	/// InitItemData2. For any other type it only shows the picker without refreshing the rows.
	/// </summary>
	void InitPropsList2(int type,bool bol,float flo,int color=0,List<int> uid=null)
	{

		PanelShow2.gameObject.SetActive (true);
		PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive (true);
		PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive (false);
		PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive (false);
		mChoosetype = type;
		switch (mChoosetype) 
		{
		case 0:
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Up/ChooseLabel").text =  Game.GetLanguageByKey("DrawForgeShow004");
			// Mode 0 lists drawing items. Mode 1 lists equipment of a color, and mode 2 lists
			// equipment whose item id is in uid; both leave out equipment already placed in
			// another slot.
			mGetMapNumInBag = GetMapNumInBag ();
			PublicFunction.SetPUIWrapContent (wrap2, bol, mGetMapNumInBag.Count, 4, DealClickUIButton, InitItemData2,flo);

			break;
		case 1:
			mEquipInBag = GetEquipInBag (color);
			PublicFunction.SetPUIWrapContent (wrap2, bol, mEquipInBag.Count, 4, DealClickUIButton, InitItemData2,flo);

			break;
		case 2:
			mEquipInBag = GetEquipInBag (uid);
			PublicFunction.SetPUIWrapContent (wrap2, bol, mEquipInBag.Count, 4, DealClickUIButton, InitItemData2,flo);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Row callback for wrap2. It stores the row index for the Buy2 branch. Mode 0 rows show no
	/// level text and no stars, and rows of an unknown mode are hidden.
	/// </summary>
	void InitItemData2(GameObject item, int index)
	{
		if (NowChoosetype != 2) {
			return;
		}
		item.GetComponent<UILabel> ().text = index.ToString ();

		if (mChoosetype == 0) {
			Item _item = mGetMapNumInBag [index];

			PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "BuyAn").gameObject.SetActive (false);
			GameObject iconSlot = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Buy2/Icon").gameObject;
			PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy2/Gold").text = null;
			PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy2/Name").text = CommonDefine.NameColor(ItemDic ()[_item.ItemID].ItemColor, Game.GetLanguageByKey(ItemDic ()[_item.ItemID].ItemName));
			GameObject icon=PublicFunction.SetPic (iconSlot, _item.ItemID);
			SetBoxIcon (icon);
			icon.GetComponent<UIIconManager>().SetStar(0);

		} else if (mChoosetype == 1 || mChoosetype == 2) {
			ArtifactProxy.EquipBase _item = mEquipInBag [index];
			PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "BuyAn").gameObject.SetActive (false);
			GameObject iconSlot = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Buy2/Icon").gameObject;
			PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy2/Gold").text = string.Format(Game.GetLanguageByKey("EquipUI000053"), _item.Strengthen.Level);
			PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy2/Name").text = CommonDefine.NameColor(ItemDic ()[_item.ItemID].ItemColor, Game.GetLanguageByKey(ItemDic ()[_item.ItemID].ItemName));

			GameObject icon=PublicFunction.SetPic (iconSlot, _item.ItemID);
			SetBoxIcon (icon);
			icon.GetComponent<UIIconManager>().SetStar((int)_item.ServerEquipInfo.dwStar);

		} else {
			item.gameObject.SetActive(false);
			return;
		}
	}

	/// <summary>
	/// Collects the clientInfo of each bag item whose ItemType is 16. Order follows the dictionary,
	/// and no sort is applied.
	/// </summary>
	List<Item> GetMapNumInBag()
	{

		List<Item> items=new List<Item>();
		PlayerBagProxy _mPlayerBagProxy= Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME) as PlayerBagProxy;
		foreach (var item in _mPlayerBagProxy.packItems.Values) {
			if(item.clientInfo.ItemType==16)
			{
				items.Add(item.clientInfo);
			}
		}
		return items;
	}

	/// <summary>
	/// Equipment of the given color, excluding any equipment id already placed in mMapDataDic,
	/// sorted by CompareListInBag. The int argument selects this overload.
	/// </summary>
	List<ArtifactProxy.EquipBase> GetEquipInBag(int type=0)
	{
		List<ArtifactProxy.EquipBase> equips=new List<ArtifactProxy.EquipBase>();
		foreach (var item in mArtifactProxy.BagArtufactDic.Values) {
			if(ItemDic()[item.ItemID].ItemColor==type)
			{
				bool sign=false;
				foreach (var _item in mMapDataDic.Values) {
					if(_item.equipid==item.ServerEquipInfo.qwEquipId)
					{
						sign=true;
					}
				}
				if(sign==false)
				{
					equips.Add(item);
				}
			}
		}
		equips.Sort(CompareListInBag);
		return equips;
	}

	/// <summary>
	/// Equipment whose item id matches any id in uid, with the same exclusion and sort. A null list
	/// gives an empty result. An id that appears twice in uid adds the same equipment twice.
	/// </summary>
	List<ArtifactProxy.EquipBase> GetEquipInBag(List<int> uid=null)
	{
		List<ArtifactProxy.EquipBase> equips=new List<ArtifactProxy.EquipBase>();
		if (uid == null) {
			return equips;
		}
		foreach (var item in mArtifactProxy.BagArtufactDic.Values) {
			for (int i = 0; i < uid.Count; i++) {
				if((int)item.ServerEquipInfo.dwItemId==uid[i])
				{
					bool sign=false;
					foreach (var _item in mMapDataDic.Values) {
						if(_item.equipid==item.ServerEquipInfo.qwEquipId)
						{
							sign=true;
						}
					}
					if(sign==false)
					{
						equips.Add(item);
					}
				}
			}
			}
		equips.Sort(CompareListInBag);
		return equips;
	}

	/// <summary>
	/// Orders by item id, then star, then the server strength value, all ascending.
	/// </summary>
	int CompareListInBag(ArtifactProxy.EquipBase a,ArtifactProxy.EquipBase b)
	{
		if(a.ServerEquipInfo.dwItemId.CompareTo (b.ServerEquipInfo.dwItemId)!=0)
		{
			return a.ServerEquipInfo.dwItemId.CompareTo(b.ServerEquipInfo.dwItemId);
		}
		if(a.ServerEquipInfo.dwStar.CompareTo (b.ServerEquipInfo.dwStar)!=0)
		{
			return a.ServerEquipInfo.dwStar.CompareTo(b.ServerEquipInfo.dwStar);
		}
		return a.ServerEquipInfo.dwStrength.CompareTo(b.ServerEquipInfo.dwStrength);
	}

	/// <summary>
	/// Returns the count of the first stack with that id in packItems, or failing that in
	/// heroFragmentItems, or 0 if none. Counts are not summed across several stacks.
	/// </summary>
	int GetItemHaveNum(int id)
	{
		PlayerBagProxy pro = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME) as PlayerBagProxy;
		foreach (var item in pro.packItems.Values) {
			if((long)item.serverInfo.tid==id)
			{
				return (int)item.serverInfo.count;
			}
		}
		foreach (var item in pro.heroFragmentItems.Values) {
			if((long)item.serverInfo.tid==id)
			{
				return (int)item.serverInfo.count;
			}
		}
		return 0;
	}

	/// <summary>
	/// Redraws page 2 for NowChooseMap: it hides the picker and all 16 material slots, then shows
	/// either the empty state or the drawing's cost, icons and slots.
	/// </summary>
	void InitShowList2()
	{
		PanelShow2.gameObject.SetActive (false);
		PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive (false);
		PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive (false);
		for (int i = 0; i < 16; i++) {
			if(PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}",i))!=null)
			{

				PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}",i)).gameObject.SetActive (false);
			}
		}

		// With no drawing chosen, the old icons are destroyed and the tips text is shown instead
		// of the details.
		if (NowChooseMap == 0) {
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(false);
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Cost").gameObject.SetActive(false);
			PublicFunction.DestoryTargeAllChildren(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/Down/Icon").gameObject);
			PublicFunction.DestoryTargeAllChildren(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/Down/Icon1").gameObject);
			PublicFunction.DestoryTargeAllChildren(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Icon1").gameObject);
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Ap").gameObject.SetActive(false);
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Down/Name").text = Game.GetLanguageByKey("DrawForgeShow004");
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Down/Text").text =null;
			return;
		}
		if (DrawingDic ().ContainsKey (NowChooseMap)) {
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Cost").gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg2/Cost/GoldSprite").spriteName= string.Format ("Icon_{0}", DrawingDic () [NowChooseMap].CostCoin [0].id);
			string tmps=null;
			PlayerProxy _pro;
			_pro = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
			// The cost is compared with silver. Example: cost 5000 with 3000 silver writes
			// "[b][ff0000]5000", so the number turns red.
			if (DrawingDic () [NowChooseMap].CostCoin [0].count > _pro.playerBaseInfo.silver) {
				tmps = "[ff0000]";
			}
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Cost").text = string.Format("[b]{0}{1}",tmps, DrawingDic ()[NowChooseMap].CostCoin [0].count);
			PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Down/Icon").gameObject, NowChooseMap).GetComponent<BoxCollider>().enabled=false;
			// The product icon gets the shared click handler directly, so clicking it goes through
			// DealClickUIButton under the icon's own name.
			UIEventListener listener = UIEventListener.Get (PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Down/Icon1").gameObject, DrawingDic ()[NowChooseMap].Goods));
			listener.onClick = DealClickUIButton;
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Ap").gameObject.SetActive(true);
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Down/Name").text =CommonDefine.NameColor(ItemDic()[NowChooseMap].ItemColor, Game.GetLanguageByKey(ItemDic()[NowChooseMap].ItemName));
			PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Down/Text").text = Game.GetLanguageByKey(ItemDic()[NowChooseMap].ItemDes);

			PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBg/WindegetBg2/BtnChooseMap/Icon1").gameObject, NowChooseMap).GetComponent<BoxCollider>().enabled=false;

			Drawing _item = DrawingDic () [NowChooseMap];
			int all = 20;
			// Same ring formula as Do1, with the number of materials instead of allnum. Example: 3
			// materials give all = 173.
			all = 2 + 57 * (_item.Cost.Count);
			for (int i = 0; i < _item.Cost.Count; i++) {
				Transform BtnMap;
				BtnMap = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}",i));
				PublicFunction.GetComponentByLocalPath<Transform>(BtnMap.gameObject, "Icon1/Ap").gameObject.SetActive (false);
				if (BtnMap == null) {
					return;
				}

				float x;
				float y;
				x = -hight * (float)Math.Cos ((double)(((float)i) * (360f / all) + MathTan ()));

				y = hight * (float)Math.Sin ((double)(((float)i) * (360f / all) + MathTan ()));
				if (x == 0) {
					x = -hight * (float)Math.Cos ((double)(((float)i) * (360f / all) + MathTan (1)));
				}
				if (y == 0) {
					y = hight * (float)Math.Sin ((double)(((float)i) * (360f / all) + MathTan (2)));
				}
					BtnMap.localPosition = new Vector3 (x, y, 0);
				BtnMap.gameObject.SetActive (true);

				// Type 1 slots are filled at once with equipment id 0, count 0 and cost 1. The
				// icon shows owned over needed, such as "3/5". Other slot types are cleared here
				// and filled later through the picker.
				if (ForgeDic ().ContainsKey (_item.Cost [i])) {
					Forge tmpForge = ForgeDic () [_item.Cost [i]];
					if (tmpForge.Forgetype == 1) {
						PublicFunction.GetComponentByLocalPath<Transform>(BtnMap.gameObject, "Icon1/Ap").gameObject.SetActive (false);
						cosumeforge temcos = new cosumeforge ();

						temcos.equipid = 0;
						temcos.count = 0;
						temcos.cost = (uint)tmpForge.Forgetype;
						mMapDataDic [i] = temcos;
						UIIconManager manager = PublicFunction.SetPic (PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format ("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1", i)).gameObject, tmpForge.Material1 [0].id).GetComponent<UIIconManager>();
						SetBoxIcon (manager.gameObject);
						manager.SetStar (0);
						manager.SetIconCount (string.Format ("{0}/{1}", GetItemHaveNum(tmpForge.Material1 [0].id), tmpForge.Material1 [0].count));
						manager.GetComponent<BoxCollider>().enabled=false;

					} else {
						PublicFunction.GetComponentByLocalPath<Transform>(BtnMap.gameObject, "Icon1/Ap").gameObject.SetActive (false);
						PublicFunction.DestoryTargeAllChildren(PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1",i)).gameObject);
					}

				} else {
					Debug.LogWarning ("ForgeDic not have " + _item.Cost [i]);
				}
			}
		} else {
			Debug.LogWarning ("DrawingDic not have " + NowChooseMap);
		}


		DoAporBoxSet ();
	}

	/// <summary>
	/// 设置锻造材料按钮的可点击状态和透明度
	/// </summary>
	void DoAporBoxSet()
	{
		// With no drawing chosen, nothing is changed. Otherwise the drawing must exist in
		// DrawingDic or the lookup throws.
		if (NowChooseMap == 0) {
			return;
		}
		Drawing _item = DrawingDic () [NowChooseMap];
		bool sign=false;
		for (int i = 0; i < _item.Cost.Count; i++) 
		{
			if (ForgeDic ().ContainsKey (_item.Cost [i])) {
				Forge tmpForge = ForgeDic () [_item.Cost [i]];
				// While any type 3 slot is still empty, every type 2 slot is disabled: collider
				// off, Ad hidden and half alpha. So type 3 materials must be placed first.
				// Example: costs of types [1, 3, 2] leave slot 2 locked until slot 1 is filled.
				if(tmpForge.Forgetype == 3&&!mMapDataDic.ContainsKey(i))
				{
					sign=true;
				}
			}
		}
		for (int i=0;i<_item.Cost.Count;i++)
		{
			if (ForgeDic ().ContainsKey (_item.Cost [i])) {
				Forge tmpForge = ForgeDic () [_item.Cost [i]];
					PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Ad", i)).gameObject.SetActive(!(sign&&tmpForge.Forgetype ==2));
					PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}",i)).enabled=!(sign&&tmpForge.Forgetype ==2);
					if(!(sign&&tmpForge.Forgetype ==2)){
						PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}",i)).color=new UnityEngine.Color(1,1,1,1);
					}else{
					PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}",i)).color=new UnityEngine.Color(1,1,1,0.5f);
					}

			} else {
				Debug.LogWarning ("ForgeDic not have " + _item.Cost [i]);
			}
		}
	}

	/// <summary>
	/// Sorts by ShowOrder from high to low.
	/// </summary>
	int CompareDrawingList(mDrawing a,mDrawing b)
	{
		return b.Drawing.ShowOrder.CompareTo (a.Drawing.ShowOrder);
	}

	private List<mDrawing>mDrawingList=new List<mDrawing>();
	/// <summary>
	/// A drawing paired with the owned count of its first required material, read once when the
	/// page 3 list is built.
	/// </summary>
	public class mDrawing
	{
		public Drawing Drawing;
		public int num;
	}

	/// <summary>
	/// Lists only drawings with ShowOrNot 1, counts what the player owns at that moment, sorts them
	/// and gives wrap3 the length.
	/// </summary>
	void InitPropsList3(bool bol,float flo)
	{
		mDrawingList.Clear ();
		foreach (var item in DrawingDic().Values) {
			if (item.ShowOrNot == 1) {
				mDrawing tmp = new mDrawing ();
				tmp.num = GetItemHaveNum (item.Forgetype [0].id);
				tmp.Drawing = item;
				mDrawingList.Add (tmp);
			}
		}
		mDrawingList.Sort (CompareDrawingList);
		PublicFunction.SetPUIWrapContent (wrap3, bol, mDrawingList.Count, 2, DealClickUIButton, InitItemData3,flo);
	}

	/// <summary>
	/// Row callback for wrap3, active only on page 3. It stores the row index for Buy3 and draws
	/// the material progress.
	/// </summary>
	void InitItemData3(GameObject item, int index)
	{
		if (NowChoosetype != 3) {
			return;
		}
		item.GetComponent<UILabel> ().text = index.ToString ();
		Drawing _item = mDrawingList [index].Drawing;
		float tmpszie;
		float tmpmaxsize;
		UISprite hp;
		UISprite hp_max;
		GameObject iconSlot = PublicFunction.GetComponentByLocalPath<Transform> (item.gameObject, "Buy3/Icon").gameObject;
		tmpszie = mDrawingList[index].num;
		tmpmaxsize = _item.Forgetype [0].count;
		hp = PublicFunction.GetComponentByLocalPath<UISprite> (item.gameObject, "Buy3/Hp");
		hp_max = PublicFunction.GetComponentByLocalPath<UISprite> (item.gameObject, "Buy3/Max");
		// The first branch also catches a need of 0, so the empty bar only appears when the owned
		// count is 0 and the need is positive. Example: 3 of 10 gives a bar (int)(74·0.3) = 22
		// wide and the text "3/10".
		if (tmpszie >= tmpmaxsize) {
			hp_max.enabled = true;
			hp.enabled = true;
			hp.SetDimensions (74, 18);

		} else if (tmpszie == 0 || tmpmaxsize == 0) {

			hp_max.enabled = false;
			hp.enabled = false;
		} else {
			hp_max.enabled = false;
			hp.enabled = true;
			hp.SetDimensions ((int)(74 * (tmpszie / tmpmaxsize)), 18);

		}
		PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy3/Gold").text = string.Format ("{0}/{1}",tmpszie, tmpmaxsize);
		PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Buy3/Name").text = CommonDefine.NameColor(ItemDic ()[_item.ID].ItemColor, Game.GetLanguageByKey(ItemDic ()[_item.ID].ItemName));
		UIIconManager manager = PublicFunction.SetPic (iconSlot, _item.ID).GetComponent<UIIconManager>();
		SetBoxIcon (manager.gameObject);
		// A drawing the player already owns shows its own count in the icon's level label.
		if (GetItemHaveNum (_item.ID) > 0) {
			manager.SetHeroIconLv (GetItemHaveNum (_item.ID) + string.Empty);
			manager.heroLv.SetDimensions(132,30);
			manager.heroLv.fontSize = 30;
		} else {
			manager.SetHeroIconLv (string.Empty);
		}
		manager.GetComponent<BoxCollider>().enabled=false;
	}

	/// <summary>
	/// Handles every click in the window by the clicked object's name. After the if-else chain, the
	/// BtnMap and BtnGift loops also run for every click and act only on a matching name.
	/// </summary>
	public void DealClickUIButton(GameObject clickBtn)
	{
		if (IsShowLateDo) {
			return;
		}
		// Unless PlayerFuseWnd.NoJumpBag is set, the bag reopens on its artifact page. The flag is
		// then reset before the window closes.
		if (clickBtn.name.Equals ("CloseBtn")) {

			Game.GetAudioManager().PlayUIAudio(700007);

			if (!PlayerFuseWnd.NoJumpBag)
			{
				PackageWndComponent.buttonState = PackageWndComponent.ButtonState.ARTIFACT_ITEMS;
				Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
			}
			PlayerFuseWnd.NoJumpBag = false;
			Game.GetUIManager().CloseWnd(PlayerFuseWnd.NAME, false);
		}
		
		else if (clickBtn.name.Equals ("BtnIcon")) 
		{
			VIPProxy pro = Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;
			int tmptid = clickBtn.GetComponent<UIIconManager>().tid;
			Game.GetAudioManager().PlayUIAudio(1001);
			pro.OpenTipById (tmptid);
		} 
		else if (clickBtn.name.Equals ("BtnRefineryAdd")) 
		{
			
			Game.GetAudioManager().PlayUIAudio(700013);
			// Holds the equipment ids already chosen, so the per-color loops only add new ones
			// until the count reaches the required number.
			Dictionary<ulong,ArtifactProxy.EquipBase> tmp=new Dictionary<ulong, ArtifactProxy.EquipBase>();
			for (int j = 0; j < ChooseArtifactList.Count; j++) {
				tmp[ChooseArtifactList[j].ServerEquipInfo.qwEquipId]=ChooseArtifactList[j];
			}
			if (NowChooseColor == 1) 
			{
				for (int i = 0; i < ArtifactList1.Count; i++) {
					if(!tmp.ContainsKey(ArtifactList1[i].ServerEquipInfo.qwEquipId)&&ChooseArtifactList.Count<GetNowChooseSign())
					{
						ChooseArtifactList.Add(ArtifactList1[i]);
						AddChooseArtifactDic(ArtifactList1[i]);
					}
				}
			}
			else if (NowChooseColor == 2) 
			{
				for (int i = 0; i < ArtifactList2.Count; i++) {
					if(!tmp.ContainsKey(ArtifactList2[i].ServerEquipInfo.qwEquipId)&&ChooseArtifactList.Count<GetNowChooseSign())
					{
						ChooseArtifactList.Add(ArtifactList2[i]);
						AddChooseArtifactDic(ArtifactList2[i]);
					}
				}
			}
			else if (NowChooseColor == 3) 
			{
				for (int i = 0; i < ArtifactList3.Count; i++) {
					if(!tmp.ContainsKey(ArtifactList3[i].ServerEquipInfo.qwEquipId)&&ChooseArtifactList.Count<GetNowChooseSign())
					{
						ChooseArtifactList.Add(ArtifactList3[i]);
						AddChooseArtifactDic(ArtifactList3[i]);
					}
				}
			}
			else
			{
				// With no color yet, the first color whose list can fill a whole set is taken, and
				// its first N sorted entries are added. Otherwise the first non-empty color is
				// taken and all of its entries are added, which is fewer than N. Example: need 4
				// for color 1 and 3 for color 2, with 2 and 5 owned, takes the first 3 of color 2.
				// A color without an upgrade row needs 0, so that check passes and nothing is
				// added.
				if (ArtifactList1.Count >= GetNowChooseSign (1)) {
					NowChooseColor = 1;
					for (int i = 0; i < GetNowChooseSign(); i++) {
						ChooseArtifactList.Add(ArtifactList1[i]);
						AddChooseArtifactDic(ArtifactList1[i]);
					}

				} else if (ArtifactList2.Count >= GetNowChooseSign (2)) {
					NowChooseColor = 2;
					for (int i = 0; i < GetNowChooseSign(); i++) {
						ChooseArtifactList.Add(ArtifactList2[i]);
						AddChooseArtifactDic(ArtifactList2[i]);
					}

				} else if (ArtifactList3.Count >= GetNowChooseSign (3)) {
					NowChooseColor = 3;
					for (int i = 0; i < GetNowChooseSign(); i++) {
						ChooseArtifactList.Add(ArtifactList3[i]);
						AddChooseArtifactDic(ArtifactList3[i]);
					}

				} else if (ArtifactList1.Count > 0) {
					NowChooseColor = 1;
					ArtifactList1.ForEach (x => {
						ChooseArtifactList.Add (x);
						AddChooseArtifactDic (x);
					});
				} else if (ArtifactList2.Count > 0) {
					NowChooseColor = 2;
					ArtifactList2.ForEach (x => {
						ChooseArtifactList.Add (x);
						AddChooseArtifactDic (x);
					});

				} else if (ArtifactList3.Count > 0) {
					NowChooseColor = 3;
					ArtifactList3.ForEach (x => {
						ChooseArtifactList.Add (x);
						AddChooseArtifactDic (x);
					});

				} else {
					NowChooseColor = 0;
					Debug.LogWarning ("没有可以自动添加的神兵");
				}

			}
			InitPropsList1 (false, wrap1.GetNowSize());
			InitShowList1 ();
		}
		else if (clickBtn.name.Equals ("BtnRefinery"))
		{
			// Sends only a complete set. A set with any level above 1 or any star, or with any
			// color 3 artifact, first asks for confirmation. A partial set shows the required
			// count, and an empty one does nothing.
			if (ChooseArtifactList.Count == GetNowChooseSign () && ChooseArtifactList.Count != 0) {
				for (int i = 0; i < ChooseArtifactList.Count; i++) {
					if(ChooseArtifactList[i].Strengthen.Level>1||ChooseArtifactList[i].ServerEquipInfo.dwStar>0)
					{
						Game.GetAudioManager().PlayUIAudio(1001);
						ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00119"),SendReqCompound,null,null);
						return ;
					}
				}
				for (int i = 0; i < ChooseArtifactList.Count; i++) {
					if(ItemDic()[ChooseArtifactList[i].ItemID].ItemColor==3)
					{
						Game.GetAudioManager().PlayUIAudio(1001);
						ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00137"),SendReqCompound,null,null);
						return ;
					}
				}
				Game.GetAudioManager().PlayUIAudio(1001);
				SendReqCompound ();

			} else if (ChooseArtifactList.Count != 0) {
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, string.Format(Game.GetLanguageByKey("Artifact00134"), GetNowChooseSign ()));
			}
		} 
		else if (clickBtn.name.Equals ("Buy1")) 
		{
			Game.GetAudioManager().PlayUIAudio(700013);
			// The row index comes from the label written by InitItemData1 on the row that is the
			// button's parent.
			int index = int.Parse (clickBtn.transform.parent.GetComponent<UILabel> ().text);
			float pos=0;
			// The first pick reads AllArtifactList, the list shown while the color is 0, and fixes
			// the color from it. The scroll value 0 is used because the list then changes to that
			// color only.
			if (ChooseArtifactList.Count == 0) {
				pos = 0;
				NowChooseColor =ItemDic()[AllArtifactList[index].ItemID].ItemColor;
				ChooseArtifactList.Add (AllArtifactList [index]);
				AddChooseArtifactDic (AllArtifactList [index]);
			} else {
				if (ChooseArtifactList.Count >= GetNowChooseSign ()) {
					Debug.LogWarning ("ChooseArtifactList is full");
					return;
				}
				pos = wrap1.GetNowSize();

				if (NowChooseColor == 1) {

					ChooseArtifactList.Add (ArtifactList1 [index]);
					AddChooseArtifactDic (ArtifactList1 [index]);
				} else if (NowChooseColor == 2) {

					ChooseArtifactList.Add (ArtifactList2 [index]);
					AddChooseArtifactDic (ArtifactList2 [index]);
				} else if (NowChooseColor == 3) {

					ChooseArtifactList.Add (ArtifactList3 [index]);
					AddChooseArtifactDic (ArtifactList3 [index]);
				} else {
					ChooseArtifactList.Add (AllArtifactList [index]);
					AddChooseArtifactDic (AllArtifactList [index]);
				}
			}
			InitPropsList1 (false, pos);
			InitShowList1 ();
		} 
		else if (clickBtn.name.Equals ("BtnChoose1")) 
		{
			if (NowChoosetype == 1) {
				return ;
			}
			// The ring is laid out again on the next Update.
			Dobol = true;
			Game.GetAudioManager().PlayUIAudio(1001);
			NowChoosetype = 1;
			ChooseCase (NowChoosetype);
		} 
		else if (clickBtn.name.Equals ("BtnChoose2")) 
		{
			if (NowChoosetype == 2) {	
				return ;
			}

			// Page 2 opens only when the player level reaches CanShowFuse's threshold.
			if (!CanShowFuse()) {
					return ;
				}
			Game.GetAudioManager().PlayUIAudio(1001);
			NowChoosetype = 2;
			ChooseCase (NowChoosetype);
		} 
		else if (clickBtn.name.Equals ("BtnChoose3")) 
		{

			if (NowChoosetype == 3) {
				return ;
			}
			Game.GetAudioManager().PlayUIAudio(1001);
			NowChoosetype = 3;

			ChooseCase (NowChoosetype);
		}
		else if (clickBtn.name.Equals("BtnChoose4"))
		{
			if (NowChoosetype==4)
			{
				return;
			}
			Game.GetAudioManager().PlayUIAudio(1001);
			NowChoosetype=4;

			ChooseCase (NowChoosetype);

		}
		else if (clickBtn.name.Equals ("BtnChooseMap"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			// Picking again drops the current drawing and all material slots before opening the
			// drawing picker.
			if (NowChooseMap != 0) {
				NowChooseMap = 0;
				mMapDataDic.Clear ();
				InitShowList2 ();
				InitPropsList2 (0, true, 0);
			} else {

				InitPropsList2 (0, true, 0);
			}

		}
		else if (clickBtn.name.Equals ("Buy2")) 
		{
			Game.GetAudioManager().PlayUIAudio(700022);
			int index = int.Parse (clickBtn.transform.parent.GetComponent<UILabel> ().text);
			// Mode 0 selects the drawing and redraws the page. Modes 1 and 2 place the picked
			// equipment in slot mNowchooseMapData with that slot's Cost entry and then reapply the
			// slot rules. This relies on a BtnMap click having set the slot index first.
			if(mChoosetype==0)
			{
				Item _item = mGetMapNumInBag [index];
				NowChooseMap = _item.ItemID;
				InitShowList2 ();
			}
			else if(mChoosetype==1||mChoosetype==2)
			{
					PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive (false);
					PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive (true);
					PanelShow2.gameObject.SetActive (false);
					Drawing tmpForge = DrawingDic () [NowChooseMap];
					cosumeforge temcos=new cosumeforge();
					temcos.equipid=mEquipInBag [index].ServerEquipInfo.qwEquipId;
					temcos.count=1;
					temcos.cost=(uint)tmpForge.Cost[mNowchooseMapData];
					mMapDataDic[mNowchooseMapData]=temcos;
					PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Ap",mNowchooseMapData)).gameObject.SetActive (true);
					UIIconManager mananger=PublicFunction.SetPic(PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1",mNowchooseMapData)).gameObject,mEquipInBag [index].ItemID).GetComponent<UIIconManager>();
					mananger.GetComponent<BoxCollider>().enabled=false;
					mananger.SetStar((int)mEquipInBag [index].ServerEquipInfo.dwStar);
				DoAporBoxSet();
			}
		}
		else if (clickBtn.name.Equals ("Buy3")) 
		{	
			Game.GetAudioManager().PlayUIAudio(1001);
			int index = int.Parse (clickBtn.transform.parent.GetComponent<UILabel> ().text);

			// The row index maps into mDrawingList as sorted by InitPropsList3.
			ShowmPlayerTipWnd (mDrawingList [index].Drawing.ID);
		}
		else if (clickBtn.name.Equals ("BtnCloseUp")) 
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			PanelShow2.gameObject.SetActive (false);
			PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive (false);
			// Closing the picker shows the drawing details if one is chosen, and the tips text
			// otherwise.
			PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive (!(NowChooseMap==0));
			PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive ((NowChooseMap==0));
		}
		else if (clickBtn.name.Equals ("BtnDoMap")) 
		{
			if(NowChooseMap==0)
			{
				return ;
			}
			// Every material slot must be filled. The gold check and a confirmation come next,
			// with a stronger warning when placed equipment has strength above 1 or stars. The
			// type 1 entries use equipment id 0, which this check only reads when the bag holds
			// that id.
			if (mMapDataDic.Count == DrawingDic()[NowChooseMap].Cost.Count) 
			{
				if (!ErrorCodeWnd.PlayerInfoCheck (PlayerProxy.RoleAttrType.RA_GOLD, DrawingDic()[NowChooseMap].CostCoin[0].count, false)) 
				{
					return;
				}

				foreach (var item in mMapDataDic.Values) {
					if(mArtifactProxy.BagArtufactDic.ContainsKey(item.equipid))
					{
						if(mArtifactProxy.BagArtufactDic[item.equipid].ServerEquipInfo.dwStrength>1||mArtifactProxy.BagArtufactDic[item.equipid].ServerEquipInfo.dwStar>0)
						{
							ErrorCodeWnd.OpenSecondaryConfirmation (Game.GetLanguageByKey ("Artifact00139"), DoBtnDoMap,null,null);
							return ;
						}
					}
				}

				ErrorCodeWnd.OpenSecondaryConfirmation (Game.GetLanguageByKey ("DrawForgeShow003"), DoBtnDoMap,null,null);

			} 
			else 
			{
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipUI000025"));
			}
		}
		else if (clickBtn.name.Equals ("BtnCloseTip")) 
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PlayerTipWnd")).gameObject.SetActive (false);
		}
		else if (clickBtn.name.Equals ("BtnFuseTips")) 
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			// Uses the have and need values stored by the last ShowmPlayerTipWnd call.
			if (ShowmPlayerTiphave >= ShowmPlayerTipneed) {
				PlayerBagProxy.SendReqDrawingCombine ((uint)ShowmPlayerTipid);
			} else {
				Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Des0xF903"));
			}
		}
		// Material slot clicks. A type 1 slot only opens the material's item tip. A filled slot is
		// emptied first, and the code then goes on to reopen the picker for that same slot.
		for (int i = 0; i < 16; i++) {
			if (clickBtn.name.Equals (string.Format ("BtnMap{0}", i))) 
			{
				Drawing _item = DrawingDic () [NowChooseMap];
				if (ForgeDic () [_item.Cost [i]].Forgetype ==1) {
					VIPProxy pro = Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;
					pro.OpenTipById (ForgeDic () [_item.Cost [i]].Material1 [0].id);
					Game.GetAudioManager().PlayUIAudio(1001);
					return ;
				}
				if (mMapDataDic.ContainsKey (i)) {
					PanelShow2.gameObject.SetActive (false);
					PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Up").gameObject.SetActive (false);
					PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Down").gameObject.SetActive (true);
					PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2/Tips").gameObject.SetActive (false);
					mNowchooseMapData=-1;
					mMapDataDic.Remove (i);

					PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Ap",i)).gameObject.SetActive (false);
					PublicFunction.DestoryTargeAllChildren(PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format("PanelBg/WindegetBg2/BtnMap{0}/Icon1/Icon1",i)).gameObject);
					DoAporBoxSet();
					Game.GetAudioManager().PlayUIAudio(1002);
				}
				Game.GetAudioManager().PlayUIAudio(1001);
				mNowchooseMapData = i;
				PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/WindegetBg2/Up/ChooseLabel").text = Game.GetLanguageByKey(ForgeDic () [_item.Cost [i]].Explan);
				// Type 2 opens the picker by the color in ForgetypePara. Type 3 opens it by the
				// item ids in Material1. For any other type only the label text changes.
				if (ForgeDic () [_item.Cost [i]].Forgetype == 2) {
					InitPropsList2 (1, true, 0,ForgeDic () [_item.Cost [i]].ForgetypePara);
				}
				else if (ForgeDic () [_item.Cost [i]].Forgetype == 3) {
					List<int> _il = new List<int> ();
					ForgeDic () [_item.Cost [i]].Material1.ForEach (x => _il.Add (x.id));
					InitPropsList2 (2, true, 0,0,_il);
				}
			}
		}
		// Ring slot clicks. Only slots below the required count react, and an empty slot is
		// ignored. Removing the last pick resets the color to 0, so the list shows all colors
		// again from the top.
		for (int i = 0; i < GetNowChooseSign (); i++) {
			if (clickBtn.name.Equals (string.Format ("BtnGift{0}", i))) {
				if (!ChooseArtifactDic.ContainsKey (i)) {
					return;
				}
				Game.GetAudioManager().PlayUIAudio(1002);
				ChooseArtifactList.Remove (ChooseArtifactDic [i]);
				ChooseArtifactDic.Remove (i);
				float pos=0;
				if (ChooseArtifactList.Count == 0) {
					pos = 0;
					NowChooseColor = 0;
				} else {
					pos = wrap1.GetNowSize();
				}
				InitPropsList1 (false, pos);
				InitShowList1 ();
			}
		}
	}

	/// <summary>
	/// Sends the placed entries in slot order 0 to 15, together with the chosen drawing id.
	/// </summary>
	private void DoBtnDoMap()
	{
		
		List<cosumeforge> _tmpList=new List<cosumeforge> ();
		for (int i = 0; i < 16; i++) {
			if(mMapDataDic.ContainsKey(i))
			{
				_tmpList.Add(mMapDataDic[i]);
			}
		}
		PlayerBagProxy.SendReqForge ((uint)NowChooseMap,_tmpList);

	}

	/// <summary>
	/// 隐藏和显示主界面功能
	/// </summary>
	/// <param name="type">界面类型</param>
	public void ChooseCase(int type)
	{
		// Caches the tab labels on first use, moves the highlight label onto the chosen tab with
		// that tab's localized text, and then builds the page. An unknown type only logs a
		// warning.
		if (BtnChoose1Lab == null) {
			BtnChoose1Lab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/BtnChoose1/Label");
		}
		if (BtnChoose2Lab == null) {
			BtnChoose2Lab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/BtnChoose2/Label");
		}
		if (BtnChoose3Lab == null) {
			BtnChoose3Lab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/BtnChoose3/Label");
		}
		if (BtnChoose4Lab == null) {
			BtnChoose4Lab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/BtnChoose4/Label");
		}
		if (BtnChooseCaseLab == null) {
			BtnChooseCaseLab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "PanelBg/BtnChooseCase/Label");
		}
		switch (type) {
		case 1:
			BtnChooseCaseLab.text = Game.GetLanguageByKey(BtnChoose1Lab.GetComponent<UILocalize>().key);
			BtnChooseCaseLab.transform.parent.localPosition = BtnChoose1Lab.transform.parent.localPosition;
			InitDataByType (1);
			break;
		case 2:
			BtnChooseCaseLab.text =Game.GetLanguageByKey(BtnChoose2Lab.GetComponent<UILocalize>().key);
			BtnChooseCaseLab.transform.parent.localPosition = BtnChoose2Lab.transform.parent.localPosition;
			InitDataByType (2);
			break;
		case 3:
			BtnChooseCaseLab.text =Game.GetLanguageByKey(BtnChoose3Lab.GetComponent<UILocalize>().key);
			BtnChooseCaseLab.transform.parent.localPosition = BtnChoose3Lab.transform.parent.localPosition;
			InitDataByType (3);
			break;
		case 4:
			BtnChooseCaseLab.text =Game.GetLanguageByKey(BtnChoose4Lab.GetComponent<UILocalize>().key);
			BtnChooseCaseLab.transform.parent.localPosition = BtnChoose4Lab.transform.parent.localPosition;
			InitDataByType (4);
			break;
		default:
			Debug.LogWarning("type Error = " + type);
			break;
		}
	}

	/// <summary>
	/// Drawing id, owned material count and needed count from the tip last shown. BtnFuseTips and
	/// OpenFindCkipe read them.
	/// </summary>
	int ShowmPlayerTipid;
	int ShowmPlayerTiphave;
	int ShowmPlayerTipneed;

	/// <summary>
	/// Fills the tip for a drawing. The id must exist in both ItemDic and DrawingDic or the lookups
	/// throw. The cost count turns green when enough is owned and red otherwise.
	/// </summary>
	void ShowmPlayerTipWnd(int id)
	{
		ShowmPlayerTipid = id;
        UISprite shows = PublicFunction.GetComponentByLocalPath<UISprite>(mPlayerTipWnd.gameObject, "Icon");
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(mPlayerTipWnd.gameObject, "Icons");
		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel> (mPlayerTipWnd.gameObject, "Name");
		UILabel count = PublicFunction.GetComponentByLocalPath<UILabel> (mPlayerTipWnd.gameObject, "Have");
        UILabel have = PublicFunction.GetComponentByLocalPath<UILabel>(mPlayerTipWnd.gameObject, "Text");
		name.text =CommonDefine.NameColor(ItemDic()[id].ItemColor, Game.GetLanguageByKey(ItemDic()[id].ItemName));
		count.text = string.Format(Game.GetLanguageByKey("ShopUI00000009"), GetItemHaveNum(id));
		have.text =Game.GetLanguageByKey(ItemDic()[id].ItemDes);
		PublicFunction.SetPic (shows.gameObject, id).GetComponent<BoxCollider>().enabled=false;

		Drawing _item = DrawingDic () [id];

		GameObject costIcon = PublicFunction.SetPic (icon.gameObject, _item.Forgetype [0].id);
		ShowmPlayerTiphave = GetItemHaveNum (_item.Forgetype [0].id);
		ShowmPlayerTipneed = _item.Forgetype [0].count;
		if (ShowmPlayerTiphave >= ShowmPlayerTipneed) {
			costIcon.GetComponent<UIIconManager>().SetIconCount(string.Format("[b][00ff00]{0}/{1}", ShowmPlayerTiphave, ShowmPlayerTipneed));
		} else {
			costIcon.GetComponent<UIIconManager>().SetIconCount(string.Format("[b][ff0000]{0}/{1}", ShowmPlayerTiphave, ShowmPlayerTipneed));
		}
		
		// The cost icon's clicks go to OpenFindCkipe instead of the shared handler.
		UIEventListener listener = UIEventListener.Get (costIcon);
		listener.onClick = OpenFindCkipe;
		mPlayerTipWnd.gameObject.SetActive (true);
	}
	/// <summary>
	/// Only a click on an object named BtnIcon reacts. It opens the item sources for the tip's
	/// first material with the needed count.
	/// </summary>
	void OpenFindCkipe(GameObject clickBtn)
	{
		
		if (clickBtn.name.Equals ("BtnIcon")) 
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			ErrorCodeWnd.ItemAndHeroFragGet(DrawingDic () [ShowmPlayerTipid].Forgetype [0].id,ShowmPlayerTipneed );
		}
	}

	/// <summary>
	/// Current page, 1 to 4. Start overwrites the default with pBagChooseType. The item callbacks
	/// and Update check it before doing any work.
	/// </summary>
	public int NowChoosetype = 1;

	/// <summary>
	/// 根据界面类型打开界面内容对应的页面
	/// </summary>
	/// <param name="type">界面类型.</param>
	void InitDataByType(int type)
	{
		// Caches the page objects on first use, hides every page, then shows and resets only the
		// requested one.
		if (WindegetBg1 == null) {
			WindegetBg1 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg1");
		}
		if (WindegetBg2 == null) {
			WindegetBg2 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg2");
		}
		if (WindegetBg3 == null) {
			WindegetBg3 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelBg/WindegetBg3");
		}
		if (mArtifactSwitchWndComp == null) {
			mArtifactSwitchWndComp = PublicFunction.GetComponentByLocalPath<ArtifactSwitchWndComponent> (gameObject, "ArtifactSwitchWnd");
		}
		if (PanelShow1 == null) {
			PanelShow1 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelShow1");
		}
		if (PanelShow2 == null) {
			PanelShow2 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelShow2");
		}
		if (PanelShow3 == null) {
			PanelShow3 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "PanelShow3");
		}
		WindegetBg1.gameObject.SetActive (false);
		WindegetBg2.gameObject.SetActive (false);
		WindegetBg3.gameObject.SetActive (false);
		mArtifactSwitchWndComp.gameObject.SetActive (false);
		PanelShow1.gameObject.SetActive(false);
		PanelShow2.gameObject.SetActive(false);
		PanelShow3.gameObject.SetActive(false);

		mArtifactSwitchWndComp.gameObject.SetActive(false);
		switch (type) {
		// Page 1 keeps any earlier artifact selection but clears the page 2 drawing and slots.
		case 1:
			WindegetBg1.gameObject.SetActive (true);
			PanelShow1.gameObject.SetActive(true);
			InitPropsList1(true,0);
			InitShowList1 ();
			NowChooseMap=0;
			mMapDataDic.Clear();
			break;
		// Page 2 clears the fuse selection, setting the color to 0 first so the locks are hidden,
		// but keeps NowChooseMap so a preselected drawing stays.
		case 2:
			WindegetBg2.gameObject.SetActive (true);

			NowChooseColor = 0;
			GetNowChooseSign ();
			ChooseArtifactDic.Clear ();
			ChooseArtifactList.Clear ();
			InitShowList2 ();
			break;
		case 3:
			NowChooseMap=0;
			mMapDataDic.Clear();
			NowChooseColor = 0;
			GetNowChooseSign ();
			ChooseArtifactDic.Clear ();
			ChooseArtifactList.Clear ();
			WindegetBg3.gameObject.SetActive (true);
			PanelShow3.gameObject.SetActive(true);
			InitPropsList3 (true,0);
			break;
		// Page 4 clears both selections. Only when the fuse window mediator is registered does it
		// set up the switch panel and clear the mediator's from and to equipment.
		case 4:
			NowChooseMap=0;
			mMapDataDic.Clear();
			NowChooseColor = 0;
			GetNowChooseSign ();
			ChooseArtifactDic.Clear ();
			ChooseArtifactList.Clear ();
			mArtifactSwitchWndComp.gameObject.SetActive (true);
			PlayerFuseWnd MediatorPlayerFuseWnd = Facade.Instance.RetrieveMediator (PlayerFuseWnd.NAME) as PlayerFuseWnd;
			if (MediatorPlayerFuseWnd != null) {
				mArtifactSwitchWndComp.Init (MediatorPlayerFuseWnd);
				mArtifactSwitchWndComp.ShowInfo (null,null, false);
				MediatorPlayerFuseWnd.fromEquip = null;
				MediatorPlayerFuseWnd.toEquip = null;
			}
			break;
		default:
			Debug.LogWarning ("type Error = " + type);
			break;
		}
	}

	/// <summary>
	/// These three helpers read the table from DBStore on each call.
	/// </summary>
	Dictionary<int, Item> ItemDic()
	{
		return ((DBStore)DBStore.instance).ItemDic ();
	}
	Dictionary<int, Forge> ForgeDic()
	{
		return ((DBStore)DBStore.instance).ForgeDic ();
	}
	Dictionary<int, Drawing> DrawingDic()
	{
		return ((DBStore)DBStore.instance).DrawingDic ();
	}

	/// <summary>
	/// Compares the player level with the integer stored in role base 242 and shows a tip with that
	/// level when it is too low. A non-integer value throws.
	/// </summary>
	private  bool CanShowFuse()
	    {
	      PlayerProxy pro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
	        int level = int.Parse(((DBStore)DBStore.instance).getRoleBase(242).Value);
	        if (pro.playerBaseInfo.level < level)
	        {
		        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, string.Format(Game.GetLanguageByKey("EquipAdd141002"), level));

	        }
	       return pro.playerBaseInfo.level >= level;
	    }

	/// <summary>
	/// Gives an icon made by SetPic the shared click handler, but only when it has a BoxCollider.
	/// </summary>
	private void SetBoxIcon(GameObject obj)
	{
		if (obj.GetComponent<BoxCollider> () != null) {
			UIEventListener listener = UIEventListener.Get (obj.gameObject);
			listener.onClick = DealClickUIButton;
		}
	}
}
