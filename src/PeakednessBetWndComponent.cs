/*
 * Fills a scrolling list of ranked entries so the player can place a bet on one or switch an
 * existing bet to another. Start and Update are empty, so nothing is built until Init is called:
 * it stores the bet mode, tier and excluded ids, wires the close button, then builds the list.
 * InitPeakednessData filters a copy of the cached ranking and hands the count to the wrap content,
 * which calls InitBetItem with row indexes. Each row keeps its entry's uid as text on its root
 * label, and the click handlers parse it back before sending bet or change requests with the tier
 * capped at 3.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class PeakednessBetWndComponent:MonoBehaviour
{
    private UISprite close;
    private PUIWrapContent wrap;
    /// <summary>
    /// Starts as an empty lobby so it is never null before Init replaces it with the proxy's data.
    /// </summary>
    private PeakednessArenaProxy.PeakednessLobby peakednessLobby=new PeakednessArenaProxy.PeakednessLobby ();
    private List<Race1Rank> rankList=new List<Race1Rank> ();
    /// <summary>
    /// Uids to leave out of the list; Init assigns the caller's list itself.
    /// </summary>
    private List<int> HeroID=new List<int> ();
    private PeakednessBetWndComponent.BetType betType=PeakednessBetWndComponent.BetType.down;
    /// <summary>
    /// Uid of the entry being switched away from, sent by SendReqExchange.
    /// </summary>
    private int orHeroID=0;
    /// <summary>
    /// Tier that picks the cost parameters in InitBetItem; the click handlers lower it to 3 when it
    /// is higher.
    /// </summary>
    private int dotype;
    /// <summary>
    /// Set only when a row is built in down mode and read later by SendReqDoOne and SendReqDoBig.
    /// </summary>
    private int littleNum;
    private int bigNum;

    private void Start ()
    {
    }

    private void Update ()
    {
    }

    /// <summary>
    /// InitBetItem tests only for BetType.down, so any type other than 1 gets the exchange layout.
    /// InitObj runs first because the list needs the wrap found there.
    /// </summary>
    public void Init (List<int> heroID,int type,int dotype,int orheroID)
    {
        PeakednessArenaProxy peakednessArenaProxy=CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
        this.peakednessLobby=peakednessArenaProxy.PeakednessLobbyData;
        this.betType=(PeakednessBetWndComponent.BetType)type;
        this.dotype=dotype;
        this.orHeroID=orheroID;
        this.HeroID=heroID;
        this.InitObj ();
        this.InitPeakednessData ();
    }

    private void InitObj ()
    {
        this.close=PublicFunction.GetComponentByLocalPath<UISprite> (base.gameObject,"BG/Close");
        this.wrap=PublicFunction.GetComponentByLocalPath<PUIWrapContent> (base.gameObject,"Bet/BetPanel/Grid");
        UIEventListener.Get (this.close.gameObject).onClick=new UIEventListener.VoidDelegate (this.MSGClose);
    }

    private void MSGClose (GameObject go)
    {
        Game.GetAudioManager ().PlayUIAudio (700007,0f);
        Game.GetUIManager ().CloseWnd (PeakednessBetWnd.NAME,false);
    }

    public void InitPeakednessData ()
    {
        PeakednessArenaProxy peakednessArenaProxy=CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PeakednessArenaProxy.NAME) as PeakednessArenaProxy;
        this.peakednessLobby=peakednessArenaProxy.PeakednessLobbyData;
        PlayerProxy playerProxy=CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
        // Taken before any removal, so the check below compares against the original length.
        int count=this.peakednessLobby.Race1Rank.Count;
        if (this.peakednessLobby.Race1Rank.Count > 0) {
            this.rankList=new List<Race1Rank> (this.peakednessLobby.Race1Rank);
            if (this.rankList.Count > 0) {
                // Walking backwards keeps RemoveAt from shifting entries that have not been
                // visited yet.
                for (int num=this.rankList.Count - 1; num >= 0; num--) {
                    if (this.HeroID.Count > 0) {
                        for (int i=0; i < this.HeroID.Count; i++) {
                            if (this.HeroID [i] == (int)this.rankList [num].uid) {
                                this.rankList.RemoveAt (num);
                                break;
                            }
                        }
                    }
                    // When the entry at num was just removed and it was the last one, num equals
                    // Count, and the first test stops an out-of-range read. Otherwise this test
                    // reads the entry that shifted into num. The player's own entry is dropped
                    // only at index 32 and only if the ranking had more than 32 entries: with 40
                    // entries and the player at index 32, it is removed.
                    if (num < this.rankList.Count && this.rankList [num].uid == playerProxy.playerBaseInfo.userID && num == 32 && count > 32) {
                        this.rankList.RemoveAt (num);
                    }
                }
            }
            // The filtered count sets the number of rows, and each index given to InitBetItem
            // points into rankList.
            PublicFunction.SetPUIWrapContent (this.wrap,false,this.rankList.Count,5,null,new PUIWrapContent.Callback (this.InitBetItem),0f);
        } else {
            // With no cached ranking it sends a request and leaves the list unbuilt.
            PeakednessArenaProxy.SendReqRace1Rank ();
        }
    }

    private void InitBetItem (GameObject go,int index)
    {
        Race1Rank race1Rank=this.rankList [index];
        UILabel componentByLocalPath=PublicFunction.GetComponentByLocalPath<UILabel> (go,"Num");
        Transform componentByLocalPath2=PublicFunction.GetComponentByLocalPath<Transform> (go,"HeroIcon");
        UILabel componentByLocalPath3=PublicFunction.GetComponentByLocalPath<UILabel> (go,"Name");
        Transform componentByLocalPath4=PublicFunction.GetComponentByLocalPath<Transform> (go,"Down");
        UISprite componentByLocalPath5=PublicFunction.GetComponentByLocalPath<UISprite> (go,"Exchange");
        componentByLocalPath.text=string.Format ("[673e25]{0}[-][00b622]{1}",Game.GetLanguageByKey ("TopCup00032"),race1Rank.wincount);
        // The row root's label carries the uid. Button handlers find it through parent.parent,
        // because the buttons sit under Down, and through parent for Exchange.
        go.GetComponent<UILabel> ().text=race1Rank.uid.ToString ();
        if (this.betType == PeakednessBetWndComponent.BetType.down) {
            componentByLocalPath4.gameObject.SetActive (true);
            componentByLocalPath5.gameObject.SetActive (false);
            UISprite componentByLocalPath6=PublicFunction.GetComponentByLocalPath<UISprite> (componentByLocalPath4.gameObject,"LittleBtn");
            UISprite componentByLocalPath7=PublicFunction.GetComponentByLocalPath<UISprite> (componentByLocalPath4.gameObject,"BigBtn");
            UIEventListener.Get (componentByLocalPath6.gameObject).onClick=new UIEventListener.VoidDelegate (this.SendReqDoOne);
            UIEventListener.Get (componentByLocalPath7.gameObject).onClick=new UIEventListener.VoidDelegate (this.SendReqDoBig);
            UILabel componentByLocalPath8=PublicFunction.GetComponentByLocalPath<UILabel> (componentByLocalPath4.gameObject,"little");
            UILabel componentByLocalPath9=PublicFunction.GetComponentByLocalPath<UILabel> (componentByLocalPath4.gameObject,"Big");
            // Tier 0 uses parameters 26/27, 1 uses 28/29, 2 uses 30/31, and 3 or 4 uses 32/33,
            // each taking element [1] as the cost. Any other tier keeps the previous costs.
            if (this.dotype == 0) {
                this.littleNum=DBStore.instance.getParameters (26).Value [1];
                this.bigNum=DBStore.instance.getParameters (27).Value [1];
            }
            if (this.dotype == 1) {
                this.littleNum=DBStore.instance.getParameters (28).Value [1];
                this.bigNum=DBStore.instance.getParameters (29).Value [1];
            }
            if (this.dotype == 2) {
                this.littleNum=DBStore.instance.getParameters (30).Value [1];
                this.bigNum=DBStore.instance.getParameters (31).Value [1];
            }
            if (this.dotype == 3 || this.dotype == 4) {
                this.littleNum=DBStore.instance.getParameters (32).Value [1];
                this.bigNum=DBStore.instance.getParameters (33).Value [1];
            }
            // Green when the coin check passes and red when it fails.
            if (ErrorCodeWnd.PlayerInfoCoin (2,this.littleNum,true)) {
                componentByLocalPath8.text=string.Format ("[b][11b100]{0}",this.littleNum);
            } else {
                componentByLocalPath8.text=string.Format ("[b][ff3131]{0}",this.littleNum);
            }
            if (ErrorCodeWnd.PlayerInfoCoin (2,this.bigNum,true)) {
                componentByLocalPath9.text=string.Format ("[b][11b100]{0}",this.bigNum);
            } else {
                componentByLocalPath9.text=string.Format ("[b][ff3131]{0}",this.bigNum);
            }
        } else {
            componentByLocalPath4.gameObject.SetActive (false);
            componentByLocalPath5.gameObject.SetActive (true);
            UIEventListener.Get (componentByLocalPath5.gameObject).onClick=new UIEventListener.VoidDelegate (this.SendReqExchange);
        }
        // Without cached player info for this uid, the name and icon are left as they are.
        if (this.peakednessLobby.RaceRankPlayer.ContainsKey (race1Rank.uid)) {
            RoleShowInfo roleShowInfo=this.peakednessLobby.RaceRankPlayer [race1Rank.uid];
            componentByLocalPath3.text=string.Format ("[b][673e25]{0}",roleShowInfo.roleName);
            GameObject gameObject=null;
            // Any existing child named Btn is passed to GetIconByKey; the last match wins if there
            // are several. The result is renamed Btn so a later call on the same row finds it
            // again.
            if (componentByLocalPath2.childCount > 0) {
                for (int i=0; i < componentByLocalPath2.childCount; i++) {
                    if (componentByLocalPath2.GetChild (i).name == "Btn") {
                        gameObject=componentByLocalPath2.GetChild (i).gameObject;
                    }
                }
            }
            gameObject=Game.GetResourceManager ().GetIconByKey (gameObject,(int)roleShowInfo.avatarId,IconType.PlayerIcon,10,IconSize.Thick);
            gameObject.name="Btn";
            gameObject.transform.parent=componentByLocalPath2.transform;
            gameObject.transform.localPosition=Vector3.zero;
            // Shrinks the icon to 70% to fit the row.
            gameObject.transform.localScale=Vector3.one * 0.7f;
            gameObject.GetComponent<UIIconManager> ().SetNewHeroLv (roleShowInfo.level);
        }
    }

    private void SendReqDoOne (GameObject go)
    {
        Game.GetAudioManager ().PlayUIAudio (700030,0f);
        // int.Parse throws if the row label does not hold a number.
        int num=int.Parse (go.transform.parent.parent.GetComponent<UILabel> ().text);
        // Tier 4 is sent as 3, the same tier that shares its cost pair. The change is kept on the
        // field, so later calls also see 3.
        if (this.dotype > 3) {
            this.dotype=3;
        }
        // The coin check runs again before sending, this time with false. The second argument is 0
        // here and 1 in SendReqDoBig.
        if (ErrorCodeWnd.PlayerInfoCoin (2,this.littleNum,false)) {
            PeakednessArenaProxy.SendReqBetDo ((uint)this.dotype,0u,(uint)num);
        }
    }

    private void SendReqDoBig (GameObject go)
    {
        Game.GetAudioManager ().PlayUIAudio (700030,0f);
        int num=int.Parse (go.transform.parent.parent.GetComponent<UILabel> ().text);
        if (this.dotype > 3) {
            this.dotype=3;
        }
        if (ErrorCodeWnd.PlayerInfoCoin (2,this.bigNum,false)) {
            PeakednessArenaProxy.SendReqBetDo ((uint)this.dotype,1u,(uint)num);
        }
    }

    private void SendReqExchange (GameObject go)
    {
        Game.GetAudioManager ().PlayUIAudio (700007,0f);
        int num=int.Parse (go.transform.parent.GetComponent<UILabel> ().text);
        if (this.dotype > 3) {
            this.dotype=3;
        }
        // Sends the previous uid, the newly picked uid and the capped tier.
        PeakednessArenaProxy.SendBetChange ((uint)this.orHeroID,(uint)num,(uint)this.dotype);
    }

    /// <summary>
    /// Its values match the int type passed to Init.
    /// </summary>
    public enum BetType
    {
        down=1,
        exchange=2
    }
}
