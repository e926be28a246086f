using UnityEngine;

/// <summary>
/// Guild settings panel of the guild hall: the guild's name (renamable by the leader) and its
/// notice.
/// </summary>
public class NewGuildSettingWnd : MonoBehaviour
{
    public UILabel guildName;
    public UIButton changeName;
    public UILabel noticeText;

    public void SetGuildSetting(GuildLobbyData info)
    {
        guildName.text = info.serverInfo.name;
        changeName.gameObject.SetActive(info.colonel);
        ShowNoticeText(info.serverInfo.broad);
    }

    public void ShowNoticeText(string text)
    {
        noticeText.text = text;
    }
}
