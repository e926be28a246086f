/*
 * Shows one recruited hero's fetters in a wrap list, plus the description and effects of the
 * selected fetter. Init copies the hero's fetters from HeroProxy, shows the first one's details,
 * then configures the wrap content. ShowFettersItem fills each visible row. Clicking a row calls
 * MSGFetters, which finds the fetter by the row's index name, updates the details and redraws the
 * rows so the highlight follows fettersID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class UI_HeroFettersWndComponent : MonoBehaviour {

	public UILabel fetterDes;
	public UILabel fetterProperty;
	public PUIWrapContent warp;
	
	public GameObject closeBtn;									//关闭缘份btn

	/// <summary>
	/// ID of the fetter in the detail area; the row with this ID gets the highlighted background.
	/// </summary>
	private int fettersID;

	//所有羁绊表
	private List<HeroFetters> fettersList = new List<HeroFetters>();										

	void Start () {
		UIEventListener.Get (closeBtn).onClick = MSGClose;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Inits the fetters.
	/// </summary>
	public void Init(int heroID)
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		// The int hero ID is cast to the ulong key GetRecruitHero takes; when no hero matches, the
		// previous list and view are kept.
		RecruitHero hero = heroProxy.GetRecruitHero((ulong)heroID);
		if (hero != null)
		{
			// Copies the dictionary values in enumeration order; row indexes refer to this list.
			fettersList = new List<HeroFetters>(hero.HeroFettersDic.Values);
			
			if (fettersList.Count > 0)
			{
				ShowFetters(fettersList[0]);
			}													
			
			InitFetters();
		}
	}
	
	/// <summary>
	/// Inits the fetters.
	/// </summary>
	private void InitFetters()
	{
		warp.maxNum = fettersList.Count;
		warp.first = 0f;
		warp.updateItemCallback = ShowFettersItem;
		warp.clickCallback = MSGFetters;
		warp.Reset(false);
		//固定条目数量为3
		if (warp.maxNum <= 3)
		{
			warp.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}
		else
		{
			warp.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}								
	}

	private void ShowFettersItem(GameObject item, int index)
	{
		UISprite star1 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/1");
		UISprite star2 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/2");
		UISprite star3 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/3");
		UISprite star4 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/4");
		UISprite star5 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/5");
		UISprite star6 = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Star/6");
		Transform starPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "Star");
		
		List<UISprite> starObj = new List<UISprite>() {star1, star2, star3, star4, star5, star6};
		UILabel myLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
		
		UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
		UISprite open = PublicFunction.GetComponentByLocalPath<UISprite>(item, "Lock");
		
		HeroFetters fetters = fettersList[index];
		// The row is named after its index so MSGFetters can parse it back.
		item.name = index.ToString();
		myLabel.text = Game.GetLanguageByKey(fetters.HeroFettersDB.FettersNam);
		// Lays out the six slots for the star count with 15 units of extra spacing.
		SetStar(starObj, fetters.FettersStar, 15);
		for (int i = 0; i < starObj.Count; i++)
		{
			// Uses i >= FettersStar, so FettersStar sprites stay visible, e.g. a value of 2
			// shows two.
			if (i >= fetters.FettersStar)
			{
				starObj[i].gameObject.SetActive(false);
			}
			else
			{
				starObj[i].gameObject.SetActive(true);
			}
		}
		
		if (fettersID == fetters.FettersID)
		{
			bg.spriteName = "SG2_UI_BGeneral_Rbar3";
		}
		else
		{
			bg.spriteName = "SG2_UI_BGeneral_Rbar";
		}
		
		// Locked fetters hide the stars, show the lock and take the locked background, overriding
		// the highlight set above.
		if (fetters.OpenFetter)
		{
			open.gameObject.SetActive(false);
			starPar.gameObject.SetActive(true);
		}
		else
		{
			starPar.gameObject.SetActive(false);
			open.gameObject.SetActive(true);
			bg.spriteName = "SG2_UI_BGeneral_Rbar2";			
		}
	}

	private void ShowFetters(HeroFetters fetters)
	{
		fettersID = fetters.FettersID;
		fetterDes.text = Game.GetLanguageByKey(fetters.HeroFettersDB.FettersDes);
		string showEffct = string.Empty;
		// Pairs each description key with the effect value at the same index; descriptions without
		// a matching value are skipped.
		if (fetters.HeroFettersDB.EffectDes.Count > 0)
		{
			for (int i = 0; i < fetters.HeroFettersDB.EffectDes.Count; i++)
			{
				if (fetters.HeroFettersDB.Effect.Count > 0 && i < fetters.HeroFettersDB.Effect.Count)
				{
					showEffct = string.Format("[b]{0}{1}", showEffct, Game.GetLanguageByKey(fetters.HeroFettersDB.EffectDes[i], fetters.HeroFettersDB.Effect[i]));
				}
			}
		}
		
		fetterProperty.text = string.Format("[b]{0}", showEffct);
	}

	/// <summary>
	/// Places all six slots at a step of (width*scaleX + w)/2 from left. Example: width 30, scale
	/// 1, w 15 gives a step of 22.5; three stars give left -22.5 and slots at -22.5, 0 and 22.5.
	/// Two stars give -22.5 plus integer w/2 (7), so -15.5. Counts outside 1 to the slot count
	/// leave positions unchanged.
	/// </summary>
	private void SetStar(List<UISprite> starObj, int starSum, int w)
	{
		if (starSum > 0 && starSum <= starObj.Count)
		{
			if (starSum % 2 != 0)
			{
				float left = 0.0f;
				if (starSum != 1)
				{
					left = -((starSum - 1) / 2 * ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2.0f));
				}
				for (int i = 0; i < starObj.Count; i++)
				{
					starObj[i].transform.localPosition = new Vector3(left + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2.0f) * i, 0.0f);
				}
			}
			else
			{
				float left = (-(starObj[0].width * starObj[0].transform.localScale.x + w) / 2.0f) * starSum / 2 + w / 2;
				for (int i = 0; i < starObj.Count; i++)
				{
					starObj[i].transform.localPosition = new Vector3(left + ((starObj[0].width * starObj[0].transform.localScale.x + w) / 2.0f) * i, 0.0f);
				}
			}
		}
	}
	/// <summary>
	/// 查瞧缘分信息
	/// </summary>
	/// <param name="go"></param>
	private void MSGFetters(GameObject go)
	{
		// The row name must be a valid index into fettersList; Parse throws on anything
		// non-numeric.
		int index = int.Parse(go.name);
		HeroFetters fetters = fettersList[index];
		ShowFetters(fetters);
		// Redraws so every row re-reads fettersID and the highlight moves to the selected fetter.
		warp.RefreshList();
	}										
	
	/// <summary>
	/// 关闭界面
	/// </summary>
	private void MSGClose(GameObject go)
	{
		Game.GetUIManager().CloseWnd(HeroFettersWnd.NAME);
	}
}
