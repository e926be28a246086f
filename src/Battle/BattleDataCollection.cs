using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// What the scene hands InterCmdCtrl.DoStart for one battle: scene and plot, the HUD and guide
    /// switches, music, and the hooks it calls while loading, on leaving, at each settlement and
    /// once all fights are over.
    /// </summary>
    public class BattleDataCollection
    {
        public delegate void ExitBattleDelegate();
        public delegate void BattleResLoadingDelegate(float progress, bool finish);
        public delegate void AllFightEndDelegate(bool win);
        public delegate void CalculateAccountDelegate(bool win, FightStats fightStats, bool allEnd);

        public bool needPlot;
        public int sceneID;
        public bool selfIsAttacker = true;
        public bool fightAgainstCityDoor;

        public bool isLocalClientFight;
        public bool needAjustFormation;
        public bool isChoosingMainActorScene;
        public List<string> choosingMainActorSceneEffectList;
        public List<uint> upgradeActorTidList;

        public bool showJumpBtn;
        public bool disableExitBtn;
        public bool hasGuide;
        public BattleGuideType guideType;
        public bool guideSpeedBtn;
        public int fightMusicId;

        public ExitBattleDelegate exitBattleDel;
        public BattleResLoadingDelegate battleResLoadingEvent;
        public AllFightEndDelegate allFightEndDel;
        public CalculateAccountDelegate calculateAccountDel;
    }
}
