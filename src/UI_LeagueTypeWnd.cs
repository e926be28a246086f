/*
 * Plays the entrance animations for a gate, an inner city, and an arena win or loss, and reports
 * when each one has settled. Every show method stores its callback in mCallBack, activates its
 * object and plays the "Start" clip. It then starts a coroutine that waits for that clip's length,
 * switches to "Loop", waits another 0.3 seconds and calls the callback. The win and loss variants
 * also raise the child camera's depth, hide the child "bg", and switch the text animation to
 * "Idle" through Invoke. Because mCallBack is shared, a new show call made before an earlier
 * coroutine finishes replaces the callback that both coroutines invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UI_LeagueTypeWnd : MonoBehaviour
{
    /// <summary>
    /// 关卡对象和动画
    /// </summary>
    public GameObject gateObj;
    /// <summary>
    /// 国内城对象
    /// </summary>
    public GameObject innerCityObj;
    /// <summary>
    /// 英雄胜利出城对象和动画
    /// </summary>
    public GameObject topArenaWinObj;
    /// <summary>
    /// 英雄失败出城对象和动画
    /// </summary>
    public GameObject topArenaLoseObj;
    /// <summary>
    /// 英雄胜利动画
    /// </summary>
    public Animation topArenaWinFlag;
    /// <summary>
    /// 英雄失败动画
    /// </summary>
    public Animation topArenaLoseFlag;
    /// <summary>
    /// 关卡边框动画
    /// </summary>
    public Animation shieldObjAnim;

    public Animation shengAnim;
    public Animation topArenaWinText;
    public Animation topArenaLoseText;

    public Animation innerCityAnim;

    public Animation innerObjAnim;
    /// <summary>
    /// 相机
    /// </summary>
    public GameObject cameraObj;
    /// <summary>
    /// 背景
    /// </summary>
    public GameObject bgObj;
    /// <summary>
    /// 英雄获胜特效
    /// </summary>
    public GameObject effTopWin;
    /// <summary>
    /// 城门特效
    /// </summary>
    public GameObject effObj1;

    public GameObject effObj2;
    /// <summary>
    /// 英雄失败特效
    /// </summary>
    public GameObject[] effTopLose;
    iTweenEvent moveTweenEvent;
    iTweenEvent rotateTweenEvent;
    /// <summary>
    /// 动画播放结束回调
    /// </summary>
    public delegate void ShowAnimEndCallBack();
    /// <summary>
    /// Callback from the most recent show call; it is read when a coroutine ends, not when it
    /// starts.
    /// </summary>
    ShowAnimEndCallBack mCallBack;
    float starDurTime = 0.3f;
    void Start()
    {
        
    }
    void Update()
    {

    }
    /// <summary>
    /// 关卡挑战
    /// </summary>
    /// <param name="callBack"></param>
    public void GateShow(ShowAnimEndCallBack callBack = null)
    {
        mCallBack = callBack;
        gateObj.SetActive(true);
        innerCityObj.SetActive( false );
        shieldObjAnim.Play("Start");
        // The clip length sets when Loop begins; for example, a 1.2 second Start clip means Loop
        // starts at 1.2 s and the callback fires at about 1.5 s.
        float delayTime = shieldObjAnim.GetClip("Start").length;
        effObj1.gameObject.SetActive(true);
        StartCoroutine(_playGateShieldLoopAnim(delayTime));
    }
    IEnumerator _playGateShieldLoopAnim(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        shieldObjAnim.Play("Loop");
        // Short pause after Loop starts, before the background appears and the callback fires.
        yield return new WaitForSeconds(0.3f);
        // The background is turned on only at the end of the gate and inner city sequences.
        bgObj.SetActive(true);
        if (mCallBack != null)
            mCallBack();
    }


    public void InnerCityShow(ShowAnimEndCallBack callBack = null)
    {
        mCallBack = callBack;
        innerCityObj.SetActive(true);
        // Mirrors GateShow: the inner city is shown and the gate hidden.
        gateObj.SetActive(false);
        innerObjAnim.Play("Start");
        float delayTime = innerObjAnim.GetClip("Start").length;
        effObj2.gameObject.SetActive(true);
        StartCoroutine(_playInnerCityShieldLoopAnim(delayTime));
    }

    IEnumerator _playInnerCityShieldLoopAnim(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        innerObjAnim.Play("Loop");
        yield return new WaitForSeconds(0.3f);
        bgObj.SetActive(true);
        if (mCallBack != null)
            mCallBack();
    }

    IEnumerator _playTopArenaWinLoopAnim(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        topArenaWinFlag.Play("Loop");
        yield return new WaitForSeconds(0.3f);
        // Unlike the gate and city sequences, the arena win does not turn on bgObj before the
        // callback.
        if (mCallBack != null)
            mCallBack();
    }
    /// <summary>
    /// 武圣天下获胜
    /// </summary>
    /// <param name="callBack"></param>
    public void TopArenaWin(ShowAnimEndCallBack callBack = null)
    {
        mCallBack = callBack;
        Camera camera = PublicFunction.GetComponentByLocalPath<Camera>(gameObject, "Camera");
        // Depth 50 draws this camera after, and so over, cameras of lower depth.
        camera.depth = 50;
        // Found by the child path "bg" rather than through bgObj, so it depends on that hierarchy
        // name.
        GameObject bg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "bg").gameObject;
        bg.SetActive(false);
        topArenaWinObj.SetActive(true);
        topArenaWinFlag.Play("Start");
        topArenaWinText.Play("Start");
        // The flag and text clips run on separate timers, and only the flag's timer leads to the
        // callback.
        float delayTime = topArenaWinFlag.GetClip("Start").length;
        float delayTime2 = topArenaWinText.GetClip("Start").length;
        StartCoroutine(_playTopArenaWinLoopAnim(delayTime));
        // Invoke calls the method by name, so renaming LoopTopArenaWinText without updating this
        // string stops the text from switching to Idle, with no error.
        Invoke("LoopTopArenaWinText", delayTime2);
    }

    void LoopTopArenaWinText()
    {

        topArenaWinText.Play("Idle");
    }
    IEnumerator _playTopArenaLoseLoopAnim(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        topArenaLoseFlag.Play("Loop");
        yield return new WaitForSeconds(0.3f);
        if (mCallBack != null)
            mCallBack();
    }
    /// <summary>
    /// 武圣天下失败
    /// </summary>
    /// <param name="callBack"></param>
    public void TopArenaLose(ShowAnimEndCallBack callBack = null)
    {
        mCallBack = callBack;
        topArenaLoseObj.SetActive(true);
        Camera camera = PublicFunction.GetComponentByLocalPath<Camera>(gameObject, "Camera");
        camera.depth = 50;
        GameObject bg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "bg").gameObject;
        bg.SetActive(false);
        topArenaLoseFlag.Play("Start");
        topArenaLoseText.Play("Start");
        float delayTime = topArenaLoseFlag.GetClip("Start").length;
        float delayTime2 = topArenaLoseText.GetClip("Start").length;
        StartCoroutine(_playTopArenaLoseLoopAnim(delayTime));
        // The same name-based Invoke as in TopArenaWin, tied to LoopTopArenaLoseText.
        Invoke("LoopTopArenaLoseText", delayTime2);
    }
    void LoopTopArenaLoseText()
    {
        // Idle replaces the loss text's Start clip once that clip has run its length.
        topArenaLoseText.Play("Idle");
    }
}
