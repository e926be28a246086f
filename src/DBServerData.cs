using UnityEngine;
public class DBServerData
{
    // 排序ID
    public int SortID;

    // 服务器ID
    public int ServerID;

    // 是否存在角色
    public bool ExistRole;

    // 服务器的状态：标准、拥挤、推荐
    public int ServerStatus;

    // 服务器名称
    public string ServerName;

    // 主机地址
    public string HostAddresses;

    // 逻辑服务器IP
    public string IP;

    // 逻辑服务器端口
    public int Port;

    /// <summary>
    /// Display text for ServerStatus.
    /// </summary>
    public string statusDes;

    public string ServerType;
	
	// 是否开启充值返利
	public bool OpenDayCharge;
}
