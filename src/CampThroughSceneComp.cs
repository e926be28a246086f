using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// The cards of the camp through scene, its children "0" to "4" (a card's name is its slot). The
/// window is shown through it once both its resources and the camp through info are in. A tap on
/// a card goes to the window's card flip. It plays the card shuffle and the card turns of a start,
/// then shows the stage result; passing a stage moves on to the next one.
/// </summary>
public class CampThroughSceneComp : MonoBehaviour
{
    //一关的卡牌数
    public const int CARD_COUNT = 5;

    private const float CARD_MOVE_TIME = 1f;
    private const float CARD_TURN_TIME = 0.5f;

    public bool isResLoad = false;
    public bool isCampThroughInfoBack = false;

    void Start()
    {
        for (int i = 0; i < CARD_COUNT; i++)
        {
            Transform card = transform.Find(i.ToString());
            if (card != null)
            {
                UI3DButton.Add(card.gameObject, OnClickCard);
            }
        }
    }

    void Update()
    {
        UI3DButton.Update();
    }

    private void OnClickCard(GameObject card)
    {
        NewCampThroughWnd campThroughWnd = GetCampThroughWnd();
        if (campThroughWnd != null && campThroughWnd.mCampThroughWndComp != null)
        {
            campThroughWnd.mCampThroughWndComp.OnClickBGSprite(card);
        }
    }

    /// <summary>
    /// The cards are part of the level, so they are ready once it is loaded.
    /// </summary>
    public void LoadRes()
    {
        isResLoad = true;
        if (isCampThroughInfoBack)
        {
            ShowCampThrough();
        }
    }

    public void ShowCampThrough()
    {
        NewCampThroughWnd campThroughWnd = GetCampThroughWnd();
        if (campThroughWnd != null)
        {
            campThroughWnd.ShowCampThrough(this);
        }
    }

    public void PlayCardMoveAnim()
    {
        StartCoroutine(CardMove());
    }

    private IEnumerator CardMove()
    {
        yield return new WaitForSeconds(CARD_MOVE_TIME);
        NewCampThroughWnd campThroughWnd = GetCampThroughWnd();
        if (campThroughWnd != null)
        {
            campThroughWnd.PlayCardMoveAnimEnd();
        }
    }

    /// <summary>
    /// Turns the cards of a start and then shows its result: the stage is passed when a turned card
    /// is the stage's pass card. Returns whether the turn is played.
    /// </summary>
    public bool ShowTurnCardAnim(NGAckStartCampThrough msg)
    {
        StartCoroutine(CardTurn(msg));
        return true;
    }

    private IEnumerator CardTurn(NGAckStartCampThrough msg)
    {
        yield return new WaitForSeconds(CARD_TURN_TIME * msg.records.Count);

        bool isPass = false;
        CampThrough campThrough = DBStore.instance.getCampThrough((int)msg.tollgateID);
        if (campThrough != null)
        {
            for (int i = 0; i < msg.records.Count; i++)
            {
                if (campThrough.ThroughID == msg.records[i].type)
                {
                    isPass = true;
                    break;
                }
            }
        }

        // The nation contribution that the turn gave is shown with the result.
        int guoGongID = (int)PlayerProxy.CoinType.NATION_CONTRIBUTE;
        int totalGuoGong = 0;
        for (int i = 0; i < msg.itemArray.Count; i++)
        {
            if (msg.itemArray[i].tid == guoGongID)
            {
                totalGuoGong += (int)msg.itemArray[i].count;
            }
        }

        NewCampThroughWnd campThroughWnd = GetCampThroughWnd();
        if (campThroughWnd != null)
        {
            campThroughWnd.ShowCampThroughOneLevelInfo(isPass, totalGuoGong, guoGongID, delegate()
            {
                if (isPass)
                {
                    CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
                    campThroughProxy.GoToNextThrough();
                }
                else
                {
                    ShowCampThrough();
                }
            });
        }
    }

    private NewCampThroughWnd GetCampThroughWnd()
    {
        return Facade.Instance.RetrieveMediator(NewCampThroughWnd.NAME) as NewCampThroughWnd;
    }
}
