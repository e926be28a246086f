/*
 * Shows the league-war result. ShowLeagueEnd splits its text on '_' into the tips text and an
 * optional language key for the result label. While titleObj is null, it shows winWnd and runs a
 * coroutine that reveals the sprite and then the label, with a 0.3 s wait before each. Clicking BG
 * then closes the window and calls LeagueFightProxy.WhenClickYes. RefreshWnd updates both texts at
 * once, without animation.
 */
using System;
using System.Collections;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class LeagueEndTypeWndComponent : MonoBehaviour {
    public UILabel tips;
    public GameObject buttonPanel;
    public GameObject LabelPanel;

    public GameObject winBack = null;
    public GameObject winWnd = null;

    private ShowEndCallBack mCallBack;

    private GameObject titleObj;

    private string teps = string.Empty;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }


    public void ShowLeagueEnd(string text) {
        // Cleared first so a key from an earlier call does not carry over.
        teps = string.Empty;
        // For example, "Msg_KEY" gives tips "Msg" and key "KEY", while "Msg" alone leaves the key
        // empty. Parts after the second are ignored.
        string[] s = text.Split(new char[] { '_' });
        tips.text = string.Format("{0}", s[0]).Replace("\\n", "\n");
        if (s.Length > 1) {
            teps = s[1];
        }
        if (titleObj == null) {
            ShowGate();
        }
    }

    private void ShowGate() {
        winWnd.SetActive(true);
        StartCoroutine(_playWinAnim(0.3f));
    }

    IEnumerator _playWinAnim(float delayTime) {
        yield return new WaitForSeconds(delayTime);
        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(winWnd, "Sprite");
        spr.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        UILabel la = PublicFunction.GetComponentByLocalPath<UILabel>(winWnd, "Label");
        // With no key, the label falls back on the static city type: Gate shows BattleEnd00001,
        // and any other type shows BattleEnd00002.
        if (string.IsNullOrEmpty(teps)) {
            if (LeagueFightProxy.m_cityType == LeagueFightProxy.CityType.Gate) {
                la.text = Game.GetLanguageByKey("BattleEnd00001");
            }
            else {
                la.text = Game.GetLanguageByKey("BattleEnd00002");
            }
        }
        else {
            la.text = Game.GetLanguageByKey(teps);
        }

        la.gameObject.SetActive(true);
        AnimEnd();
    }

    public void RefreshWnd(string transData) {
        // Splits on ',' rather than '_' and uses only the first part.
        string[] s = transData.Split(new char[] { ',' });
        tips.text = string.Format("{0}", s[0]).Replace("\\n", "\n");
        // The key is cleared, so the label gets the city-type default.
        teps = string.Empty;
        // Updates the label in place, which assumes winWnd is already showing.
        UILabel la = PublicFunction.GetComponentByLocalPath<UILabel>(winWnd, "Label");
        if (string.IsNullOrEmpty(teps)) {
            if (LeagueFightProxy.m_cityType == LeagueFightProxy.CityType.Gate) {
                la.text = Game.GetLanguageByKey("BattleEnd00001");
            }
            else {
                la.text = Game.GetLanguageByKey("BattleEnd00002");
            }
        }
        else {
            la.text = Game.GetLanguageByKey(teps);
        }
    }

    void AnimEnd() {
        NGUITools.SetActive(LabelPanel, true);
        UISprite spr = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG");
        UIEventListener.Get(spr.gameObject).onClick = MSGConfirm;
    }

    private void MSGConfirm(GameObject go) {
        // The window closes before the proxy handles the confirmation.
        Game.GetUIManager().CloseWnd(LeagueEndTypeWnd.NAME, false);
        LeagueFightProxy data = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        data.WhenClickYes();
        if (titleObj != null) {
            Destroy(titleObj);
        }
    }

    public delegate void ShowEndCallBack();
}
