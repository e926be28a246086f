/*
 * Shows the end screen of a flag capture. ShowLeagueEnd sets the tips text and picks a win or fail
 * sprite and sound. While titleObj is null, it then opens winWnd through ShowGate. The
 * _playWinAnim coroutine reveals the sprite and then the localized label, with a 0.3 s wait before
 * each. After that, AnimEnd makes the BG sprite clickable, and MSGConfirm closes the window and
 * asks the server to stop the flag fight.
 */
using System;
using System.Collections;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;

public class FlagEndTypeWndComponent : MonoBehaviour
{
    public UILabel tips;
    public GameObject buttonPanel;
    public GameObject LabelPanel;

    public GameObject winBack = null;
    public GameObject winWnd = null;

    private ShowEndCallBack mCallBack;

    private GameObject titleObj;

    /// <summary>
    /// Language key from ShowLeagueEnd. The coroutine reads it only after its delays, so it must be
    /// stored before ShowGate starts.
    /// </summary>
    private string teps = string.Empty;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void ShowLeagueEnd(string text, string tipslabel, bool bl = false)
    {
        teps = tipslabel;
        // Turns literal backslash-n pairs into real line breaks, so "A\\nB" shows on two lines.
        tips.text = string.Format("{0}", text).Replace("\\n", "\n");

        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(winWnd, "Sprite");
        // The sprite name and sound are set at once, but the sprite only becomes visible later in
        // _playWinAnim.
        if (bl) {
            spr.spriteName = "SG_UI_BARMY_FLAG";
            Game.GetAudioManager().PlayUIAudio(AudioConfigConst.FLAGB, 0);
        }
        else {
            spr.spriteName = "SG_UI_BARMY_flagfail";
            Game.GetAudioManager().PlayUIAudio(AudioConfigConst.FLAGS, 0);
        }
        if (titleObj == null)
        {
            ShowGate();
        }
    }

    private void ShowGate()
    {
        winWnd.SetActive(true);
        // From this call to the label showing takes 0.3 s plus the coroutine's own 0.3 s, 0.6 s in
        // all.
        StartCoroutine(_playWinAnim(0.3f));
    }

    IEnumerator _playWinAnim(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(winWnd, "Sprite");
        spr.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        UILabel la = PublicFunction.GetComponentByLocalPath<UILabel>(winWnd, "Label");
        la.text = Game.GetLanguageByKey(teps);
        la.gameObject.SetActive(true);
        // The click handler is wired only here, so the player cannot dismiss the screen before the
        // animation ends.
        AnimEnd();
    }

    void AnimEnd()
    {
        NGUITools.SetActive(LabelPanel, true);
        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
        // Assigning onClick replaces any earlier handler, so repeated calls do not stack handlers.
        UIEventListener.Get(spr.gameObject).onClick = MSGConfirm;
    }

    private void MSGConfirm(GameObject go)
    {
        Game.GetUIManager().CloseWnd(FlagEndTypeWnd.NAME, false);
        //退出占旗  发送广播通知服务器
        Facade.Instance.SendNotification(NotifyConst.ReqLgFFightStop);
        
        if (titleObj != null)
        {
            Destroy(titleObj);
        }
    }

    public delegate void ShowEndCallBack();
}
