/*
 * Gathers room state as the bossid, leaderID, limitlv and advanceID uints plus four lists
 * (members, then MonsterDead, MonsterLock and MonsterHP records), each list starting empty rather
 * than null.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckRoomInfo
    {
        public uint bossid;
        public uint leaderID;
        public uint limitlv;
        public List<MemberInfo> members = new List<MemberInfo>();
        public List<MonsterDead> momsterdead = new List<MonsterDead>();
        public List<MonsterLock> monsterlock = new List<MonsterLock>();
        public List<MonsterHP> monsterhp = new List<MonsterHP>();
        public uint advanceID;
    }
}
