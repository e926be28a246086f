/*
 * Builds up error text in one PlayerPrefs string, kept as UTF-8 text encoded in Base64, and
 * uploads it as a WWW form to the URL in the client config, clearing the store only when the
 * upload succeeds. Each saved error is also appended to the daily file kept by CollectError2.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Text;

public static class CollectError
{
    public static bool isOpenCollectError = false;

    private static string httpUrl { get { return ClientConfig.instance.errorLogURL; } }

    public static void SaveErrorToLocal(string error)
    {
        // Also writes the error, preceded by a blank line, to CollectError2's per-day file.
        CollectError2.SaveErrorToLocal(string.Format("\n\n{0}", error));
        string cacheErrStr = GetLocalError();
        if (!string.IsNullOrEmpty(cacheErrStr))
        {
            // The stored log is decoded and the new error appended after a blank line, then the
            // whole text is encoded again, so the stored value is always a single Base64 string.
            // For example, an existing "A" and a new "B" become "A\n\nB" before encoding.
            cacheErrStr = StringFromBase64String(cacheErrStr);
            cacheErrStr = string.Format("{0}\n\n{1}", cacheErrStr, error);
        }
        else
        {
            cacheErrStr = error;
        }

        cacheErrStr = StringToBase64String(cacheErrStr);
        PlayerPrefs.SetString("CollectError_cacheErr", cacheErrStr);
    }

    public static string GetLocalError()
    {
        if (PlayerPrefs.HasKey("CollectError_cacheErr"))
        {
            return PlayerPrefs.GetString("CollectError_cacheErr");
        }
        // A missing key yields an empty string, which SaveErrorToLocal treats as no earlier log.
        return string.Empty;
    }

    public static void ClearLocalError()
    {
        // Keeps the key but empties its value, whereas DeleteLocalErrorKey removes the key itself.
        PlayerPrefs.SetString("CollectError_cacheErr", string.Empty);
    }

    public static void DeleteLocalErrorKey()
    {
        if (PlayerPrefs.HasKey("CollectError_cacheErr"))
        {
            PlayerPrefs.DeleteKey("CollectError_cacheErr");
        }
    }

    /// <summary>
    /// This is a coroutine and must be started with StartCoroutine. If the request fails, the
    /// stored log is left in place for a later attempt.
    /// </summary>
    public static IEnumerator SendLocalErrorToServer(string userId, string account, int gameServerType)
    {
        WWWForm form = new WWWForm();
        form.AddField("deviceId", SystemInfo.deviceUniqueIdentifier);
        form.AddField("platform", (int)Application.platform);
        form.AddField("operatingSystem", SystemInfo.operatingSystem);
        form.AddField("cacheErr", CollectError.StringFromBase64String(CollectError.GetLocalError()));
        form.AddField("playerid", userId);
        form.AddField("account", account);
        form.AddField("area", gameServerType);
        form.AddField("ver", Game.Instance().appVersion);
        WWW www = new WWW(httpUrl, form);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            // the request had error
        }
        else
        {
            CollectError.ClearLocalError();
        }
    }

    public static string StringToBase64String(string value)
    {
        byte[] buffer = Encoding.UTF8.GetBytes(value);
        return Convert.ToBase64String(buffer);
    }

    public static string StringFromBase64String(string value)
    {
        // Convert.FromBase64String throws a FormatException if the value is not valid Base64.
        byte[] buffer = Convert.FromBase64String(value);
        return Encoding.UTF8.GetString(buffer);
    }

    /// <summary>
    /// Skips the upload when nothing is stored. A static class cannot run coroutines, so the upload
    /// runs on the net manager.
    /// </summary>
    public static void SendLocalErrorToServerAsyn(string userId, string account, int gameServerType)
    {
        string errorInfos = GetLocalError();
        if (!string.IsNullOrEmpty(errorInfos))
        {
            Game.GetNetManager().StartCoroutine(SendLocalErrorToServer(userId, account, gameServerType));
        }
    }
}
