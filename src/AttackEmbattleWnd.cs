/*
 * Opens the attack formation window and keeps it up to date. OnOpen takes the window's component
 * from the loaded root object and passes it the OpenEmbattleData. After that, HandleNotification
 * sends each of the five subscribed notification IDs to a refresh call on that component. The
 * interest list is built once in the constructor, and HandleNotification relies on OnOpen having
 * already set mAttackEmbattleWndCom.
 */
using System.Collections.Generic;
using SanGuo.Protocol;
public class AttackEmbattleWnd : BaseWnd {
    
    public AttackEmbattleWndComponent mAttackEmbattleWndCom;
    /// <summary>
    /// Returned as-is by ListNotificationInterests, so these IDs decide which notifications reach
    /// HandleNotification.
    /// </summary>
    List<int> mListNotification;

    public static string NAME = "AttackEmbattleWnd";

    public AttackEmbattleWnd() {
        List<int> notifiList = new List<int>();

        // Two of the IDs are plain numbers rather than NET_ID_DEFINE entries, so they must match
        // the numbers checked in HandleNotification by hand.
        notifiList.Add(59911);
        notifiList.Add(59909);
        notifiList.Add((int)NET_ID_DEFINE.ID.AckTrialsReliveHero);
        notifiList.Add((int)NET_ID_DEFINE.ID.AckInvadeBuyAlive);
        notifiList.Add((int)NET_ID_DEFINE.ID.AckInvadeHeroDead);

        mListNotification = notifiList;
    }

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification) {
        // The checks are independent ifs, not else-if, so each ID is matched on its own.
        if (notification.ID == 59909) {
            mAttackEmbattleWndCom.RefreshFriendHero();
        }
        if (notification.ID == 59911) {
            mAttackEmbattleWndCom.ShowBattleWnd();
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckTrialsReliveHero) {
            mAttackEmbattleWndCom.wrapContent.RefreshList();
        }
        //讨伐异族buff的
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckInvadeBuyAlive || notification.ID == (int)NET_ID_DEFINE.ID.AckInvadeHeroDead) {
            mAttackEmbattleWndCom.RefreshInvadeWrap();
        }
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        // If the prefab lacks this component, the field is null and the Init call below throws for
        // any non-null transData.
        mAttackEmbattleWndCom = WndRootGameobject.GetComponent<AttackEmbattleWndComponent>();


        // When transData is null the component is never initialised; a non-null value must be an
        // OpenEmbattleData or the cast throws InvalidCastException.
        OpenEmbattleData data = new OpenEmbattleData();
        if (transData != null) {
            data = (OpenEmbattleData)transData;
            mAttackEmbattleWndCom.Init(data);
        }
    }

    /// <summary>
    /// 打开阵型就传这个数据
    /// </summary>
    public class OpenEmbattleData {
        public EmbattleProxy.EmbattleType embattleType;   // 阵型种类
        /// <summary>
        /// Every field defaults to a new object rather than null, so the component can read the
        /// unused ones without null checks.
        /// </summary>
        public List<HeroTrialProxy.TrialOneselfHero> trialMyHero = new List<HeroTrialProxy.TrialOneselfHero>();
        public NGTRoleFormInfo arenaEnemyHero = new NGTRoleFormInfo();
        public GSTAckGroundCampRes campHero = new GSTAckGroundCampRes();
        public PlayerTeamChallenge.TeamEnemyMonster teamEnemyHero = new PlayerTeamChallenge.TeamEnemyMonster();
        public bool isOne = false;
        public int value1;
    }
}
