/*
 * Caches each module's data in a local file and keeps a table of server-supplied MD5 digests, one
 * per module ID. The table is loaded from a message, rebuilt into one, or updated entry by entry.
 * Checks compare a module's stored digest with the MD5 of its local file. Reading, writing,
 * checking and deleting all resolve the file through GetModuleLocalDataPath, so the player proxy
 * must already be registered with a user ID.
 */
using System.Collections.Generic;
using System.IO;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class LocalData
{
    //服务器文件MD5值！
    Dictionary<uint, string> serverMd5Dic = new Dictionary<uint, string>();

    public LocalData()
    {

    }

    /// <summary>
    /// 存储服务器配置文件的MD5摘要！
    /// </summary>
    /// <param name="msg"></param>
    public void SetServerMd5Dic(NGLocalDataFileMd5s msg)
    {
        serverMd5Dic.Clear();
        // Pairs IDs with digests by index: IDs past the end of md5s are dropped, and a repeated ID
        // keeps its first digest, e.g. moduleIDs [5,7,5] with md5s [a,b,c] gives {5:a, 7:b}.
        for (int i = 0; i < msg.moduleIDs.Count; ++i)
        {
            if ((i < msg.md5s.Count) && (!serverMd5Dic.ContainsKey(msg.moduleIDs[i])))
            {
                serverMd5Dic.Add(msg.moduleIDs[i], msg.md5s[i]);
            }
        }
    }

    /// <summary>
    /// 获取服务器配置文件MD5列表！
    /// </summary>
    /// <returns></returns>
    public NGLocalDataFileMd5s GetServerMd5Dic()
    {
        NGLocalDataFileMd5s msg = new NGLocalDataFileMd5s();
        foreach (KeyValuePair<uint, string> var in serverMd5Dic)
        {
            msg.moduleIDs.Add(var.Key);
            msg.md5s.Add(var.Value);
        }
        return msg;
    }

    /// <summary>
    /// 更新服务器最新的Module的MD5
    /// </summary>
    /// <param name="moduleID"></param>
    /// <param name="md5"></param>
    public void SetModuleMd5(uint moduleID, string md5)
    {
        // Overwrites an existing digest or adds a new entry, so a later server value replaces the
        // earlier one.
        if (serverMd5Dic.ContainsKey(moduleID))
        {
            serverMd5Dic[moduleID] = md5;
        }
        else
        {
            serverMd5Dic.Add(moduleID, md5);
        }
    }
    
    /// <summary>
    /// 检查本地服务指定Module本地切片与指定MD5是否相同！
    /// </summary>
    /// <param name="moduleID"></param>
    /// <returns></returns>
    public bool CheckModuleMd5(uint moduleID)
    {
        if (serverMd5Dic.ContainsKey(moduleID))
        {
            // A module with no stored digest counts as a mismatch and returns false.
            return CheckModuleMd5(moduleID, serverMd5Dic[moduleID]);
        }
        return false;
    }
    private bool CheckModuleMd5(uint moduleID, string md5)
    {
        // An empty digest is treated as a mismatch and the file is not hashed.
        if (string.IsNullOrEmpty(md5))
        {
            return false;
        }
        string filePath = GetModuleLocalDataPath(moduleID);
        if (md5.Equals(CommonFunc.md5file(filePath)))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 指定moduleID从本地文件中获取数据！
    /// </summary>
    /// <param name="moduleID"></param>
    /// <returns></returns>
    public ClientReadCacheDataItem ReadModuleLocalData(uint moduleID)
    {
        string filePath = GetModuleLocalDataPath(moduleID);
        ClientReadCacheDataItem msg = null;
        // Returns null when no file exists, so callers must handle a module with no local cache.
        if (File.Exists(filePath))
        {
            msg = new ClientReadCacheDataItem();
            CommonFunc.ReadMSGByStream(msg, File.ReadAllBytes(filePath));
        }
        return msg;
    }

    /// <summary>
    /// 写入指定moduleID的文件数据！
    /// </summary>
    /// <param name="dataItem"></param>
    /// <returns></returns>
    public string WriteModuleLocalData(ClientWriteCacheDataItem dataItem)
    {
        string filePath = GetModuleLocalDataPath(dataItem.key);
        MemoryStream msgStream = CommonFunc.GetMSGStream(dataItem);
        // Rewinds so the copy starts at the first byte whatever position the stream was left at.
        msgStream.Seek(0, SeekOrigin.Begin);
        byte[] bytes = new byte[msgStream.Length];
        msgStream.Read(bytes, 0, bytes.Length);
        File.WriteAllBytes(filePath, bytes);
        // The digest comes from the in-memory stream, not from reading the file back; an empty
        // string means the file was not found after writing.
        if(File.Exists(filePath))
        {
            //获取写入文件的MD5
            return CommonFunc.md5ms(msgStream);
        }
        return string.Empty;
    }

    /// <summary>
    /// 指定moduleID本地文件路径！
    /// </summary>
    /// <param name="moduleID"></param>
    /// <returns></returns>
    public string GetModuleLocalDataPath(uint moduleID)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        uint userID = playerProxy.playerBaseInfo.userID;
        // The user ID keeps players' files apart, e.g. user 42 and module 7 give
        // persistentDataPath + "/42Module7".
        string filePath = UnityEngine.Application.persistentDataPath + "/" + userID.ToString() + "Module" + moduleID.ToString();
        return filePath;
    }
    /// <summary>
    /// 指定moduleID禁用本地
    /// </summary>
    /// <param name="moduleID"></param>
    /// <returns></returns>
    public bool DisableModuleLocalData(uint moduleID)
    {
        try
        {
            string filePath = GetModuleLocalDataPath(moduleID);
            // Repeats until the file is gone; a missing file returns true, and any exception
            // returns false.
            while(File.Exists(filePath))
            {
				File.Delete(filePath);
            }
        }
        catch(System.Exception)
        {
            return false;
        }
        return true;
    }
}
