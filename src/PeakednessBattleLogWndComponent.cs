/*
 * Shows the fight log between two players in a peakedness match. Init takes the shared lobby data
 * from the proxy and binds the UI objects. It then either refreshes from cached reports whose key
 * starts with "attacker_defender" or sends a group-log request for the pair. Refresh loads the
 * matching logs into a wrap list, whose rows InitLogItem fills by index. It also counts wins per
 * side and passes power and win counts to ShowHeroPlayer, which marks the series decided once
 * either side reaches 5 wins. The icon helpers reuse a child named "Btn" rather than always
 * creating a new icon.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class PeakednessBattleLogWndComponent : MonoBehaviour
{
    Transform attack;
    Transform def;
    PUIWrapContent logWrap;
    /// <summary>
    /// Starts as an empty instance, and Init replaces it with the proxy's shared lobby data, so
    /// every lookup after Init reads the proxy's current state.
    /// </summary>
    PeakednessArenaProxy.PeakednessLobby peakednessLobby = new PeakednessArenaProxy.PeakednessLobby();

    Transform iconItem;
    UISprite closeBtn;
    UILabel win;
    int atkID;
    int DefID;
    int type;
    /// <summary>
    /// Backs the wrap list: InitLogItem indexes into it, so Refresh assigns it before building the
    /// wrap content with its count.
    /// </summary>
    List<PeakednessArenaProxy.PeakednessLobby.FightLog> logList = new List<PeakednessArenaProxy.PeakednessLobby.FightLog>();
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Binds children by fixed paths under this object; the close handler is assigned with "=", so
    /// calling Init again replaces it rather than stacking a second handler.
    /// </summary>
    void InitObj()
    {
        attack = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Attack");
        def = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Def");
        logWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "Logbuch/LogbuchPanel/Grid");
        iconItem = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Logbuch/Item");
        closeBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Close");
        win = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PlayerPar/Win");
        UIEventListener.Get(closeBtn.gameObject).onClick = MSGClose;
    }

    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PeakednessBattlelogWnd.NAME);
    }

    /// <summary>
    /// Fills the header: the score label shows attacker wins, a colon, then defender wins. wintype
    /// is 0 while undecided, 1 if the attacker leads once a side has 5, and 2 otherwise. For
    /// example, 5:3 gives 1, 2:5 gives 2, and 4:4 gives 0 with the animated in-progress label
    /// shown.
    /// </summary>
    void ShowHeroPlayer(int atkfight, int deffight, int atk, int def, int atkwin, int defwin)
    {
        Transform playPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PlayerPar");
        UILabel type = PublicFunction.GetComponentByLocalPath<UILabel>(playPar.gameObject, "Type");
        Transform attackPar = PublicFunction.GetComponentByLocalPath<Transform>(playPar.gameObject, "Attack");
        Transform defPar = PublicFunction.GetComponentByLocalPath<Transform>(playPar.gameObject, "Def");
        UILabel ing = PublicFunction.GetComponentByLocalPath<UILabel>(playPar.gameObject, "BattleIng");
        win.text = string.Format("[b]{0}:{1}", atkwin, defwin);
        int wintype = 0;
        if (atkwin >= 5 || defwin >= 5)
        {
            ing.gameObject.SetActive(false);
            // A tie at or above 5, such as 5:5, takes the else branch and yields 2.
            if (atkwin > defwin)
            {
                wintype = 1;
            }
            else
            {
                wintype = 2;
            }
        }
        else
        {
            ing.gameObject.SetActive(true);
            ing.GetComponent<PeakednessUILabelEff>().Init();
        }
        ShowLogPlayer(attackPar, atk, atkfight, wintype, true);
        ShowLogPlayer(defPar, def, deffight, wintype, false);
    }

    /// <summary>
    /// bl marks the attacker side: the win label is green with one text when this side won (bl with
    /// 1, or not bl with 2), red with another when it lost, and hidden while win is 0. Example:
    /// wintype 2 on the defender side gives green.
    /// </summary>
    void ShowLogPlayer(Transform par, int uid, int fight, int win = 0, bool bl = false)
    {
        Transform iconPar = PublicFunction.GetComponentByLocalPath<Transform>(par.gameObject, "IconPar");
        UILabel playName = PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject, "Name");
        UILabel fightLabel = PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject, "Fight");
        UILabel winLabel = PublicFunction.GetComponentByLocalPath<UILabel>(par.gameObject, "win");
        if (win != 0)
        {
            if ((bl && win == 1) || (!bl && win == 2))
            {
                winLabel.text = string.Format("[37c400]{0}", Game.GetLanguageByKey("AdditionalWord20"));
            }
            else
            {
                winLabel.text = string.Format("[f00000]{0}", Game.GetLanguageByKey("TopCup00057"));
            }
            winLabel.gameObject.SetActive(true);
        }
        else
        {
            winLabel.gameObject.SetActive(false);
        }
        // The name and avatar are set only when the uid is among the rank players; otherwise those
        // widgets keep whatever they showed before.
        if (peakednessLobby.RaceRankPlayer.ContainsKey((uint)uid))
        {
            RoleShowInfo info = peakednessLobby.RaceRankPlayer[(uint)uid];
            GameObject icon = null;
            // Looks for an existing "Btn" child so the resource manager can reuse it; if several
            // match, the last one found is used, and null is passed when none exists.
            if (iconPar.childCount > 0)
            {
                for (int i = 0; i < iconPar.childCount; i++)
                {
                    if (iconPar.GetChild(i).name == "Btn")
                    {
                        icon = iconPar.GetChild(i).gameObject;
                    }
                }
            }
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.avatarId, IconType.PlayerIcon, 10, IconSize.Thick);
            // The collider is disabled so the avatar does not take clicks.
            icon.GetComponent<BoxCollider>().enabled = false;
            icon.transform.parent = iconPar;
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = Vector3.one * 0.6f;
            icon.name = "Btn";
            playName.text = string.Format("[b]{0}", info.roleName);
        }
        fightLabel.text = string.Format("[b]{0}", fight);
    }

    /// <summary>
    /// Builds the cache key from the two ids, e.g. attacker 2 and defender 3 give "2_3". With a
    /// cached report it refreshes at once; otherwise it sends the request with the fixed third
    /// argument 2.
    /// </summary>
    public void Init(int atk, int def, int type)
    {
        atkID = atk;
        DefID = def;
        this.type = type;
        PeakednessArenaProxy peakedness = (PeakednessArenaProxy)Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME);
        peakednessLobby = peakedness.PeakednessLobbyData;
        InitObj();
        string key = string.Format("{0}_{1}", atkID, DefID);
        if (DicKey(key))
        {
            Refresh();
        }
        else
        {
            PeakednessArenaProxy.SendReqUserGroupLog((uint)atkID, (uint)DefID, 2);
        }
    }

    /// <summary>
    /// The key itself or the key with the player's own suffix ("2_3_292"), so "2_3" does not
    /// match a key such as "12_34".
    /// </summary>
    bool DicKey(string key)
    {
        // The keys are copied and scanned linearly, so an empty report dictionary returns false.
        List<string> list = new List<string>(peakednessLobby.GetReportDic.Keys);
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Example with key "2_3": "2_3" and "2_3_292" match, while "12_34" and "2_34" do
                // not, because the underscore must follow the whole key.
                if (list[i] == key || list[i].StartsWith(key + "_"))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the logs stored under the key, as DicKey matches it; an empty list means no match.
    /// </summary>
    List<PeakednessArenaProxy.PeakednessLobby.FightLog> reportDic(string key)
    {
        List<PeakednessArenaProxy.PeakednessLobby.FightLog> list = new List<PeakednessArenaProxy.PeakednessLobby.FightLog>();
        List<string> tempkey = new List<string>(peakednessLobby.GetReportDic.Keys);
        if (tempkey.Count > 0)
        {
            for (int i = 0; i < tempkey.Count; i++)
            {
                // If several keys match, the last one scanned wins, because the list is replaced
                // rather than merged.
                if (tempkey[i] == key || tempkey[i].StartsWith(key + "_"))
                {
                    list = new List<PeakednessArenaProxy.PeakednessLobby.FightLog>(peakednessLobby.GetReportDic[tempkey[i]].Values);
                }
            }
        }
        return list;
    }

    public void Refresh()
    {
        // Does nothing when no report matches, so the header and list keep their previous
        // contents.
        string key = string.Format("{0}_{1}", atkID, DefID);
        if (DicKey(key))
        {
            logList = reportDic(key);
            PublicFunction.SetPUIWrapContent(logWrap, false, logList.Count, 4, null, InitLogItem, 0);
            // With no logs these stay 0 and the score shows 0:0, which ShowHeroPlayer treats as
            // undecided.
            uint atkF = 0;
            uint DefF = 0;
            int atkWin = 0;
            int defWin = 0;
            if (logList.Count > 0)
            {
                // Each winning log counts for the attacker and each other log for the defender;
                // the power values are overwritten on every pass, so the last log's attack and
                // defence power are shown. Example: win, loss, win gives 2:1.
                for (int i = 0; i < logList.Count; i++)
                {
                    DefF = logList[i].GetDefpower;
                    atkF = logList[i].GetAtkpower;
                    if (logList[i].GetWin)
                    {
                        atkWin++;
                    }
                    else
                    {
                        defWin++;
                    }
                }
            }
            ShowHeroPlayer((int)atkF, (int)DefF, atkID, DefID, atkWin, defWin);
        }
    }

    /// <summary>
    /// Fills one wrap row: the number label gets index+1 through a language key. The video button's
    /// handler captures this row's log, so a click requests that log's report; it is assigned with
    /// "=", so a recycled row keeps only its latest handler.
    /// </summary>
    void InitLogItem(GameObject go, int index)
    {
        PeakednessArenaProxy.PeakednessLobby.FightLog log = logList[index];
        UIGrid attackIcon = PublicFunction.GetComponentByLocalPath<UIGrid>(go, "LogPar/Attack");
        UIGrid defIcon = PublicFunction.GetComponentByLocalPath<UIGrid>(go, "LogPar/Def");
        UISprite btn = PublicFunction.GetComponentByLocalPath<UISprite>(go, "LogPar/Video");
        UILabel isWin = PublicFunction.GetComponentByLocalPath<UILabel>(go, "LogPar/Win");
        UILabel num = PublicFunction.GetComponentByLocalPath<UILabel>(go, "LogPar/Num");
        num.text = Game.GetLanguageByKey("TopCup00029", index + 1);
        UIEventListener.Get(btn.gameObject).onClick = (GameObject msgobj) =>
        {
            Game.GetAudioManager().PlayUIAudio(700039);
            PeakednessArenaProxy.SendReqReport(log.GetID);
        };
        isWin.text = log.GetWin ? string.Format("[37c400]{0}", Game.GetLanguageByKey("AdditionalWord20")) : string.Format("[f00000]{0}", Game.GetLanguageByKey("TopCup00057"));
        // Mode one shows a single hero per side; every other mode shows three slots.
        if (peakednessLobby.GetModeType == PeakednessArenaProxy.PeakednessLobby.PeakednessMode.one)
        {
            ShowOneHeroIconPar(attackIcon, log.GetAtkInfo);
            ShowOneHeroIconPar(defIcon, log.GetDefInfo);
        }
        else
        {
            ShowThreeHeroIconPar(attackIcon, log.GetAtkInfo);
            ShowThreeHeroIconPar(defIcon, log.GetDefInfo);
        }
    }

    /// <summary>
    /// Hides every existing child and reuses the first one, or clones the template item when the
    /// grid is empty. ShowHeroIcon re-activates the chosen item, and an empty formation passes
    /// null, which hides its icon.
    /// </summary>
    void ShowOneHeroIconPar(UIGrid go, FormInfo info)
    {
        BetterList<Transform> list = go.GetChildList();
        GameObject item = null;
        if (list.size > 0)
        {
            for (int i = 0; i < list.size; i++)
            {
                list[i].gameObject.SetActive(false);
            }
            item = list[0].gameObject;
        }
        else
        {
            item = Instantiate(iconItem.gameObject) as GameObject;
            item.transform.parent = go.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
        }
        if (info.info.Count < 1)
        {
            ShowHeroIcon(item, null);
        }
        else
        {
            ShowHeroIcon(item, info.info[0]);
        }
        go.Reposition();
    }

    /// <summary>
    /// Makes sure the grid has at least three items. With more than two, all of them are hidden
    /// first. Otherwise clones are added up to three and named by their index, e.g. one existing
    /// child gains clones "1" and "2". Items beyond the third stay hidden.
    /// </summary>
    void ShowThreeHeroIconPar(UIGrid go, FormInfo info)
    {
        BetterList<Transform> list = go.GetChildList();
        GameObject item = null;
        if (list.size > 2)
        {
            for (int i = 0; i < list.size; i++)
            {
                list[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = list.size; i < 3; i++)
            {
                item = Instantiate(iconItem.gameObject) as GameObject;
                item.transform.parent = go.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                list.Add(item.transform);
                item.name = i + "";
            }
        }
        for (int i = 0; i < 3; i++)
        {
            // A slot gets null when the formation is shorter than the slot index or its hero tid
            // is 0. Example: two heroes leave slot 2 empty.
            if (info.info.Count <= i)
            {
                ShowHeroIcon(list[i].gameObject, null);
            }
            else if (info.info[i].tid == 0)
            {
                ShowHeroIcon(list[i].gameObject, null);
            }
            else
            {
                ShowHeroIcon(list[i].gameObject, info.info[i]);
            }
        }
        go.Reposition();
    }

    /// <summary>
    /// Always activates the slot, then looks for its "Btn" icon child. With hero info it creates or
    /// updates the icon and sets level, star, evolve frame, awake level and arms icon on it, at 0.7
    /// scale with its collider off. Without info it only hides an existing icon, leaving the slot
    /// visible but empty.
    /// </summary>
    void ShowHeroIcon(GameObject go, HeroShowInfo info)
    {
        GameObject icon = null;
        if (go.transform.childCount > 0)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                if (go.transform.GetChild(i).name == "Btn")
                {
                    icon = go.transform.GetChild(i).gameObject;
                }
            }
        }
        UIIconManager[] labels = go.transform.GetComponentsInChildren<UIIconManager>();
        go.gameObject.SetActive(true);
        if (info != null)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)info.tid, IconType.HeroIcon, 10, IconSize.Thick);
            icon.gameObject.SetActive(true);
            icon.GetComponent<UIIconManager>().SetNewHeroLv(info.level);
            icon.GetComponent<UIIconManager>().SetStar((int)info.star);
            icon.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)info.evolveid);
            icon.GetComponent<UIIconManager>().SetHeroAwake((int)info.awakeLv);
            icon.GetComponent<UIIconManager>().SetArmsIcon((int)info.tid, (int)info.armsLv);
            icon.GetComponent<BoxCollider>().enabled = false;
            icon.transform.parent = go.transform;
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = Vector3.one * 0.7f;
            icon.name = "Btn";
        }
        else
        {
            if (icon != null)
            {
                icon.gameObject.SetActive(false);
            }
        }
    }
}
