/*
 * Shows the team-challenge rewards for one boss level, split by player count from 1 to 3, either
 * as a scrolling wrap list or as a single grid switched by three buttons. Both public entry points
 * run InitObj first, store the boss level, and then fill icons through InitAwardGrid, which reuses
 * the grid's existing children and creates more icons when the reward list is longer. Each icon's
 * name holds its item id, so that MSGItem can open the item tip on click. MovePos shows the panel
 * at a given height and wires its background to hide it again.
 */
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

public class ClearanceAwardWnd : MonoBehaviour
{
    Transform oneBtn;
    Transform tweBtn;
    Transform threeBtn;
    UILabel oneLabel;
    UILabel twolabel;
    UILabel threelabel;
    UILabel awardTips;
    UIGrid awardPar;
    PUIWrapContent awardWrap;

    /// <summary>
    /// Boss level id that is paired with a player count for every reward lookup. It is set by Init
    /// or InitGrid before anything reads it.
    /// </summary>
    private int bossLevel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Resolves the child widgets by paths relative to this object. Every other method relies on
    /// these fields, so it must run first. The button objects are named "1", "2" and "3", and
    /// MSGBtn parses those names.
    /// </summary>
    void InitObj()
    {
        oneBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "1");
        tweBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "2");
        threeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "3");
        oneLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "1/Label");
        twolabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "2/Label");
        threelabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "3/Label");
        awardPar = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject, "Grid");
        awardWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "Awardpar/AwardPanel/Grid");
        awardTips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "AwardTips");
    }

    /// <summary>
    /// bossLevel is assigned before InitAwardWrap because the wrap's row callback reads it. The tip
    /// label starts with only the base text.
    /// </summary>
    public void Init(int bossLevel)
    {
        InitObj();
        this.bossLevel = bossLevel;
        InitAwardWrap();
        awardTips.text = string.Format("{0}", Game.GetLanguageByKey("TeamChallenge00032"));
    }

    /// <summary>
    /// The grid view opens on the three-player tab, and the button handlers are attached only
    /// afterwards.
    /// </summary>
    public void InitGrid(int bossLevel)
    {
        InitObj();
        this.bossLevel = bossLevel;
        InitAward(3);
        AddEvent();
    }

    void InitAwardWrap()
    {
        // The method group passed here is the (GameObject, int) overload below, which fills each
        // row as the wrap content lays it out.
        PublicFunction.SetPUIWrapContent(awardWrap, false, 1, 2, null, InitAwardWrap, 0f);
    }

    void ShowListThumbnail(GameObject go)
    {
        // Converts a wrap row object to its index and highlights the dot for that index.
        int index = awardWrap.GetIndex(go);
        ShowThumbnail(index);
    }

    /// <summary>
    /// Turns the dot at the given index green and the others grey, then appends the text for that
    /// index to the base tip. An index outside 0 to 2 leaves every dot grey and the tip text
    /// unchanged.
    /// </summary>
    void ShowThumbnail(int index)
    {
        List<UISprite> sprList;
        int i;
        List<UISprite> spList = new List<UISprite>()
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Grid/1"),
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Grid/2"),
            PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "Grid/3"),
        };
        sprList = spList;
        for (i = 0; i < sprList.Count; i++)
        {
            if (i == index)
            {
                sprList[i].spriteName = "SG2_UI_DF_lvdian";
            }
            else
            {
                sprList[i].spriteName = "SG2_UI_DF_huidian";
            }
        }
        if (index == 0)
        {
           awardTips.text= string.Format("{0}   {1}",Game.GetLanguageByKey("TeamChallenge00032"),Game.GetLanguageByKey("TeamChallenge00085"));
        }
        if (index==1)
        {
            awardTips.text = string.Format("{0}   {1}", Game.GetLanguageByKey("TeamChallenge00032"), Game.GetLanguageByKey("TeamChallenge00086"));
        }
        if (index == 2)
        {
            awardTips.text = string.Format("{0}   {1}", Game.GetLanguageByKey("TeamChallenge00032"), Game.GetLanguageByKey("TeamChallenge00087"));
        }
    }

    void InitAwardWrap(GameObject go, int index)
    {        
        // Rows are zero-based and player counts are one-based, so row 0 shows the 1-player
        // rewards. When there is no reward entry, the row keeps whatever icons it already had.
        TeamChallengeReward tcReward = DBStore.instance.getTeamChallengeRewardbyLevelIdAndPlayerNum(bossLevel, index + 1);
        if (tcReward != null)
        {
            UIGrid awardGird = PublicFunction.GetComponentByLocalPath<UIGrid>(go, "Item/IconPar");
            InitAwardGrid(tcReward.Reward, awardGird);
        }
    }

    void AddEvent()
    {
        // All three buttons share one handler, which reads the clicked button's name to pick the
        // player count.
        UIEventListener.Get(oneBtn.gameObject).onClick = MSGBtn;
        UIEventListener.Get(tweBtn.gameObject).onClick = MSGBtn;
        UIEventListener.Get(threeBtn.gameObject).onClick = MSGBtn;
    }

    void MSGBtn(GameObject go)
    {
        // The click sound plays even if the button name turns out not to parse.
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        int i = 1;
        // When the name doesn't parse, TryParse writes 0 over the initial 1. InitAward then
        // receives 0, so SetBtnSpr matches no case and the button look stays as it was.
        int.TryParse(go.name, out i);
        InitAward(i);
    }

    void InitAward(int num)
    {
        // Unlike the wrap path, a missing reward entry empties the grid here rather than keeping
        // the previous rewards.
        TeamChallengeReward tcReward = DBStore.instance.getTeamChallengeRewardbyLevelIdAndPlayerNum(bossLevel, num);        
        InitAwardGrid(tcReward != null ? tcReward.Reward : new List<IDCount>(), awardPar);
        SetBtnSpr(num);
    }

    void SetBtnSpr(int num)
    {
        // The selected button gets sprite yuan2 and a light label colour (255,229,172), and the
        // other two get yuan1 and dark brown (126,80,43). Any other number changes nothing.
        switch (num)
        {
            case 1:
                oneBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan2";
                tweBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan1";
                threeBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan1";
                oneLabel.color = new Color32((byte)(255), (byte)(229), (byte)(172), (byte)(255));
                twolabel.color = new Color32((byte)(126), (byte)(80), (byte)(43), (byte)(255));
                threelabel.color = new Color32((byte)(126), (byte)(80), (byte)(43), (byte)(255));
                break;
            case 2:
                oneBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan1";
                tweBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan2";
                threeBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan1";
                twolabel.color = new Color32((byte)(255), (byte)(229), (byte)(172), (byte)(255));
                oneLabel.color = new Color32((byte)(126), (byte)(80), (byte)(43), (byte)(255));
                threelabel.color = new Color32((byte)(126), (byte)(80), (byte)(43), (byte)(255));
                break;
            case 3:
                oneBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan1";
                tweBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan1";
                threeBtn.GetComponent<UISprite>().spriteName = "SG2_UI_Team_yuan2";
                threelabel.color = new Color32((byte)(255), (byte)(229), (byte)(172), (byte)(255));
                twolabel.color = new Color32((byte)(126), (byte)(80), (byte)(43), (byte)(255));
                oneLabel.color = new Color32((byte)(126), (byte)(80), (byte)(43), (byte)(255));
                break;
        }
    }

    /// <summary>
    /// Fills the children of Par in order, one per reward. With 5 children and 3 rewards, the first
    /// branch fills 3 and hides 2. With 2 children and 4 rewards, the second branch refills those 2
    /// and then creates 2 new icons starting at index all.size. Children are never destroyed, only
    /// hidden.
    /// </summary>
    void InitAwardGrid(List<IDCount> awardList, UIGrid Par)
    {
        BetterList<Transform> all = Par.GetChildList();
        if (all.size >= awardList.Count)
        {
            for (int i = 0; i < all.size; i++)
            {
                if (awardList.Count > i)
                {
                    Game.GetResourceManager().GetIconByKey(all[i].gameObject, awardList[i].id, IconType.ItemIcon, 20, IconSize.Thick);
                    all[i].GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}", awardList[i].count));
                    all[i].gameObject.gameObject.SetActive(true);
                    // The item id is stored in the object name, because MSGItem parses it back
                    // from there.
                    all[i].name = awardList[i].id.ToString();
                    // The drag component is added only once, so a reused icon doesn't pile up
                    // duplicates across refreshes.
                    if (all[i].GetComponent<UIDragScrollView>() == null)
                    {
                        all[i].gameObject.AddComponent<UIDragScrollView>();
                    }
                    UIEventListener.Get(all[i].gameObject).onClick = MSGItem;
                }
                else
                {
                    all[i].gameObject.gameObject.SetActive(false);
                }

            }
        }
        else
        {
            for (int i = 0; i < all.size; i++)
            {
                if (awardList.Count > i)
                {
                    Game.GetResourceManager().GetIconByKey(all[i].gameObject, awardList[i].id, IconType.ItemIcon, 20, IconSize.Thick);
                    all[i].GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}", awardList[i].count));
                    all[i].gameObject.gameObject.SetActive(true);
                    all[i].name = awardList[i].id.ToString();
                    if (all[i].GetComponent<UIDragScrollView>() == null)
                    {
                        all[i].gameObject.AddComponent<UIDragScrollView>();
                    }
                    UIEventListener.Get(all[i].gameObject).onClick = MSGItem;
                }
                else
                {
                    all[i].gameObject.gameObject.SetActive(false);
                }

            }
            for (int j = all.size; j < awardList.Count; j++)
            {
                // With a null parent the icon is created detached. It is then attached to the grid
                // and normalised, and Par.Reposition below lays it out with the reused children.
                GameObject newGO = Game.GetResourceManager().GetIconByKey(null, awardList[j].id, IconType.ItemIcon, 20, IconSize.Thick);
                newGO.transform.parent = Par.transform;
                newGO.transform.localScale = Vector3.one * 0.75f;
                newGO.transform.localPosition = Vector3.zero;
                newGO.GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}", awardList[j].count));
                newGO.gameObject.SetActive(true);
                newGO.name = awardList[j].id.ToString();
                if (newGO.GetComponent<UIDragScrollView>() == null)
                {
                    newGO.AddComponent<UIDragScrollView>();
                }
                UIEventListener.Get(newGO).onClick = MSGItem;
            }
        }
        // Repositioning runs on both branches, so hidden and newly shown icons close up into
        // order.
        Par.Reposition();
    }

    public void MovePos(float posY)
    {
        this.gameObject.SetActive(true);
        // Keeps the current x and moves to posY. The two-argument Vector3 constructor sets z to 0.
        this.gameObject.transform.localPosition = new Vector3(this.transform.localPosition.x, posY);
        ShowBG();
    }

    void ShowBG()
    {
        // The background is optional. If it is missing, nothing here gives the panel a way to
        // close.
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "BG");
        if (bg != null)
            UIEventListener.Get(bg.gameObject).onClick = this.MSGClose;
    }

    void MSGClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    void MSGItem(GameObject go)
    {
        // int.Parse relies on the name set in InitAwardGrid and throws if the name is not numeric.
        int id = int.Parse(go.name);
        VIPProxy viPProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // Both the click sound and the tip depend on the VIP proxy being registered. Without it, a
        // click does nothing.
        if (viPProxy != null)
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            viPProxy.OpenTipById(id);
        }

    }
}
