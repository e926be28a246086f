/*
 * A network proxy registered as FindFirendProxy that subscribes to no messages and handles none;
 * its only state is the public isRecvData flag.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

public class FindFirendProxy : NetProxy
{
    List<int> mListMSGInitersts = new List<int>();


    public static string NAME = "FindFirendProxy";

    public FindFirendProxy() : base(NAME)
    {
    }

    public bool isRecvData = false;

    /// <summary>
    /// 获取该Proxy感兴趣的消息列表
    /// </summary>
    /// <returns></returns>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {

    }
}
