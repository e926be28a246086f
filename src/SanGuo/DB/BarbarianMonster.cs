/*
 * Defines one barbarian monster row for protobuf-net: required integers Id, Type, FightSetID,
 * MonsterIcon and Damage, a required Name, and a repeated Award list of IDCount entries. Tags
 * follow declaration order from 1 to 7, with Award at tag 6 between Name and Damage. Unknown tags
 * are held in an extension object for a later write.
 */
#pragma warning disable CS1591, CS0612, NoWarn, 618
namespace SanGuo.DB
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BarbarianMonster")]
    public class BarbarianMonster : global::ProtoBuf.IExtensible
    {
        private int _Id;
        private int _Type;
        private int _FightSetID;
        private int _MonsterIcon;
        private string _Name;
        /// <summary>
        /// Get-only Award list. Merging a message into an object that already holds awards appends
        /// to this list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IDCount> _Award = new global::System.Collections.Generic.List<IDCount>();
        private int _Damage;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FightSetID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int FightSetID
        {
            get { return _FightSetID; }
            set { _FightSetID = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"MonsterIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int MonsterIcon
        {
            get { return _MonsterIcon; }
            set { _MonsterIcon = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Name")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [global::ProtoBuf.ProtoMember(6, Name=@"Award")]
        public global::System.Collections.Generic.List<IDCount> Award
        {
            get { return _Award; }
        }

        /// <summary>
        /// Required int with TwosComplement encoding. A Damage of 0 is still written, and a
        /// negative value costs ten bytes as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Damage
        {
            get { return _Damage; }
            set { _Damage = value; }
        }

        /// <summary>
        /// Unknown tags read from a message are held here and are written again along with the
        /// declared fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, NoWarn, 618
