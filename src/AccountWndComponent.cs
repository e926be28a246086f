/*
 * Lets a player type an account name, checks it, and stores it as the SDK proxy's user ID before
 * asking for the game to be entered. Start pre-fills the input from PlayerPrefs and binds the OK
 * button. OnClickOK runs the emptiness check and then the name rules. A failing check posts
 * NTF_RES_RESOLVE_FAILED with a localized message, and OnClickOK then plays UI sound 1002 and
 * stops. On success the panel hides, A_ENTERGAME is sent and the name is saved for the next visit.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// Plain user-name entry, used when no platform SDK login is used.
/// </summary>
public class AccountWndComponent : MonoBehaviour
{
	public UIButton okBtn;
	public UIInput accountInput;

    /// <summary>
    /// Start reads this PlayerPrefs key and OnClickOK writes it.
    /// </summary>
    string lastLoginGameUserKey = "lastLoginGameUserKey";

	public void Start()
    {
        // Pre-fills the name typed last time.
        if (PlayerPrefs.HasKey(lastLoginGameUserKey) && accountInput != null)
        {
            accountInput.value = PlayerPrefs.GetString(lastLoginGameUserKey);
        }

        // Assigning onClick replaces any earlier handler on the button instead of adding to it.
        UIEventListener.Get(okBtn.gameObject).onClick = OnClickOK;
    }

    bool CheckInputCompleteness()
    {
        // A name of only spaces passes this check and is rejected later by the letter-or-digit
        // loop.
        if (string.IsNullOrEmpty(accountInput.value))
        {
            Facade.Instance.SendNotification(
                SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginCode0001"));
            return false;
        }
        return true;
    }

    /// <summary>
    /// A name must be 6 to 200 characters, all letters or digits. Char.IsLetterOrDigit also accepts
    /// non-ASCII letters.
    /// </summary>
    bool CheckUserNameLegality()
    {
        string userName = accountInput.value;
        if (userName.Length < 6)
        {
            Facade.Instance.SendNotification(
                SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginCode0002"));
            return false;
        }
        if (userName.Length > 200)
        {
            Facade.Instance.SendNotification(
                SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginCode0003"));
            return false;
        }
        // For example, "player_01" has length 9 and fails at index 6, on the underscore.
        for (int i = 0; i < userName.Length; i++)
        {
            if (System.Char.IsLetterOrDigit(userName[i]) == false)
            {
                Facade.Instance.SendNotification(
                    SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginCode0004"));
                return false;
            }
        }
        return true;
    }

    public void OnClickOK(GameObject go)
    {
		if (!CheckInputCompleteness())
        {
			Game.GetAudioManager().PlayUIAudio(1002);
			return;
		}

        if (!CheckUserNameLegality())
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }

		Game.GetAudioManager().PlayUIAudio(SoundIDDefine.LOGIN);
        // userID is set before A_ENTERGAME is sent, so any handler of that notification can read
        // it.
        Game.GetSDKProxy().userID = accountInput.value;

        gameObject.SetActive(false);

        Facade.Instance.SendNotification(SGNotificationDefine.A_ENTERGAME);
        // The name is stored only after it passes both checks.
        PlayerPrefs.SetString(lastLoginGameUserKey, Game.GetSDKProxy().userID);
        PlayerPrefs.Save();
    }
}
