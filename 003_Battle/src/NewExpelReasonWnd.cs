using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Reason box for expelling a guild member: the member's name and one toggle per reason (reason
/// ids start at 1); confirming sends the kick with the chosen reason.
/// </summary>
public class NewExpelReasonWnd : MonoBehaviour
{
    public UILabel memberName;
    public List<UIToggle> reasonToggles;
    public GameObject sureBtn;
    public GameObject closeBtn;

    private GuildProxy.GuildMemberInfo.GuildMemberData mMember;

    public void SetExpelData(GuildProxy.GuildMemberInfo.GuildMemberData member)
    {
        mMember = member;
        gameObject.SetActive(true);
        memberName.text = member.serverInfo.name;
        UIEventListener.Get(sureBtn).onClick = OnClickSure;
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickSure(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        byte reason = 1;
        for (int i = 0; i < reasonToggles.Count; i++)
        {
            if (reasonToggles[i].value)
            {
                reason = (byte)(i + 1);
                break;
            }
        }
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        guildProxy.SenReqGuildLeaderOP(mMember.serverInfo.uid, GuildProxy.Operation.Kick, null, 0, reason);
        gameObject.SetActive(false);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
