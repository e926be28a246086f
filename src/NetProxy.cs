/*
 * Base for proxies that receive server messages. On registration it subscribes one Observer that
 * calls HandleMSG for every ID from ListMSGInterests; on removal it unsubscribes those IDs.
 * Subclasses override ListMSGInterests and HandleMSG.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

[Serializable]
public class NetProxy : Proxy, INetProxy
{
    public new const string NAME = "NetProxy";

    public NetProxy()
        : this(NAME)
    {
    }

    /// <summary>
    /// 同步线程
    /// </summary>
    protected readonly object mSyncRoot = new object();

    public NetProxy(string netProxyName)
        : base(netProxyName)
    {
       
    }

    public override void OnRegister()
    {
        base.OnRegister();
        // The lock makes registering and removing on one instance run one at a time.
        lock (mSyncRoot)
        {
            IList<int> _interests = ListMSGInterests();
            // With no interests, no observer is created.
            if (_interests.Count > 0)
            {
                // A single observer, calling HandleMSG on this proxy, is shared by all the IDs.
                IObserver msgObserver = new Observer("HandleMSG", this);//注册
                for (int i = 0; i < _interests.Count;++i )
                {
                    Game.GetNetManager().RegisterObserver(_interests[i], msgObserver );
                }
            }
        }
    }

    public override void OnRemove()
    {
        base.OnRemove();
        lock (mSyncRoot)
        {
            // Uses the list again, so the IDs must match those given at registration.
            IList<int> interests = ListMSGInterests();
            for (int i = 0; i < interests.Count; ++i)
            {
                Game.GetNetManager().RemoveObserver(interests[i], this);
            }
        }
    }
    /// <summary>
    /// 关注通知列表
    /// </summary>
    /// <returns></returns>
    public virtual IList<int> ListMSGInterests()
    {
        // By default there are no interests, so OnRegister subscribes nothing.
        return new List<int>();
    }

    /// <summary>
    /// 处理网络返回消息
    /// </summary>
    /// <param name="Notification"></param>
    public virtual void HandleMSG(INotification notification)
    {
    }

}
