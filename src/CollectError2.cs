/*
 * Appends error text to a plain text file named after the current day, under Application.dataPath
 * on Windows editor or player builds and under persistentDataPath on other platforms. The file can
 * be read back as one string and posted to a fixed URL, and the file is deleted once the post
 * succeeds. The path is rebuilt on every access, so writes made on a new day go to a new file.
 */
using System;
using System.Collections;
using UnityEngine;
using System.IO;

public static class CollectError2
{
    private const string errorFileName = "collectError.txt";

    public static bool isOpenCollectError = false;

    private static string httpUrl = "http://203.0.113.10:8080/index.php?m=gm&c=index&a=logError";

    public static string ErrorFileNamePath
    {
        get
        {
            string errorPath = string.Empty;
            // The year, month and day are used as plain numbers, so months and days below 10 are
            // not zero-padded.
            string prePath = string.Format("{0}_{1}_{2}_", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.WindowsPlayer)
            {
                errorPath = string.Format("{0}//{1}{2}", Application.dataPath,prePath, errorFileName);
            }
            else
            {
                errorPath = string.Format("{0}//{1}{2}", Application.persistentDataPath, prePath, errorFileName);
            }
            return errorPath;
        }
    }

    public static void SaveErrorToLocal(string error)
    {
        StreamWriter fileWriter;
        // Creates the file if it does not exist and appends otherwise. Each call opens and closes
        // the file again.
        FileInfo fi = new FileInfo(ErrorFileNamePath);
        if (!fi.Exists)
        {
            fileWriter = fi.CreateText();
        }
        else
        {
            fileWriter = fi.AppendText();
        }

        fileWriter.WriteLine(error);
        fileWriter.Close();
        fileWriter.Dispose();
    }

    public static void DeleteFile()
    {
        File.Delete(ErrorFileNamePath);
    }

    public static string GetLocalError()
    {
        string cacheErrStr = string.Empty;
        StreamReader sr = null;
        // Any failure to open the file, including when it does not exist, returns an empty string.
        try
        {
            sr = File.OpenText(ErrorFileNamePath);
        }
        catch (Exception)
        {
            return string.Empty;
        }
        string perLine = string.Empty;
        // Lines are joined with no separator, so the line breaks written by WriteLine are not kept
        // in the result.
        while ((perLine = sr.ReadLine()) != null)
        {
            cacheErrStr = string.Format("{0}{1}", cacheErrStr, perLine);
        }
        sr.Close();
        sr.Dispose();


        return cacheErrStr;
    }

    public static IEnumerator SendLocalErrorToServer(string userId, string account, int gameServerType, string errorInfos)
    {
        WWWForm form = new WWWForm();
        form.AddField("deviceId", SystemInfo.deviceUniqueIdentifier);
        form.AddField("platform", (int)Application.platform);
        form.AddField("operatingSystem", SystemInfo.operatingSystem);
        form.AddField("cacheErr", errorInfos);
        form.AddField("playerid", userId);
        form.AddField("account", account);
        form.AddField("area", gameServerType);

        WWW www = new WWW(httpUrl, form);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            // the request had error
        }
        else
        {
            // Deletes the file at the path computed at the moment of deletion.
            CollectError2.DeleteFile();
        }
    }

    public static void SendLocalErrorToServerAsyn(string userId, string account, int gameServerType)
    {
        string errorInfos = GetLocalError();
        if (!string.IsNullOrEmpty(errorInfos))
        {
        }
    }
}
