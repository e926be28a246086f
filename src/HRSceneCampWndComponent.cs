/*
 * Drives the camp selection window. Start wires every collider under the window to one click
 * dispatcher, chooses the close buttons and the camp-change button layout from the CampProxy mode
 * flag, and hides the tip panels. InitData, called separately, reads the per-camp scores from
 * CampProxy, suggests the camp with the lowest score and moves the selection frame onto that
 * camp's card. Clicks then change mCamp, restyle the cards through ShowChooseGift, and ask for
 * confirmation before the join request goes through CampProxy. mCamp is the state every handler
 * reads, and mChooseCampSign keeps InitData's suggestion for the first-join path.
 */
using UnityEngine;
using SanGuo.Protocol;
using System.Collections.Generic;
using System;
using System.Globalization;

public class HRSceneCampWndComponent : MonoBehaviour
{
    private CampProxy proxy;
    /// <summary>
    /// Camp id currently highlighted. InitData's suggestion or a Choose1 click sets it, and
    /// sendjoin and SendCampJoin send it.
    /// </summary>
    public int mCamp;
    public bool DebugSign = true;
    public bool ShuaXing;
    public GameObject FBI;
    bool moves;

    protected UISprite Card1;
    protected UISprite Card2;
    protected UISprite Card3;
    protected UISprite Card4;
    protected GameObject mLeft;

    protected UISprite Card1Model;
    protected UISprite Card2Model;
    protected UISprite Card3Model;
    protected UISprite Card4Model;

    protected GameObject BtnShowTips1; // 阵营介绍按钮

    protected GameObject BtnShowTips2; // 阵营介绍按钮

    protected GameObject BtnShowTips3; // 阵营介绍按钮

    protected GameObject BtnShowTips4; // 阵营介绍按钮

    protected GameObject BtnShowTips5; // 阵营介绍按钮

    /// <summary>
    /// Selection frame that is moved onto whichever card is chosen; its Show/Text label receives
    /// the chosen camp's score.
    /// </summary>
    protected GameObject mCase;
    protected UISprite CampBackground1;
    protected UISprite CampBackground2;
    protected UISprite CampBackground3;
    protected UISprite CampBackground4;
    /// <summary>
    /// Scores copied per camp id in InitData, so they do not depend on the order of the score list.
    /// </summary>
    protected int campCount1;
    protected int campCount2;
    protected int campCount3;
    protected int campCount4;
    protected int oldcamp;

    Vector3 first = Vector3.zero;
    Vector3 second = Vector3.zero;

    /// <summary>
    /// Camp suggested by InitData; sendjoin1 sends this value rather than mCamp.
    /// </summary>
    public int mChooseCampSign;

    PlayerProxy proxy1 = new PlayerProxy();
    PlayerBaseInfo info = new PlayerBaseInfo();
    /// <summary>
    /// Per-camp entries taken from CampProxy.CampRolesNumData and replaced on each InitData call.
    /// </summary>
    List<CampScore> list = new List<CampScore>();

    // Use this for initialization
    void Start()
    {
        // Passing true includes inactive children, so tip panels and buttons that are hidden later
        // still get the dispatcher.
        BoxCollider[] colliders = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider collider in colliders)
        {
            UIEventListener listener = UIEventListener.Get(collider.gameObject);
            listener.onClick = DealClickUIButton;
        }
        proxy1 = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;

        mCase = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Case").gameObject;
        FBI = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "FBI").gameObject;
        FBI.SetActive(false);
		proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;

		// When mBianType is true the player is changing an existing camp. CloseBtn1, which goes to
		// the camp main window, replaces CloseBtn, and Btn3 is enabled but parked at x = 1000.
		// DealClickUIButton tests that exact position to tell the change flow from the first-join
		// flow.
		if (proxy.mBianType == true)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Anchor/CloseBtn1").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Anchor/CloseBtn").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Right").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Btn3").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Btn3").localPosition = new Vector3(1000, 0, 0);
            // The player's current camp card is tinted black with its alpha kept, and its Choose1
            // button is hidden so that camp cannot be picked again.
            UISprite Card = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,  info.campID.ToString());
            if (Card != null)
            {
                Card.color = new Color(0, 0, 0, Card.color.a);
                PublicFunction.GetComponentByLocalPath<Transform>(Card.gameObject, "Choose1").gameObject.SetActive(false);
            }

        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Anchor/CloseBtn1").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Anchor/CloseBtn").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Right").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Btn3").gameObject.SetActive(false);
        }

        BtnShowTips1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "SpriteBG1/Sprite1").gameObject;
        BtnShowTips2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "SpriteBG2/Sprite1").gameObject;
        BtnShowTips3 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "SpriteBG3/Sprite1").gameObject;
        BtnShowTips4 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "SpriteBG4/Sprite1").gameObject;
        BtnShowTips5 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "SpriteBG5/Sprite1").gameObject;

        // int.Parse is used on the config value, so a non-integer entry throws here before the tip
        // panels are hidden.
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "1/Background/gold").text = (string.Format("[b]{0}",int.Parse( SanGuo.DB.DBStore.instance.getCampBase(1).Value)));
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "2/Background/gold").text = (string.Format("[b]{0}", int.Parse(SanGuo.DB.DBStore.instance.getCampBase(1).Value)));
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "3/Background/gold").text = (string.Format("[b]{0}", int.Parse(SanGuo.DB.DBStore.instance.getCampBase(1).Value)));    
        PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "4/Background/gold").text = (string.Format("[b]{0}", int.Parse(SanGuo.DB.DBStore.instance.getCampBase(1).Value)));

        // All tip panels start hidden; each BtnShowTipsN click then toggles one of them.
        BtnShowTips1.SetActive(false);
        BtnShowTips2.SetActive(false);
        BtnShowTips3.SetActive(false);
        BtnShowTips4.SetActive(false);
        BtnShowTips5.SetActive(false);
       
    }

    void Update()
    {

    }

    /// <summary>
    /// Expects window children named 1 to 4 and Left, and at least four score entries, because
    /// list[0] to list[3] are read by index below. It should run once the proxies hold current camp
    /// data.
    /// </summary>
    public void InitData()
    {
        proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        proxy1 = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy1.playerBaseInfo;
        list = proxy.CampRolesNumData;


        Transform card = this.transform;
        // Each card also needs its camp id present in the list. Otherwise its CampBackground field
        // stays unassigned, and SetActive further down throws a null reference.
        foreach (string part in new string[] { "1", "2", "3", "4", "Left" })
        {
            GameObject go = card.Find(part).gameObject;
            if (go.name == "1")
            {
                Card1 = go.GetComponent<UISprite>();
                for (int k = 0; k < list.Count; k++)
                {
                    if (list[k].campId == 1)
                    {
                        CampBackground1 = PublicFunction.GetComponentByLocalPath<UISprite>(go.gameObject, "Background");
                        break;
                    }
                }

            }
            else if (go.name == "2")
            {
                Card2 = go.GetComponent<UISprite>();
                for (int k = 0; k < list.Count; k++)
                {
                    if (list[k].campId == 2)
                    {
                        CampBackground2 = PublicFunction.GetComponentByLocalPath<UISprite>(go.gameObject, "Background");
                        break;
                    }
                }
            }
            else if (go.name == "3")

            {
                Card3 = go.GetComponent<UISprite>();
                for (int k = 0; k < list.Count; k++)
                {
                    if (list[k].campId == 3)
                    {
                        CampBackground3 = PublicFunction.GetComponentByLocalPath<UISprite>(go.gameObject, "Background");
                        break;
                    }
                }

            }

            else if (go.name == "4")
            {
                Card4 = go.GetComponent<UISprite>();
                for (int k = 0; k < list.Count; k++)
                {
                    if (list[k].campId == 4)
                    {
                        CampBackground4 = PublicFunction.GetComponentByLocalPath<UISprite>(go.gameObject, "Background");
                        break;
                    }
                }

            }
            else if (go.name == "Left")
            {
                mLeft = go;
            }
        }
        Transform card1 = mLeft.transform;

        // Size1 to Size4 under Left are the model sprites that ChooseCampRiften pairs with the
        // cards.
        for (int i = 0; i < card1.childCount; i++)
        {
            GameObject go = card1.GetChild(i).gameObject;
            if (go.name == "Size1")
            {
                Card1Model = go.GetComponent<UISprite>();
            }
            else if (go.name == "Size2")
            {
                Card2Model = go.GetComponent<UISprite>();
            }
            else if (go.name == "Size3")

            {
                Card3Model = go.GetComponent<UISprite>();
            }

            else if (go.name == "Size4")
            {
                Card4Model = go.GetComponent<UISprite>();

            }

        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].campId == 1)
            {

                campCount1 = (int)list[i].score;

            }
            else if (list[i].campId == 2)
            {

                campCount2 = (int)list[i].score;
            }
            else if (list[i].campId == 3)
            {
                campCount3 = (int)list[i].score;

            }
            else if (list[i].campId == 4)
            {
                campCount4 = (int)list[i].score;

            }
        }

        // Suggests the least-populated camp. The first entry whose score is not above any other
        // wins, so ties go to the earlier entry; for example, scores 5, 3, 3, 8 pick list[1].
        int score1 = 0;
        int score2 = 0;
        int score3 = 0;
        int score4 = 0;
        score1 = (int)list[0].score;
        score2 = (int)list[1].score;
        score3 = (int)list[2].score;
        score4 = (int)list[3].score;

        if (score1 <= score2 && score1 <= score3 && score1 <= score4)
        {
            mCamp = list[0].campId;
        }
        else if (score2 <= score1 && score2 <= score3 && score2 <= score4)
        {
            mCamp = list[1].campId;
        }
        else if (score3 <= score1 && score3 <= score2 && score3 <= score4)
        {
            mCamp = list[2].campId;
        }


        else if (score4 <= score1 && score4 <= score2 && score4 <= score3)
        {
            mCamp = list[3].campId;
            
        }



        // If the suggestion is the player's own camp, ids from NGUITools.RandomRange(1, 4) are
        // drawn until one differs. The loop condition never ends the loop; only the break does.
        if (mCamp == info.campID && mCamp != 0)//和当前玩家相同,随机
        {
            for (int i = 0; i >= 0; i++)
            {
                mCamp = NGUITools.RandomRange(1, 4);
                if (mCamp != info.campID)
                    break;
            }
        }
        mChooseCampSign = mCamp;
        // Each card object is named after its camp id, so the id string finds it, and the frame
        // snaps to its position.
        UISprite card3 = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,  mCamp.ToString());
        if (card3 != null)
        {
            mCase = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Case").gameObject;
            mCase.transform.localPosition = card3.transform.localPosition;

        }

        // Only the suggested camp's background is shown, and in camp-change mode none is shown.
        CampBackground1.gameObject.SetActive(false);
        CampBackground2.gameObject.SetActive(false);
        CampBackground3.gameObject.SetActive(false);
        CampBackground4.gameObject.SetActive(false);

        if (mChooseCampSign == 1 && proxy.mBianType == false)
        {
            CampBackground1.gameObject.SetActive(true);
        }
        else if (mChooseCampSign == 2 && proxy.mBianType == false)
        {
            CampBackground2.gameObject.SetActive(true);
        }
        else if (mChooseCampSign == 3 && proxy.mBianType == false)
        {
            CampBackground3.gameObject.SetActive(true);
        }
        else if (mChooseCampSign == 4 && proxy.mBianType == false)
        {
            CampBackground4.gameObject.SetActive(true);
        }

        oldcamp = mCamp;
        //改变显示。
        ChooseCampRiften(0.001f);
        // Scales and fades the cards to mark mCamp, and fills the frame's score text.
        ShowChooseGift();
    }

    //选择陈营后显示 礼包显示
    void ShowChooseGift()
    {
        // Cards 1 to 4 are first reset to 0.95 scale and 0.7 alpha. The mCamp card is then raised
        // to 1.1 scale and full alpha, so only it stands out after each call.
        for (int i = 1; i < 5; i++)
        {
            UISprite card = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,  i.ToString());
            if (card != null)
            {
                card.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                card.color = new Color(card.color.r, card.color.g, card.color.b, 0.7f);
            }
        }


        UISprite card1 = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,  mCamp.ToString());
        if (card1 != null)
        {
            card1.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            card1.color = new Color(card1.color.r, card1.color.g, card1.color.b, 1f);

        }

        // Formats the chosen camp's score into the localized text and stops at the first matching
        // entry. If no entry matches, the label keeps its previous text.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].campId == mCamp)
            {
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Case/Show/Text").text = (string.Format(Game.GetLanguageByKey("CampChooseUI00000018"),list[i].score.ToString()));

                return;
            }
        }

      
    }
    private void ChooseCampRiften()
    {
    }
    /// <summary>
    /// Pairs the cards with the four model sprites, rotated so the mCamp card always goes with
    /// Card1Model. For mCamp 3 the card order is Card3, Card4, Card1, Card2.
    /// </summary>
    private void ChooseCampRiften(float Times)
    {
        if (mCamp == 1)
        {
            ChooseCamp(Card1, Card1Model, Times);
            ChooseCamp(Card2, Card2Model, Times);
            ChooseCamp(Card3, Card3Model, Times);
            ChooseCamp(Card4, Card4Model, Times);
        }
        else if (mCamp == 2)
        {
            ChooseCamp(Card2, Card1Model, Times);
            ChooseCamp(Card3, Card2Model, Times);
            ChooseCamp(Card4, Card3Model, Times);
            ChooseCamp(Card1, Card4Model, Times);
        }
        else if (mCamp == 3)
        {
            ChooseCamp(Card3, Card1Model, Times);
            ChooseCamp(Card4, Card2Model, Times);
            ChooseCamp(Card1, Card3Model, Times);
            ChooseCamp(Card2, Card4Model, Times);
        }
        else if (mCamp == 4)
        {
            ChooseCamp(Card4, Card1Model, Times);
            ChooseCamp(Card1, Card2Model, Times);
            ChooseCamp(Card2, Card3Model, Times);
            ChooseCamp(Card3, Card4Model, Times);
        }

    }

    private void ChooseCamp(UISprite oldpos, UISprite newpos)
    {
    }


    private void ChooseCamp(UISprite oldpos, UISprite newpos, float Times)
    {
    }

    /// <summary>
    /// 前往阵营主界面
    /// </summary>
    public void GotoCampMain()
    {
        // Clears the camp-change flag, requests fresh camp data, then swaps this window for the
        // camp main window on the max layer.
        proxy.mBianType = false;
        proxy.SendGetCampDatas();

		Game.GetUIManager().CloseWnd(PlayerCampWnd.NAME, false);
		Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void SendCampJoin()
    {
        // Sends mCamp with a second argument of 0, as sendjoin does. sendjoin1 differs in both
        // arguments.
        proxy.SendCampJoin(mCamp, 0);
    }
    private void DealClickUIButton(GameObject clickBtn)
    {

        // Dispatches by the clicked object's name; every collider child under the window routes
        // here from Start.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            
			Game.GetUIManager().CloseWnd(PlayerCampWnd.NAME, false);
            // The mode flag is reset after the window closes, so Start on a later opening builds
            // the first-join layout.
            proxy.mBianType = false;
            return;
        }
        else if (clickBtn.name.Equals("FBI"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);

            proxy.OpenSceneExplanation(Game.GetLanguageByKey("CampChooseUI00000015"), Game.GetLanguageByKey("CampChooseUI00000013"));
            return;
        }
        else if (clickBtn.name.Equals("FBIb"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            FBI.SetActive(false);
            return;
        }
        else if (clickBtn.name.Equals("CloseBtn1"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);

            GotoCampMain();
            return;
        }
      

        else if (clickBtn.name.Equals("Choose1"))
        {
            Game.GetAudioManager().PlayUIAudio(700039, 0);
            int sign = 1;
            // TryParse overwrites sign with 0 when the parent name is not a number, so the initial
            // 1 is not a fallback. The parent is the card named by camp id.
            int.TryParse(clickBtn.transform.parent.gameObject.name, out sign);
            mCamp = sign;
            ChooseCampRiften();
            mCase.transform.localPosition = clickBtn.transform.parent.localPosition;
            ShowChooseGift();
        }

        else if (clickBtn.name.Equals("Choose11"))
        {
            // Btn3 sits at x = 1000 only after Start's camp-change branch, so this position acts
            // as the mode test.
            if (PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Btn3").localPosition == new Vector3(1000, 0, 0)) // 转职按钮出现说明
            {
                if (mCamp == info.campID)  // 与当前选择相同
                {
                    Game.GetAudioManager().PlayUIAudio(1002, 0);

                    CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("CampChooseUI00000017"));
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1001, 0);
                    uint maxnpc = 0;
                    // Sums all camp scores into a uint total for the share check.
                    list.ForEach(x => maxnpc += x.score);
                    for (int i = 0; i < list.Count; i++)//阵营人数
                    {
                        if (list[i].campId == mCamp)
                        {
                            // Refuses a camp that already holds more than 10 and more than its
                            // configured share of the total. The config value is divided by
                            // 100000, so a value of 30000 with a total of 1000 gives a limit of
                            // 300, and a camp at 301 is refused.
                            if (list[i].score>10&&list[i].score > ((float)maxnpc) * (float.Parse(SanGuo.DB.DBStore.instance.getCampBase(235).Value, CultureInfo.InvariantCulture) / 100000))
                            {
                                UnityEngine.Debug.LogWarning("当前人数：" + list[i].score+ "总人数：" + maxnpc+ "系数：" + float.Parse(SanGuo.DB.DBStore.instance.getCampBase(235).Value, CultureInfo.InvariantCulture) / 100000);
                                CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips,Game.GetLanguageByKey("CampTaskDes00056"));
                                return;
                            }
                        }
                    }
                    // sendjoin sends mCamp only after the player confirms.
                    ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampChooseUI00000016"), sendjoin,null,null);
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                // In first-join mode, keeping the suggested camp confirms through sendjoin1, which
                // sends mChooseCampSign with 1. Any other choice confirms through SendCampJoin
                // with mCamp and 0. Each camp id has its own confirmation text, and an id outside
                // 1 to 4 opens nothing.
                if (proxy.mBianType == false && mCamp == mChooseCampSign)
                {
                    if(mCamp == 1)
                      ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000039"), sendjoin1,null,null);
                    if (mCamp == 2)
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000040"), sendjoin1, null, null);
                    if(mCamp == 3)
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000041"), sendjoin1, null, null);
                    if(mCamp == 4)
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000042"), sendjoin1, null, null);

                }
                else
                {
                    if (mCamp == 1)
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000039"), SendCampJoin, null, null);
                    if (mCamp == 2)
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000040"), SendCampJoin, null, null);
                    if (mCamp == 3)
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000041"), SendCampJoin, null, null);
                    if (mCamp == 4)
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampUI00000042"), SendCampJoin, null, null);
                }
            }
                       

        }
        else if (clickBtn.name.Equals("Btn1")) //转职按钮
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // Sends mCamp with no confirmation and no share check.
            proxy.SendCampJoin(mCamp, 0);
        }
        else if (clickBtn.name.Equals("BtnShowTips1")) // 点击显示 详细提示
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);

            // Toggles this panel. When it opens, the other four are closed first, so at most one
            // tip shows; the other four handlers below follow the same pattern.
            if (BtnShowTips1.gameObject.activeSelf)
            {
                BtnShowTips1.SetActive(false);
            }
            else
            {
                BtnShowTips2.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips4.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips1.SetActive(true);
            }
        }

        else if (clickBtn.name.Equals("BtnShowTips2")) // 点击显示 详细提示
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);

            if (BtnShowTips2.gameObject.activeSelf)
            {
                BtnShowTips2.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips4.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips2.SetActive(true);
            }
        }

        else if (clickBtn.name.Equals("BtnShowTips3")) // 点击显示 详细提示
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);

            if (BtnShowTips3.gameObject.activeSelf)
            {
                BtnShowTips3.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips2.SetActive(false);
                BtnShowTips4.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips3.SetActive(true);
            }
        }

        else if (clickBtn.name.Equals("BtnShowTips4")) // 点击显示 详细提示
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            if (BtnShowTips4.gameObject.activeSelf)
            {
                BtnShowTips4.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips2.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips5.SetActive(false);

                BtnShowTips4.SetActive(true);
            }
        }

        else if (clickBtn.name.Equals("BtnShowTips5")) // 点击显示 详细提示
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            if (BtnShowTips5.gameObject.activeSelf)
            {
                BtnShowTips5.SetActive(false);
            }
            else
            {
                BtnShowTips1.SetActive(false);
                BtnShowTips2.SetActive(false);
                BtnShowTips3.SetActive(false);
                BtnShowTips4.SetActive(false);

                BtnShowTips5.SetActive(true);
            }
        }

        else if (clickBtn.name.Equals("Btn2")) // 首次选择阵营
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // Joins the suggested camp directly, without a confirmation dialog.
            sendjoin1();
        }
        else if (clickBtn.name.Equals("Btn3")) // 转职普通按钮
        {
            // Same own-camp check as the Choose11 change path, but without the share limit.
            if (mCamp == info.campID)  // 与当前选择相同
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0);

                CALNEREN.Patterns.Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("CampChooseUI00000017"));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("CampChooseUI00000016"), sendjoin,null,null);
            }
        }
    }

    private void sendjoin()
    {
        proxy.SendCampJoin(mCamp, 0);
    }

    private void sendjoin1()
    {
        // Uses the suggestion from InitData, not the currently highlighted mCamp.
        proxy.SendCampJoin(mChooseCampSign, 1);
    }
}
