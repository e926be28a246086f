/*
 * Fills a tip window for the id held in VIPProxy.mMainShowId, which is shared state set elsewhere
 * and cleared by the close button. Start calls InitData once. InitData walks the window's direct
 * children by name and fills the name, count, description and icon for that id from the item or
 * coin tables. For ids 10003 to 10005 it then sizes the PUIWrapContent list and registers
 * InitItemDataMain as its row callback. InitItemDataMain clones cells so each row holds
 * EachTypeNum entries, and InitItemData draws one mListData entry per cell.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class HRSceneTipWndComponent : MonoBehaviour
{
	
	//滚动List
	public PUIWrapContent wrap = null;
	
	//显示数量
	public int numm;
	//每行显示的个数
	protected int EachTypeNum = 0;	
	//显示间隔
	protected int EachTypeSpacing = 0;

	/// <summary>
	/// Entries drawn by InitItemData, one per cell.
	/// </summary>
	private List<HeroBaseInfo.RecycleItem> mListData = new List<HeroBaseInfo.RecycleItem>();
	
	void Start()
	{
		// InitData runs only here, so changing mMainShowId after Start needs an explicit InitData
		// call.
		InitData();
	}
	// Update is called once per frame
	void Update()
	{
		
	}
	//初始化
	public void InitData()
	{
		// Passing true also hooks inactive children, so buttons enabled later still reach
		// DealClickUIButton.
		BoxCollider[] boxCollider = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach(BoxCollider box in boxCollider)
		{	
			UIEventListener uie=UIEventListener.Get(box.gameObject);
			uie.onClick=DealClickUIButton;
		}

		VIPProxy vu= Facade.Instance.RetrieveProxy( VIPProxy.NAME ) as VIPProxy;

		int mMainShowId=vu.mMainShowId;
		int mMainShowIdNum=vu.mMainShowIdNum;

		if(mMainShowId==10001)
		{
			HeroProxy hpy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
			RecruitHero crh = hpy.GetRecruitHero(HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].Uid);
		}
		else if(mMainShowId==10002)
		{
			HeroProxy hpy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
			RecruitHero crh = hpy.GetRecruitHero(HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].Uid);
		}

		Dictionary<int,Item> DictItem=DBStore.instance.ItemDic();

		// Only direct children are checked, so the Name, NumLabel, Text and Icon objects must sit
		// right under this transform.
		Transform parentOfTip=transform;
		for(int i =0 ;i<parentOfTip.childCount;i++)
		{	
			GameObject TipWndObj=parentOfTip.GetChild(i).gameObject;
			if(TipWndObj.name=="Name")
			{
				// Ids 10001 to 10005 take their name from fixed item entries. Any other id is
				// looked up first in the item table, then in the coin table, and only the default
				// branch applies the colour from PlayerShopWnd.
				switch(mMainShowId)
				{
				case 10001:
					TipWndObj.GetComponent<UILabel>().text=string.Format("[b]{0}",Game.GetLanguageByKey(DictItem[40000085].ItemName));
					break;
				case 10002:
					TipWndObj.GetComponent<UILabel>().text=string.Format("[b]{0}",Game.GetLanguageByKey(DictItem[40000023].ItemName));
					break;
				case 10003:
					TipWndObj.GetComponent<UILabel>().text=string.Format("[b]{0}",Game.GetLanguageByKey(DictItem[40000087].ItemName));
					break;
				case 10004:
					TipWndObj.GetComponent<UILabel>().text=string.Format("[b]{0}",Game.GetLanguageByKey(DictItem[40000024].ItemName));
					break;
				case 10005:
					TipWndObj.GetComponent<UILabel>().text=string.Format("[b]{0}",Game.GetLanguageByKey(DictItem[40000089].ItemName));
					break;
				default:

					if(DictItem.ContainsKey(mMainShowId))
					{
						TipWndObj.GetComponent<UILabel>().text=string.Format("[b]{0}",Game.GetLanguageByKey(DictItem[mMainShowId].ItemName));
					}
					else if(DBStore.instance.CoinDic().ContainsKey(mMainShowId))
					{
						TipWndObj.GetComponent<UILabel>().text=string.Format("[b]{0}",Game.GetLanguageByKey(DBStore.instance.CoinDic()[mMainShowId].CoinName));
					}
					PlayerShopWnd.AddColourWithLabel(TipWndObj.GetComponent<UILabel>(),mMainShowId);

					break;
				}

			}
			else if(TipWndObj.name=="NumLabel")
			{
				// Coins show no count. A caller-supplied count above zero wins. Otherwise the
				// count is looked up in the player's bag.
				if(DBStore.instance.CoinDic().ContainsKey(mMainShowId))
				{
					TipWndObj.GetComponent<UILabel>().text=string.Format("");
				}
				else
				{
					if(mMainShowIdNum>0)
					{
						TipWndObj.GetComponent<UILabel>().text=string.Format("[4f392b]"+Game.GetLanguageByKey("ItemRecycle0000017"),mMainShowIdNum);
					}
					else
					{
		 				uint Num=0;
						PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
						// Both loops write Num, so a tid found in both collections ends up with
						// the hero fragment count. A tid found in neither shows 0.
						foreach (PlayerBagProxy.PackItem dv2 in bagProxy.packItems.Values)
						{
							if(dv2.serverInfo.tid==(uint)mMainShowId)
							{
								Num=dv2.serverInfo.count;
								break;
							}
						}
						foreach (PlayerBagProxy.HeroPackItem dv2 in bagProxy.heroFragmentItems.Values)
						{
							if(dv2.serverInfo.tid==(uint)mMainShowId)
							{
								Num=dv2.serverInfo.count;
								break;
							}
						}
						if (DictItem.ContainsKey(mMainShowId))
						{
							// The bag count is shown only for items whose Prop is 0. Other items
							// get an empty label, and ids missing from the item table leave the
							// label unchanged.
							if(DictItem[mMainShowId].Prop==0)
							{
								TipWndObj.GetComponent<UILabel>().text =string.Format("[4f392b]{0} {1}",Game.GetLanguageByKey("BagUIName00000013"),Num);
							}
							else
							{
								TipWndObj.GetComponent<UILabel>().text =null;
							}
						}
					}
				}

				// Runs after every branch above, so item type 11 always ends with an empty count
				// label, even when a count was passed in.
				if (DBStore.instance.ItemDic().ContainsKey(mMainShowId))
				{
					if(DBStore.instance.ItemDic()[mMainShowId].ItemType==11)
					{
						TipWndObj.GetComponent<UILabel>().text =null;
					}
				}
	
			}
			else if(TipWndObj.name=="Text")
			{
				if(DictItem.ContainsKey(mMainShowId))
				{
					// Type 4 names the combine result as a hero, but only when CombineResult is a
					// key in the hero table. Otherwise the label keeps its prefab text.
					if(DictItem[mMainShowId].ItemType==4)
					{
						int Com=DBStore.instance.getItem(mMainShowId).CombineCount;
						int Resut=DBStore.instance.getItem(mMainShowId).CombineResult;
						if(DBStore.instance.HeroDic().ContainsKey(Resut))
						{
							//英雄姓名Id
							string herostr = DBStore.instance.getHero( Resut).NameID;
							//英雄姓名
							string DesRet = Game.GetLanguageByKey(herostr);
							TipWndObj.GetComponent<UILabel>().text=string.Format(Game.GetLanguageByKey("BagUIName00000018"),Com,DesRet);
						}
					}
					//玉石描述
					else if(DictItem[mMainShowId].ItemType==5)
					{
						SanGuo.DB.Gem dg=	DBStore.instance.getGem(DictItem[mMainShowId].ItemID);
						if(dg!=null)
						{
						    object [] ob=dg.Effect.ToArray();
							// The gem's Effect values are formatted into its Des text, and that
							// result fills the item's ItemDes template.
							TipWndObj.GetComponent<UILabel>().text=string.Format(Game.GetLanguageByKey(DictItem[mMainShowId].ItemDes),Game.GetLanguageByKey(dg.Des,ob));
							
						}
						UILabel gs= PublicFunction.GetComponentByLocalPath<UILabel>(TipWndObj.gameObject,"Text");
						// Places the nested "Text" label 20 units below the printed height of the
						// main label. For example, a printed height of 40 gives a y of -60. It
						// must follow the text assignment above so that printedSize is measured on
						// the new text.
						gs.transform.localPosition=new Vector3(0, - TipWndObj.GetComponent<UILabel>().printedSize.y -20, 0);
						gs.text=Game.GetLanguageByKey(DictItem[mMainShowId].ItemDes1);
					}
					else if(DictItem[mMainShowId].ItemType==6)
					{
						SanGuo.DB.MountsEquip ns=	DBStore.instance.getMountsEquip(DictItem[mMainShowId].ItemID);
						if(ns!=null)
						{
							SanGuo.DB.MountsEquip me=DBStore.instance.getMountsEquip(DictItem[mMainShowId].ItemID);
							// Only the first property of the mount equipment is shown, as the
							// property name followed by " +count".
							if(me!=null && me.Prop.Count>0) 
							{
								string mdes=CommonDefine.PropertyType(me.Prop[0].id).name;
								TipWndObj.GetComponent<UILabel>().text=string.Format( Game.GetLanguageByKey( DictItem[mMainShowId].ItemDes),Game.GetLanguageByKey(mdes)+" +"+ me.Prop[0].count.ToString()  );

							}
						}
						UILabel im= PublicFunction.GetComponentByLocalPath<UILabel>(TipWndObj.gameObject,"Text");
						im.transform.localPosition=new Vector3(0, - TipWndObj.GetComponent<UILabel>().printedSize.y -20, 0);
						im.text=Game.GetLanguageByKey(DictItem[mMainShowId].ItemDes1);
					}
					//道具描述
					else
					{
						// ItemEffectValue fills the first placeholder of the item's description.
						TipWndObj.GetComponent<UILabel>().text=string.Format("[b]"+Game.GetLanguageByKey(DictItem[mMainShowId].ItemDes),DictItem[mMainShowId].ItemEffectValue);

						UILabel im= PublicFunction.GetComponentByLocalPath<UILabel>(TipWndObj.gameObject,"Text");
						im.transform.localPosition=new Vector3(0, - TipWndObj.GetComponent<UILabel>().printedSize.y -20, 0);
						im.text=Game.GetLanguageByKey(DictItem[mMainShowId].ItemDes1);
					}

				}
				else if(DBStore.instance.CoinDic().ContainsKey(mMainShowId))
				{
					TipWndObj.GetComponent<UILabel>().text=string.Format("[b]"+Game.GetLanguageByKey(DBStore.instance.CoinDic()[mMainShowId].ItemDes));
					
				}
			}
			else if(TipWndObj.name=="Icon")
			{
				// isbtn records whether an icon from an earlier call already exists under Icon. If
				// so, it is passed to GetIconByKey. Otherwise null is passed.
				bool isbtn=false;
				GameObject itemImage=null;
				Transform Icon=TipWndObj.transform;
				for(int j =0 ;j<Icon.childCount;j++)
				{	
					GameObject EquipIcon=Icon.GetChild(j).gameObject;
					if(EquipIcon.name=="BtnIcon")
					{
						if(DictItem.ContainsKey(mMainShowId))
						{
							itemImage = Game.GetResourceManager().GetIconByKey(EquipIcon,mMainShowId,IconType.ItemIcon,10,IconSize.Thick);
						}
						else if(DBStore.instance.CoinDic().ContainsKey(mMainShowId))
						{
							itemImage = Game.GetResourceManager().GetIconByKey(EquipIcon,mMainShowId,IconType.CoinIcon,10,IconSize.Thick);
						}
						isbtn=true;
					}
				}
				if(!isbtn)
				{
					if(DictItem.ContainsKey(mMainShowId))
					{
						itemImage = Game.GetResourceManager().GetIconByKey(itemImage,mMainShowId,IconType.ItemIcon,10,IconSize.Thick);
					}
					else if(DBStore.instance.CoinDic().ContainsKey(mMainShowId))
					{
						itemImage = Game.GetResourceManager().GetIconByKey(itemImage,mMainShowId,IconType.CoinIcon,10,IconSize.Thick);
					}
				}

				if(itemImage==null)
				{
					UnityEngine.Debug.Log("Icon 异常，id = "+mMainShowId);
					// Returning here ends the child loop and skips the list setup and scroll
					// positioning below.
					return;
				}

				itemImage.transform.parent = TipWndObj.transform;
				itemImage.transform.localPosition = Vector3.zero;
				itemImage.transform.localScale=Vector3.one;
				// The rename to BtnIcon lets a later call find and pass this icon back in.
				itemImage.name="BtnIcon";
				itemImage.GetComponent<BoxCollider>().enabled=false;
				
				
			}
		}

		if(mMainShowId==10001)
		{
			HeroProxy hpy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
			RecruitHero crh = hpy.GetRecruitHero(HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].Uid);

			wrap.maxNum=0;
		}
		else if(mMainShowId==10002)
		{
			HeroProxy hpy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
			RecruitHero crh = hpy.GetRecruitHero(HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].Uid);
			
			wrap.maxNum=0;
		}
		else if(mMainShowId==10003)
		{
			HeroProxy hpy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
			RecruitHero crh = hpy.GetRecruitHero(HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].Uid);

			numm=mListData.Count;
			EachTypeNum = wrap.EachPageNum;
			EachTypeSpacing = wrap.EachPageSpacing;
			// Rounds the row count up. For example, numm 7 with 3 per row gives (7+2)/3 = 3 rows,
			// while numm 6 gives 6/3 = 2. An empty list gives 0.
			if(numm%EachTypeNum == 0) 
			{
				wrap.maxNum = numm / EachTypeNum;
			}
			else 
			{
				wrap.maxNum = (numm+(EachTypeNum-numm%EachTypeNum)) / EachTypeNum;

			}
			// Forces a single row whenever there is at least one entry but no more than one row's
			// worth.
			if(numm<=EachTypeNum && numm>0)
			{
				wrap.maxNum = 1;
			}
			wrap.first = 0;
			wrap.updateItemCallback = InitItemDataMain;
			wrap.clickCallback = this.DealClickUIButton;
			// Reset runs after maxNum and both callbacks are set, so the rows it builds use the
			// new values.
			wrap.Reset();
		}
		else if(mMainShowId==10004)
		{
			HeroProxy hpy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
			RecruitHero crh = hpy.GetRecruitHero(HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].Uid);
			
			numm=mListData.Count;
			EachTypeNum = wrap.EachPageNum;
			EachTypeSpacing = wrap.EachPageSpacing;
			// Id 10004 sets up the callbacks but keeps maxNum at 0.
			wrap.maxNum = 0;
			wrap.first = 0;
			wrap.updateItemCallback = InitItemDataMain;
			wrap.clickCallback = this.DealClickUIButton;
			wrap.Reset();
		}
		else if(mMainShowId==10005)
		{
			HeroProxy hpy = (Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
			RecruitHero crh = hpy.GetRecruitHero(HRSceneRecyclingWndComponent.mListRecycling[HRSceneRecyclingWndComponent.NowHeroId].Uid);
			
			numm=mListData.Count;
			EachTypeNum = wrap.EachPageNum;
			EachTypeSpacing = wrap.EachPageSpacing;
			if(numm%EachTypeNum == 0) 
			{
				wrap.maxNum = numm / EachTypeNum;
			}
			else 
			{
				wrap.maxNum = (numm+(EachTypeNum-numm%EachTypeNum)) / EachTypeNum;

			}
			Debug.Log("maxNum ="+wrap.maxNum);
			if(numm<=EachTypeNum && numm>0)
			{
				wrap.maxNum = 1;
			}
			wrap.first = 0;
			wrap.updateItemCallback = InitItemDataMain;
			wrap.clickCallback = this.DealClickUIButton;

			wrap.Reset();
		}
		else
		{
		}

		// With at most one row, scrolling is turned off and the list's grandparent sits at y -72.
		// Otherwise it sits at -55. Ids outside 10001 to 10005 leave maxNum at whatever value wrap
		// already held.
		if(wrap.maxNum<=1)
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=false;
			wrap.transform.parent.parent.localPosition=new Vector3(0, -72, 0);
		}
		else
		{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=true;
			wrap.transform.parent.parent.localPosition=new Vector3(0, -55, 0);
		}
		
	}

	/// <summary>
	/// Row callback from wrap, where index is the row number. The "Item" child shows the row's
	/// first entry, and cells named Item0, Item1 and so on show the entries after it.
	/// </summary>
	void InitItemDataMain(GameObject item,int index)
	{
		List<bool> itemBool=new List<bool>();

		GameObject itemChildPuls=PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject,"Item").gameObject;
		
		List<GameObject> itemList=new List<GameObject>();

		// One flag per extra cell. The "Item" template itself is the first cell of the row.
		for(int i =0 ;i<EachTypeNum -1 ; i++)
		{
			itemBool.Add(false);
		}

		Transform rowParent=itemChildPuls.transform.parent;
		for(int i =0 ;i<rowParent.childCount;i++)
		{	
			
			
			GameObject cell=rowParent.GetChild(i).gameObject;
			// Marks the extra cells that already exist in the row, so a reused row is not cloned
			// again.
			for(int j= 0 ; j<EachTypeNum;j++)
			{
				if(cell.name=="Item"+j)
				{
					itemBool[j]=true;

					itemList.Add(cell);
					
				}
			}

		}
		for(int i = 0 ;i <itemBool.Count;i++)
		{
			if(!itemBool[i])
			{
				
				GameObject clone= Instantiate(itemChildPuls) as GameObject;
				clone.transform.parent=itemChildPuls.transform.parent;
				// Clone i sits (i+1) spacings right of the template. With spacing 100, Item0 sits
				// at +100 and Item1 at +200.
				clone.transform.localPosition=new Vector3(itemChildPuls.transform.localPosition.x+((i+1)*EachTypeSpacing),itemChildPuls.transform.localPosition.y,itemChildPuls.transform.localPosition.z);
				clone.transform.localScale=Vector3.one;
				clone.name="Item"+i;
				itemBool[i]=true;
				itemList.Add(clone);
				
				
				// Clones are new objects, so their colliders must be hooked here to reach
				// DealClickUIButton.
				BoxCollider[] boxCollider = clone.gameObject.GetComponentsInChildren<BoxCollider>();
				foreach(BoxCollider box in boxCollider)
				{	
					UIEventListener uie=UIEventListener.Get(box.gameObject);
					uie.onClick=DealClickUIButton;
				}

			}
		}
		// Converts the row number into the first entry's index. For example, row 2 with 3 per row
		// starts at 6, so Item0 and Item1 show entries 7 and 8.
		index=index*EachTypeNum;
		InitItemData(itemChildPuls,index);
		
		for(int j= 0 ,ij=1 ; j<itemList.Count;j++,ij++)
		{
			// Cells past the last entry are hidden. With numm 7, row 2 shows entry 6 only.
			if(index+ij>=numm)
			{
				itemList[j].SetActive(false);
			}
			else
			{
				itemList[j].SetActive(true);
				InitItemData(itemList[j],index+ij);
			}
		}
	}

	/// <summary>
	/// Draws entry index into one cell. index must be below mListData.Count.
	/// </summary>
	void InitItemData(GameObject item,int index)
	{
		item.GetComponent<UILabel>().text=index.ToString();
		HeroBaseInfo.RecycleItem p=mListData[index];

		UILabel Num = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject,"Num");
		Num.text=p.count.ToString();

		int tid=p.tid;
		
		VIPProxy vu= Facade.Instance.RetrieveProxy( VIPProxy.NAME ) as VIPProxy;
		
		// Id 10001 always shows a fixed item icon. Every other id shows the entry's own tid.
		int mMainShowId=vu.mMainShowId;
		
		if(mMainShowId==10001)
		{
			tid=40000085;
			
		}
		else if(mMainShowId==10002)
		{
			tid=p.tid;
		}
		else if(mMainShowId==10003)
		{
			tid=p.tid;
		}
		else if(mMainShowId==10004)
		{
			tid=p.tid;
		}
		else if(mMainShowId==10005)
		{
			tid=p.tid;
		}

		GameObject EquipObj = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject,"Icon").gameObject;
		bool onClick=false;
		GameObject itemImage=null;
		for(int i = 0 ;i<EquipObj.transform.childCount;i++)
		{	
			GameObject EquipIcon=EquipObj.transform.GetChild(i).gameObject;
			if(EquipIcon.name=="BtnIcon")
			{
				itemImage = Game.GetResourceManager().GetIconByKey(EquipIcon,tid,IconType.ItemIcon,8,IconSize.Thick);
				onClick=true;
			}
		}

		if(!onClick)
		{
			itemImage = Game.GetResourceManager().GetIconByKey(itemImage,tid,IconType.ItemIcon,8,IconSize.Thick);
		}
		
		
		// Unlike InitData, the collider is disabled before the icon is reparented, and no null
		// check comes before this use.
		itemImage.GetComponent<BoxCollider>().enabled=false;
		itemImage.transform.parent = EquipObj.transform;
		itemImage.transform.localPosition = Vector3.zero;
		itemImage.transform.localScale=Vector3.one;
		itemImage.name="BtnIcon";
	}


	//提示面板的点击处理
	private void DealClickUIButton(GameObject clickBtn)
	{
		// Only the close button acts. Clearing mMainShowId and mMainShowIdNum on VIPProxy resets
		// the shared state that InitData reads.
		if (clickBtn.name.Equals("CloseBtn"))
		{
			Game.GetAudioManager().PlayUIAudio( 700007 );
			Game.GetUIManager().CloseWnd( PlayerTIPWnd.NAME );
			VIPProxy vu= Facade.Instance.RetrieveProxy( VIPProxy.NAME ) as VIPProxy;
			vu.mMainShowId=0;
			vu.mMainShowIdNum=0;
		}
	}
}
