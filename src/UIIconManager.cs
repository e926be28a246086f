using UnityEngine;
using SanGuo.DB;

/// <summary>
/// The component on every icon object (item, hero, player ... picture in a frame) that
/// IconManager makes from the icon prefabs. It shows the picture and the marks drawn over it:
/// count, level, stars, job, awake, arms, battle/leader/friend/plot marks, covers and frames.
/// The icon is clicked through its BoxCollider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class UIIconManager : MonoBehaviour
{
    /// <summary>
    /// 图标表ID
    /// </summary>
    [HideInInspector]
    public int tid;
    /// <summary>
    /// 武将唯一ID
    /// </summary>
    [HideInInspector]
    public ulong uid;

    // 图片与框
    public UISprite icon;
    public UISprite IconFrame;
    public UISprite checkedFrame;
    public UISprite cover;
    public UISprite heroDebris;
    public UISprite lvBG;
    // 文字
    public UILabel iconName;
    public UILabel quantity;
    public UILabel heroQuantity;
    public UILabel heroLv;
    public UILabel newLv;

    [SerializeField]
    private UISprite bg;
    [SerializeField]
    private UISprite starSp;
    [SerializeField]
    private UISprite jobSp;
    [SerializeField]
    private UISprite awakeSp;
    [SerializeField]
    private UILabel awakeLv;
    [SerializeField]
    private UISprite armsSp;
    [SerializeField]
    private UISprite battleSp;
    [SerializeField]
    private UISprite leaderSp;
    [SerializeField]
    private UISprite friendSp;
    [SerializeField]
    private UISprite plotSp;
    [SerializeField]
    private UISprite upgradeSp;
    [SerializeField]
    private UISprite embattleCover;
    [SerializeField]
    private UISprite trialEmbattleCover;
    [SerializeField]
    private UISprite rotateLight;

    // 星星宽度(平铺)
    private const int STAR_WIDTH = 22;
    private const string HERO_STAR = "SG2_UI_BGeneral_Starfull";
    private const string ITEM_STAR = "SG2_UI_BGeneral_Star";

    private static readonly Color GRAY = new Color(0.35f, 0.35f, 0.35f, 1f);
    private static readonly Color MAX_EFF = new Color(1f, 0.85f, 0.4f, 1f);

    /// <summary>
    /// Shows picture spriteName; its atlas is the icon atlas of the same key.
    /// </summary>
    public void SetIcon(string spriteName)
    {
        UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(spriteName);
        if (atlas != null)
        {
            icon.atlas = atlas;
        }
        icon.spriteName = spriteName;
        icon.gameObject.SetActive(true);
    }

    /// <summary>
    /// A player's picture: the main role (hero type 1) is drawn by the camp title he holds, any
    /// other hero keeps its own picture.
    /// </summary>
    public void SetPlayerIcon(int heroID, int campTitle)
    {
        Hero hero = DBStore.instance.getHero(heroID);
        if (hero != null && hero.HeroType == 1)
        {
            SetIcon(MountProxy.GetRoleIconByTitleID(heroID, campTitle));
        }
    }

    /// <summary>
    /// 空位: only the background stays, as a seat nobody takes.
    /// </summary>
    public void ShowBG()
    {
        icon.gameObject.SetActive(false);
        newLv.gameObject.SetActive(false);
        lvBG.gameObject.SetActive(false);
        starSp.gameObject.SetActive(false);
        leaderSp.gameObject.SetActive(false);
        bg.gameObject.SetActive(true);
    }

    #region 数量/等级/名字
    public void SetIconCount(int count)
    {
        SetIconCount("[b]" + count);
    }

    public void SetIconCount(string count)
    {
        quantity.text = count;
        quantity.gameObject.SetActive(true);
    }

    public void SetItemNum(string num)
    {
        SetIconCount(num);
    }

    public void SetIconQuantity(string num)
    {
        heroQuantity.text = num;
        heroQuantity.gameObject.SetActive(true);
    }

    public void SetNewHeroLv(int lv)
    {
        SetItemIconLv(lv.ToString());
    }

    public void SetNewHeroLv(uint lv)
    {
        SetItemIconLv(lv.ToString());
    }

    public void SetItemIconLv(string lv)
    {
        newLv.text = "[b]" + lv;
        newLv.gameObject.SetActive(true);
        lvBG.gameObject.SetActive(true);
    }

    public void SetHeroIconLv(string lv)
    {
        heroLv.text = lv;
        heroLv.gameObject.SetActive(!string.IsNullOrEmpty(lv));
    }

    public void SetIconName(string name)
    {
        iconName.text = name;
        iconName.gameObject.SetActive(true);
    }

    public void ActiveIconName(bool active)
    {
        iconName.gameObject.SetActive(active);
    }
    #endregion

    #region 武将标记
    /// <summary>
    /// star stars in a row (a tiled sprite); none hides them. isItem draws item (artifact)
    /// stars instead of hero stars.
    /// </summary>
    public void SetStar(int star, bool isItem = false)
    {
        if (star <= 0)
        {
            starSp.gameObject.SetActive(false);
            return;
        }
        starSp.spriteName = isItem ? ITEM_STAR : HERO_STAR;
        starSp.type = UIBasicSprite.Type.Tiled;
        starSp.width = STAR_WIDTH * star;
        starSp.gameObject.SetActive(true);
    }

    public void SetIconJob(int job)
    {
        System.Collections.Generic.List<string> jobIcon = CommonDefine.jobIcon(job);
        jobSp.gameObject.SetActive(jobIcon.Count > 1);
        if (jobIcon.Count > 1)
        {
            jobSp.spriteName = jobIcon[1];
        }
    }

    /// <summary>
    /// 觉醒等级: shown from level 1 on.
    /// </summary>
    public void SetHeroAwake(int awakeLevel)
    {
        awakeSp.gameObject.SetActive(awakeLevel > 0);
        awakeLv.text = awakeLevel > 0 ? "[b]" + awakeLevel : string.Empty;
    }

    /// <summary>
    /// 兵种图标: the arms of the hero's arm type at armsLevel.
    /// </summary>
    public void SetArmsIcon(int heroID, int armsLevel)
    {
        Hero hero = DBStore.instance.getHero(heroID);
        Arms arms = hero != null ? DBStore.instance.getArmsbyTypeAndLevel(hero.ArmType, armsLevel) : null;
        if (arms != null)
        {
            armsSp.spriteName = arms.ArmIcon;
            armsSp.gameObject.SetActive(true);
        }
        else
        {
            armsSp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 品质框: the frame takes the colour of the hero's evolution.
    /// </summary>
    public void ShowIconHeroFrameSprite(int evolutionID)
    {
        HeroEvolution evolution = DBStore.instance.getHeroEvolution(evolutionID);
        ShowIconHeroFrameSpriteLevel(evolution != null ? evolution.EvolutionLv : 0);
    }

    public void ShowIconHeroFrameSprite(uint evolutionID)
    {
        ShowIconHeroFrameSprite((int)evolutionID);
    }

    public void ShowIconHeroFrameSpriteLevel(int evolutionLv)
    {
        HeroEvolutionColor color = DBStore.instance.getHeroEvolutionColor(evolutionLv);
        IconFrame.color = CommonDefine.HeroEquipColor(color != null ? color.Color : 0).hue;
        IconFrame.gameObject.SetActive(true);
    }

    public void ShowIfBattle(bool show)
    {
        battleSp.gameObject.SetActive(show);
    }

    public void ShowIfLeader(bool show)
    {
        leaderSp.gameObject.SetActive(show);
    }

    public void ShowFriendIcon(bool show)
    {
        friendSp.gameObject.SetActive(show);
    }

    public void ShowPlot(bool show)
    {
        plotSp.gameObject.SetActive(show);
    }

    public void ShowUpgradeSp(bool show)
    {
        upgradeSp.gameObject.SetActive(show);
    }

    public void ShowCheckedFrame(bool show)
    {
        checkedFrame.gameObject.SetActive(show);
    }

    public void EmbattleCover(bool show)
    {
        embattleCover.gameObject.SetActive(show);
    }

    public void TrialEmbattleCover(bool show)
    {
        trialEmbattleCover.gameObject.SetActive(show);
    }
    #endregion

    #region 颜色与特效
    /// <summary>
    /// Greys the picture, or gives it back its colours.
    /// </summary>
    public void IconGray(bool gray)
    {
        icon.color = gray ? GRAY : Color.white;
    }

    /// <summary>
    /// Greys every widget of the icon; back in colour the frame takes the colour of grade
    /// itemColor.
    /// </summary>
    public void AllIconGray(bool gray, int itemColor)
    {
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
        {
            widget.color = gray ? GRAY : Color.white;
        }
        if (!gray)
        {
            IconFrame.color = CommonDefine.HeroEquipColor(itemColor).hue;
        }
    }

    /// <summary>
    /// Every widget of the icon turns to color in duration seconds, after delay.
    /// </summary>
    public void AllTweenColor(float duration, float delay, Color color)
    {
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
        {
            TweenColor tween = TweenColor.Begin(widget.gameObject, duration, color);
            tween.delay = delay;
        }
    }

    /// <summary>
    /// 满了的特效: the picture glows back and forth, one way in duration seconds.
    /// </summary>
    public void ShowIconMaxEff(bool show, float duration)
    {
        TweenColor tween = icon.GetComponent<TweenColor>();
        if (show)
        {
            icon.color = Color.white;
            tween = TweenColor.Begin(icon.gameObject, duration, MAX_EFF);
            tween.style = UITweener.Style.PingPong;
        }
        else if (tween != null)
        {
            tween.enabled = false;
        }
    }

    /// <summary>
    /// 旋转光效 in the colour of grade color, for an item of the given bag type.
    /// </summary>
    public void SetRotateLight(PlayerBagProxy.BagItemType type, int color)
    {
        rotateLight.color = CommonDefine.HeroEquipColor(color).hue;
        rotateLight.gameObject.SetActive(true);
    }

    public void SetRotateLight(int color)
    {
        SetRotateLight(PlayerBagProxy.BagItemType.ITEM_NORMAL, color);
    }
    #endregion
}
