/*
 * Opens the league-war end screen. OnOpen gets LeagueEndTypeWndComponent, closes seven league,
 * guild and main windows by name, and, if LeagueFightProxy.EndTest is non-empty, hands it to
 * ShowLeagueEnd. RefreshWnd later forwards new text to the component.
 */
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class LeagueEndTypeWnd : BaseWnd {
    public static string NAME = "LeagueEndTypeWnd";

    public LeagueEndTypeWndComponent mLeagueEndTypeComp;

    public LeagueEndTypeWnd() : base(NAME) {
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mLeagueEndTypeComp = WndRootGameobject.GetComponent<LeagueEndTypeWndComponent>();
        if (mLeagueEndTypeComp != null) {
            LeagueFightProxy data = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
            // These windows are closed only when the component was found.
            Game.GetUIManager().CloseWnd(MainSceneWnd.NAME, false);
            Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME, false);
            Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME, false);
            Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
            Game.GetUIManager().CloseWnd(GuildWarRecordWnd.NAME, false);
            Game.GetUIManager().CloseWnd(GuildWarRankWnd.NAME, false);
            Game.GetUIManager().CloseWnd(CampInstructionWnd.NAME, false);
            if (!string.IsNullOrEmpty(data.EndTest)) {
                mLeagueEndTypeComp.ShowLeagueEnd(data.EndTest);
            }
        }
    }

    public void RefreshWnd(string transData) {
        if (!string.IsNullOrEmpty(transData)) {
            // Null or empty text is ignored. The component must have been fetched by OnOpen.
            mLeagueEndTypeComp.RefreshWnd(transData);
        }
     
    }

    protected override void OnClose() {
        base.OnClose();
    }
}
