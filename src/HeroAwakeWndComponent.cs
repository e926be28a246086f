/*
 * Drives the hero awakening window: it shows the next awakening level's description, talent-level
 * requirement, material icons and coin cost, and handles the awaken, close and item clicks. Each
 * display step reads the Awake row at AwakeLevel + 1. InitAwake must run first, since it stores
 * the hero ID, binds the buttons and sets the icon, name, star and type text. RefreshAwake later
 * reloads the talent data through HeroProxy and redraws only the description, limit, costs, title
 * and effect.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Patterns;

public class HeroAwakeWndComponent : MonoBehaviour {
	private UILabel nameLab;
	private UILabel descLab;
	private UILabel descNameLab;
	private Transform levelLimit;
	private UILabel limitLabel;
	private UIGrid consumeItemPar;
	private UILabel consumeNum;
	private Transform awakeBtn;
	private Transform closeBtn;
	private UISprite star;
	private UISprite icon;
	private UILabel title;
	private Transform eff;

	private int heroID;
	private TalentData talentData;

	void Start () {

	}
	
	void Update () {
	
	}

	/// <summary>
	/// Resolves each widget by its path under this window; both entry points call it before
	/// touching a label, so the references are fetched again on each refresh.
	/// </summary>
	void InitObj () {
		descLab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "Desc/Desc");
		descNameLab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "Desc/Type");
		nameLab = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "Desc/Name");
		levelLimit = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "Limit");
		limitLabel = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "Limit/LimitLabel");
		consumeItemPar = PublicFunction.GetComponentByLocalPath<UIGrid> (gameObject, "ConsumeItemPar/Grid");
		consumeNum = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "ConsumeNum/Consume");
		awakeBtn = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "ConsumeNum/AwakeBtn");
		closeBtn = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "BG/Close");
		title = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject, "BG/Title");
		icon = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "IconPar/Icon");
		star = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject, "Desc/Star");
		eff = PublicFunction.GetComponentByLocalPath<Transform> (gameObject, "ConsumeNum/AwakeBtn/SG_Eft_UI_UpStar");
	}

	void MSGClose (GameObject go) {
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		Game.GetUIManager ().CloseWnd (HeroAwakeWnd.NAME, false);
	}

	public void RefreshAwake () {
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
		// Uses the heroID stored by InitAwake, which is still 0 if InitAwake has not run.
		RecruitHero hero = heroProxy.GetRecruitHero ((ulong)heroID);
		talentData = hero.HeroTalentData;
		InitObj ();
		// Shows the next level (current + 1); with no row for it the window is left as it is.
		SanGuo.DB.Awake awake = SanGuo.DB.DBStore.instance.getAwakebyAwakeIDAndAwakeLv (talentData.AwakeID, talentData.AwakeLevel + 1);
		if (awake == null) {
			return;
		}
		InitDesc (awake.SkillDes, awake.Effect);
		InitLimit (awake.TalentLv);
		InitConsumeItem (awake.Material);
		InitConsumeNum (awake.Coin);
		// Unlike InitAwake's title, this one appends the level being shown, e.g. AwakeLevel 2
		// gives the localised text followed by 3.
		title.text = string.Format ("[b]{0} {1}", Game.GetLanguageByKey ("TalentShow002"), talentData.AwakeLevel + 1);
		ShowAwakeEff (talentData.IsAwakeUpgrade);
	}

	/// <summary>
	/// The next-level Awake row is used directly, so the caller must open this window only when
	/// such a row exists.
	/// </summary>
	public void InitAwake (TalentData data, int heroID) {
		this.heroID = heroID;
		talentData = data;
		InitObj ();
		SanGuo.DB.Awake awake = SanGuo.DB.DBStore.instance.getAwakebyAwakeIDAndAwakeLv (data.AwakeID, data.AwakeLevel + 1);
		InitDesc (awake.SkillDes, awake.Effect);
		InitLimit (awake.TalentLv);
		InitConsumeItem (awake.Material);
		InitConsumeNum (awake.Coin);
		InitDescName (awake.SkillType);
		InitAwakeIcon (awake);
		InitAwakeName (awake.SkillType, awake);
		ShowAwakeStar (awake.AwakeLv);
		title.text = string.Format ("[b]{0}", Game.GetLanguageByKey ("TalentShow002"));
		ShowAwakeEff (talentData.IsAwakeUpgrade);
		// Handlers are assigned with =, so calling InitAwake again replaces them instead of adding
		// more.
		UIEventListener.Get (awakeBtn.gameObject).onClick = MSGAwake;
		UIEventListener.Get (closeBtn.gameObject).onClick = MSGClose;
	}

	void ShowAwakeEff (bool bl) {
		eff.gameObject.SetActive (bl);
	}

	void ShowAwakeStar (int awakeLv) {
		// Awake levels 0 to 5 each select a sprite; any other value leaves the previous sprite
		// showing.
		switch (awakeLv) {
		case 0:
			star.spriteName = "SG_UI_ACustomsPass_Star";
			break;
		case 1:
			star.spriteName = "SG_UI_ACustomsPass_Star1";
			break;
		case 2:
			star.spriteName = "SG_UI_ACustomsPass_Star2";
			break;
		case 3:
			star.spriteName = "SG_UI_ACustomsPass_Star3";
			break;
		case 4:
			star.spriteName = "SG_UI_ACustomsPass_Star4";
			break;
		case 5:
			star.spriteName = "SG_UI_ACustomsPass_Star5";
			break;
		}
	}

	void InitAwakeName (int giftID, SanGuo.DB.Awake awake) {
		SanGuo.DB.HeroGift heroGift = SanGuo.DB.DBStore.instance.getHeroGift (giftID);
		if (heroGift != null) {
			nameLab.text = string.Format ("[b]{0} {1}", Game.GetLanguageByKey (heroGift.SkillName), Game.GetLanguageByKey (awake.SkillNameLv));
		}
	}

	void InitAwakeIcon (SanGuo.DB.Awake awake) {
		if (Game.GetResourceManager ().GetIconAtlasByKey (awake.AwakeIcon) != null) {
			icon.atlas = Game.GetResourceManager ().GetIconAtlasByKey (awake.AwakeIcon);
			icon.spriteName = awake.AwakeIcon;
			icon.MakePixelPerfect ();
		}
	}

	void InitDescName (int giftID) {
		SanGuo.DB.HeroGift heroGift = SanGuo.DB.DBStore.instance.getHeroGift (giftID);
		if (heroGift != null) {
			// Gift types 2 and 1 choose different localised labels; any other type leaves the
			// label text unchanged.
			if (heroGift.GiftType == 2) {
				descNameLab.text = Game.GetLanguageByKey ("TalentShow034");
			}
			if (heroGift.GiftType == 1) {
				descNameLab.text = Game.GetLanguageByKey ("TalentShow035");
			}
		}

	}

	void InitDesc (string desc, List<string> effect) {
		// The effect strings become the format arguments of the localised description.
		object[] args = effect.ToArray ();
		descLab.text = Game.GetLanguageByKey (desc, args);
	}

	void InitLimit (int level) {
		// A required talent level of 0 means there is no requirement, so the limit row is hidden.
		if (level == 0) {
			levelLimit.gameObject.SetActive (false);
		} else {
			levelLimit.gameObject.SetActive (true);
			limitLabel.text = Game.GetLanguageByKey ("TalentShow009", level);
		}
	}

	void InitConsumeItem (List<SanGuo.DB.IDCount> item) {
		// Existing icons are detached and reused rather than rebuilt; e.g. with 3 children and 4
		// materials, children 0 and 1 are reused, child 2 is destroyed, and materials 2 and 3 get
		// new icons.
		BetterList<Transform> children = consumeItemPar.GetChildList ();
		if (children.size > 0) {
			for (int i = 0; i < children.size; i++) {
				children[i].parent = null;
				// A child is destroyed when no material remains for its index or when it is the
				// last child; the others are reattached below.
				if (i >= item.Count || i >= children.size - 1) {
					Destroy (children [i].gameObject);
				}
			}
		}
		PlayerBagProxy packProxy = Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME) as PlayerBagProxy;
		for (int i = 0; i < item.Count; i++) {
			// Only indexes below children.size - 1 are reused, which matches the children that
			// were not destroyed above.
			if (i < children.size - 1) {
				Game.GetResourceManager ().GetIconByKey (children [i].gameObject, item [i].id, IconType.ItemIcon, 10, IconSize.Thick);
				children [i].transform.parent = consumeItemPar.transform;
				children [i].transform.localPosition = Vector3.zero;
				children [i].transform.localScale = Vector3.one * 0.8f;
				children [i].name = i.ToString ();
				// Owned counts below the required amount are tinted in one colour, and counts that
				// meet it in another, shown as owned/required.
				if (packProxy.GetItemCountByID (item [i].id) < item [i].count) {
					children [i].GetComponent<UIIconManager> ().SetIconCount (string.Format ("[b][dc3c00]{0}/{1}", packProxy.GetItemCountByID (item [i].id), item [i].count));
				} else {
					children [i].GetComponent<UIIconManager> ().SetIconCount (string.Format ("[b][17861f]{0}/{1}", packProxy.GetItemCountByID (item [i].id), item [i].count));
				}
				UIEventListener.Get (children [i].gameObject).onClick = MSGItem;
			} else {
				GameObject mGameObject = Game.GetResourceManager ().GetIconByKey (null, item [i].id, IconType.ItemIcon, 10, IconSize.Thick);
				mGameObject.transform.parent = consumeItemPar.transform;
				mGameObject.transform.localPosition = Vector3.zero;
				mGameObject.transform.localScale = Vector3.one * 0.8f;
				// The icon is named after its material index, which MSGItem parses back to find
				// the material.
				mGameObject.name = i.ToString ();
				if (packProxy.GetItemCountByID (item [i].id) < item [i].count) {
					mGameObject.GetComponent<UIIconManager> ().SetIconCount (string.Format ("[b][dc3c00]{0}/{1}", packProxy.GetItemCountByID (item [i].id), item [i].count));
				} else {
					mGameObject.GetComponent<UIIconManager> ().SetIconCount (string.Format ("[b][17861f]{0}/{1}", packProxy.GetItemCountByID (item [i].id), item [i].count));
				}
				UIEventListener.Get (mGameObject).onClick = MSGItem;
			}
		}
		consumeItemPar.Reposition ();
	}

	void InitConsumeNum (List<SanGuo.DB.IDCount> count) {
		if (count.Count > 0) {
			// Every coin entry is checked, but only the colour from the last entry remains, and
			// the text shows the first entry's amount.
			for (int i = 0; i < count.Count; i++) {
				if (ErrorCodeWnd.PlayerInfoCoin (count [i].id, count [i].count, true)) {
					consumeNum.color = new Color32 (139, 97, 66, 255);
				} else {
					consumeNum.color = new Color32 (223, 25, 6, 255);
				}
			}
			consumeNum.text = string.Format ("[b]{0}", count [0].count);
		} else {
			consumeNum.text = string.Format ("[b]0");
		}
	}

	void MSGAwake (GameObject go) {
        // The request is sent only when TalentData reports the upgrade as possible and not at the
        // maximum.
        if (talentData.IsAwakeUpgrade && !talentData.IsAwakeMax)
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0f);
			HeroProxy.SendReqHeroAwake ((uint)heroID);
		} else {
            Game.GetAudioManager().PlayUIAudio(700039, 0f);
			// Otherwise the reason is found in order: missing materials, then coin, then talent
			// level; the first failure stops the checks, and no request is sent on this path.
			SanGuo.DB.Awake awakeDB = SanGuo.DB.DBStore.instance.getAwakebyAwakeIDAndAwakeLv (talentData.AwakeID, talentData.AwakeLevel + 1);
			if (awakeDB != null) {
				if (awakeDB.Material.Count > 0) {
					for (int i = 0; i < awakeDB.Material.Count; i++) {
						if (!ErrorCodeWnd.playerBagCheckJudge (awakeDB.Material [i].id, awakeDB.Material [i].count)) {
							Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("TalentShow026"));
							return;
						}
					}
				}
				if (awakeDB.Coin.Count > 0) {
					for (int i = 0; i < awakeDB.Coin.Count; i++) {
						if (!ErrorCodeWnd.PlayerInfoCoin (awakeDB.Coin [i].id, awakeDB.Coin [i].count, false)) {
							return;
						}
					}
				}
				if (awakeDB.TalentLv > talentData.TalentLevel) {
					Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, Game.GetLanguageByKey ("TalentShow025"));
					return;
				}
			}
		}
	}

	void MSGItem (GameObject go) {
        Game.GetAudioManager().PlayUIAudio(700039, 0f);
        SanGuo.DB.Awake awakeDB = SanGuo.DB.DBStore.instance.getAwakebyAwakeIDAndAwakeLv (talentData.AwakeID, talentData.AwakeLevel + 1);
		// The clicked icon's name is its material index, as set in InitConsumeItem, and is looked
		// up in the same next-level row.
		int itemBoxIndex = int.Parse (go.name);
		ErrorCodeWnd.ItemAndHeroFragGet (awakeDB.Material [itemBoxIndex].id, awakeDB.Material [itemBoxIndex].count);
	}
}
