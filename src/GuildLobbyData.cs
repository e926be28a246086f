/*
 * Works out the local player's guild lobby roles from the server's lobby info, then builds a
 * permission flag for each power set ID. The player counts as colonel, tleader or brainman by
 * matching their user ID against the lobby info's leader and role lists.
 */
using SanGuo.Protocol;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB; 

public class GuildLobbyData
{
    public NGAckLeagueLobbyInfo serverInfo;
    public bool colonel;
    public bool tleader;
    public List<uint> tleaderS = new List<uint>();
    public bool brainman;
    public List<uint> brainmanS = new List<uint>();
    public Dictionary<uint, bool> tleaderPermissionDic = new Dictionary<uint, bool>();


    public GuildLobbyData(NGAckLeagueLobbyInfo info)
    {
        serverInfo = info;
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        tleader = false;
        tleaderS = new List<uint>();
        for (int i = 0; i < info.tleaders.Count; i++)
        {
            tleaderS.Add(info.tleaders[i]);
            if (proxy.playerBaseInfo.userID == info.tleaders[i])
            {
                tleader = true;
            }
        }
        if (proxy.playerBaseInfo.userID == info.leaderID)
        {
            colonel = true;
        }
        else
        {
            colonel = false;
        }
        // brainman stays false unless a match is found.
        for (int i = 0; i < info.brainmans.Count; i++)
        {
            if (proxy.playerBaseInfo.userID == info.brainmans[i])
            {
                brainman = true;
                break;
            }
        }
        // Each power set starts false and becomes true when any role the player holds has its
        // GuildBase value, parsed as an int, in the set's Type list. Example: a colonel whose
        // GuildBase value is "1" gets true for a set with Type [1, 3]. int.Parse throws on a
        // non-numeric value.
        foreach (var powerSet in DBStore.instance.PowerSetDic())
        {
            tleaderPermissionDic.Add((uint)powerSet.Key, false);
            if (colonel && powerSet.Value.Type.Contains(int.Parse(DBStore.instance.getGuildBase((int)GuildBaseEnum.colonel).Value)))
            {
                tleaderPermissionDic[(uint)powerSet.Key] = true;
            }
            if (tleader && powerSet.Value.Type.Contains(int.Parse(DBStore.instance.getGuildBase((int)GuildBaseEnum.tleader).Value)))
            {
                tleaderPermissionDic[(uint)powerSet.Key] = true;
            }

            if (brainman && powerSet.Value.Type.Contains(int.Parse(DBStore.instance.getGuildBase((int)GuildBaseEnum.brainman).Value)))
            {
                tleaderPermissionDic[(uint)powerSet.Key] = true;
            }
        }

    }

}
