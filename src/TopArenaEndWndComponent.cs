/*
 * Shows the end-of-match result screen for two modes, league and top arena. Each entry point
 * records its mode in `type`, picks a night or day background from the Rising table, stretches it
 * over the UI root and opens the win or lose panel with its sounds. The panel's coroutine reveals
 * its sprite and then its label, and then calls AnimEnd. AnimEnd reads `type` to decide whether to
 * fill the reward slots, and 0.2 seconds later it makes a click on `bg` close the window.
 * TopArenaProxy.TopArenaISWin is the shared win flag, and it is cleared after use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class TopArenaEndWndComponent : MonoBehaviour
{
    GameObject titleObj;
    public GameObject bg;
    public GameObject[] reultS;
    public GameObject tips;
    public UITexture night;
    public UITexture day; 
    public GameObject winWnd;
    public GameObject loseWnd;
    enum Type
    {
        TopArena,
        League,
    }
    /// <summary>
    /// Set by ShowLeagueEnd or ShowTopArenaEnd before any panel opens, and read later by AnimEnd.
    /// </summary>
    Type type;
    // Use this for initialization
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void ShowLeagueEnd(bool bl)
    {
        type = Type.League;
        // Hidden first, so a drawn id other than 1 or 2 leaves the night texture off in league
        // mode.
        night.gameObject.SetActive(false);
        if (titleObj == null)
        {
            // Background id: 1 selects night, 2 selects day, and 1 stays when no Rising entry
            // qualifies.
            int ad = 1;
            List<Rising> lr = new List<Rising>(DBStore.instance.RisingDic().Values);
            int rt = 0;
            rt = Game.GetTimeManager().serverRemainTime();
            // Each entry whose Time is below the server remaining time overwrites ad, so the last
            // qualifying entry in dictionary order decides. For example, if the second and fourth
            // entries both qualify, only the fourth entry's draw counts.
            for (int i = 0; i < lr.Count; i++)
            {
                if (rt > lr[i].Time)
                {
                    List<Advert> tra = new List<Advert>();
                    for (int k = 0; k < lr[i].State.Count; k++)
                    {
                        // Each State becomes a candidate whose id is the background id and whose
                        // count is its Weight in the one-item random draw.
                        tra.Add(new Advert { id = lr[i].State[k].id, Weight = lr[i].State[k].count });
                    }
                    ad = PublicFunction.GetRandomList<Advert>(tra, 1)[0].id;
                }
            }

            Vector2 szSize = Game.GetUIManager().GetUIRootSize();
            if (ad == 1)
            {
                night.gameObject.SetActive(true);
                day.gameObject.SetActive(false);
                // Anchored at minus half the root size, so a 1280x720 root gives the rect (-640,
                // -360, 1280, 720) and the texture fills the screen.
                night.SetRect(-szSize.x / 2, -szSize.y / 2, szSize.x, szSize.y);
            }
            if (ad == 2)
            {
                night.gameObject.SetActive(false);
                day.gameObject.SetActive(day);
                day.SetRect(-szSize.x / 2, -szSize.y / 2, szSize.x, szSize.y);
            }
            // Each branch plays two UI sounds after opening its panel.
            if (bl == true)
            {
                ShowWin();
                Game.GetAudioManager().PlayUIAudio(1009, 0);
                Game.GetAudioManager().PlayUIAudio(700003, 0);
            }
            else
            {
                ShowLose();
                Game.GetAudioManager().PlayUIAudio(1011, 0);
                Game.GetAudioManager().PlayUIAudio(700006, 0);
            }

        }
    }
    public void ShowTopArenaEnd()
    {
        type = Type.TopArena;
        if (titleObj == null)
        {
            int ad = 1;
            List<Rising> lr = new List<Rising>(DBStore.instance.RisingDic().Values);
            int rt = 0;
            rt = Game.GetTimeManager().serverRemainTime();
            for (int i = 0; i < lr.Count; i++)
            {
                if (rt > lr[i].Time)
                {
                    List<Advert> tra = new List<Advert>();
                    for (int k = 0; k < lr[i].State.Count; k++)
                    {
                        tra.Add(new Advert { id = lr[i].State[k].id, Weight = lr[i].State[k].count });
                    }
                    ad = PublicFunction.GetRandomList<Advert>(tra, 1)[0].id;
                }
            }

            Vector2 szSize = Game.GetUIManager().GetUIRootSize();
            if (ad == 1)
            {
                night.gameObject.SetActive(true);
                day.gameObject.SetActive(false);
                night.SetRect(-szSize.x / 2, -szSize.y / 2, szSize.x, szSize.y);
            }
            if (ad == 2)
            {
                night.gameObject.SetActive(false);
                day.gameObject.SetActive(day);
                day.SetRect(-szSize.x / 2, -szSize.y / 2, szSize.x, szSize.y);
            }


            // 1 opens the win panel and 2 opens the lose panel. Any other value opens neither, so
            // AnimEnd never runs and no click handler is attached to bg.
            if (TopArenaProxy.TopArenaISWin==1)
            {
                ShowWin();
                Game.GetAudioManager().PlayUIAudio(1009, 0);
                Game.GetAudioManager().PlayUIAudio(700003, 0);
            }
            else if (TopArenaProxy.TopArenaISWin==2)
            {
                ShowLose();
                Game.GetAudioManager().PlayUIAudio(1011, 0);
                Game.GetAudioManager().PlayUIAudio(700006, 0);
            }
            // Cleared so that a later opening does not reuse this result.
            TopArenaProxy.TopArenaISWin = 0;
            

        }
    }
    /// <summary>
    ///  胜利界面
    /// </summary>
    void ShowWin()
    {
        winWnd.SetActive(true);
        StartCoroutine(_playWinAnim(0.3f));    
    }
    /// <summary>
    /// Waits delayTime, shows the panel's "Sprite" child, waits another 0.3 seconds, shows its
    /// "Label" child and then hands off to AnimEnd.
    /// </summary>
    IEnumerator _playWinAnim(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        UISprite spr = winWnd.GetComponentByLocalPath<UISprite>("Sprite");

        spr.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        UILabel la = winWnd.GetComponentByLocalPath<UILabel>("Label");
        la.gameObject.SetActive(true);
        AnimEnd();
    }
    IEnumerator _playLoseAnim(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        UISprite spr = loseWnd.GetComponentByLocalPath<UISprite>("Sprite");
        spr.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        UILabel la = loseWnd.GetComponentByLocalPath<UILabel>("Label");
        la.gameObject.SetActive(true);
        AnimEnd();
    }

    /// <summary>
    ///  失败界面
    /// </summary>
    void ShowLose()
    {
        loseWnd.SetActive(true);
        StartCoroutine(_playLoseAnim(0.3f));    
    }

    void AnimEnd()
    {
        if(type==Type.TopArena)
        {
            PVEProxy selfProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            // Each currency entry fills the slot with the same index. With 3 currencies and 2
            // slots, only the first two are shown. Slots without a "Num" child are skipped, and
            // tips appears once any slot is filled.
            if (null != selfProxy.battleReultInfo && selfProxy.battleReultInfo.currencysInfo.Count > 0)
            {
                for (int i = 0; i < selfProxy.battleReultInfo.currencysInfo.Count; i++)
                {
                    if (i < reultS.Length)
                    {
                        if (null != reultS[i].GetComponentByLocalPath<Transform>("Num"))
                        {
                            GameObject temp = reultS[i].GetComponentByLocalPath<Transform>("Num").gameObject;
                            temp.GetComponent<UILabel>().text = string.Format("[b]X{0}", selfProxy.battleReultInfo.currencysInfo[i].value.ToString());
                            reultS[i].gameObject.SetActive(true);
                            tips.SetActive(true);
                        }
                    }
                }
            }
            // Invoked by its string name, so renaming AddEnevt would silently stop the close
            // handler from being attached.
            Invoke("AddEnevt", 0.2f);
        }
        else
        {
            Invoke("AddEnevt", 0.2f);
        }
    }
    void AddEnevt()
    {
        // Attached only after the reveal, so a click during the animation cannot close the window.
        UIEventListener.Get (bg).onClick = MSGConfirm;
    }
    void MSGConfirm(GameObject go)
    {
        // Closes the window through the UI manager by its registered name and clears the shared
        // win flag again.
        Game.GetUIManager().CloseWnd(TopArenaEndWnd.NAME);
        TopArenaProxy.TopArenaISWin = 0;
        if (titleObj != null)
        {
            Destroy(titleObj);
         }
    }

}
