/*
 * Shows a guild's name and notice, and lets the guild leader ask the server for a new name.
 * SetGuildSetting opens the panel, fills both labels from a GuildLobbyData and hooks up the
 * buttons. ShowNoticeText can be called on its own to refresh the notice. A rename click cleans
 * the typed text and hands it to GuildProxy; closing only hides the panel.
 */
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Guild settings panel of the guild hall: the guild's name, renamed by the leader with the name
/// typed, and its notice.
/// </summary>
public class NewGuildSettingWnd : MonoBehaviour
{
    public UILabel guildName;
    public UIButton changeName;
    public UIInput nameInput;
    public UILabel noticeText;
    public GameObject closeBtn;

    public void SetGuildSetting(GuildLobbyData info)
    {
        gameObject.SetActive(true);
        guildName.text = info.serverInfo.name;
        // The rename button is shown only when info.colonel is true, so the rename handler can
        // only be reached from that case.
        changeName.gameObject.SetActive(info.colonel);
        ShowNoticeText(info.serverInfo.broad);
        // Assigning onClick replaces any earlier handler, so calling SetGuildSetting again does
        // not stack click handlers.
        UIEventListener.Get(changeName.gameObject).onClick = OnClickChangeName;
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    public void ShowNoticeText(string text)
    {
        noticeText.text = text;
    }

    private void OnClickChangeName(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The typed text goes through CommonFunc.DealNameString first. If its result is null or
        // empty, a tip is shown and nothing is sent.
        string name = CommonFunc.DealNameString(nameInput.value);
        if (string.IsNullOrEmpty(name))
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("GuildCreateUI0029"));
            return;
        }
        GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // The panel stays open and guildName keeps the old text. The new name shows only once
        // SetGuildSetting is called again.
        guildProxy.SendReqChangeLeagueName(name);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
