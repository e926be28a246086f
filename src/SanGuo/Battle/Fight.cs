using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.Battle
{
    /// <summary>
    /// One fight (wave) of a battle: the two formations, the steps in order and whether the
    /// player's side won it. A null selfForm keeps the formation of the fight before.
    /// </summary>
    [ProtoContract]
    public class Fight
    {
        [ProtoMember(1)]
        public Form selfForm;

        [ProtoMember(2)]
        public Form enemyForm;

        [ProtoMember(3)]
        public List<Action> actions = new List<Action>();

        [ProtoMember(4)]
        public bool win;
    }
}
