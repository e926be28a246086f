using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war map window, opened in GuildWarMainScene when the camera has flown in. It draws the
/// cities from LeagueFightProxy.selfInfo and redraws them when the self info or a city owner
/// changes; it also follows the war chat.
/// </summary>
public class GuildWarMainWnd : BaseWnd
{
    public static string NAME = "GuildWarMainWnd";

    private GuildWarMainWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        56066,
        56097,
        NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT_ROLE,
        NotifyConst.NOTIFY_EXIT_LG_WAR_CHAT,
        NotifyConst.NOTIFY_ADD_LG_WAR_CHAT,
        NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT,
        NotifyConst.NOTIFY_UPDATE_LG_WAR_CHAT_ROLE,
        NotifyConst.RefreshLegionCampPoint,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
            return;

        UILegionWarCommonPart commonPart = mMainSceneWndComp.mUILegionWarCommonPart;
        switch (notification.ID)
        {
            case 56066://自身信息
            case 56097://城池易主
                mMainSceneWndComp.Init();
                break;
            default:
                commonPart.HandleWarNotification(notification.ID);
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<GuildWarMainWndComponent>();
        SetCityLabels();
        LeagueFightProxy leagueFightProxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (leagueFightProxy.selfInfo != null)
        {
            mMainSceneWndComp.Init();
        }
    }

    /// <summary>
    /// The labels over the city models are the children of cityLabelPar, one a city of
    /// GuildBattleCity named after its id, in the order of the models (scene1_guildbattle ...); a
    /// tap on a label picks the city of its model.
    /// </summary>
    private void SetCityLabels()
    {
        List<GameObject> labels = new List<GameObject>();
        foreach (int cityId in SanGuo.DB.DBStore.instance.GuildBattleCityDic().Keys)
        {
            GameObject label = mMainSceneWndComp.cityLabelPar.transform.Find(cityId.ToString()).gameObject;
            string model = string.Format("scene{0}_guildbattle", labels.Count + 1);
            UIEventListener.Get(label).onClick = delegate(GameObject go)
            {
                Game.GetAudioManager().PlayUIAudio(700039);
                mMainSceneWndComp.MSGCityModel(model);
            };
            labels.Add(label);
        }
        mMainSceneWndComp.cityLabelS = labels.ToArray();
    }

    protected override void OnClose()
    {
        // The city labels follow the map's camera, which goes with the map's level: the closing
        // window stops following it.
        if (mMainSceneWndComp != null)
        {
            mMainSceneWndComp.enabled = false;
        }
        base.OnClose();
    }
}
