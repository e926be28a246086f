// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount, TDGAMission,
// TDGAItem, TDGAVirtualCurrency) and the Partytrack ad tracker. They record nothing: every call
// is accepted and dropped.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { }
    public static void OnEnd() { }
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) { }
}

public class TDGAAccount
{
    /// <summary>The account that later calls describe.</summary>
    public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount(); }

    public void SetAccountName(string accountName) { }
    public void SetLevel(int level) { }
    public void SetGameServer(string gameServer) { }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { }
    public static void OnCompleted(string missionId) { }
    public static void OnFailed(string missionId, string cause) { }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType,
        double virtualCurrencyAmount, string paymentType) { }

    public static void OnChargeSuccess(string orderId) { }
}

public static class Partytrack
{
    public static void start(int appId, string appKey) { }
}
