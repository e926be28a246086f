/*
 * Drives the hero rebirth window. Init finds its child widgets by path, shows the cost either as
 * an item count or as a coin amount, and binds the rebirth button according to whether the player
 * can pay. Update counts the time field down, and ShowTime locks the button with the remaining
 * whole seconds until the count reaches zero. A confirmed rebirth reaches MSGRebirth, which sends
 * the request for the stored hero id.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
public class UI_HeroRebirthWnd : MonoBehaviour {
    private UILabel desc;
    private UISprite rebirthBtn;
    private UILabel rebirthLabel;
    private UILabel goldNum;
    private UISprite goldspr;
    private UILabel gratis;
    private UISprite close;
    private int heroID;
    /// <summary>
    /// Seconds left before the button unlocks; once this drops below zero, Update keeps the button
    /// unlocked.
    /// </summary>
    private double time;
    void Start () {
	}
	
    /// <summary>
    /// ShowTime uses rebirthBtn, which exists only after Init, so Init has to run before the first
    /// frame.
    /// </summary>
    void Update () {
        if (time >= 0)
        {
            ShowTime(time);
            time -= Time.deltaTime;
        }
        else
        {
            ShowTime(0);
        }
	}
    /// <summary>
    /// With 3.7 seconds left, the label shows 3, the sprite is half transparent and the collider is
    /// off, so clicks are ignored; at zero or less the normal caption and the collider return.
    /// </summary>
    void ShowTime(double time)
    {
        if (time > 0)
        {
            rebirthBtn.GetComponent<UISprite>().alpha = 0.5f;
            rebirthLabel.text = string.Format("[b]{0}", (int)time);
            rebirthBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            rebirthBtn.GetComponent<UISprite>().alpha = 1;
            rebirthLabel.text = Game.GetLanguageByKey("Retire0005");
            rebirthBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }
    void InitObj()
    {
        desc = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Desc");
        rebirthBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RebirthBtn");
        rebirthLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "RebirthBtn/Label");
        goldspr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "GoldSpr");
        gratis = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Gratis");
        goldNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Gold");
        close = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Close");
        UIEventListener.Get (close.gameObject).onClick = delegate(GameObject go) {
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(HeroRebirthWnd.NAME,false);
		};

    }
    /// <summary>
    /// The cost is the integer in role-base entry 237, and entry 243 holds an item id. If either
    /// the coin check or the item check for that id passes, the button is armed for rebirth.
    /// Otherwise the cost is drawn in a warning colour, and a click only runs the coin check again
    /// with its last argument false.
    /// </summary>
    public void Init(int heroid)
    {
        HeroProxy HeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        heroID = heroid;
        InitObj();
        desc.text = Game.GetLanguageByKey("Retire0001");
        int gold = int.Parse(DBStore.instance.getRoleBase(237).Value);
        Hero hero = DBStore.instance.getHero(heroid);
        goldNum.text = string.Format("[b]{0}",gold);
        goldNum.gameObject.SetActive(true);
        gratis.gameObject.SetActive(false);
        goldspr.gameObject.SetActive(true);
        if (ErrorCodeWnd.PlayerInfoCoin(1, gold) || ErrorCodeWnd.playerBagCheckJudge(int.Parse(DBStore.instance.getRoleBase(243).Value),1))
        {
            goldNum.color = new Color32(112, 79, 47, 255);
            // Holding the item takes priority: the icon and amount switch to that item's bag count
            // instead of the gold cost.
            if (ErrorCodeWnd.playerBagCheckJudge(int.Parse(DBStore.instance.getRoleBase(243).Value),1))
            {
                PlayerBagProxy mPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                goldspr.spriteName = "Icon40000733s";
                goldNum.text = string.Format("[b]{0}", mPlayerBagProxy.GetItemCountByID(int.Parse(DBStore.instance.getRoleBase(243).Value)));
            }
            else
            {
                goldspr.spriteName = DBStore.instance.getCoin(1).CoinIcon;
                goldNum.text = string.Format("[b]{0}", gold);
            }
            goldspr.MakePixelPerfect();
            goldspr.transform.localScale = Vector3.one* 0.7f;
            UIEventListener.Get(rebirthBtn.gameObject).onClick = delegate(GameObject go)
            {
				// The hero's artifact count is added to the bag's artifact count, and rebirth is
				// refused when the sum exceeds bagMaxContainsCount; for example, 48 held plus 3 on
				// the hero against a limit of 50 shows the artifact tip.
				int ArtifactCount = HeroProxy.GetRecruitHero((ulong)heroID).ArtifactBaseDic.Count;
				ArtifactProxy mArtifactProxy = Facade.Instance.RetrieveProxy (ArtifactProxy.NAME) as ArtifactProxy;
				if (mArtifactProxy.BagArtufactDic.Count+ArtifactCount <= mArtifactProxy.bagMaxContainsCount) {
				
						// AllRecycleItem runs on the hero before GetAllRecycleItem is read, and an
						// empty list shows a tip instead of a confirmation.
						HeroProxy.GetRecruitHero ((ulong)heroID).AllRecycleItem ();
						if (HeroProxy.GetRecruitHero ((ulong)heroID).GetAllRecycleItem.Count > 0) {
								// The confirmation text names the hero and, when the item is not
								// held, the gold cost too; both texts lead to MSGRebirth.
								if (ErrorCodeWnd.playerBagCheckJudge (int.Parse (DBStore.instance.getRoleBase (243).Value), 1)) {
										ErrorCodeWnd.OpenSecondaryConfirmation (Game.GetLanguageByKey ("Retire0006", new object[]{Game.GetLanguageByKey (hero.NameID)}), MSGRebirth);
								} else {
										ErrorCodeWnd.OpenSecondaryConfirmation (Game.GetLanguageByKey ("Retire0003", new object[]{gold, Game.GetLanguageByKey (hero.NameID)}), MSGRebirth);
								}
						
						} else {
								Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, (string.Format (Game.GetLanguageByKey ("Retire0004"), new object[]{})));
						}
				} else {
						
						Facade.Instance.SendNotification (NotifyEnum.ShowTextTips, (string.Format (Game.GetLanguageByKey ("Artifact00143"), new object[]{})));
				}
            };
        }
        else
        {
            goldspr.spriteName = DBStore.instance.getCoin(1).CoinIcon;
            goldspr.MakePixelPerfect();
            goldspr.transform.localScale = Vector3.one * 0.7f;
            goldNum.text = string.Format("[b]{0}", gold);
            goldNum.color = new Color32(193, 20, 17, 255);
            UIEventListener.Get(rebirthBtn.gameObject).onClick = delegate(GameObject go)
            {
                ErrorCodeWnd.PlayerInfoCoin(1, gold, false);
            };
        }
    }
    private void MSGRebirth()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        HeroProxy HeroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        HeroProxy.SendReqHeroRebirth((uint)heroID);
    }
}
