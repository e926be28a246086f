/*
 * Fills a hero star window for one hero ID. InitHeroData stores the ID and resolves the child
 * widgets under MainWnd by path. It then reads the hero record and, if one exists, requests its
 * icon, shows its localized name, shows the owned fragment count against the item's combine count,
 * and wires the two buttons. Those display steps depend on InitObj having run first. The icon
 * texture arrives later through a load callback.
 */
using UnityEngine;

public class HeroStarWndComponent : MonoBehaviour {
    private UITexture heroIcon;
    private UILabel name;
    private UISlider starSlider;
    private UILabel starNum;
    private UISprite sliderSpr;
    private GameObject transitionBtn;
    private GameObject upStarBtn;
    int heroID;

    void Start () {
	
	}
    void Update()
    {
    }
    void InitObj()
    {
        heroIcon = PublicFunction.GetComponentByLocalPath<UITexture>(this.gameObject, "MainWnd/Icon");
        name = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainWnd/Name");
        starSlider = PublicFunction.GetComponentByLocalPath<UISlider>(this.gameObject, "MainWnd/StarSlider");
        starNum = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainWnd/StarNum");
        transitionBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainWnd/TransitionBtn").gameObject;
        upStarBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainWnd/UpStarBtn").gameObject;
    }

    public void InitHeroData(int heroID)
    {
        this.heroID = heroID;
        // Runs on every call, so the widget fields are looked up again before any display step
        // uses them.
        InitObj();
        SanGuo.DB.Hero hero = SanGuo.DB.DBStore.instance.getHero(heroID);
       

        if (hero != null)
        {
            SanGuo.DB.Item item = SanGuo.DB.DBStore.instance.getItem(hero.Frag);

            ShowHeroIcon(hero.AngerIcon);
            ShowHeroName(hero.NameID);
            PlayerBagProxy playerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            // Without an item record for hero.Frag, the count label and slider keep whatever they
            // showed before.
            if (item != null)
            {
                ShowStarNum(playerBagProxy.GetItemCountByID(hero.Frag), item.CombineCount);
            }
            AddEvent();
        }
    }

    private void ShowHeroIcon(string iconName)
    {
        Game.GetResourceManager().LoadTexture2D(
            iconName,
            new ResourceManager.ResLoadFinishDelegate(OnFinishHeroTexture2D),
            null);
    }
    /// <summary>
    /// Load callback; a null result leaves the previous icon texture in place.
    /// </summary>
    void OnFinishHeroTexture2D(string key, Object obj, object userData)
    {
        if (obj != null)
        {
            heroIcon.mainTexture = obj as Texture2D;
        }
    }

    private void ShowHeroName(string name)
    {
    
        // The hero's NameID is a language key, so the label gets the looked-up text.
        this.name.text = Game.GetLanguageByKey(name);
    }

    private void ShowStarNum(int num, int maxnum)
    {
        starNum.text = string.Format("[b]{0}/{1}", num, maxnum);
        UISprite foreGround = PublicFunction.GetComponentByLocalPath<UISprite>(starSlider.gameObject, "Foreground");

        // For example, 30 of 50 gives a red label, the EXP sprite and a slider value of 0.6, while
        // 50 of 50 turns the label green with the full sprite.
        if (num >= maxnum)
        {
            starNum.color = Color.green;
            foreGround.spriteName = "SG2_UI_BGeneral_Starfull";
        }
        else
        {
            starNum.color = Color.red;
            foreGround.spriteName = "SG2_UI_BGeneral_EXP";
        }
        starSlider.value = (float)num / (float)maxnum;
    }

    void AddEvent()
    {
        // Assigning onClick replaces any earlier handler, so repeated InitHeroData calls do not
        // stack click handlers.
        UIEventListener.Get(transitionBtn).onClick = this.MSGTransition;	//转换
        UIEventListener.Get(upStarBtn).onClick = this.MSGUpStar;//升星
    }
    void MSGTransition(GameObject go)
    {

    }
    void MSGUpStar(GameObject go)
    {

    }
}
