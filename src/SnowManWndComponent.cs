using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Snowman quiz view. It shows the player's place in the question set (answered of all), the score
/// and the time left; the start button asks the next question of the set (the first while none is
/// answered), its four answer buttons answer it, and each answer's result is shown before the quiz
/// is asked for again. When the time runs out the quiz is closed: no question can be started or
/// answered. The rank button shows the snowman star rank.
/// </summary>
public class SnowManWndComponent : MonoBehaviour
{
    //答题状态：1 未开始 2 答题中 3 已答完 4 题目上报中
    private const int STATUS_NOT_STARTED = 1;
    private const int STATUS_ANSWERING = 2;

    public GameObject closeBtn;
    public UILabel progress;
    public UILabel score;
    public UILabel remainTime;
    public GameObject startBtn;
    public GameObject rankBtn;
    public GameObject questionPanel;
    public UILabel result;

    private UILabel question;
    private GameObject[] answers = new GameObject[4];

    private float mRemainTime;
    private bool mTiming;

    /// <summary>
    /// The question panel holds the question's text and its answer buttons Answer1 to Answer4.
    /// </summary>
    void Awake()
    {
        question = PublicFunction.GetComponentByLocalPath<UILabel>(questionPanel, "Question");
        for (int i = 0; i < answers.Length; i++)
        {
            answers[i] = PublicFunction.GetComponentByLocalPath<Transform>(questionPanel, "Answer" + (i + 1)).gameObject;
        }
    }

    void Start()
    {
        UIEventListener.Get(startBtn).onClick = OnClickStart;
        UIEventListener.Get(rankBtn).onClick = OnClickRank;
        for (int i = 0; i < answers.Length; i++)
        {
            UIEventListener.Get(answers[i]).onClick = OnClickAnswer;
        }
    }

    void Update()
    {
        if (!mTiming)
        {
            return;
        }
        mRemainTime -= Time.deltaTime;
        if (mRemainTime <= 0f)
        {
            mTiming = false;
            mRemainTime = 0f;
            CloseQuiz();
        }
        remainTime.text = "[b]" + PublicFunction.TransTimeSecondIntToString(mRemainTime);
    }

    /// <summary>
    /// The quiz as the proxy holds it, with no question open.
    /// </summary>
    public void ShowQuiz(SnowManProxy proxy)
    {
        NGAckSnowBaseInfo info = proxy.SnowBaseInfo;
        progress.text = Game.GetLanguageByKey("SnowmanProgress", Answered(info), info.ques.Count);
        score.text = Game.GetLanguageByKey("SnowmanScore", info.curscore);
        mRemainTime = info.curremaintime;
        mTiming = mRemainTime > 0f;
        remainTime.text = "[b]" + PublicFunction.TransTimeSecondIntToString(mRemainTime);
        questionPanel.SetActive(false);
        if (!mTiming)
        {
            CloseQuiz();
            return;
        }
        startBtn.SetActive(NextQuestion(info) != 0);
    }

    /// <summary>
    /// The question that the start reply opened, with its answers.
    /// </summary>
    public void ShowQuestion(SnowManProxy proxy)
    {
        startBtn.SetActive(false);
        questionPanel.SetActive(true);
        question.text = Game.GetLanguageByKey("SnowmanQuestion", proxy.SnowBaseInfo.ques.IndexOf(proxy.curAnsQuesID) + 1, proxy.curAnsQuesID);
        SetAnswersActive(true);
        result.gameObject.SetActive(false);
    }

    /// <summary>
    /// Right or wrong and the score after it; then the quiz is asked for again.
    /// </summary>
    public void ShowAnswer(SnowManProxy proxy)
    {
        NGAckSnowAwsQuestion answer = proxy.CurAnsResult;
        SetAnswersActive(false);
        result.gameObject.SetActive(true);
        if (answer != null && answer.anwsstatus == 1)
        {
            result.text = Game.GetLanguageByKey("SnowmanRight", answer.score);
        }
        else
        {
            result.text = Game.GetLanguageByKey("SnowmanWrong");
        }
        SnowManProxy.SendReqSnowBaseInfo();
    }

    private void OnClickStart(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        SnowManProxy proxy = Facade.Instance.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        proxy.curAnsQuesID = NextQuestion(proxy.SnowBaseInfo);
        SnowManProxy.SendReqSnowStartQuestion(proxy.curAnsQuesID);
    }

    /// <summary>
    /// The snowman star rank: the rank window, filled when the rank and its players' lineups arrive.
    /// </summary>
    private void OnClickRank(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, true, true, null, EUILayer.MaxLayer);
        SnowManProxy.SendReqSnowRank(0);
    }

    /// <summary>
    /// The answer id is the number in the button's name.
    /// </summary>
    private void OnClickAnswer(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        SnowManProxy proxy = Facade.Instance.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        uint answerId = uint.Parse(go.name.Substring("Answer".Length));
        SetAnswersActive(false);
        SnowManProxy.SendReqSnowAwsQuestion(proxy.curAnsQuesID, answerId);
    }

    /// <summary>
    /// Questions answered: none before the quiz starts, else up to the current question.
    /// </summary>
    private int Answered(NGAckSnowBaseInfo info)
    {
        if (info.status == STATUS_NOT_STARTED)
        {
            return 0;
        }
        return info.ques.IndexOf(info.curquestid) + 1;
    }

    /// <summary>
    /// The first question before the quiz starts, the one after the current while answering, else
    /// none (0).
    /// </summary>
    private uint NextQuestion(NGAckSnowBaseInfo info)
    {
        if (info.status == STATUS_NOT_STARTED && info.ques.Count > 0)
        {
            return info.ques[0];
        }
        if (info.status == STATUS_ANSWERING)
        {
            int next = info.ques.IndexOf(info.curquestid) + 1;
            if (next < info.ques.Count)
            {
                return info.ques[next];
            }
        }
        return 0;
    }

    private void CloseQuiz()
    {
        startBtn.SetActive(false);
        questionPanel.SetActive(false);
        result.gameObject.SetActive(true);
        result.text = Game.GetLanguageByKey("SnowmanOver");
    }

    private void SetAnswersActive(bool active)
    {
        for (int i = 0; i < answers.Length; i++)
        {
            answers[i].SetActive(active);
        }
    }
}
