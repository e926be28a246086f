/*
 * Shows one camp activity's rankings from data CampProxy already holds. OnOpen stores the activity
 * id, keeps the proxy and draws all three parts at once. Each of the three reply notifications
 * redraws only its own part. The camp and role lists are looked up by the activity id and the
 * player's current camp id. OnClose drops the proxy, so replies that arrive after closing change
 * nothing.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// Camp activity ranking; transData is the ranking kind (3 mines, 4 grain transport), the
/// activity whose rankings CampProxy was asked for. It lists the camps with their scores, the
/// players of the player's camp with theirs (names from CampProxy's show info of the ranked
/// roles) and the player's own rank and score, each as its reply comes.
/// </summary>
public class CampRankWnd : BaseWnd
{
    public static string NAME = "CampRankWnd";

    /// <summary>
    /// Key for both list lookups. It is 0 when transData is not an int.
    /// </summary>
    private int mActId;
    private CampProxy mCampProxy;
    private List<int> mListNotification = new List<int>()
    {
        (int)CMDGS.ACK_CAMP_RANK_CAMP_ACT,
        (int)CMDGS.ACK_ROLE_RANK,
        (int)CMDGS.ACK_CAMP_ACT_SELF_RANK,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // HandleNotification can be called before OnOpen or after OnClose. In both cases the proxy
        // is null, so the redraw is skipped.
        if (mCampProxy == null)
            return;

        if (notification.ID == (int)CMDGS.ACK_CAMP_RANK_CAMP_ACT)
        {
            ShowCampRanks();
        }
        else if (notification.ID == (int)CMDGS.ACK_ROLE_RANK)
        {
            ShowRoleRanks();
        }
        else if (notification.ID == (int)CMDGS.ACK_CAMP_ACT_SELF_RANK)
        {
            ShowSelfRank();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mActId = transData is int ? (int)transData : 0;
        mCampProxy = Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "CloseBtn").gameObject).onClick = OnClickClose;
        // Draws at once from whatever the proxy already has. Replies that come later redraw each
        // part again.
        ShowCampRanks();
        ShowRoleRanks();
        ShowSelfRank();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // With the proxy cleared, HandleNotification returns early for late replies.
        mCampProxy = null;
    }

    private int CampId()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Read on every redraw rather than stored, so each redraw uses the player's camp at that
        // moment.
        return playerProxy.playerBaseInfo.campID;
    }

    private void ShowCampRanks()
    {
        List<NGCampScore> ranks = mCampProxy.mActRankDataList(mActId, CampId());
        PUIWrapContent wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "CampWrap");
        // Builds ranks.Count rows. The delegate captures this call's ranks list, so the rows keep
        // reading it until the next redraw.
        PublicFunction.SetPUIWrapContent(wrap, false, ranks.Count, PUIWrapContent.ShowType.UpDown, null, delegate(GameObject item, int index)
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = string.Format("[b]{0}", CampProxy.GetRoleCampNameall(ranks[index].campId));
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Score").text = string.Format("[b]{0}", ranks[index].score);
        });
    }

    private void ShowRoleRanks()
    {
        List<NGRoleScore> ranks = mCampProxy.mRoleRankDataList(mActId, CampId());
        PUIWrapContent wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "RoleWrap");
        PublicFunction.SetPUIWrapContent(wrap, false, ranks.Count, PUIWrapContent.ShowType.UpDown, null, delegate(GameObject item, int index)
        {
            RoleShowInfo showInfo;
            // The roleId is cast to int for the lookup. When there is no entry, showInfo stays
            // null and the name falls back to the roleId.
            mCampProxy.mNewRoleShowInfoDic.TryGetValue((int)ranks[index].roleId, out showInfo);
            // The rank shown is the position in the list, not a value from the reply: index 0
            // shows 1.
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Rank").text = string.Format("[b]{0}", index + 1);
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = string.Format("[b]{0}", showInfo != null ? showInfo.roleName : ranks[index].roleId.ToString());
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Score").text = string.Format("[b]{0}", ranks[index].score);
        });
    }

    private void ShowSelfRank()
    {
        // Before the first self-rank reply, the labels keep whatever text they already had.
        if (mCampProxy.mCampActSelfRank == null)
        {
            return;
        }
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "SelfRank").text = string.Format("[b]{0}", mCampProxy.mCampActSelfRank.rank);
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "SelfScore").text = string.Format("[b]{0}", mCampProxy.mCampActSelfRank.score);
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }
}
