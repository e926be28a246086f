/*
 * Lists friends from a dictionary in a wrapped list and shows the "Friend00020" text when the list
 * is empty. ClickItem records the clicked row's index and sends an employ-observe request for that
 * friend's uid. ShowDetail later opens the detail panel from that stored index.
 */
using UnityEngine;
using SanGuo.Protocol;
using System.Collections.Generic;
public class FriendComponent : MonoBehaviour {
    public UILabel m_null;
    public FriendDetailComponent detailComp;
    public PUIWrapContent m_PUI;
    List<NGTFriend> m_freindList = new List<NGTFriend>();
    /// <summary>
    /// Copied from FriendItem.m_index, so it points into m_freindList as that list stood when the
    /// row was set up.
    /// </summary>
    int clickIndex;
    public bool haveClickDetail;
    public void Init(Dictionary<uint, NGTFriend> friendDic)
    {
        m_freindList.Clear();
        m_freindList.AddRange(friendDic.Values);
        PublicFunction.SetPUIWrapContent(m_PUI, false, m_freindList.Count, 5, null, InitItemData);
        if (m_freindList.Count == 0)
        {
            m_null.text = Game.GetLanguageByKey("Friend00020");
        }
        else
        {
            m_null.text = string.Empty;
        }
    }
    public void ShowDetail()
    {
        detailComp.gameObject.SetActive(true);
        // If the list has shrunk since the click, the panel is still shown but not re-initialised.
        if (clickIndex < m_freindList.Count)
        {
            detailComp.Init(m_freindList[clickIndex]);
        }
    }
    void ClickItem(GameObject obj)
    {
        //播放声音
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Records that a detail view was requested; only the flag is set here.
        haveClickDetail = true;
        uint friendUid = 0;
        friendUid = obj.GetComponentInChildren<FriendItem>().friendData.idnm.uid;
        clickIndex = obj.GetComponentInChildren<FriendItem>().m_index;
        List<uint> uidList = new List<uint>();
        uidList.Add(friendUid);
        FriendProxy.SendReqEmployObserve(uidList);
    }
    void InitItemData(GameObject item, int index)
    {
        item.GetComponentInChildren<FriendItem>().Init(FriendItem.FriendListType.Friend, m_freindList[index],index);
    }
}
