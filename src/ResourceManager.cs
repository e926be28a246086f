/*
 * Loads and updates the game's assets for a Unity client by keeping one key-to-resource table,
 * resInfoDic. That table is built by merging a packaged list (the "ResInfo" text asset in
 * Resources) with a saved list (ResInfo.xml under persistentDataPath), and for each key the entry
 * with the strictly newer dotted version wins. The server's ResInfo.xml is then read to queue
 * entries that are missing locally or newer, and StartUpdate downloads them one at a time,
 * rewriting the saved list after each success. Asset, list, scene and texture loads run as
 * coroutines that fill a shared OneResLoadInfo record in mResLoadDic, and Update later runs the
 * matching callback and removes the record. AfterLoad indexes "DB/xmlData" in resInfoDic, so it
 * needs the merge started by PreLoad to have finished first.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using Battle;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;


public class ResourceManager : MonoBehaviour
{
    /// <summary>
    /// One entry of a resource list, shared by the packaged, saved, server and merged dictionaries;
    /// the same instance can sit in more than one of them after a merge.
    /// </summary>
    public class ResInfo
    {
        public string key;

        /// <summary>
        /// For packaged entries this is a Resources path with an extension, which is cut off before
        /// Resources.Load. For downloaded entries it is relative to persistentDataPath or the
        /// server, and ".dj" is appended to it. A "null" path is turned into empty or causes the
        /// row to be skipped.
        /// </summary>
        public string path;

        /// <summary>
        /// True selects Resources.Load (or StreamingAssets on some branches); false selects the
        /// downloaded ".dj" file under persistentDataPath.
        /// </summary>
        public bool client;

        /// <summary>
        /// Dotted numeric version compared by IsNewVersion. Packaged entries take the app version,
        /// so a server or saved entry replaces them only when its version is strictly higher than
        /// the app's.
        /// </summary>
        public string strVersion;

        /// <summary>
        /// Filled only from the server list's Size attribute and summed into totalSize. It is not
        /// written back by _saveResInfo, so entries loaded from the saved list have 0.
        /// </summary>
        public int size;
    }

    /// <summary>
    /// Hand-off record between a loading coroutine and Update. The coroutine fills resObj and sets
    /// isLoadEnd last, and Update acts only after seeing isLoadEnd. Records must be added to
    /// mResLoadDic before the coroutine can finish, which every Load* method does by adding first
    /// and starting the coroutine second.
    /// </summary>
    public class OneResLoadInfo
    {
        public enum eType
        {
            resLoad,
            resListLoad,
            sceneLoad,
            resHeroMountLoad,
            resTexture2D
        }

        /// <summary>
        /// Decides which delegate type Update casts callBack to. A callback of a different delegate
        /// type casts to null and is silently not called.
        /// </summary>
        public eType type = eType.resLoad;

        /// <summary>
        /// Polled by Update every frame. It is also set on failed loads, so callbacks run with a
        /// null result rather than never.
        /// </summary>
        public bool isLoadEnd = false;

        /// <summary>
        /// Stored untyped because its delegate type varies with type.
        /// </summary>
        public System.Object callBack = null;

        public string key = string.Empty;

        /// <summary>
        /// A single UnityEngine.Object for resLoad and resTexture2D. A Dictionary&lt;string,
        /// UnityEngine.Object&gt; for resListLoad and resHeroMountLoad. Left null for scene loads.
        /// </summary>
        public System.Object resObj = null;

        /// <summary>
        /// Passed back unchanged to the callback. For hero-mount loads its ToString() also picks
        /// which loaded key is the mount.
        /// </summary>
        public System.Object userData = null;
    }

    public delegate void BundleListLoadFinshedDelegate(Dictionary<string, AssetBundle> bundleDics, System.Object userData);

    public delegate void BundleLoadFinshedDelegate(string key, AssetBundle bundle, System.Object userData);

    /// <summary>
    /// Receives the keys that were loaded and the parent GameObject assembled by heroMountObj.
    /// </summary>
    public delegate void ResHeroMountFinishDelegate(List<string> keys, GameObject obj, System.Object userData);

    public delegate void ResListLoadFinishDelegate(Dictionary<string, UnityEngine.Object> objDic, System.Object userData);

    public delegate void ResLoadFinishDelegate(string key, UnityEngine.Object obj, System.Object userData);

    /// <summary>
    /// Called from Update with the scene key once the level load has completed.
    /// </summary>
    public delegate void SceneLoadFinishDelegate(string key);

    public const int UpdateLimitSize = 1024;

    /// <summary>
    /// Merged table used by every lookup and load. MergeResInfo replaces the whole dictionary, so
    /// references taken before a merge go stale.
    /// </summary>
    public Dictionary<string, ResourceManager.ResInfo> resInfoDic = new Dictionary<string, ResourceManager.ResInfo>();

    /// <summary>
    /// Packaged entries. After MergeResInfo its former dictionary object is resInfoDic and this
    /// field holds a fresh empty one.
    /// </summary>
    public Dictionary<string, ResourceManager.ResInfo> packageResInfoDic = new Dictionary<string, ResourceManager.ResInfo>();

    /// <summary>
    /// Saved entries whose ".dj" file exists, plus every entry downloaded since. It is written back
    /// in full to ResInfo.xml after each download.
    /// </summary>
    public Dictionary<string, ResourceManager.ResInfo> dataResInfoDic = new Dictionary<string, ResourceManager.ResInfo>();

    /// <summary>
    /// Server entries waiting to be downloaded. Keys already present are skipped, so a repeated
    /// check does not queue a key twice.
    /// </summary>
    public Dictionary<string, ResourceManager.ResInfo> updateDataInfoDic = new Dictionary<string, ResourceManager.ResInfo>();

    /// <summary>
    /// Appended both when saving downloads and when loading them, so the two sides find the same
    /// file name.
    /// </summary>
    private string djResPostfix = ".dj";

    /// <summary>
    /// Reset to false when a check starts. Set to true only if the server list request returned
    /// without error, even when its XML then fails to parse.
    /// </summary>
    public bool checkUpdateEnd;

    /// <summary>
    /// Set after every finished check, whether it succeeded or failed.
    /// </summary>
    public bool hasCheckUpdate = false;

    /// <summary>
    /// Base URL for the server list and downloads, replaced by ClientConfig.instance.resAddress in
    /// LoadClientConfig. Paths are appended to it directly, so it needs a trailing slash.
    /// </summary>
    private string mServerUrl = "http://203.0.113.15/SanGuo/";

    private AssetBundle mXmlAssetBundle;

    private string mAllFontsKey = "UI/AllFontsData";

    /// <summary>
    /// Font bundle kept loaded for later use; unlike the other bundles here it is never unloaded.
    /// </summary>
    private AssetBundle mFontAssetBundle;

    /// <summary>
    /// Pending loads keyed by a running index. Load* methods add to it and Update removes finished
    /// or failed records.
    /// </summary>
    private Dictionary<int, OneResLoadInfo>	mResLoadDic = new Dictionary<int, OneResLoadInfo>();

    /// <summary>
    /// Pre-incremented before use, so the first key is 1 and keys are not reused while the index
    /// grows.
    /// </summary>
    private int mResLoadIndex = 0;

    /// <summary>
    /// Count of successful downloads, used with totalCount to turn one file's progress into overall
    /// progress.
    /// </summary>
    public int updateCount = 0;

    public int totalCount = 0;

    public int totalSize = 0;

    /// <summary>
    /// Download queue; the current item is always index 0. It is removed only on success, so a
    /// failed item stays at the head.
    /// </summary>
    private List<ResInfo>	mWillUpdateResInfo;

    #region 动态图集使用
    /// <summary>
    /// Resolves key to a path through resInfoDic and asks AtlasManager for an already loaded atlas
    /// at that path. An unknown key returns null silently. A known key whose atlas is missing logs
    /// the path and returns null.
    /// </summary>
    public UIAtlas GetIconAtlasByKey(string key)
    {
        if (this.resInfoDic.ContainsKey(key))
        {
            UnityEngine.Object atlas = AtlasManager.GetInstance().GetAtlasByKey(resInfoDic[key].path);
            if (atlas != null)
            {
                return (atlas as GameObject).GetComponent<UIAtlas>();
            }
            else
            {
                UnityEngine.Debug.LogError(resInfoDic[key].path);
                return null;
            }
        }
        return null;
    }
    /// <summary>
    /// Passes every argument through unchanged to IconManager.
    /// </summary>
    public GameObject GetIconByKey(GameObject go, int tid, IconType type = IconType.PlayerIcon, int depth = 10, IconSize size = IconSize.Thick)
    {
        return IconManager.GetInstance().GetIconByKey(go, tid, type, depth, size);
    }
    #endregion

    /// <summary>
    /// The record is added before the coroutine starts. The callback therefore always fires from a
    /// later Update, never inside this call.
    /// </summary>
    public void LoadScene(string key, bool isAdd, SceneLoadFinishDelegate callback)
    {
        OneResLoadInfo resInfo = new OneResLoadInfo();
        resInfo.type = OneResLoadInfo.eType.sceneLoad;
        resInfo.key = key;
        resInfo.callBack = callback;
        mResLoadDic.Add(++mResLoadIndex, resInfo);

        StartCoroutine(_loadScene(key, isAdd, resInfo));
    }

    /// <summary>
    /// On iPhone the scene's bundle is first loaded from StreamingAssets/Maps/&lt;key&gt;.dj so the
    /// level can be found by name. Other platforms load the level by name directly. isAdd chooses
    /// additive loading, which keeps the current scene.
    /// </summary>
    private IEnumerator _loadScene(string key, bool isAdd, OneResLoadInfo loadInfo)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AsyncOperation async = null;
            string loadPath = "file:///" + Application.streamingAssetsPath + "/Maps/" + key + djResPostfix;
            WWW www = new WWW(loadPath);
            yield return www;

            AssetBundle assetbundle = null;
            // Reading assetBundle can throw. The exception is logged and the level load still goes
            // ahead with no bundle.
            try
            {
                assetbundle = www.assetBundle;

            }
            catch (Exception e)
            {
                Debug.LogError(e.StackTrace);
            }
            if (isAdd)
            {
                async = Application.LoadLevelAdditiveAsync(key);
            }
            else
            {
                async = Application.LoadLevelAsync(key);
            }
            // Yielding the AsyncOperation resumes the coroutine after the level has finished
            // loading.
            yield return async;

            // Because of the break this loop body runs at most once, only when the operation
            // reports done.
            while (async.isDone)
            {
                loadInfo.isLoadEnd = true;
                if (assetbundle != null)
                {
                    // Unload(false) drops the bundle's data but keeps objects already loaded from
                    // it, so the opened scene stays intact.
                    assetbundle.Unload(false);
                }

                break;
            }
        }
        else
        {
            AsyncOperation async = null;
            if (isAdd)
            {
                async = Application.LoadLevelAdditiveAsync(key);
            }
            else
            {
                async = Application.LoadLevelAsync(key);
            }
            yield return async;

            while (async.isDone)
            {
                loadInfo.isLoadEnd = true;
                break;
            }
        }
    }

    /// <summary>
    /// Clears checkUpdateEnd before starting, so code polling it sees false until the server
    /// answers. needAck controls whether a result notification is sent.
    /// </summary>
    public void CheckUpdate(bool needAck = false)
    {
        checkUpdateEnd = false;
        StartCoroutine(LoadServerResInfo(needAck));
    }

    public void PreLoad()
    {
        // 先清除字典，在读活动，防止返回主界面之后丢失数据

        Address.HRXmlVip.allProvinceName = new Dictionary<int, Pay>();

        // The two config coroutines run side by side and neither waits for the other; only
        // LoadClientConfig goes on to the resource lists.
        StartCoroutine(LoadClientConfig());
        StartCoroutine(LoadClientConfig1());
    }

    /// <summary>
    /// Paths containing "://" (Android's StreamingAssets lies inside the package) must be read
    /// through WWW; others are read straight from disk. The SDK is told about pay items only after
    /// the parse.
    /// </summary>
    public IEnumerator LoadClientConfig1()
    {
        string xmlText = string.Empty;
        string filePath = Application.streamingAssetsPath + "/Pay.xml";
        if (filePath.Contains("://"))
        {
            WWW www = new WWW(filePath);
            yield return www;
            xmlText = www.text;
        }
        else
        {
            xmlText = File.ReadAllText(filePath);
        }
        LoadClientConfig1(xmlText);

        Game.GetSDKProxy().GameSDKPayItemInfo();
    }

    /// <summary>
    /// Turns each child element into a Pay, keyed by ID. Numeric attributes go through int.Parse
    /// with an empty default, so a row missing one throws FormatException and stops the parse,
    /// keeping the rows stored before it. Empty or unparsable text adds nothing.
    /// </summary>
    public static void LoadClientConfig1(string xmlText)
    {
        if (!string.IsNullOrEmpty(xmlText))
        {
            SecurityElement element = CXmlRead.GetRootElementFromText(xmlText);
            if (element != null)
            {
                foreach (SecurityElement row1 in element.Children)
                {
                    Pay pay = new Pay();
                    pay.ID = int.Parse(CommonFunc.XmlGetValue<string>(row1, "ID", string.Empty));
                    pay.Currency = CommonFunc.XmlGetValue<string>(row1, "Currency", string.Empty);
                    pay.Paynull = CommonFunc.XmlGetValue<string>(row1, "Paynull", string.Empty);
                    pay.Type = int.Parse(CommonFunc.XmlGetValue<string>(row1, "Type", string.Empty));
                    pay.Part = int.Parse(CommonFunc.XmlGetValue<string>(row1, "Part", string.Empty));
                    pay.Gain = int.Parse(CommonFunc.XmlGetValue<string>(row1, "Gain", string.Empty));
                    pay.FirstGain = int.Parse(CommonFunc.XmlGetValue<string>(row1, "FirstGain", string.Empty));
                    pay.GiveGain = int.Parse(CommonFunc.XmlGetValue<string>(row1, "GiveGain", string.Empty));
                    pay.BuyDay = int.Parse(CommonFunc.XmlGetValue<string>(row1, "BuyDay", string.Empty));
                    pay.Return = int.Parse(CommonFunc.XmlGetValue<string>(row1, "Return", string.Empty));
                    pay.FirstMark = CommonFunc.XmlGetValue<string>(row1, "FirstMark", string.Empty);
                    pay.MarkIcon = CommonFunc.XmlGetValue<string>(row1, "MarkIcon", string.Empty);
                    pay.ItemIcon = CommonFunc.XmlGetValue<string>(row1, "ItemIcon", string.Empty);
                    pay.VipExp = int.Parse(CommonFunc.XmlGetValue<string>(row1, "VipExp", string.Empty));
                    pay.ItemID = CommonFunc.XmlGetValue<string>(row1, "ItemID", string.Empty);
                    pay.NameID = CommonFunc.XmlGetValue<string>(row1, "NameID", string.Empty);
                    pay.payCount = CommonFunc.XmlGetValue<string>(row1, "payCount", string.Empty);
    
                    // Indexer assignment, so a later row with the same ID replaces the earlier
                    // one.
                    Address.HRXmlVip.allProvinceName[pay.ID] = pay;
                }
            }
        }
    }

    /// <summary>
    /// Picks Config_Android.xml, Config_IOS.xml or Config.xml by platform, reading it with the same
    /// "://" rule, and loads it into ClientConfig. The steps below must keep their order: both
    /// lists before the merge, and the merge before the update check, which compares server
    /// versions against resInfoDic.
    /// </summary>
    public IEnumerator LoadClientConfig()
    {
        string xmlText = string.Empty;
        string filePath = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            filePath = Application.streamingAssetsPath + "/Config_Android.xml";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            filePath = Application.streamingAssetsPath + "/Config_IOS.xml";
        }
        else
        {
            filePath = Application.streamingAssetsPath + "/Config.xml";
        }

        if (filePath.Contains("://"))
        {
            WWW www = new WWW(filePath);
            yield return www;
            xmlText = www.text;
        }
        else
        {
            xmlText = File.ReadAllText(filePath);
        }
        ClientConfig.instance.LoadClientConfig(xmlText);

        // Must come before CheckUpdate, because LoadServerResInfo builds its request URL from
        // mServerUrl.
        mServerUrl = ClientConfig.instance.resAddress;

        LoadPackageResInfo();
        LoadDataResInfo();
        MergeResInfo();
        CheckUpdate();
    }

    /// <summary>
    /// Builds client entries from the packaged list. Only elements tagged "row" with a non-empty
    /// Key count, and the first row for a key wins. Each entry's version is the app version. If the
    /// asset is missing nothing is added and the method returns normally.
    /// </summary>
    private void LoadPackageResInfo()
    {
        packageResInfoDic.Clear();
        TextAsset txtResInfo = null;
        try
        {
            txtResInfo = Resources.Load("ResInfo") as TextAsset;
        }
        catch(System.Exception e)
        {
            Debug.Log("LoadDataResInfo xml load failed!" + e.ToString());
        }
        if (txtResInfo != null)
        {
            SecurityElement element = CXmlRead.GetRootElementFromText(txtResInfo.text);
            foreach (SecurityElement row1 in element.Children)
            {
                if (row1.Tag == "row")
                {
                    string key = CommonFunc.XmlGetValue<string>(row1, "Key", string.Empty);
                    if (!key.Equals(string.Empty)
                        && !packageResInfoDic.ContainsKey(key))
                    {
                        ResInfo info = new ResInfo();
                        info.key = key;
                        info.path = CommonFunc.XmlGetValue<string>(row1, "Path", string.Empty);
                        
                        // A path of "null" in any letter case becomes empty, and GetPathByKey then
                        // returns "" for that key.
                        if(string.Compare(info.path.ToLower(), "null") == 0)
                        {
                            info.path = string.Empty;
                        }
                        info.strVersion = Game.Instance().appVersion;
                        info.client = true;
                        packageResInfoDic.Add(key, info);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps a saved row only when its path is not "null" and persistentDataPath/&lt;path&gt;.dj
    /// exists. A deleted download therefore drops out here and the packaged entry is used again.
    /// Keys already in dataResInfoDic are kept over later rows, and a missing file leaves the
    /// dictionary unchanged.
    /// </summary>
    private void LoadDataResInfo()
    {
        string xmlText = string.Empty;
        string filePath = Application.persistentDataPath + "/ResInfo.xml";       
        if (File.Exists(filePath))
        {
            xmlText = File.ReadAllText(filePath);
        }
        if (!string.IsNullOrEmpty(xmlText))
        {
            SecurityElement element = CXmlRead.GetRootElementFromText(xmlText);
            foreach (SecurityElement row1 in element.Children)
            {
                if (row1.Tag == "row")
                {
                    string key = CommonFunc.XmlGetValue<string>(row1, "Key", string.Empty);
                    if (!key.Equals(string.Empty)
                        && !dataResInfoDic.ContainsKey(key))
                    {
                        ResInfo info = new ResInfo();
                        info.key = key;
                        info.path = CommonFunc.XmlGetValue<string>(row1, "Path", string.Empty);                       
                        if (string.Compare(info.path.ToLower(), "null") == 0)
                        {
                            info.path = string.Empty;
                            // Clearing info only drops the row; nothing is added for it.
                            info = null;
                        }
                        else if (!File.Exists(Application.persistentDataPath + "/" + info.path + djResPostfix))
                        {
                            info = null;
                        }
                        else
                        {
                            info.strVersion = CommonFunc.XmlGetValue<string>(row1, "Version", string.Empty);
                            info.client = false;
                            dataResInfoDic.Add(key, info);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reuses the packaged dictionary as resInfoDic, then overlays saved entries. A saved key that
    /// is also packaged replaces the packaged entry only if its version is strictly newer. Example:
    /// packaged "1.2.0" against saved "1.2.3" compares 1=1, 2=2, then 3&gt;0, so the saved entry is
    /// used; equal versions keep the packaged one. Saved keys with no packaged match are simply
    /// added. RES_LOAD_FINISH is sent when done.
    /// </summary>
    private void MergeResInfo()
    {
        resInfoDic = packageResInfoDic;
        // Gives the field a new dictionary, so later changes to packaged entries cannot alter the
        // merged table.
        packageResInfoDic = new Dictionary<string, ResInfo>();

        foreach (string key in dataResInfoDic.Keys)
        {
            if (resInfoDic.ContainsKey(key))
            {
                if (IsNewVersion(dataResInfoDic[key].strVersion, resInfoDic[key].strVersion))
                {
                    resInfoDic[key] = dataResInfoDic[key];
                }
            }
            else
            {
                resInfoDic.Add(key, dataResInfoDic[key]);
            }
        }
        Facade.Instance.SendNotification(EventConst.RES_LOAD_FINISH);
    }

    private IEnumerator LoadServerResInfo(bool needAck)
    {
        // The timestamp query makes each request URL differ, which keeps HTTP caches from
        // returning an old list.
        string path = mServerUrl + "ResInfo.xml?" + System.DateTime.Now.ToString("yyyyMMddhhmmss");
        WWW wwwVersionList = new WWW(path);
        yield return wwwVersionList;

        if (wwwVersionList.error == null)
        {
            string textInfo = wwwVersionList.text;
            if (!string.IsNullOrEmpty(textInfo))
            {
                SecurityElement element = null;
                try
                {
                    // Parse errors are only logged. element stays null, nothing is queued, and the
                    // check still counts as successful below.
                    element = CXmlRead.GetRootElementFromText(textInfo);
                }
                catch (System.Exception ex)
                {
                    Debug.Log("load xml fail " + ex.Message);
                }

                if (element != null && element.Children != null)
                {
                    foreach (SecurityElement row1 in element.Children)
                    {
                        if (row1.Tag == "row")
                        {
                            string key = CommonFunc.XmlGetValue<string>(row1, "Key", string.Empty);
                            // The first row per key wins, and keys queued by an earlier check are
                            // also skipped.
                            if (!string.IsNullOrEmpty(key)
                                    && !updateDataInfoDic.ContainsKey(key))
                            {
                                ResInfo info = new ResInfo();
                                info.key = CommonFunc.XmlGetValue<string>(row1, "Key", string.Empty);
                                string strVersion = CommonFunc.XmlGetValue<string>(row1, "Version", string.Empty);

                                info.path = CommonFunc.XmlGetValue<string>(row1, "Path", string.Empty);
                                info.size = CommonFunc.XmlGetValue<int>(row1, "Size", 0);
                                info.strVersion = strVersion;
                                info.client = false;
                                
                                // Rows without a usable path are dropped before any version test,
                                // so they never reach the queue or totalSize.
                                if(string.IsNullOrEmpty(info.path) || info.path.ToLower() == "null")
                                    continue;

                                // A path such as "../x" resolves outside persistentDataPath and is
                                // skipped, so queued downloads are only ever written beneath that
                                // folder.
                                if (!IsInsideDataPath(info.path))
                                {
                                    Debug.LogWarning("ResInfo path outside data folder, key = " + key);
                                    continue;
                                }

                                // Optional comma-separated list of app version prefixes. An empty
                                // list means the row applies to every app version.
                                string versionListStr = CommonFunc.XmlGetValue<string>(row1, "SupportVersion", string.Empty);
                                List<string> versions = new List<string>();
                                if (!string.IsNullOrEmpty(versionListStr))
                                {
                                    CommonFunc.StringSplitListValue<string>(versionListStr, versions, ',');
                                }
                                if (versions.Count > 0)
                                {
                                    // Matching is a plain string prefix test. With app "1.3.2" and
                                    // list "1.2,1.3", the second element matches. "1.1" would also
                                    // match "1.10.0".
                                    for (int i = 0; i < versions.Count; i++)
                                    {
                                        if (Game.Instance().appVersion.StartsWith(versions[i]))
                                        {
                                            if (resInfoDic.ContainsKey(key))
                                            {
                                                if (IsNewVersion(strVersion, resInfoDic[key].strVersion))
                                                {
                                                    updateDataInfoDic.Add(key, info);
                                                    totalSize += info.size;
                                                }
                                            }
                                            else
                                            {
                                                updateDataInfoDic.Add(key, info);
                                                totalSize += info.size;
                                            }
                                            // Stops at the first matching prefix so the entry is
                                            // added and counted only once.
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (resInfoDic.ContainsKey(key))
                                    {
                                        if (IsNewVersion(strVersion, resInfoDic[key].strVersion))
                                        {
                                            updateDataInfoDic.Add(key, info);
                                            totalSize += info.size;
                                        }
                                    }
                                    else
                                    {
                                        updateDataInfoDic.Add(key, info);
                                        totalSize += info.size;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            checkUpdateEnd = true;
        }
        else
        {
            checkUpdateEnd = false;
        }
        hasCheckUpdate = true;
        // Notifications go out only when asked: UPDATE_RESCHECK_END on success, UPDATE_CHECK_NO on
        // a failed request.
        if (needAck)
        {
            if (checkUpdateEnd)
            {
                Facade.Instance.SendNotification(EventConst.UPDATE_RESCHECK_END);
            }
            else
            {
                Facade.Instance.SendNotification(EventConst.UPDATE_CHECK_NO);
            }
        }
    }

    /// <summary>
    /// Both paths go through GetFullPath, which resolves "." and ".." segments. The base gets a
    /// trailing separator, so a sibling such as ".../app2/x.dj" does not pass for base ".../app/".
    /// The comparison is ordinal and case-sensitive. Any path error, such as invalid characters,
    /// returns false.
    /// </summary>
    private bool IsInsideDataPath(string relativePath)
    {
        try
        {
            string basePath = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Application.persistentDataPath + "/" + relativePath + djResPostfix);
            return fullPath.StartsWith(basePath, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Splits both strings on '.' into ints and walks the new version's parts; the first part that
    /// differs decides the result. Example: "1.2.10" against "1.2.9" gives 1=1, 2=2, 10&gt;9, so
    /// true. "1.2" against "1.2.1" compares two equal parts and returns false. Equal versions
    /// return false.
    /// </summary>
    private bool IsNewVersion(string newVersion, string oldVersion)
    {
        List<int> newVersonList = new List<int>();
        CommonFunc.StringSplitListValue<int>(newVersion, newVersonList, '.');
        List<int> oldVersonList = new List<int>();
        CommonFunc.StringSplitListValue<int>(oldVersion, oldVersonList, '.');
        for (int i = 0; i < newVersonList.Count; i++)
        {
            if (i < oldVersonList.Count)
            {
                if (newVersonList[i] > oldVersonList[i])
                {
                    newVersonList = null;
                    oldVersonList = null;
                    return true;
                }
                else if (newVersonList[i] < oldVersonList[i])
                {
                    newVersonList = null;
                    oldVersonList = null;
                    return false;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Snapshots the queued entries into the download list and fixes totalCount before the first
    /// download. With nothing queued it ends at once with UPDATE_ALL_RES_END.
    /// </summary>
    public void StartUpdate()
    {
        mWillUpdateResInfo = new List<ResInfo>();
        foreach (var key in updateDataInfoDic.Values)
        {
            mWillUpdateResInfo.Add(key);
        }
        totalCount = mWillUpdateResInfo.Count;
        _updateNextRes();
    }

    /// <summary>
    /// Runs downloads one at a time: each success calls back here to start the next item. After a
    /// failure the chain stops with the failed item still first in the list.
    /// </summary>
    private void _updateNextRes()
    {
        if (mWillUpdateResInfo != null && mWillUpdateResInfo.Count > 0)
        {
            StartCoroutine(_updateRes(mWillUpdateResInfo[0]));
        }
        else
        {
            Facade.Instance.SendNotification(EventConst.UPDATE_ALL_RES_END);
        }
    }

    /// <summary>
    /// Builds base + "ios/", "android/" or "win32/" + path + ".dj", plus a timestamp query.
    /// Progress is reported every 0.2 s while downloading. On success the bytes are written under
    /// persistentDataPath, the saved list is rewritten, and the next download starts. An
    /// interrupted update therefore keeps every file finished before it.
    /// </summary>
    private IEnumerator _updateRes(ResInfo resInfo)
    {
        string loadPath = mServerUrl + resInfo.path + djResPostfix;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            loadPath = mServerUrl + "ios/" + resInfo.path + djResPostfix;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            loadPath = mServerUrl + "android/" + resInfo.path + djResPostfix;
        }
        else
        {
            loadPath = mServerUrl + "win32/" + resInfo.path + djResPostfix;
        }
        loadPath = loadPath + "?" + System.DateTime.Now.ToString("yyyyMMddhhmmss");
        WWW www = new WWW(loadPath);
        while (!www.isDone)
        {
            yield return new WaitForSeconds(.2f);
            if (www.error == null)
            {
                // Overall progress: the current file's fraction spread over all files plus the
                // files already done. Example: totalCount 4, updateCount 1, current 0.5 gives
                // 0.5/4 + 1/4 = 0.375.
                float progress = (www.progress / totalCount) + (updateCount * 1.0f) / totalCount;
                Facade.Instance.SendNotification(EventConst.UPDATE_PROGRESS, progress);
            }
        }

		yield return www;
		
		Debug.Log(loadPath);

        if (www.error == null)
        {
            // Removed before the next download starts, so the next item becomes index 0.
            mWillUpdateResInfo.Remove(resInfo);
            updateCount++;
            string savePath = Application.persistentDataPath + "/" + resInfo.path + djResPostfix;
            // savePath always contains a "/" from the concatenation above, so the cut yields at
            // least the persistentDataPath folder.
            string saveDir = savePath.Substring(0, savePath.LastIndexOf("/"));
            if (!Directory.Exists(saveDir))
            {
                Directory.CreateDirectory(saveDir);
            }
            File.WriteAllBytes(savePath, www.bytes);
            // Saving after each file keeps ResInfo.xml in step with the files already on disk.
            _updateAndSaveDataResInfo(resInfo);
            www = null;
            _updateNextRes();
            resInfo = null;
        }
        else
        {
            Debug.LogWarning(string.Format(" loadPath {0}  version  {1}", loadPath, resInfo.strVersion));
            // Nothing is retried here; the failed entry stays at the head of the download list.
            Facade.Instance.SendNotification(EventConst.UPDATE_ONE_RES_FAIL);            
        }
    }

    /// <summary>
    /// Adds or replaces the downloaded entry, then rewrites the whole saved list. resInfoDic is not
    /// touched. The new file takes effect once LoadDataResInfo and MergeResInfo run again.
    /// </summary>
    private void _updateAndSaveDataResInfo(ResInfo resInfo)
    {
        if (dataResInfoDic.ContainsKey(resInfo.key))
        {
            dataResInfoDic[resInfo.key] = resInfo;
        }
        else
        {
            dataResInfoDic.Add(resInfo.key, resInfo);
        }
        _saveResInfo(dataResInfoDic, "ResInfo.xml");
    }

    /// <summary>
    /// Writes only Key, Path and Version, the attributes LoadDataResInfo reads back. The file at
    /// persistentDataPath/&lt;path&gt; is overwritten each time.
    /// </summary>
    private void _saveResInfo(Dictionary<string, ResInfo> dic, string path)
    {
        SecurityElement rootElement = new SecurityElement("ResInfo");
        foreach (string key in dic.Keys)
        {
            ResInfo info = dic[key];
            SecurityElement rowElement = new SecurityElement("row");

            rowElement.AddAttribute("Key", info.key);
            rowElement.AddAttribute("Path", info.path);
            rowElement.AddAttribute("Version", info.strVersion);
            rootElement.AddChild(rowElement);
        }

        string xmlText = rootElement.ToString();

        string savePath = Application.persistentDataPath + "/" + path;
        Debug.Log(savePath);
        File.WriteAllText(savePath, xmlText);
    }

    /// <summary>
    /// Loads the packed data blob when on iPhone or Android, or when its entry is a downloaded one.
    /// Otherwise it marks DB data for XML loading and signals at once. On mobile the short-circuit
    /// skips the resInfoDic lookup. Elsewhere a missing "DB/xmlData" key throws
    /// KeyNotFoundException.
    /// </summary>
    public void AfterLoad()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.Android
            || !Game.GetResourceManager().resInfoDic["DB/xmlData"].client)
        {
            LoadResByKey("DB/xmlData", delegate(string key, UnityEngine.Object obj, System.Object userData)
            {
                TextAsset bytes = obj as TextAsset;
                if (bytes != null)
                {
                    Debug.Log("AfterLoad texData != null");

                    // The whole blob is kept so the offset and size recorded per name can be
                    // resolved against it.
                    DBStore.instance.dbBytes = bytes.bytes;

                    ByteBuffer buffer = new ByteBuffer(bytes.bytes);
                    DBStore.instance.xmlProtoInfos.Clear();
                    // Layout: an int count, then count records of name string, offset int and size
                    // int; the first record for each name is kept.
                    int count = buffer.ReadInt();
                    for (int i = 0; i < count; i++)
                    {
                        DBStore.XMLProtoInfo info = new DBStore.XMLProtoInfo();
                        info.xmlName = buffer.ReadString();
                        info.offset = buffer.ReadInt();
                        info.size = buffer.ReadInt();
                        if (!DBStore.instance.xmlProtoInfos.ContainsKey(info.xmlName))
                        {
                            DBStore.instance.xmlProtoInfos.Add(info.xmlName, info);
                        }
                    }
                    buffer.Close();
                    buffer = null;
                    // A missing or non-text asset falls back to XML loading instead.
                    DBStore.instance.loadFromXML = false;
                }
                else
                {
                    DBStore.instance.loadFromXML = true;
                }

                DBStore.instance.LoadLanguage();

                // In this branch the signal is sent from the callback, which Update runs on a
                // later frame.
                Facade.Instance.SendNotification(EventConst.RESPATCH_INIT_END);
            });
        }
        else
        {
            DBStore.instance.loadFromXML = true;
            Facade.Instance.SendNotification(EventConst.RESPATCH_INIT_END);
        }


        // Started right away; it does not wait for the load callback above.
        StartCoroutine(_PreLoadDBData());
        
    }

    /// <summary>
    /// Calls each table loader once, in list order, with one frame between them, so the parsing is
    /// spread over many frames instead of one long stall.
    /// </summary>
    private IEnumerator _PreLoadDBData()
    {
        List<DBStore.loadDelegate> delegates = new List<DBStore.loadDelegate>();
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadGuildBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadRoleBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadRoleAvatar));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHero));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadFunctionOpen));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadSpeBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadCampBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadTalentBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadOfficeBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadParameters));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadWorldBossBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadBarbarianBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadRecruitBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadRoleExp));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArtifact));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArtifactSlot));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArtifactStar));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArtifactStrengthen));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArtifactUpgrade));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadNPC));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadWorldBossCity));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadRising));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadGuideStep));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadItem));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadChapter));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroExp));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroStar));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroSoulSec));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroEvolution));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadTalent));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadAwake));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArms));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArmsProp));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadArmsSkill));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroGift));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroGiftSkill));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroGiftCost));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadEquip));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadEquipBase));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadGem));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadGemCellType));
        delegates.Add(new DBStore.loadDelegate(DBStore.instance.LoadHeroFetters));

        yield return new WaitForEndOfFrame();
        for (int i = 0; i < delegates.Count; i++)
        {
            delegates[i]();
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Requests bag items at once, then lists in netInitMSGs the init messages this player should
    /// get; some are added only when a feature is unlocked by level or a refresh is pending. The
    /// coroutine then serves each listed module from local cache or asks the server. The relics
    /// threshold is int.Parse of a camp-base value, so a non-numeric value throws here.
    /// </summary>
    public void DealBaseCacheData()
    {      
        PlayerProxy player_proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBagProxy bag_proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        bag_proxy.SendReqBagItems();
        player_proxy.netInitMSGs.Add((ushort)MessageTypeDefine.S2CItemsList);

        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.shouldRefresh)
        {
            player_proxy.netInitMSGs.Add((ushort)47620);
        }
        player_proxy.netInitMSGs.Add((ushort)MessageTypeDefine.S2CHeroList);

        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP))
        {
            player_proxy.netInitMSGs.Add((ushort)MessageTypeDefine.S2CEquipList);
        }

        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
        {
            player_proxy.netInitMSGs.Add((ushort)MessageTypeDefine.S2COfficeList);
        }

        if (player_proxy.playerBaseInfo.level >= int.Parse(DBStore.instance.getCampBase(150).Value))
        {
            player_proxy.netInitMSGs.Add((ushort)MessageTypeDefine.S2RelicsBaseInfo);
        }


        StartCoroutine(_DealBaseCacheData());
    }

    /// <summary>
    /// Each step yields a frame. For every listed module, a cache whose MD5 check passes is decoded
    /// into the ack message, handled as if it came from the server, and marked done with
    /// DealInitMSG. Otherwise a request is sent. The chapter list is always requested.
    /// </summary>
    IEnumerator _DealBaseCacheData()
    {
        yield return new WaitForEndOfFrame();
        PVEProxy pve_proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        HeroProxy hero_proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        ArtifactProxy artif_proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        HeroOfficeProxy office_proxy = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        RelicsProxy relics_proxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        PlayerProxy player_proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        ///章节发送
        pve_proxy.SendReqChapterList(false);
        yield return new WaitForEndOfFrame();
        ///武将发送
        if (player_proxy.netInitMSGs.Contains((ushort)MessageTypeDefine.S2CHeroList))
        {
            // Reading from cache only after the check passes avoids decoding stale or damaged
            // module data.
            if (player_proxy.localCacheData.CheckModuleMd5((uint)MessageTypeDefine.S2CHeroList))
            {
				NGAckHeroList heroList = new NGAckHeroList();
                CommonFunc.ReadMSGByStream<NGAckHeroList>(heroList, player_proxy.localCacheData.ReadModuleLocalData((uint)MessageTypeDefine.S2CHeroList).data);
                hero_proxy.DealAckHeroList(heroList);
                player_proxy.DealInitMSG(MessageTypeDefine.S2CHeroList);
				yield return new WaitForEndOfFrame();
            }
            else
            {
                hero_proxy.SendReqHeroList();
				yield return new WaitForEndOfFrame();
            }
        }
        ///装备发送
        if (player_proxy.netInitMSGs.Contains((ushort)MessageTypeDefine.S2CEquipList))
        {
            if (player_proxy.localCacheData.CheckModuleMd5((uint)MessageTypeDefine.S2CEquipList))
            {
                NGAckEquipList equipList = new NGAckEquipList();
                CommonFunc.ReadMSGByStream<NGAckEquipList>(equipList, player_proxy.localCacheData.ReadModuleLocalData((uint)MessageTypeDefine.S2CEquipList).data);
                artif_proxy.DealAckEquipList(equipList);
                player_proxy.DealInitMSG(MessageTypeDefine.S2CEquipList);
				yield return new WaitForEndOfFrame();
            }
            else
            {
                artif_proxy.SendReqEquipList();
				yield return new WaitForEndOfFrame();
            }
        }
        ///官员发送
        if (player_proxy.netInitMSGs.Contains((ushort)MessageTypeDefine.S2COfficeList))
        {
            if (player_proxy.localCacheData.CheckModuleMd5((uint)MessageTypeDefine.S2COfficeList))
            {
                NGAckOfficeInfo officeInfo = new NGAckOfficeInfo();
                CommonFunc.ReadMSGByStream<NGAckOfficeInfo>(officeInfo, player_proxy.localCacheData.ReadModuleLocalData((uint)MessageTypeDefine.S2COfficeList).data);
                office_proxy.DealOfficeInfo(officeInfo);
                player_proxy.DealInitMSG(MessageTypeDefine.S2COfficeList);
				yield return new WaitForEndOfFrame();
            }
            else
            {
                HeroOfficeProxy.SendReqOfficInfo();
                yield return new WaitForEndOfFrame();
            }
        }
        if (player_proxy.netInitMSGs.Contains((ushort)MessageTypeDefine.S2RelicsBaseInfo))
        {
            if (player_proxy.localCacheData.CheckModuleMd5((uint)MessageTypeDefine.S2RelicsBaseInfo))
            {
                NGAckRelicsBaseInfo relicsBaseInfo = new NGAckRelicsBaseInfo();
                CommonFunc.ReadMSGByStream<NGAckRelicsBaseInfo>(relicsBaseInfo, player_proxy.localCacheData.ReadModuleLocalData((uint)MessageTypeDefine.S2RelicsBaseInfo).data);
                relics_proxy.DealAckRelicsBaseInfo(relicsBaseInfo);
                player_proxy.DealInitMSG(MessageTypeDefine.S2RelicsBaseInfo);
                yield return new WaitForEndOfFrame();
            }
            else
            {
                RelicsProxy.SendReqRelicsInfo();
				yield return new WaitForEndOfFrame();
            }
        }
		yield return new WaitForEndOfFrame();
    }


    public void LoadAllAtlas()
    {
        AtlasManager.GetInstance().LoadAllAtlas();
    }

    /// <summary>
    /// Instantiates each loaded object. The one whose key equals userObj.ToString() becomes the
    /// mount, scaled 320. Every other object becomes the hero, scaled 256 and parented under a new
    /// empty object. The mount is attached at the hero's MountCfg.actorMeshPosPoint with zero local
    /// offset. With several non-mount entries, the last one instantiated is used as HeroObj.
    /// </summary>
    private GameObject heroMountObj(Dictionary<string, UnityEngine.Object> HeroMount, System.Object userObj)
    {
        GameObject heroMountObjs = new GameObject();
        GameObject MountObj = null;
        GameObject HeroObj = null;
        foreach (KeyValuePair<string, UnityEngine.Object> item in HeroMount)
        {
            int id = 0;
            int.TryParse(item.Key, out id);
            if (item.Key == userObj.ToString())
            {
                MountObj = GameObject.Instantiate(item.Value) as GameObject;
                MountObj.transform.localScale = Vector3.one * 320f;
                MountObj.gameObject.layer = 9;
            }
            else
            {
                HeroObj = GameObject.Instantiate(item.Value) as GameObject;
                HeroObj.transform.parent = heroMountObjs.transform;
                HeroObj.transform.localScale = Vector3.one * 256f;
                HeroObj.gameObject.layer = 9;
            }
        }

        // Only logs when MountCfg is missing; the next line reads it again anyway.
        MountCfg mountCfg = HeroObj.GetComponent<MountCfg>();
        if(null == mountCfg)
            Debug.LogError(">>>>>>>>>>>>>>>");
        MountObj.transform.parent = HeroObj.GetComponent<MountCfg>().actorMeshPosPoint;
        MountObj.transform.localPosition = Util.zeroVec3;
        MountObj.transform.localRotation = Util.indentityQuaternion;
        HeroObj.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
        HeroObj.transform.localPosition = Vector3.zero;
        return heroMountObjs;
    }

    /// <summary>
    /// Registers a resTexture2D record and reads StreamingAssets/AngerHeroIcon/&lt;ID&gt;.png. The
    /// callback runs from Update with the texture, or with null on failure.
    /// </summary>
    public void LoadTexture2D(string ID, ResLoadFinishDelegate callback, System.Object userData = null)
    {
        OneResLoadInfo resInfo = new OneResLoadInfo();
        resInfo.key = ID;
        resInfo.type = OneResLoadInfo.eType.resTexture2D;
        resInfo.callBack = callback;
        resInfo.userData = userData;
        mResLoadDic.Add(++mResLoadIndex, resInfo);

        StartCoroutine(_LoadTexure2D(ID, resInfo));
    }

    private IEnumerator _LoadTexure2D(string ID, OneResLoadInfo info)
    {
        string filepath = Application.streamingAssetsPath + "/AngerHeroIcon/" + ID + ".png";
        WWW www = new WWW(filepath);
        yield return www;
        // isLoadEnd is set on error too, so the callback still runs and receives a null object.
        if (www.error != null)
        {
            Debug.LogError("LoadTexture Failed!+" + ID + "//" + www.error);
            info.isLoadEnd = true;
        }
        else
        {
            info.isLoadEnd = true;
            info.resObj = www.texture;
        }
    }

    /// <summary>
    /// Returns without registering anything when key is empty or not in resInfoDic, so the callback
    /// is never called in those cases. Otherwise it queues a resLoad record and starts the loader.
    /// </summary>
    public void LoadResByKey(string key, ResLoadFinishDelegate callback, System.Object userData = null)
    {
        if (string.IsNullOrEmpty(key))
        {
            Debug.LogError("LoadResByKey  Not Find Resource  key is null or empty");
            return;
        }
        if (resInfoDic.ContainsKey(key))
        {
            OneResLoadInfo resInfo = new OneResLoadInfo();
            resInfo.key = key;
            resInfo.type = OneResLoadInfo.eType.resLoad;
            resInfo.callBack = callback;
            resInfo.userData = userData;
            mResLoadDic.Add(++mResLoadIndex, resInfo);

            StartCoroutine(_loadResByPath(resInfoDic[key], resInfo));
        }
        else
        {
            Debug.LogError("LoadResByKey  Not Find Resource  key = " + key);
        }
    }

    /// <summary>
    /// No key validation here. Unknown keys are simply missing from the dictionary handed to the
    /// callback.
    /// </summary>
    public void LoadResListByKeys(List<string> keys, ResListLoadFinishDelegate callback, System.Object userData)
    {
        OneResLoadInfo resInfo = new OneResLoadInfo();
        resInfo.type = OneResLoadInfo.eType.resListLoad;
        resInfo.callBack = callback;
        resInfo.userData = userData;
        mResLoadDic.Add(++mResLoadIndex, resInfo);

        StartCoroutine(_loadResListByKeys(keys, resInfo));
    }

    #region 英雄坐骑加载

    /// <summary>
    /// Shares the list loader; only the record type differs, which makes Update assemble a
    /// hero-with-mount object.
    /// </summary>
    public void LoadResHeroMountByKey(List<string> keys, ResHeroMountFinishDelegate callback, System.Object userData = null)
    {
        OneResLoadInfo resInfo = new OneResLoadInfo();
        resInfo.type = OneResLoadInfo.eType.resHeroMountLoad;
        resInfo.callBack = callback;
        resInfo.userData = userData;
        mResLoadDic.Add(++mResLoadIndex, resInfo);

        StartCoroutine(_loadResListByKeys(keys, resInfo));
    }

    #endregion

    /// <summary>
    /// Loads keys one after another. Packaged entries use Resources.Load with the extension
    /// removed, so "Model/Hero.prefab" loads "Model/Hero". Downloaded entries read the bundle's
    /// mainAsset and then Unload(false). Failed loads are stored as null, unknown keys are skipped,
    /// and a repeated key is loaded once.
    /// </summary>
    private IEnumerator _loadResListByKeys(List<string> keys, OneResLoadInfo oneResLoadInfo)
    {
        Dictionary<string, UnityEngine.Object> objs = new Dictionary<string, UnityEngine.Object>();
        foreach (string key in keys)
        {
            if (resInfoDic.ContainsKey(key))
            {
                ResInfo info = resInfoDic[key];
                if (info.client)
                {
                    UnityEngine.Object obj;
                    if (!objs.ContainsKey(key))
                    {
                        string path = info.path;
                        string loadPath = path.Substring(0, path.LastIndexOf("."));
                        obj = Resources.Load(loadPath);
                        if (obj == null)
                        {
                            Debug.LogWarning(string.Format("Load Obj null   key = {0}", key));
                        }
                        objs.Add(key, obj);
                    }
                }
                else
                {
                    if (!objs.ContainsKey(key))
                    {
                        string loadPath = "file:///" + Application.persistentDataPath + "/" + info.path + djResPostfix;
                        WWW www = new WWW(loadPath);
                        yield return www;
                        AssetBundle bundle = www.error == null ? www.assetBundle : null;
                        objs.Add(key, bundle != null ? bundle.mainAsset : null);

                        if (bundle != null) bundle.Unload(false);
                    }
                }
            }
        }
        oneResLoadInfo.resObj = objs;
        oneResLoadInfo.isLoadEnd = true;
    }

    /// <summary>
    /// Three cases. "DB/xmlData" on iPhone is read as a bundle from StreamingAssets although marked
    /// client. Other packaged entries use Resources.Load. Downloaded entries use their ".dj"
    /// bundle. Each branch sets resObj, null on failure, before isLoadEnd.
    /// </summary>
    private IEnumerator _loadResByPath(ResInfo info, OneResLoadInfo oneResLoadInfo)
    {
        if (info.client)
        {
            if (info.key.Equals("DB/xmlData") && Application.platform == RuntimePlatform.IPhonePlayer)
            {
                string loadPath = "file:///" + Application.streamingAssetsPath + "/" + info.path + djResPostfix;
                Debug.Log("start _loadResByPath"+loadPath);
                WWW www = new WWW(loadPath);
                yield return www;
                AssetBundle bundle = www.error == null ? www.assetBundle : null;

                if (bundle != null && bundle.mainAsset != null)
                {
                    Debug.Log("end _loadResByPath" + loadPath);
                }

                oneResLoadInfo.resObj = bundle != null ? bundle.mainAsset : null;
                oneResLoadInfo.isLoadEnd = true;

                if (bundle != null) bundle.Unload(false);
                www = null;
            }
            else
            {
                string path = info.path;
                string loadPath = path.Substring(0, path.LastIndexOf("."));
                UnityEngine.Object obj = Resources.Load(loadPath);

                if (obj == null)
                {
                    Debug.LogWarning(string.Format("Load Obj null   key = {0}", info.key));
                }
                oneResLoadInfo.resObj = obj;
                oneResLoadInfo.isLoadEnd = true;
            }
        }
        else
        {
            string loadPath = "file:///" + Application.persistentDataPath + "/" + info.path + djResPostfix;
            Debug.Log("start _loadResByPath" + loadPath);
            WWW www = new WWW(loadPath);
            yield return www;
            AssetBundle bundle = www.error == null ? www.assetBundle : null;

            if (bundle != null && bundle.mainAsset != null)
            {
                Debug.Log("end _loadResByPath" + loadPath);
            }

            oneResLoadInfo.resObj = bundle != null ? bundle.mainAsset : null;
            oneResLoadInfo.isLoadEnd = true;

            if (bundle != null) bundle.Unload(false);
            www = null;
        }
    }

    /// <summary>
    /// Returns "" for unknown keys and for entries whose path was "null".
    /// </summary>
    public string GetPathByKey(string key)
    {
        if (resInfoDic.ContainsKey(key))
        {
            return resInfoDic[key].path;
        }
        return string.Empty;
    }

    /// <summary>
    /// Strips the folder and extension. Example: "UI/Icons/hero01.prefab" has its last slash at 8
    /// and its dot at 15, so Substring(9, 6) gives "hero01". A path without a slash after the first
    /// character, or without an extension after it, is returned unchanged, e.g. "hero01.prefab".
    /// </summary>
    public string GetFileNameByKey(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }

        if (resInfoDic.ContainsKey(key))
        {
            string path = resInfoDic[key].path;
            int lastSlash = path.LastIndexOf("/");
            int lastDort = path.LastIndexOf('.');
            if (lastDort > 0 && lastSlash > 0 && lastDort > lastSlash)
            {
                lastSlash = lastSlash + 1;
                path = path.Substring(lastSlash, lastDort - lastSlash);
            }
            return path;
        }
        return string.Empty;
    }

    /// <summary>
    /// Loads the font bundle from StreamingAssets for packaged entries or persistentDataPath for
    /// downloaded ones, and keeps it in mFontAssetBundle. Nothing happens when the key is absent.
    /// RES_FONTS_LOADFINISH is sent only when sendMsg is true.
    /// </summary>
    private IEnumerator _loadFontsAssetBundle(bool sendMsg = false)
    {
        if (resInfoDic.ContainsKey(mAllFontsKey))
        {
            ResInfo info = resInfoDic[mAllFontsKey];
            if (info.client)
            {
                string loadPath = "file:///" + Application.streamingAssetsPath + "/" + info.path + djResPostfix;
                WWW www = new WWW(loadPath);
                yield return www;

                mFontAssetBundle = www.assetBundle;
                if (sendMsg)
                {
                    Facade.Instance.SendNotification(EventConst.RES_FONTS_LOADFINISH);
                }
            }
            else
            {
                string loadPath = "file:///" + Application.persistentDataPath + "/" + info.path + djResPostfix;
                WWW www = new WWW(loadPath);
                yield return www;

                mFontAssetBundle = www.assetBundle;
                if (sendMsg)
                {
                    Facade.Instance.SendNotification(EventConst.RES_FONTS_LOADFINISH);
                }
            }
        }
    }

    /// <summary>
    /// Runs finished-load callbacks on the main loop. Because of the break after the first finished
    /// record, at most one callback runs per frame. Keys are collected and removed after the loop,
    /// since removing from a Dictionary while enumerating its Keys breaks the enumerator.
    /// </summary>
    public void Update()
    {
        if (mResLoadDic.Count > 0)
        {
            Stack<int> finishStack = new Stack<int>();
            foreach (int key in mResLoadDic.Keys)
            {
                OneResLoadInfo info = mResLoadDic[key];
                try
                {
                    if (info.isLoadEnd)
                    {
                        switch (info.type)
                        {
                            case OneResLoadInfo.eType.resLoad:
                                ResLoadFinishDelegate callback = info.callBack as ResLoadFinishDelegate;
                                if (callback != null)
                                {
                                    callback(info.key, info.resObj as UnityEngine.Object, info.userData);
                                }
                                break;
                            case OneResLoadInfo.eType.resListLoad:
                                ResListLoadFinishDelegate listcallback = info.callBack as ResListLoadFinishDelegate;
                                Dictionary<string, UnityEngine.Object> objs = info.resObj as Dictionary<string, UnityEngine.Object>;
                                if (listcallback != null)
                                {
                                    listcallback(objs, info.userData);
                                }
                                break;
                            case OneResLoadInfo.eType.sceneLoad:
                                SceneLoadFinishDelegate sceneCallback = info.callBack as SceneLoadFinishDelegate;
                                if (sceneCallback != null)
                                {
                                    sceneCallback(info.key);
                                }
                                break;
                            case OneResLoadInfo.eType.resHeroMountLoad:
                                ResHeroMountFinishDelegate callbacks = info.callBack as ResHeroMountFinishDelegate;
                                Dictionary<string, UnityEngine.Object> obj = info.resObj as Dictionary<string, UnityEngine.Object>;
                                // A null result makes this line throw; the catch below then drops
                                // the record without calling the callback.
                                List<string> keys = new List<string>(obj.Keys);
                                if (callbacks != null)
                                {
                                    callbacks(keys, heroMountObj(obj, info.userData), info.userData);
                                }
                                break;
                            case OneResLoadInfo.eType.resTexture2D:
                                ResLoadFinishDelegate callback2d = info.callBack as ResLoadFinishDelegate;
                                if (callback2d != null)
                                {
                                    callback2d(info.key, info.resObj as UnityEngine.Object, info.userData);
                                }
                                break;
                        }
                        finishStack.Push(key);
                        break;
                    }
                }
                catch (Exception e)
                {
                    // Removes the failing record so it is not retried each frame. The return right
                    // after stops the enumeration, which the removal has invalidated.
                    // UnityExceptions are rethrown; others are logged, and the remaining records
                    // wait for the next frame.
                    mResLoadDic.Remove(key);
                    UnityException ue = e as UnityException;
                    if (ue != null)
                    {
                        throw ue;
                    }
                    Debug.LogError(e.StackTrace);
                    return;
                }
            }
            while (finishStack.Count > 0)
            {
                mResLoadDic.Remove(finishStack.Pop());
            }
        }
    }
}
