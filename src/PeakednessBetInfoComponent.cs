/*
 * Fills the bet-info panel with five slots named "1" to "5" under Logbuch. Slots 1 to 3 take the
 * bet entries of bettype 0, 1 and 2, and slots 4 and 5 take the first two entries of bettype 3.
 * Init must run first, since it fetches the shared lobby data and binds the slots before
 * InitBetdData fills them. A filled slot shows the player and a stake read from DB parameters, and
 * an empty slot shows a prompt. Clicks are wired only while the UI state is trenuidle and are
 * checked again at click time; they open PeakednessBetWnd with the slot number minus one as its
 * do-type.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class PeakednessBetInfoComponent : MonoBehaviour
{
    UISprite close;
    Transform one;
    Transform two;
    Transform three;
    Transform eight1;
    Transform eight2;
    /// <summary>
    /// The stake amounts for the slot being filled; they are overwritten per slot, so a slot name
    /// outside 1 to 5 keeps the previous slot's values.
    /// </summary>
    int littleNum;
    int bigNum;
    PeakednessArenaProxy.PeakednessLobby peakednessLobby = new PeakednessArenaProxy.PeakednessLobby();
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Init()
    {
        PeakednessArenaProxy peakedness = (PeakednessArenaProxy)Facade.Instance.RetrieveProxy(PeakednessArenaProxy.NAME);
        peakednessLobby = peakedness.PeakednessLobbyData;
        InitObj();
        InitBetdData();
    }

    /// <summary>
    /// The slot objects' names matter: InitBetItem and MSGDown parse them as ints to pick stakes
    /// and bet types.
    /// </summary>
    void InitObj()
    {
        close = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Close");
        one = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Logbuch/1");
        two = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Logbuch/2");
        three = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Logbuch/3");
        eight1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Logbuch/4");
        eight2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Logbuch/5");

        UIEventListener.Get(close.gameObject).onClick = MSGClose;
    }

    void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PeakednessBetInfoWnd.NAME);
    }

    /// <summary>
    /// Later entries of bettype 0, 1 or 2 overwrite earlier ones, and a missing type leaves its
    /// slot null, which renders as empty.
    /// </summary>
    public void InitBetdData()
    {
        List<BetInfo> list = peakednessLobby.GetBetInfoList;
        BetInfo one = null;
        BetInfo two = null;
        BetInfo three = null;
        BetInfo eight1 = null;
        BetInfo eight2 = null;
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].bettype == 0)
                {
                    one = list[i];
                }
                if (list[i].bettype == 1)
                {
                    two = list[i];
                }
                if (list[i].bettype == 2)
                {
                    three = list[i];
                }
                // The first bettype 3 entry fills eight1 and the second fills eight2; any further
                // ones are ignored. Example: bettypes [3,0,3,3] put the first entry in eight1, the
                // third in eight2 and drop the fourth.
                if (list[i].bettype == 3 && eight1 == null)
                {
                    eight1 = list[i];
                }
                else if (list[i].bettype == 3 && eight2 == null)
                {
                    eight2 = list[i];
                }
            }
        }
        // The locals shadow the Transform fields, so "this." is needed to reach the slot objects.
        InitBetItem(this.one.gameObject, one);
        InitBetItem(this.two.gameObject, two);
        InitBetItem(this.three.gameObject, three);
        InitBetItem(this.eight1.gameObject, eight1);
        InitBetItem(this.eight2.gameObject, eight2);
        UILabel tips = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/Tips");
        if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
        {
            tips.gameObject.SetActive(true);
        }
        else
        {
            tips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets the per-slot tips label to hidden, then finds the existing "Btn" icon child, if any,
    /// so it can be reused.
    /// </summary>
    void InitBetItem(GameObject go, BetInfo info)
    {
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(go, "IconPar");
        UISprite coin = PublicFunction.GetComponentByLocalPath<UISprite>(go, "CoinSpr");
        UILabel pName = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UILabel pCoin = PublicFunction.GetComponentByLocalPath<UILabel>(go, "CoinNum");
        UILabel tips = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Tips");
        tips.text = string.Format("[4e320d]{0}", Game.GetLanguageByKey("TopCup00078"));
        tips.gameObject.SetActive(false);
        GameObject iconchild = null;
        if (icon.transform.childCount > 0)
        {
            for (int i = 0; i < icon.transform.childCount; i++)
            {
                if (icon.transform.GetChild(i).name == "Btn")
                {
                    iconchild = icon.transform.GetChild(i).gameObject;
                }
            }
        }
        UISprite STips = PublicFunction.GetComponentByLocalPath<UISprite>(icon.gameObject, "Sprite");
        if (info != null)
        {
            // The name and avatar show only for a uid among the rank players; the stake is shown
            // either way.
            if (peakednessLobby.RaceRankPlayer.ContainsKey(info.uid))
            {
                RoleShowInfo info1 = peakednessLobby.RaceRankPlayer[info.uid];
                pName.text = string.Format("[b][4e320d]{0}", info1.roleName);
                pName.gameObject.SetActive(true);

                iconchild = Game.GetResourceManager().GetIconByKey(iconchild, (int)info1.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
                iconchild.transform.parent = icon.transform;
                iconchild.transform.localPosition = Vector3.zero;
                iconchild.transform.localScale = Vector3.one * 0.9f;
                iconchild.name = "Btn";
                iconchild.SetActive(true);
                iconchild.GetComponent<BoxCollider>().enabled = false;
            }
            // The slot's name picks the stake parameters: slot 1 reads ids 26/27, slot 2 reads
            // 28/29, slot 3 reads 30/31, and slots 4 and 5 share 32/33, each taking Value[1]. A
            // non-numeric name makes int.Parse throw.
            int type = int.Parse(go.name);
            if (type == 1)
            {
                littleNum = ((DBStore)DBStore.instance).getParameters(26).Value[1];
                bigNum = ((DBStore)DBStore.instance).getParameters(27).Value[1];
            }
            if (type == 2)
            {
                littleNum = ((DBStore)DBStore.instance).getParameters(28).Value[1];
                bigNum = ((DBStore)DBStore.instance).getParameters(29).Value[1];
            }
            if (type == 3)
            {
                littleNum = ((DBStore)DBStore.instance).getParameters(30).Value[1];
                bigNum = ((DBStore)DBStore.instance).getParameters(31).Value[1];
            }
            if (type == 4 || type == 5)
            {
                littleNum = ((DBStore)DBStore.instance).getParameters(32).Value[1];
                bigNum = ((DBStore)DBStore.instance).getParameters(33).Value[1];
            }
            // Level 0 shows the smaller stake and any other level the larger. Example: slot 2 at
            // level 1 shows parameter 29's Value[1].
            if (info.level == 0)
            {
                pCoin.text = string.Format("[b][905f34]{0}", littleNum);
            }
            else
            {
                pCoin.text = string.Format("[b][905f34]{0}", bigNum);
            }
            coin.gameObject.SetActive(true);
            pCoin.gameObject.SetActive(true);
            // The click handler is attached only in the trenuidle state, and the click checks the
            // state again, so a click after the state has changed only shows tip TopCup00079.
            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
            {
                UIEventListener.Get(icon.gameObject).onClick = (GameObject obj) =>
                {
                    if (peakednessLobby.GetUIState.GetStateType != PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
                    {
                        Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TopCup00079"));
                        return;
                    }
                    Game.GetAudioManager().PlayUIAudio(700007);
                    int id = (int)info.uid;
                    PeakednessBetWnd.BetInfoData data = new PeakednessBetWnd.BetInfoData();
                    data.SetType(2);
                    List<int> intlist = new List<int>();
                    // Slots 4 and 5 pass the uids of every bettype 3 entry, and the other slots
                    // pass just this uid. The clicked uid also goes to SetOrHeroID.
                    if (type == 4 || type == 5)
                    {
                        if (peakednessLobby.GetBetInfoList.Count > 0)
                        {
                            for (int i = 0; i < peakednessLobby.GetBetInfoList.Count; i++)
                            {
                                if (peakednessLobby.GetBetInfoList[i].bettype == 3)
                                {
                                    intlist.Add((int)peakednessLobby.GetBetInfoList[i].uid);
                                }
                            }
                        }
                    }
                    else
                    {
                        intlist.Add(id);
                    }
                    data.SetHeroID(intlist);
                    data.SetOrHeroID(id);
                    // Slots 1 to 3 give do-types 0 to 2, the same as their bettype; slots 4 and 5
                    // give 3 and 4.
                    data.SetDoType(type - 1);
                    Game.GetUIManager().OpenWnd(PeakednessBetWnd.NAME, false, false, data, EUILayer.MaxLayer);
                };
            }
        }
        else
        {
            // For an empty slot, trenuidle shows the "Sprite" prompt inside the icon; any other
            // state shows the tips text instead. The name and stake widgets are hidden in both
            // cases.
            icon.GetComponent<UISprite>().enabled = true;
            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
            {
                tips.gameObject.SetActive(false);
                STips.gameObject.SetActive(true);
            }
            else
            {
                tips.gameObject.SetActive(true);
                STips.gameObject.SetActive(false);
            }
            if (iconchild != null)
            {
                iconchild.SetActive(false);
            }
            pName.gameObject.SetActive(false);
            coin.gameObject.SetActive(false);
            pCoin.gameObject.SetActive(false);

            if (peakednessLobby.GetUIState.GetStateType == PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
            {
                UIEventListener.Get(icon.gameObject).onClick = MSGDown;
            }
        }
    }

    /// <summary>
    /// Handles a click on an empty slot. go is the slot's icon, so its parent's name gives the slot
    /// number. It opens the bet window with type 1; slots 4 and 5 also pass the uids of the
    /// existing bettype 3 entries, and the other slots pass an empty list.
    /// </summary>
    void MSGDown(GameObject go)
    {
        if (peakednessLobby.GetUIState.GetStateType != PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TopCup00079"));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        int type = int.Parse(go.transform.parent.name);
        PeakednessBetWnd.BetInfoData data = new PeakednessBetWnd.BetInfoData();
        data.SetType(1);
        List<int> intlist = new List<int>();
        if (type == 4 || type == 5)
        {
            if (peakednessLobby.GetBetInfoList.Count > 0)
            {
                for (int i = 0; i < peakednessLobby.GetBetInfoList.Count; i++)
                {
                    if (peakednessLobby.GetBetInfoList[i].bettype == 3)
                    {
                        intlist.Add((int)peakednessLobby.GetBetInfoList[i].uid);
                    }
                }
            }
        }
        data.SetHeroID(intlist);
        data.SetDoType(type - 1);
        Game.GetUIManager().OpenWnd(PeakednessBetWnd.NAME, false, false, data, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Reads the player id from the clicked object's label text and the slot number from its
    /// parent's name, then opens the bet window with type 2. Both values must parse as ints.
    /// </summary>
    void MSGExchange(GameObject go)
    {
        if (peakednessLobby.GetUIState.GetStateType != PeakednessArenaProxy.PeakednessLobby.UIProgressType.trenuidle)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("TopCup00079"));
            return;
        }
        int id = int.Parse(go.transform.GetComponent<UILabel>().text);
        int type = int.Parse(go.transform.parent.name);
        PeakednessBetWnd.BetInfoData data = new PeakednessBetWnd.BetInfoData();
        data.SetType(2);
        List<int> intlist = new List<int>();
        if (type == 4 || type == 5)
        {
            if (peakednessLobby.GetBetInfoList.Count > 0)
            {
                for (int i = 0; i < peakednessLobby.GetBetInfoList.Count; i++)
                {
                    if (peakednessLobby.GetBetInfoList[i].bettype == 3)
                    {
                        intlist.Add((int)peakednessLobby.GetBetInfoList[i].uid);
                    }
                }
            }
        }
        else
        {
            intlist.Add(id);
        }
        data.SetHeroID(intlist);
        data.SetDoType(type - 1);
        Game.GetUIManager().OpenWnd(PeakednessBetWnd.NAME, false, false, data, EUILayer.MaxLayer);
    }
}
