using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Reason box for expelling a guild member: the member's name and one row per KickOutReason,
/// named after the reason's id; confirming sends the kick with the chosen reason, and without a
/// chosen reason it only tips.
/// </summary>
public class NewExpelReasonWnd : MonoBehaviour
{
    public UILabel memberName;
    public UIGrid reasonGrid;
    public GameObject reasonItem;
    public GameObject sureBtn;
    public GameObject closeBtn;

    private GuildProxy.GuildMemberInfo.GuildMemberData mMember;
    private byte mReason = 0;
    private bool mBesidePanel = false;

    public void SetExpelData(GuildProxy.GuildMemberInfo.GuildMemberData member)
    {
        mMember = member;
        mReason = 0;
        // The member panel that opens the box hides itself then, so the box stands beside that
        // panel, over the member list.
        if (!mBesidePanel)
        {
            transform.parent = transform.parent.parent;
            mBesidePanel = true;
        }
        gameObject.SetActive(true);
        memberName.text = string.Format("[b]{0}[-]", member.serverInfo.name);

        BetterList<Transform> childList = reasonGrid.GetChildList();
        foreach (Transform child in childList)
        {
            child.parent = null;
            Destroy(child.gameObject);
        }
        foreach (KeyValuePair<int, KickOutReason> pair in DBStore.instance.KickOutReasonDic())
        {
            GameObject item = NGUITools.AddChild(reasonGrid.gameObject, reasonItem);
            item.name = pair.Key.ToString();
            NGUITools.SetActive(item, true);
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Label").text = Game.GetLanguageByKey(pair.Value.Language);
            item.GetComponent<UIToggle>().value = false;
            UIEventListener.Get(item).onClick = OnClickReason;
        }
        NGUITools.SetActive(reasonItem, false);
        reasonGrid.Reposition();
        UIEventListener.Get(sureBtn).onClick = OnClickSure;
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickReason(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        byte.TryParse(go.name, out mReason);
        foreach (Transform child in reasonGrid.GetChildList())
        {
            child.GetComponent<UIToggle>().value = child.gameObject == go;
        }
    }

    private void OnClickSure(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (mReason == 0)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildExpelReason01"));
            return;
        }
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy.SenReqGuildLeaderOP(mMember.serverInfo.uid, GuildProxy.Operation.Kick, null, 0, mReason);
        gameObject.SetActive(false);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
