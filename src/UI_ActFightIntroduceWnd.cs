/*
 * Fills an activity-fight detail panel with a fight's icon, name, descriptions, stamina cost,
 * expected role and hero experience, coin reward, stars, difficulty and up to four reward icons,
 * all read from DBStore. A caller first passes the activity and fight IDs to
 * SetFightIntroduceData, which stores the IDs and then calls the private setters in a fixed order.
 * The embattle and close buttons, wired in Start, hand control back to the owning activity window
 * using those stored IDs.
 */
using UnityEngine;
using System;
using CALNEREN.Patterns;
using SanGuo.DB;
public class UI_ActFightIntroduceWnd : MonoBehaviour {

	/// <summary>
	/// 名字
	/// </summary>
	public UILabel name;

	/// <summary>
	/// 描述1
	/// </summary>
	public UILabel desc1;

	/// <summary>
	/// 描述2
	/// </summary>
	public UILabel desc2;

	/// <summary>
	/// 体力消耗
	/// </summary>
	public UILabel spiritExpend;
	
	/// <summary>
	/// 银币
	/// </summary>
	public UILabel coinLabel;

	/// <summary>
	/// 角色经验
	/// </summary>
	public UILabel roleExpLabel;

	/// <summary>
	/// 英雄经验label
	/// </summary>
	public UILabel heroExpLabel;


	public Transform[] itemList;

	public UISprite[] star;

	public UISprite icon;

	public GameObject embattleBtn;
	public GameObject closeBtn;
	public UILabel fightSum;
	public UISprite difficultyIcon;
	public UILabel difficulty;
	public UIGrid rewardGrid;

	private int activityFightID;
	private int activityID;
	[HideInInspector]
	public int ONE_FIGHT_POWER_COST = 1;

	public UI_ActivityWndComponent actWndCom;

	// Use this for initialization
	private void Start () {
		UIEventListener.Get (this.embattleBtn).onClick = this.MSGActivityEmbattle;
		UIEventListener.Get (this.closeBtn).onClick = this.MSGClose;
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	/// <summary>
	/// 设置活动副本
	/// </summary>
	public void SetFightIntroduceData(int activityID,int fightID, int star = 0)
	{
		// The fight ID is stored before UpdateExp runs, because UpdateExp looks up the coin reward
		// by this field rather than by a parameter.
		this.activityFightID = fightID;
		this.activityID = activityID;
		Activity activity = DBStore.instance.getActivity (activityID);
		ActivityFight fight = DBStore.instance.getActivityFight (fightID);
		ShowIcon (fight.MonsterIcon);
		Name (Game.GetLanguageByKey(fight.Name));
		SetDesc1 (Game.GetLanguageByKey(activity.Desc1ID));
		SetDesc2 (Game.GetLanguageByKey(activity.Desc2ID));
		// Must run before UpdateExp, since it sets the cost that UpdateExp multiplies by.
		SetSpiritExpend (activity.SpiritExpend);
		DropItem (fightID);
		UpdateExp ();
		Star(star);
		ShowDifficulty (fight);
	}

	private void Star(int star)
	{
		for(int i=0; i<this.star.Length; i++)
		{
			// The first star sprites up to the count are lit and the rest dimmed; for example,
			// star 2 with three sprites gives lit, lit, dim, and star 0 dims them all.
			if(i < star)
			{
				this.star[i].spriteName = "SG_UI_ACustomsPass_Star";
			}
			else
			{
				this.star[i].spriteName = "SG_UI_ACustomsPass_StarB";
			}
		}
	}

	/// <summary>
	/// 名字
	/// </summary>
	private void Name(string value)
	{
		name.text = value;
	}

	/// <summary>
	/// 描述1
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetDesc1(string value)
	{
		desc1.text = value;
	}

	/// <summary>
	/// 描述2
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetDesc2(string value)
	{
		desc2.text = value;
	}

	/// <summary>
	/// 体力消耗
	/// </summary>
	/// <param name="value">Value.</param>
	private void SetSpiritExpend(int value)
	{
		spiritExpend.text = string.Format("[b]{0}[-]",value);
		ONE_FIGHT_POWER_COST = value;
	}

	/// <summary>
	/// 获得经验
	/// </summary>
	public void UpdateExp()
	{
		PlayerProxy playProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int level = playProxy.level;
		RoleExp roleExp = DBStore.instance.getRoleExp(level);
		if(roleExp != null && roleExpLabel != null)
		{
			// Experience equals the per-stamina rate for the player's level times the cost; for
			// example, a rate of 10 and a cost of 6 shows "[b]60".
			roleExpLabel.text = "[b]"+(roleExp.ExpGetPerSpirit * ONE_FIGHT_POWER_COST).ToString();

			heroExpLabel.text = "[b]"+(roleExp.ExpSpiritHero * ONE_FIGHT_POWER_COST).ToString();
		}
		
		if(coinLabel != null)
		{
			// The label shows the count of the first RewardNum entry, or 0 when the list is empty.
			if(DBStore.instance.getActivityFight(activityFightID).RewardNum.Count != 0)
			{
				coinLabel.text = "[b]" + DBStore.instance.getActivityFight(activityFightID).RewardNum[0].count.ToString();
			}
			else
			{
				coinLabel.text ="[b]0";
			}
		}
	}

	/// <summary>
	/// 敌人的icon
	/// </summary>
	private void ShowIcon(string icon)
	{
		// The sprite is only replaced when the atlas exists; otherwise the icon keeps whatever it
		// showed before.
		if((UnityEngine.Object)Game.GetResourceManager().GetIconAtlasByKey(icon) != (UnityEngine.Object)null)
		{
			this.icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(icon);
			this.icon.spriteName = icon;
		}	
	}

	/// <summary>
	/// 展示活动相关的数据
	/// </summary>
	private void ShowDifficulty(ActivityFight fight)
	{
		if(fight != null)
		{
			this.difficultyIcon.spriteName = fight.Icon;
			this.difficulty.text = Game.GetLanguageByKey(fight.Name);
		}


	}

	private void DropItem(int FightID)
	{	
		ActivityFight fight = DBStore.instance.getActivityFight (FightID);

		BetterList<Transform> childList = rewardGrid.GetChildList ();
		for(int i =0; i<childList.size; i++)
		{
			// Each child is detached before Destroy, which takes effect later, so the following
			// Reposition no longer lays out the old icons.
			childList[i].parent = null;
			GameObject.Destroy (childList[i].gameObject);
		}
		rewardGrid.Reposition ();

		Vector3 vec = new Vector3(0.9f,0.9f,0.9f);
		if (fight != null)
		{
			for(int i = 0; i<fight.Award.Count; i++)
			{
				// At most the first four awards are shown.
				if (i>=4)
				{
					break;
				}
				GameObject itemIcon = IconManager.GetInstance ().GetIconByKey (null, fight.Award [i], IconType.ItemIcon, 10, IconSize.Fine);
				itemIcon.transform.parent = this.rewardGrid.transform;
				itemIcon.transform.localScale = vec;
				itemIcon.transform.localPosition = Vector3.one;
				// The award value becomes the object name, so OnClickRewardIcon can parse it back
				// into the item ID.
				itemIcon.name = fight.Award [i].ToString();
				UIEventListener.Get (itemIcon).onClick = this.OnClickRewardIcon;
			}
		}
		this.rewardGrid.Reposition ();
	}

	public void OnClickRewardIcon(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (1001, 0);
		int itemId = 0;
		// When the name does not parse, itemId stays 0, so no tip opens.
		int.TryParse (go.name, out itemId);
		if (itemId > 0)
		{
			VIPProxy proxy = Facade.Instance.RetrieveProxy (VIPProxy.NAME) as VIPProxy;
			if (proxy != null)
			{
				proxy.OpenTipById (itemId);
			}
		}
	}

	private void MSGActivityEmbattle(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (1001, 0);
		this.actWndCom.OpenActivityEmbattle (this.activityID, activityFightID);
	}

	private void MSGClose(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700007, 0);
		this.actWndCom.ShowActivityFightWnd ();
	}
}
