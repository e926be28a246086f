/*
 * Mediator for the level 'scene_guidbattle'. After the level loads, it picks background music from
 * the league fight proxy's own info, plays it, closes eight guild and league windows and sends a
 * notification; it opens no window. EnterScene re-registers this mediator and changes level when
 * given a new non-empty name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Core;
using SanGuo.DB;
public class GuildWarMainScene : SceneBase
{
    public static string NAME = "scene_guidbattle";
    public GuildWarMainScene()
    {
        SceneName = "scene_guidbattle";
    }

    public override void SetMediatorName()
    {
        base.SetMediatorName();
        mMediatorName = NAME;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    public override IList<int> ListNotificationInterests()
    {
        return base.ListNotificationInterests();
    }

    public void SetScene(string strScene) { SceneName = strScene; }

    public override void OnEnter(object sceneInfo)
    {
        base.OnEnter(sceneInfo);

        List<string> ress = new List<string>();
        LoadInitResource(ress);
    }

    public override void OnExitBefore()
    {
        base.OnExitBefore();
    }

    void OnLevelWasLoaded(int level)
    {
        // Skips the setup when the loaded level is not this scene.
        if (Game.GetScenesManager().CurrentSceneName != this.SceneName)
            return;

        isLoaded = true;
        LeagueFightProxy league_fight_proxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        // The music id defaults to role base entry 144, which also applies when selfInfo is null.
        int playBackgroundMusicID = int.Parse(DBStore.instance.getRoleBase(144).Value); ;

        if (league_fight_proxy.selfInfo != null)
        {
            // A positive countdown keeps entry 144, and anything else switches to entry 122. For
            // example, dwCountDown 30 plays 144's id and 0 plays 122's.
            if (league_fight_proxy.selfInfo.dwCountDown > 0)
            {
                playBackgroundMusicID = int.Parse(DBStore.instance.getRoleBase(144).Value);
            }
            else
            {
                playBackgroundMusicID = int.Parse(DBStore.instance.getRoleBase(122).Value);
            }
        }

        Game.GetAudioManager().PlayBackgroundMusic(playBackgroundMusicID);
        Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
        Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME);
        Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME);
        Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME);
        Game.GetUIManager().CloseWnd(GuildWarRecordWnd.NAME);
        Game.GetUIManager().CloseWnd(GuildWarRankWnd.NAME);
        Game.GetUIManager().CloseWnd(CampInstructionWnd.NAME);
        Game.GetUIManager().CloseWnd(LeagueEndTypeWnd.NAME);
        ((INotifier)Facade).SendNotification(1245187);
    }

    // 进入某一场景
    public void EnterScene(string sceneName)
    {
        // Ignores empty names and the scene already current, then passes this mediator to the new
        // scene name before loading it.
        if (sceneName.Length > 0 && Game.GetScenesManager().CurrentSceneName != sceneName)
        {  
            string sceneNameTemp = sceneName;
            Game.GetScenesManager().Re_Register(this, sceneNameTemp);
            Game.GetScenesManager().ChangeScene(sceneNameTemp, true);
        }
    }
}
