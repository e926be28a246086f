/*
 * Shows the outcome of one league fight between two sides. Init stores the fight target, finds the
 * attacker and defender panels, and fills each panel's labels and six hero slots. HP bars animate
 * from each hero's starting HP to its final HP, and a hero that ends at zero shakes and fades to
 * black. After 1.5 seconds the win or lose flag appears, then the reward, then a click handler on
 * the background that closes the window and resets LeagueFightProxy state. Calls run in a fixed
 * order through Invoke delays.
 */
using SanGuo.Protocol;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using System.Linq;

public class UI_LeagueBattleWnd : MonoBehaviour {

    private Transform attackWnd;
    private UILabel attackName;
    private UILabel attackLeagueName;
    private UILabel attackPower;
    private UILabel attackSpeed;
    private List<Transform> attackPos = new List<Transform>();
    /// <summary>
    /// Keyed by each hero's pos cast to int. ShowAttackHero looks up key i for slot i, so pos 0
    /// lands in ItemPar/1 and pos 5 in ItemPar/6.
    /// </summary>
    private Dictionary<int, LFAttackHero> attackHeroDic = new Dictionary<int, LFAttackHero>();

    private Transform defendWnd;
    private UILabel defendName;
    private UILabel defendLeagueName;
    private UILabel defendPower;
    private UILabel defendSpeed;
    private List<Transform> defendPos = new List<Transform>();
    private Dictionary<int, LFAttackHero> defendHeroDic = new Dictionary<int, LFAttackHero>();

    public Transform heroItem;

    /// <summary>
    /// Kept after Init so MSGCloseWnd can compare the attacker's uid and read the win flag later.
    /// </summary>
    private NGAckLFFightTarget target = new NGAckLFFightTarget();

    private List<Transform> attackItem = new List<Transform>();
    private List<Transform> defendItem = new List<Transform>();

    /// <summary>
    /// Picks the HP bar sprite, and decides which side's name and power labels a monster
    /// overwrites.
    /// </summary>
    private enum HeroType
    {
        attack = 0x01,
        defend = 0x02
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

   /// <summary>
   /// FindWndObj must run before the two Set calls, because they write straight into the labels it
   /// resolves. Invoke finds the method by its string name, so renaming MSGCloseWnd would stop the
   /// delayed call without a compile error. The 1.5 s delay is longer than the HP tween (0.6 s
   /// delay plus 0.2 s), so the flag shows after the bars settle.
   /// </summary>
   public void Init(NGAckLFFightTarget target)
    {
        this.target = target;
        FindWndObj();
        SetAttackData(target.attacker);
        SetDefendData(target.defender);

        Invoke("MSGCloseWnd", 1.5f);
    }
    #region AttackFunction
    private void FindWndObj()
    {
        // Both paths are relative to this window. If a panel is not found, its labels stay unset,
        // and the matching Set method would fail when it writes to them.
        attackWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd/Attack");
        defendWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd/Defend");

        if(attackWnd != null)
        {
            attackName = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd.gameObject, "ValuePar/Name");
            attackLeagueName = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd.gameObject, "ValuePar/AllianceName");
            attackPower = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd.gameObject, "ValuePar/Fight");
            attackSpeed = PublicFunction.GetComponentByLocalPath<UILabel>(attackWnd.gameObject, "ValuePar/Speed");

            // The list is rebuilt in a fixed order, so index 0 is child "1". A missing child still
            // adds an entry, which keeps later indexes aligned.
            attackPos = new List<Transform>();
            attackPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(attackWnd.gameObject, "ItemPar/1"));
            attackPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(attackWnd.gameObject, "ItemPar/2"));
            attackPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(attackWnd.gameObject, "ItemPar/3"));
            attackPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(attackWnd.gameObject, "ItemPar/4"));
            attackPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(attackWnd.gameObject, "ItemPar/5"));
            attackPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(attackWnd.gameObject, "ItemPar/6"));

        }

        if(defendWnd != null)
        {
            defendName = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd.gameObject, "ValuePar/Name");
            defendLeagueName = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd.gameObject, "ValuePar/AllianceName");
            defendPower = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd.gameObject, "ValuePar/Fight");
            defendSpeed = PublicFunction.GetComponentByLocalPath<UILabel>(defendWnd.gameObject, "ValuePar/Speed");

            defendPos = new List<Transform>();
            defendPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(defendWnd.gameObject, "ItemPar/1"));
            defendPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(defendWnd.gameObject, "ItemPar/2"));
            defendPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(defendWnd.gameObject, "ItemPar/3"));
            defendPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(defendWnd.gameObject, "ItemPar/4"));
            defendPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(defendWnd.gameObject, "ItemPar/5"));
            defendPos.Add(PublicFunction.GetComponentByLocalPath<Transform>(defendWnd.gameObject, "ItemPar/6"));
        }
    }

    private void SetAttackData(LFAttackForm form)
    {
        attackName.text = string.Format("[b]{0}", form.name);
        attackLeagueName.text = string.Format("[b]{0}", form.league);
        attackPower.text = string.Format("[b]{0}", form.power);
        attackSpeed.text = string.Format("[b]{0}", form.speed);
        // When two heroes share a pos, the later one in forms replaces the earlier. For example,
        // pos values 2, 4, 2 leave two entries, and key 2 holds the third hero.
        if(form.forms.Count > 0)
        {
            for(int i=0; i<form.forms.Count; i++)
            {
                if(attackHeroDic.ContainsKey((int)form.forms[i].pos))
                {
                    attackHeroDic[(int)form.forms[i].pos] = form.forms[i];
                }
                else
                {
                    attackHeroDic.Add((int)form.forms[i].pos, form.forms[i]);
                }
            }
        }

        ShowAttackHero(attackHeroDic);
    }

    private void ShowAttackHero(Dictionary<int, LFAttackHero> heroDic)
    {
        // The loop runs over slots, not heroes. A hero whose pos is outside 0 to 5 is stored in
        // the dictionary but never drawn, and every slot without a hero is cleared to an empty
        // frame.
        if(attackPos.Count > 0)
        {
            for(int i =0; i<attackPos.Count; i++)
            {
                if (heroDic.ContainsKey(i))
                {
                    ShowHeroItem(attackPos[i], heroDic[i], HeroType.attack);
                }
                else
                {
                    ShowNotHeroItem(attackPos[i]);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors SetAttackData for the defender panel and its own dictionary and slots.
    /// </summary>
    private void SetDefendData(LFAttackForm form)
    {
        defendName.text = string.Format("[b]{0}", form.name);
        defendLeagueName.text = string.Format("[b]{0}", form.league);
        defendPower.text = string.Format("[b]{0}", form.power);
        defendSpeed.text = string.Format("[b]{0}", form.speed);
        if (form.forms.Count > 0)
        {
            for (int i = 0; i < form.forms.Count; i++)
            {
                if (defendHeroDic.ContainsKey((int)form.forms[i].pos))
                {
                    defendHeroDic[(int)form.forms[i].pos] = form.forms[i];
                }
                else
                {
                    defendHeroDic.Add((int)form.forms[i].pos, form.forms[i]);
                }
            }
        }

        ShowDefendHero(defendHeroDic);
    }

    private void ShowDefendHero(Dictionary<int, LFAttackHero> heroDic)
    {
        if (defendPos.Count > 0)
        {
            for (int i = 0; i < defendPos.Count; i++)
            {
                if (heroDic.ContainsKey(i))
                {
                    ShowHeroItem(defendPos[i], heroDic[i], HeroType.defend);
                }
                else
                {
                    ShowNotHeroItem(defendPos[i]);
                }
            }
        }
    }

	/// <summary>
	/// Reuses the last child whose name contains "Item", or instantiates the heroItem prefab under
	/// the slot. It names the new object "Item" so the next call finds it instead of creating a
	/// duplicate.
	/// </summary>
	private void ShowHeroItem(Transform item, LFAttackHero hero, HeroType herotype)
	{
		GameObject curItemGo = null;
		for(int i=0;i<item.childCount;i++)
		{
			if(item.GetChild(i).name.Contains("Item"))
			{
				curItemGo = item.GetChild(i).gameObject;
			}
		}
		if(curItemGo ==null)
		{
			curItemGo =GameObject.Instantiate(heroItem.gameObject) as GameObject;
			curItemGo.transform.parent =item;
			curItemGo.transform.localPosition =Vector3.zero;
			curItemGo.transform.localScale =Vector3.one;
			curItemGo.name ="Item";
		}

        curItemGo.SetActive(true);

        if (curItemGo != null)
        {
            ShowHeroIcon(curItemGo, hero, herotype);
        }
    }
    /// <summary>
    /// Uses the same find-or-create step as ShowHeroItem, then hides SliderBG and every child whose
    /// name contains "Icon". This leaves an empty frame where a hero drawn by an earlier call would
    /// otherwise remain.
    /// </summary>
    private void ShowNotHeroItem(Transform item)
    {
        GameObject curItemGo = null;
        for (int i = 0; i < item.childCount; i++)
        {
            if (item.GetChild(i).name.Contains("Item"))
            {
                curItemGo = item.GetChild(i).gameObject;
            }
        }
        if (curItemGo == null)
        {
            curItemGo = GameObject.Instantiate(heroItem.gameObject) as GameObject;
            curItemGo.transform.parent = item;
            curItemGo.transform.localPosition = Vector3.zero;
            curItemGo.transform.localScale = Vector3.one;
            curItemGo.name = "Item";
        }

        UISprite slideBG = PublicFunction.GetComponentByLocalPath<UISprite>(curItemGo, "SliderBG");
        if(slideBG !=null)
        {
            slideBG.gameObject.SetActive(false);
        }

        GameObject curIconGo = null;
        for(int i=0; i<curItemGo.transform.childCount; i++)
        {
            if (curItemGo.transform.GetChild(i).name.Contains("Icon"))
            {
                curIconGo = curItemGo.transform.GetChild(i).gameObject;
                curIconGo.gameObject.SetActive(false);
            }
        }

        curItemGo.SetActive(true);
    }
	/// <summary>
	/// Takes the last child whose name contains "Icon", which may be null, and passes it to
	/// GetIconByKey. The returned object is used from then on.
	/// </summary>
	private void ShowHeroIcon(GameObject item, LFAttackHero hero, HeroType herotype)
	{
		GameObject curIconGo = null;
		for(int i=0;i<item.transform.childCount;i++)
		{
			if(item.transform.GetChild(i).name.Contains("Icon"))
			{
				curIconGo = item.transform.GetChild(i).gameObject;
			}
		}

        // The hero table is checked before the monster table. A tid found in neither returns
        // early, so the icon is not placed and neither slider is updated.
        if (DBStore.instance.HeroDic().ContainsKey((int)hero.tid))
        {
            curIconGo = Game.GetResourceManager().GetIconByKey(curIconGo, (int)hero.tid, IconType.HeroIcon, 10, IconSize.Thick);
        }
        else if (DBStore.instance.MonsterBaseDic().ContainsKey((int)hero.tid))
        {
            curIconGo = Game.GetResourceManager().GetIconByKey(curIconGo, (int)hero.tid, IconType.MonsterIcon, 10, IconSize.Thick);
            // A monster replaces the side's player name with the monster's name and hides power as
            // "???". With several monsters on one side, the one in the highest slot index
            // processed sets the name.
            if (herotype == HeroType.attack)
            {
                attackName.text = DBStore.instance.getMonsterBase((int)hero.tid).Name;
                attackPower.text = string.Format("[b]???");
            }
            else
            {
                defendName.text = DBStore.instance.getMonsterBase((int)hero.tid).Name;
                defendPower.text = string.Format("[b]???");
            }
        }
		else
		{
			return;
		}	
        
        // The icon is reparented, centred and renamed "Icon" so that later lookups in ShowHeroIcon
        // and ShowNotHeroItem find it by name.
        curIconGo.transform.parent = item.transform;
        curIconGo.transform.localPosition = Vector3.zero;
        curIconGo.transform.localScale = Vector3.one;
        curIconGo.name = "Icon";

        UISlider HPslider = PublicFunction.GetComponentByLocalPath<UISlider>(item, "HP");
        UISlider Ennslider = PublicFunction.GetComponentByLocalPath<UISlider>(item, "Anger");
        if(HPslider != null)
        {
            UISprite slider = PublicFunction.GetComponentByLocalPath<UISprite>(HPslider.gameObject, "Foreground");
            if( slider != null)
            {
                // Attacker and defender bars use different foreground sprites to tell the two
                // sides apart.
                if(herotype == HeroType.attack)
                {
                    slider.spriteName = "SG2_UI_Fight_Blood";
                }
                else
                {
                    slider.spriteName = "SG2_UI_Fight_Blood1";
                }
            }
			// Passing the icon lets the tween's finish callback shake and darken this hero when
			// its HP reaches zero.
			ShowSliderValue(HPslider, (int)hero.hporigin, (int)hero.hpfinal, (int)hero.hpmax, curIconGo.transform);
        }

        if(Ennslider != null)
        {
            // A hero with final HP 0 always shows an empty anger bar. Otherwise the bar shows the
            // ratio, for example angerfinal 30 and angermax 100 give 0.3.
            if (hero.hpfinal == 0)
            {
                ShowSliderValue(Ennslider, 0);
            }
            else
            {
                ShowSliderValue(Ennslider, (float)hero.angerfinal / (float)hero.angermax);
            }
        }
    }
    /// <summary>
    /// The bar first jumps to the starting ratio, then tweens to the final one. For example,
    /// hporigin 800, hpfinal 200 and hpmax 1000 show 0.8, then move to 0.2 over 0.2 s after a 0.6 s
    /// delay. The float casts keep integer division from truncating the ratio to 0.
    /// </summary>
    private void ShowSliderValue(UISlider slider, int orValue, int finVlaue, int maxValue, Transform icon)
    {
		slider.value =(float)orValue/(float)maxValue;

		TweenSliderValue todispear =slider.GetComponent<TweenSliderValue>();
		// An existing tween is reset and reused, so a second call replays from the start instead
		// of adding another component.
		if(todispear != null)
		{
			todispear.ResetToBeginning();
		}
		else
		{
			todispear =slider.gameObject.AddComponent<TweenSliderValue>();
		}
		todispear.delay =0.6f;
		todispear.duration = 0.2f;
		todispear.from =(float)orValue/(float)maxValue;
		todispear.to =(float)finVlaue/(float)maxValue;
		todispear.PlayForward();
		todispear.SetOnFinished(new EventDelegate(()=>
				{	
					// Only an exact 0 at the end of the tween triggers the death effect, which
					// matches a final HP of 0.
					if(slider.value == 0)
					{
						// Eff/Sprite is looked up under the icon's parent, the slot item. It is
						// started only if not already playing, so repeated finishes do not restart
						// it.
						UISpriteAnimation sa =PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(icon.parent.gameObject, "Eff/Sprite");
						if(sa != null)
						{
							if(!sa.isPlaying)
							{
								sa.PlayUIEff();
							}
						}

						TweenRotation isie = icon.GetComponent<TweenRotation>();
						if(isie == null)
						{
							isie =icon.gameObject.AddComponent<TweenRotation>();
						}
						isie.delay =0;
						isie.duration =0.1f;
						// Ping-pong between +7 and -7 degrees on z repeats until stopped.
						// Destroying the component after 0.2 s ends the shake, and EffClose then
						// sets the rotation back to zero.
						isie.style =UITweener.Style.PingPong;
						isie.from =new Vector3(0,0,7);
						isie.to =new Vector3(0,0,-7);
						isie.PlayForward();
						GameObject.Destroy(isie, 0.2f);
						StartCoroutine(EffClose(icon.gameObject, 0.2f));
						// The icon and its tweens fade to black over 0.2 s. This assumes the icon
						// carries a UIIconManager.
						icon.GetComponent<UIIconManager>().AllTweenColor(0.2f,0.2f,Color.black);
					}
				}
				));

    }

    /// <summary>
    /// Waits the given time, then clears the object's rotation so the shake does not leave the icon
    /// tilted.
    /// </summary>
    private IEnumerator EffClose(GameObject go, float time)
    {
        yield return new WaitForSeconds(time);
        go.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Sets the bar directly with no tween. The anger bar uses this.
    /// </summary>
    private void ShowSliderValue(UISlider slider, float value)
    {
        slider.value = value;
    }
    #endregion
    #region BattleLogic
    /// <summary>
    /// target.win is read from the attacker's side. The local player sees it unchanged when their
    /// userID equals the attacker's uid, and inverted otherwise.
    /// </summary>
    private void MSGCloseWnd()
    {
        LeagueFightProxy lp = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (pp.playerBaseInfo.userID == target.attacker.uid )
        {
            ShowFlag(target.win);
        }
        else
        {
            ShowFlag(!target.win);
        }
    }

    /// <summary>
    /// true shows the victory sprite, the Global00091 text and a warm gradient. false shows the
    /// fail sprite, Global00092 and a cool gradient. Both branches then schedule the reward and the
    /// close handler 0.2 s later.
    /// </summary>
    private void ShowFlag(bool bl)
    {
        UISprite flag = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Flag/Spr");
        UILabel flagName = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Flag/Name");
        if(bl)
        {
            if(flag != null)
            {
                flag.spriteName = "SG_UI_BARMY_FLAG";
                flag.gameObject.SetActive(true);
            }
            if(flagName != null)
            {
                flagName.text = Game.GetLanguageByKey("Global00091");
                flagName.gradientTop =new Color32(251, 231, 98, 255);
                flagName.gradientBottom =new Color32(244, 92, 43, 255);
                flagName.effectColor =new Color32(115, 40, 39, 255);
                flagName.gameObject.SetActive(true);
            }
        }
        else
        {
            if (flag != null)
            {
                flag.spriteName = "SG_UI_BARMY_flagfail";
                flag.gameObject.SetActive(true);
            }
            if (flagName != null)
            {
                flagName.text = Game.GetLanguageByKey("Global00092");
                flagName.gradientTop = new Color32(203, 193, 219, 255);
                flagName.gradientBottom = new Color32(102, 101, 151, 255);
                flagName.effectColor = new Color32(46, 51, 122, 255);
                flagName.gameObject.SetActive(true);
            }
        }
        Invoke("ShowAward", 0.2f);
        Invoke("MSGClose", 0.2f);
    }

    /// <summary>
    /// Reward data comes from PVEProxy.battleReultInfo, not from the fight target. Only the first
    /// entry of itemsInfo is shown. If battleReultInfo is null, the reward objects keep whatever
    /// state the prefab gave them.
    /// </summary>
    private void ShowAward()
    {
        UISprite awardIcon = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Flag/AwardSpr");
        UILabel awardNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Flag/AwardSpr/AwardNum");
        PVEProxy dp = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        if(dp.battleReultInfo !=null)
        {
            if (dp.battleReultInfo.itemsInfo.Count != 0)
            {
                if (awardIcon != null)
                {
                    Item awardItem = DBStore.instance.getItem((int)dp.battleReultInfo.itemsInfo[0].id);
                    if (awardItem != null)
                    {
                        // The atlas and sprite are changed only when an atlas exists for the
                        // item's icon key. Otherwise the icon is shown with its previous sprite.
                        if (Game.GetResourceManager().GetIconAtlasByKey(awardItem.ItemIcon) != null)
                        {
                            awardIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(awardItem.ItemIcon);
                            awardIcon.spriteName = awardItem.ItemIcon;
                        }
                    }
                    awardIcon.gameObject.SetActive(true);
                }

                if (awardNum != null)
                {
                    awardNum.text = string.Format("[b]X{0}", dp.battleReultInfo.itemsInfo[0].count);
                    awardIcon.gameObject.SetActive(true);
                }
            }
            else
            {
                if (awardIcon != null)
                {
                    awardIcon.gameObject.SetActive(false);
                }

                if (awardNum != null)
                {
                    awardIcon.gameObject.SetActive(false);
                }
            }
        }
        
    }
    /// <summary>
    /// The close handler is attached only at this point, about 1.7 s after Init, so earlier clicks
    /// on BG do not reach this code.
    /// </summary>
    private void MSGClose()
    {
        UISprite BG = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
        UIEventListener.Get(BG.gameObject).onClick = (GameObject go) =>
        {
            Game.GetUIManager().CloseWnd(LeagueBattleWnd.NAME, false);
            LeagueFightProxy lp = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
            PlayerProxy pp = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Clears the battle flag on LeagueFightProxy before any scene callback runs.
            lp.IsBattle = false;
            // The legion war scene is notified only when it is loaded and ISInnerMover is set. The
            // flag is then cleared, so a second close does not notify it again.
            if (Game.GetScenesManager().IsSceneLoaded(LegionWarScene.NAME) && lp.ISInnerMover)
            {
                LegionWarScene lw = Game.GetScenesManager().GetLegionWarScene() as LegionWarScene;
                lw.OnLevelWasLoadedOut(2);
                lp.ISInnerMover = false; 
            }
        };
    }

    #endregion
}
