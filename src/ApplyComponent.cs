/*
 * Shows the pending friend applications in one wrapped list. Entries from the proxy's ApplyDic
 * come first, followed by the TempApplyDic values, and InitItemData uses the stored ApplyDic count
 * as the dividing index. Temporary rows get a reference to this component so their delete action
 * can call back into DeletTemp. DeletTemp then rebuilds the list from the proxy.
 */
using UnityEngine;
using SanGuo.Protocol;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class ApplyComponent : MonoBehaviour {

    public PUIWrapContent m_PUI;
    List<NGTFriend> m_freindList = new List<NGTFriend>();
    public GameObject m_deleteAll;
    /// <summary>
    /// Number of ApplyDic entries at the last Init, and so the index where temporary entries begin
    /// in m_freindList. For example, with 3 applies and 2 temps, indexes 0–2 are Apply rows and
    /// indexes 3–4 are TempApply rows.
    /// </summary>
    int friendDicCount;
    int tempDicCount;

    void Start()
    {
        UIEventListener.Get(m_deleteAll).onClick = onClickDeleteAll;
    }

    public void Init(FriendProxy proxy)
    {
        Dictionary<uint, NGTInviter> friendApplyDic = proxy.ApplyDic;
        Dictionary<uint, NGTFriend> tempApplyDic = proxy.TempApplyDic;
        m_freindList.Clear();
        friendDicCount = friendApplyDic.Count;
        tempDicCount = tempApplyDic.Count;
        foreach (var item in friendApplyDic.Values)
        {
            m_freindList.Add(item.inviter);
        }

        m_freindList.AddRange(tempApplyDic.Values);
        PublicFunction.SetPUIWrapContent(m_PUI, false, m_freindList.Count, 4, null, InitItemData);
    }
    void onClickDeleteAll(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // The reply is skipped when the last Init found no ApplyDic entries; temporary entries are
        // not counted in this check.
        if (friendDicCount != 0 )
        {
            FriendProxy.SendReqFriendReply(0, 2);
        }
    }
    void InitItemData(GameObject item, int index)
    {
        if (index < this.friendDicCount)
        {
            item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.Apply, m_freindList[index],index);
        }
        else if (index >= this.friendDicCount)
        {
            item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.TempApply, m_freindList[index], index,this);
        }
    }
    public void DeletTemp(uint uid)
    {
        FriendProxy mproxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        if (mproxy.TempApplyDic != null && mproxy.TempApplyDic.ContainsKey(uid))
        {
            mproxy.TempApplyDic.Remove(uid);
            // Init rebuilds the whole list after each removal, so a uid held in both dictionaries
            // causes two rebuilds.
            Init(mproxy);
        }
        if (mproxy.TempApplyRefuseDic != null && mproxy.TempApplyRefuseDic.ContainsKey(uid))
        {
            mproxy.TempApplyRefuseDic.Remove(uid);
            Init(mproxy);
        }
    }
}
