/*
 * Caches guild boss data from server replies and passes each reply on to the views as a
 * notification under its ack id. Send methods issue requests for the boss summary, the rankings,
 * feeding and fighting. HandleMSG routes each ack to a handler, which decodes the reply, replaces
 * the matching cached field and then notifies the views, who read the cache through the Prop
 * getters. The two recovery notices only re-send the summary notification, and only once a summary
 * has arrived since the last Reset.
 */
using CALNEREN;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;

public class GuildBeastProxy : NetProxy
{
    public static string NAME = "GuildBeastProxy";

    // Message ids (NET_ID_DEFINE.ID); each ack is passed on to the views under its own id. The two
    // recovery notices are not in NET_ID_DEFINE: they take 0x305100+n, a range no other id uses.
    public const int MSG_REQ_LEAGUE_BOSS_MONSTER = (int)NET_ID_DEFINE.ID.ReqLeagueBossMonster;
    public const int MSG_ACK_LEAGUE_BOSS_MONSTER = (int)NET_ID_DEFINE.ID.AckLeagueBossMonster;
    public const int MSG_REQ_LEAGUE_BOSS_MONSTER_RANK = (int)NET_ID_DEFINE.ID.ReqLeagueBossMonsterRank;
    public const int MSG_ACK_LEAGUE_BOSS_MONSTER_RANK = (int)NET_ID_DEFINE.ID.AckLeagueBossMonsterRank;
    public const int MSG_REQ_FEED_LEAGUE_BOSS_MONSTER = (int)NET_ID_DEFINE.ID.ReqFeedLeagueBossMonster;
    public const int MSG_ACK_FEED_LEAGUE_BOSS_MONSTER = (int)NET_ID_DEFINE.ID.AckFeedLeagueBossMonster;
    public const int MSG_REQ_FIGHT_LEAGUE_BOSS_MONSTER = (int)NET_ID_DEFINE.ID.ReqFightLeagueBossMonster;
    public const int MSG_ACK_FIGHT_LEAGUE_BOSS_MONSTER = (int)NET_ID_DEFINE.ID.AckFightLeagueBossMonster;
    public const int MSG_NOTIFY_AUTO_SAN_REVERT = 0x305101;
    public const int MSG_NOTIFY_AUTO_CHALLENGE_REVERT = 0x305102;

    /// <summary>
    /// Registers every ack and both recovery notices; the ranking lists start empty, so views can
    /// read them before any rank reply arrives.
    /// </summary>
    public GuildBeastProxy() : base(NAME)
    {
        m_feedRanking = new List<NGTFeedBossMonsterRank>();
        m_challengeRanking = new List<NGTChallengeBossMonsterRank>();
        mListMSGInitersts = new List<int> { MSG_ACK_LEAGUE_BOSS_MONSTER, MSG_ACK_LEAGUE_BOSS_MONSTER_RANK, MSG_ACK_FEED_LEAGUE_BOSS_MONSTER,
            MSG_ACK_FIGHT_LEAGUE_BOSS_MONSTER, MSG_NOTIFY_AUTO_SAN_REVERT, MSG_NOTIFY_AUTO_CHALLENGE_REVERT };
    }

    /// <summary>
    /// Latest boss summary; null until the first successful summary ack.
    /// </summary>
    private NGAckLeagueBossMonster m_common;
    private List<NGTFeedBossMonsterRank> m_feedRanking;
    private List<NGTChallengeBossMonsterRank> m_challengeRanking;
    private NGAckFeedLeagueBossMonster m_feedResult;
    private NGAckFightLeagueBossMonster m_fightReport;

    /// <summary>
    /// True once a summary has arrived since the last Reset; recovery notices are acted on only
    /// while it is set.
    /// </summary>
    private bool isCommonDataReached = false;

    List<int> mListMSGInitersts;

    /// <summary>
    /// Makes recovery notices ignored again until the next summary ack arrives.
    /// </summary>
    public void Reset()
    {
        isCommonDataReached = false;
    }

    public NGAckLeagueBossMonster PropCommon { get { return m_common; } }
    public List<NGTFeedBossMonsterRank> PropFeedRanking { get { return m_feedRanking; } }
    public List<NGTChallengeBossMonsterRank> PropChallengeRanking { get { return m_challengeRanking; } }
    public NGAckFeedLeagueBossMonster PropFeedResult { get { return m_feedResult; } }
    public NGAckFightLeagueBossMonster PropFightReport { get { return m_fightReport; } }

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Each server ack goes to its own handler. The recovery notices fetch no new data; they
    /// re-send the summary notification so the views reread PropCommon.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        if (notification.ID == MSG_ACK_LEAGUE_BOSS_MONSTER)
        {
            handleAckLeagueBossMonster(notification);
        }
        else if (notification.ID == MSG_ACK_LEAGUE_BOSS_MONSTER_RANK)
        {
            handleAckLeagueBossMonsterRank(notification);
        }
        else if (notification.ID == MSG_ACK_FEED_LEAGUE_BOSS_MONSTER)
        {
            handleAckFeedLeagueBossMonster(notification);
        }
        else if (notification.ID == MSG_ACK_FIGHT_LEAGUE_BOSS_MONSTER)
        {
            handleAckFightLeagueBossMonster(notification);
        }
        else if (notification.ID == MSG_NOTIFY_AUTO_SAN_REVERT)
        {
            if (isCommonDataReached)
                SendNotification(MSG_ACK_LEAGUE_BOSS_MONSTER);
        }
        else if (notification.ID == MSG_NOTIFY_AUTO_CHALLENGE_REVERT)
        {
            if (isCommonDataReached)
                SendNotification(MSG_ACK_LEAGUE_BOSS_MONSTER);
        }
    }

    #region Ack
    private void handleAckLeagueBossMonster(INotification notification)
    {
        NetEventData socketData = notification.Body as NetEventData;
        // On a non-zero error code nothing is cached or sent, so the views keep the previous
        // summary.
        if (socketData.head.uMsgErrno != 0)
            return;

        NGAckLeagueBossMonster data = new NGAckLeagueBossMonster();
        CommonFunc.ReadMSGByStream<NGAckLeagueBossMonster>(data,socketData.buf); 
       
        m_common = data;
        isCommonDataReached = true;
        SendNotification(MSG_ACK_LEAGUE_BOSS_MONSTER);
    }

    private void handleAckLeagueBossMonsterRank(INotification notification)
    {
        NetEventData socketData = notification.Body as NetEventData;
        // A failed reply leaves both rankings unchanged and sends no notification.
        if (socketData.head.uMsgErrno != 0)
            return;

        NGAckLeagueBossMonsterRank data = new NGAckLeagueBossMonsterRank();
        CommonFunc.ReadMSGByStream<NGAckLeagueBossMonsterRank>(data,socketData.buf); 
       
        // nType 1 fills the feed ranking and 2 the challenge ranking; any other value changes
        // neither list but is still passed on.
        if (data.nType == 1)
        {
            m_feedRanking.Clear();
            for (int i = 0; i < data.feedRank.Count; i++)
            {
                m_feedRanking.Add(data.feedRank[i]);
            }
            // Sorted by energy, highest first; for example 5, 9, 7 becomes 9, 7, 5. List.Sort is
            // not stable, so entries with equal energy may change order.
            m_feedRanking.Sort((NGTFeedBossMonsterRank v1, NGTFeedBossMonsterRank v2) =>
                {
                    if (v1.nEnergy < v2.nEnergy)
                        return 1;
                    else if (v1.nEnergy > v2.nEnergy)
                        return -1;
                    else
                        return 0;
                });
        }
        else if (data.nType == 2)
        {
            m_challengeRanking.Clear();
            for (int i = 0; i < data.challengeRank.Count; i++)
            {
                m_challengeRanking.Add(data.challengeRank[i]);
            }
            // Same ordering as the feed ranking, by damage with the highest first.
            m_challengeRanking.Sort((NGTChallengeBossMonsterRank v1, NGTChallengeBossMonsterRank v2) =>
                {
                    if (v1.nDamage < v2.nDamage)
                        return 1;
                    else if (v1.nDamage > v2.nDamage)
                        return -1;
                    else
                        return 0;
                });
        }

        // The type travels with the notification so a view can tell which list changed.
        SendNotification(MSG_ACK_LEAGUE_BOSS_MONSTER_RANK, data.nType);
    }

    private void handleAckFeedLeagueBossMonster(INotification notification)
    {
        NetEventData socketData = notification.Body as NetEventData;
        if (socketData.head.uMsgErrno != 0)
            return;

        NGAckFeedLeagueBossMonster data = new NGAckFeedLeagueBossMonster();
        CommonFunc.ReadMSGByStream<NGAckFeedLeagueBossMonster>(data, socketData.buf); 
     
        // Replaces the previous feed result; views read it through PropFeedResult after the
        // notification.
        m_feedResult = data;
        SendNotification(MSG_ACK_FEED_LEAGUE_BOSS_MONSTER);
    }

    private void handleAckFightLeagueBossMonster(INotification notification)
    {
        NetEventData socketData = notification.Body as NetEventData;
        if (socketData.head.uMsgErrno != 0)
            return;

        NGAckFightLeagueBossMonster data = new NGAckFightLeagueBossMonster();
        CommonFunc.ReadMSGByStream<NGAckFightLeagueBossMonster>(data,socketData.buf); 
      
        // Replaces the previous fight report; views read it through PropFightReport.
        m_fightReport = data;

        SendNotification(MSG_ACK_FIGHT_LEAGUE_BOSS_MONSTER);
    }
    #endregion

    #region Req
    public void SendReqLeagueBossMonster()
    {
        // default(MemoryStream) is null, so this request is sent with no body.
        Game.GetNetManager().SendProtocolToGS(default(System.IO.MemoryStream), MSG_REQ_LEAGUE_BOSS_MONSTER, 4);
    }

    /// <summary>
    /// type is sent as nType; on the reply, handleAckLeagueBossMonsterRank treats 1 as feed and 2
    /// as challenge.
    /// </summary>
    public void SendReqLeagueBossMonsterRank(byte type)
    {
        NGReqLeagueBossMonsterRank req = new NGReqLeagueBossMonsterRank();
        req.nType = type;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeagueBossMonsterRank>(req);
        Game.GetNetManager().SendProtocolToGS(ms,MSG_REQ_LEAGUE_BOSS_MONSTER_RANK, 4);
        ms = null;
        req = null;
    }

    /// <summary>
    /// type is sent as nType; the result comes back through handleAckFeedLeagueBossMonster.
    /// </summary>
    public void SendReqFeedLeagueBossMonster(byte type)
    {
        NGReqFeedLeagueBossMonster req = new NGReqFeedLeagueBossMonster();
        req.nType = type;
        System.IO.MemoryStream ms = CommonFunc.GetMSGStream<NGReqFeedLeagueBossMonster>(req);
        Game.GetNetManager().SendProtocolToGS(ms,MSG_REQ_FEED_LEAGUE_BOSS_MONSTER, 4);
        ms = null;
        req = null;
    }

    /// <summary>
    /// Sent with no body, like SendReqLeagueBossMonster.
    /// </summary>
    public void SendReqFightLeagueBossMonster()
    {
        Game.GetNetManager().SendProtocolToGS(default(System.IO.MemoryStream), MSG_REQ_FIGHT_LEAGUE_BOSS_MONSTER, 4);
    }
    #endregion
}
