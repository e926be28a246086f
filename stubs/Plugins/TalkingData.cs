// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, TDGAMission,
// TDGAItem, TDGAVirtualCurrency) and the Partytrack ad tracker. With no analytics server to send
// to, each call is recorded as a line of the game's log ("TalkingData: ...").
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { Record("session start, app \"" + appId + "\", channel " + channelId); }
    public static void OnEnd() { Record("session end"); }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        List<string> values = new List<string>();
        if (parameters != null) foreach (KeyValuePair<string, object> p in parameters) values.Add(p.Key + "=" + p.Value);
        Record("event " + actionId + " {" + string.Join(", ", values) + "}");
    }

    internal static void Record(string line) { Debug.Log("TalkingData: " + line); }
}

public class TDGAAccount
{
    readonly string accountId;

    TDGAAccount(string accountId) { this.accountId = accountId; }

    /// <summary>The account that later calls describe.</summary>
    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Record("account " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetAccountName(string accountName) { TalkingDataGA.Record("account " + accountId + " name " + accountName); }
    public void SetLevel(int level) { TalkingDataGA.Record("account " + accountId + " level " + level); }
    public void SetGameServer(string gameServer) { TalkingDataGA.Record("account " + accountId + " game server " + gameServer); }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { TalkingDataGA.Record("mission begin " + missionId); }
    public static void OnCompleted(string missionId) { TalkingDataGA.Record("mission completed " + missionId); }
    public static void OnFailed(string missionId, string cause) { TalkingDataGA.Record("mission failed " + missionId + ": " + cause); }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataGA.Record("purchase " + item + " x" + itemNumber + " for " + priceInVirtualCurrency);
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataGA.Record("charge request " + orderId + ": " + iapId + ", " + currencyAmount + " " + currencyType
            + " for " + virtualCurrencyAmount + " (" + paymentType + ")");
    }

    public static void OnChargeSuccess(string orderId) { TalkingDataGA.Record("charge success " + orderId); }
}

public static class Partytrack
{
    /// <summary>
    /// The appKey is neither used nor logged in this stub, unlike the real Partytrack tracker,
    /// which starts its tracking with the app id and key together.
    /// </summary>
    public static void start(int appId, string appKey) { Debug.Log("Partytrack: start, app " + appId); }
}
