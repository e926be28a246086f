/*
 * Caches team PVE room summaries by room id and shows them in the order of the server's latest
 * list. A list request goes out through SendRoomType or SendRoomRefresh. AckRoomList records the
 * ids and asks for details only for rooms that are missing or whose timestamp changed.
 * AckRoomSummary then stores them. TeamPveRoomList joins the two, so rooms whose details have not
 * yet arrived are left out.
 */
using SanGuo.Protocol;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    public class TeamRoomLobby
    {
        public TeamRoomLobby()
        {

        }

        //房间类型
        private int m_Lobby;
        public int GetLobbyType { get { return m_Lobby; } }

        private List<TeamPVERoom> m_teamPveRoom = new List<TeamPVERoom>();
        private Dictionary<uint, TeamPVERoom> m_teamRoomDic = new Dictionary<uint, TeamPVERoom>();
        /// <summary>
        /// Room ids from the last list reply, in server order.
        /// </summary>
        private List<uint> serverRoomID = new List<uint>();

        /// <summary>
        /// Example: server ids [5, 7] with only 5 cached returns [room 5] until the summary for 7
        /// arrives.
        /// </summary>
        public List<TeamPVERoom> TeamPveRoomList()
        {
            List<TeamPVERoom> list = new List<TeamPVERoom>();
            if (serverRoomID.Count > 0)
            {
                for (int i = 0; i < serverRoomID.Count; i++)
                {
                    if (m_teamRoomDic.ContainsKey(serverRoomID[i]))
                    {
                        list.Add(m_teamRoomDic[serverRoomID[i]]);
                    }
                }
            }
            return list;
        }

        //玩家信息
        private TeamPlayerOneself m_teamPlayerOther = new TeamPlayerOneself();
        public void SetMyPlayer(TeamPlayerOneself player)
        {
            m_teamPlayerOther = player;
        }

        //-----------------------------------------------------点击发送接口----------------//

        /// <summary>
        /// 请求房间列表
        /// </summary>
        /// <param name="type"></param>
        public void SendRoomType(int type)
        {
            // Both request methods remember the lobby type and differ only in the second argument
            // passed to SendRoomList, 0 here and 1 for a refresh.
            m_Lobby = type;
            TeamPVEProxy.SendRoomList((uint)type, 0);
        }

        public void SendRoomRefresh(int type)
        {
            m_Lobby = type;
            TeamPVEProxy.SendRoomList((uint)type, 1);
        }

        public void AckRoomList(List<RoomItem> list)
        {
            // Once more than 300 rooms are cached, the whole cache is dropped, so every room in
            // this list is requested again.
            if (m_teamRoomDic.Count > 300)
            {
                m_teamRoomDic.Clear();
            }
            serverRoomID.Clear();
            List<uint> sendList = new List<uint>();
            if (list.Count > 0)
            {

                for (int i = 0; i < list.Count; i++)
                {
                    serverRoomID.Add(list[i].roomId);

                    if (!m_teamRoomDic.ContainsKey(list[i].roomId))
                    {
                        sendList.Add(list[i].roomId);
                        continue;
                    }
                    // A cached room whose timestamp differs from the list entry is fetched again;
                    // equal timestamps reuse the cached summary.
                    if (m_teamRoomDic[list[i].roomId].Timestamp != list[i].timestamp)
                    {
                        sendList.Add(list[i].roomId);
                        continue;
                    }

                }
            }
            // No request is sent when every listed room is cached and current, including when the
            // list is empty.
            if (sendList.Count != 0) SendRoomSummary(sendList);
        }

        //向服务器请求详细数据
        private void SendRoomSummary(List<uint> roomSummary)
        {
            TeamPVEProxy.SendRoomSummary(roomSummary);
        }

        public void AckRoomSummary(List<RoomSummary> list)
        {
            if (list.Count > 0)
            {

                for (int i = 0; i < list.Count; i++)
                {
                    AddRoom(list[i]);
                }
            }
        }
        private void AddRoom(RoomSummary data)
        {
            // A new room object always replaces any cached one with the same id.
            TeamPVERoom room = new TeamPVERoom(data);
            if (m_teamRoomDic.ContainsKey(data.roomId))
            {
                m_teamRoomDic[data.roomId] = room;
            }
            else
            {
                m_teamRoomDic.Add(data.roomId, room);
            }
        }
    }
}
