/*
 * Defines protobuf-net data contracts for arena, weapon and artifact records. Each class stores
 * plain fields behind properties whose ProtoMember tags fix the wire layout. List members are
 * created once and have no setters, so deserialization fills them in place. Every class implements
 * IExtensible by passing its extensionObject field to Extensible.GetExtensionObject, which keeps
 * unknown tags on read and writes them back on save. The classes never call one another; they
 * share IDCount only as the element type of their pair lists. ArenaBase also nests EnumKeys, a
 * numbered enum contract that no shown code ties to any field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace SanGuo.DB {
    /// <summary>
    /// One ID with three text columns (Key, Value and Des). Value is held as a string, so a caller
    /// that needs a number must parse it itself. All four members are IsRequired, so protobuf-net
    /// writes each of them even when it holds its default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaBase")]
    public class ArenaBase : global::ProtoBuf.IExtensible {
        private int _ID;
        private string _Key;
        private string _Value;
        private string _Des;
        /// <summary>
        /// Holds fields read from the stream whose tags this class does not declare, so a save
        /// after a load can write them out again. It stays null until GetExtensionObject is asked
        /// to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the int as a plain varint. Small positive IDs take one or two
        /// bytes, while any negative value takes the full ten. Because IsRequired is set, an ID of
        /// 0 is still written rather than left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Tags 2 to 4 are strings with DataFormat.Default, so each is written as a length-prefixed
        /// UTF-8 field. Changing a tag number would make existing serialized data load into the
        /// wrong member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Key {
            get { return _Key; }
            set { _Key = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Value {
            get { return _Value; }
            set { _Value = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Des", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Des {
            get { return _Des; }
            set { _Des = value; }
        }

        /// <summary>
        /// Explicit interface implementation, so it is reached only through an IExtensible
        /// reference. With createIfMissing false it can return null when no unknown fields were
        /// read. With true, it allocates the store into extensionObject by ref, so later calls see
        /// the same instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Nested enum registered as its own contract. Each ProtoEnum Value equals the C# value, so
        /// a member's wire number and its numeric value stay the same.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"EnumKeys")]
        public enum EnumKeys {

            /// <summary>
            /// The values run from 1 to 43 with no gaps and no zero member. A default(EnumKeys) of
            /// 0 therefore matches no named key.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_REWARDTIME", Value = 1)]
            ARENABASE_REWARDTIME = 1,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_CHALLENGESTAMINA", Value = 2)]
            ARENABASE_CHALLENGESTAMINA = 2,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_UPLOCKLEVEL", Value = 3)]
            ARENABASE_UPLOCKLEVEL = 3,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENACHALLENGENUM", Value = 4)]
            ARENABASE_ARENACHALLENGENUM = 4,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENAREPORTNUM", Value = 5)]
            ARENABASE_ARENAREPORTNUM = 5,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_REWARDRESETTIME", Value = 6)]
            ARENABASE_REWARDRESETTIME = 6,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENAWARSCENE", Value = 7)]
            ARENABASE_ARENAWARSCENE = 7,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENAWARSCENEID", Value = 8)]
            ARENABASE_ARENAWARSCENEID = 8,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_DOWNMATCHINGNUM", Value = 9)]
            ARENABASE_DOWNMATCHINGNUM = 9,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_UPMATCHINGNUM", Value = 10)]
            ARENABASE_UPMATCHINGNUM = 10,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_SUBUPMATCHINGNUM", Value = 11)]
            ARENABASE_SUBUPMATCHINGNUM = 11,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENACHALLENGEDIAMOND", Value = 12)]
            ARENABASE_ARENACHALLENGEDIAMOND = 12,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENAFIGHTWINDROPBOXID", Value = 13)]
            ARENABASE_ARENAFIGHTWINDROPBOXID = 13,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENAFIGHTLOSEDROPBOXID", Value = 14)]
            ARENABASE_ARENAFIGHTLOSEDROPBOXID = 14,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_REPORTPRESERVENUM", Value = 15)]
            ARENABASE_REPORTPRESERVENUM = 15,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_REPORTPRESERVETIME", Value = 16)]
            ARENABASE_REPORTPRESERVETIME = 16,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_MAXRANK", Value = 17)]
            ARENABASE_MAXRANK = 17,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_MATCHVALUE", Value = 18)]
            ARENABASE_MATCHVALUE = 18,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_MATCHRANK", Value = 19)]
            ARENABASE_MATCHRANK = 19,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_UPGRADEREWARD1", Value = 20)]
            ARENABASE_UPGRADEREWARD1 = 20,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_UPGRADEREWARD2", Value = 21)]
            ARENABASE_UPGRADEREWARD2 = 21,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ONEDAYCOUNT", Value = 22)]
            ARENABASE_ONEDAYCOUNT = 22,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_UPGRADEFIGHTREFRESHTIME", Value = 23)]
            ARENABASE_UPGRADEFIGHTREFRESHTIME = 23,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_CLOSECHALLENGEBUTTON", Value = 24)]
            ARENABASE_CLOSECHALLENGEBUTTON = 24,

            /// <summary>
            /// ARENABASE_ARENA1 through ARENABASE_ARENA13 take the consecutive values 25 to 37. A
            /// member's number is its suffix plus 24, for example ARENA5 = 29.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA1", Value = 25)]
            ARENABASE_ARENA1 = 25,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA2", Value = 26)]
            ARENABASE_ARENA2 = 26,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA3", Value = 27)]
            ARENABASE_ARENA3 = 27,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA4", Value = 28)]
            ARENABASE_ARENA4 = 28,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA5", Value = 29)]
            ARENABASE_ARENA5 = 29,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA6", Value = 30)]
            ARENABASE_ARENA6 = 30,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA7", Value = 31)]
            ARENABASE_ARENA7 = 31,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA8", Value = 32)]
            ARENABASE_ARENA8 = 32,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA9", Value = 33)]
            ARENABASE_ARENA9 = 33,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA10", Value = 34)]
            ARENABASE_ARENA10 = 34,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA11", Value = 35)]
            ARENABASE_ARENA11 = 35,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA12", Value = 36)]
            ARENABASE_ARENA12 = 36,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ARENA13", Value = 37)]
            ARENABASE_ARENA13 = 37,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_ELITEARENAID", Value = 38)]
            ARENABASE_ELITEARENAID = 38,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_CHALLENGETIMEGAIN", Value = 39)]
            ARENABASE_CHALLENGETIMEGAIN = 39,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_CHALLENGETIMESMAX", Value = 40)]
            ARENABASE_CHALLENGETIMESMAX = 40,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_INITIALCHALLENGETIMES", Value = 41)]
            ARENABASE_INITIALCHALLENGETIMES = 41,

            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_CHALLENGETIMEPRICE", Value = 42)]
            ARENABASE_CHALLENGETIMEPRICE = 42,

            /// <summary>
            /// Last and highest key. A new member needs a fresh number above 43 so that stored
            /// values keep meaning the same key.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"ARENABASE_CHALLENGETIMERESETTIME", Value = 43)]
            ARENABASE_CHALLENGETIMERESETTIME = 43,
        }

    }

    /// <summary>
    /// Pairs the required ints ID, RewardID, Rank and RankShow with four IDCount lists. On the wire
    /// the lists take tags 4 to 7 and RankShow takes tag 8, so declaration order and tag order
    /// agree.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaReward")]
    public class ArenaReward : global::ProtoBuf.IExtensible {
        private int _ID;
        private int _RewardID;
        private int _Rank;
        /// <summary>
        /// The four list fields are readonly and created at construction, so each is empty rather
        /// than null on a new or freshly read instance. Code that needs different contents must
        /// Clear and Add, since the reference cannot be replaced.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IDCount> _NumGet = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _NumGet1 = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _RewardNum = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _RewardItem = new global::System.Collections.Generic.List<IDCount>();
        private int _RankShow;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RewardID {
            get { return _RewardID; }
            set { _RewardID = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rank {
            get { return _Rank; }
            set { _Rank = value; }
        }

        /// <summary>
        /// No setter: protobuf-net reads through the getter and adds each decoded IDCount into the
        /// existing list. Merging a stream into an instance that already has entries therefore
        /// appends to them instead of replacing them. An empty list writes nothing for tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"NumGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> NumGet {
            get { return _NumGet; }
        }

        /// <summary>
        /// Same shape as NumGet but under tag 5. The two lists are kept apart only by their tag
        /// numbers, so swapping the tags would swap their contents on load.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"NumGet1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> NumGet1 {
            get { return _NumGet1; }
        }

        /// <summary>
        /// Tags 6 and 7 behave like NumGet. Each entry is written as its own nested item under the
        /// tag, one after another in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"RewardNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> RewardNum {
            get { return _RewardNum; }
        }

        [global::ProtoBuf.ProtoMember(7, Name = @"RewardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> RewardItem {
            get { return _RewardItem; }
        }

        /// <summary>
        /// Declared after the lists and given tag 8. It is required like the other scalars, so a
        /// zero RankShow is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"RankShow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RankShow {
            get { return _RankShow; }
            set { _RankShow = value; }
        }
        /// <summary>
        /// Same lazy extension store as in ArenaBase. Tags outside 1 to 8 found on read are kept
        /// here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The smallest contract here, with three required ints. Because all three are IsRequired, a
    /// record whose fields are all zero still writes three fields instead of an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaTopReward")]
    public class ArenaTopReward : global::ProtoBuf.IExtensible {
        private int _ID;
        private int _Rank;
        private int _DiamondReward;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Rank {
            get { return _Rank; }
            set { _Rank = value; }
        }

        /// <summary>
        /// TwosComplement keeps negative amounts readable but costs ten bytes each. ZigZag would be
        /// the compact choice for negatives, and changing the format would break data already
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"DiamondReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int DiamondReward {
            get { return _DiamondReward; }
            set { _DiamondReward = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    #region 武器
    /// <summary>
    /// Record with scalar columns, four string fields at tags 4 to 7, and two IDCount lists at tags
    /// 8 and 9. RequiredHeroLv comes last at tag 10.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Arms")]
    public class Arms : global::ProtoBuf.IExtensible {
        private int _Id;
        private int _Type;
        private int _Level;
        private string _ArmName;
        private string _ArmDes;
        private string _ArmIcon;
        private string _ArmIconFight;
        /// <summary>
        /// CostMaterial and RecycleItem both start empty and are only filled in place, either by
        /// the deserializer or by callers adding entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IDCount> _CostMaterial = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _RecycleItem = new global::System.Collections.Generic.List<IDCount>();
        private int _RequiredHeroLv;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type {
            get { return _Type; }
            set { _Type = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// The four strings are IsRequired. Values read from the stream are stored as given,
        /// including empty strings.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"ArmName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ArmName {
            get { return _ArmName; }
            set { _ArmName = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"ArmDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ArmDes {
            get { return _ArmDes; }
            set { _ArmDes = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"ArmIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ArmIcon {
            get { return _ArmIcon; }
            set { _ArmIcon = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"ArmIconFight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ArmIconFight {
            get { return _ArmIconFight; }
            set { _ArmIconFight = value; }
        }

        /// <summary>
        /// Getter only, like the other lists. The deserializer appends every tag 8 entry it meets,
        /// so entries stay in stream order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"CostMaterial", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> CostMaterial {
            get { return _CostMaterial; }
        }

        [global::ProtoBuf.ProtoMember(9, Name = @"RecycleItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> RecycleItem {
            get { return _RecycleItem; }
        }

        /// <summary>
        /// Tag 10 follows the two lists. Adding a field later needs a tag of 11 or above so that
        /// current data still maps correctly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"RequiredHeroLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RequiredHeroLv {
            get { return _RequiredHeroLv; }
            set { _RequiredHeroLv = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds an IDCount list plus a list of plain ints. The ints in ArmsSkill are bare numbers, not
    /// instances of the ArmsSkill class declared below.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmsProp")]
    public class ArmsProp : global::ProtoBuf.IExtensible {
        private int _Id;
        private int _PropID;
        private int _Level;
        private readonly global::System.Collections.Generic.List<IDCount> _Prop = new global::System.Collections.Generic.List<IDCount>();
        /// <summary>
        /// A List&lt;int&gt; stored as readonly, so callers change its contents but never the
        /// reference.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _ArmsSkill = new global::System.Collections.Generic.List<int>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PropID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PropID {
            get { return _PropID; }
            set { _PropID = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level {
            get { return _Level; }
            set { _Level = value; }
        }

        [global::ProtoBuf.ProtoMember(4, Name = @"Prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> Prop {
            get { return _Prop; }
        }

        /// <summary>
        /// IsPacked is not set, so each int is written as a separate tag 5 varint. Packed repeated
        /// fields written by other encoders may need to be checked against this layout before
        /// mixing data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"ArmsSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> ArmsSkill {
            get { return _ArmsSkill; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries two separate int identifiers, ArmSkillId at tag 1 and SkillId at tag 11, plus Prop
    /// and ResProp lists and three text fields. The lists sit at tags 5 and 6, between the leading
    /// ints and the strings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArmsSkill")]
    public class ArmsSkill : global::ProtoBuf.IExtensible {
        private int _ArmSkillId;
        private int _ArmType;
        private int _Level;
        private int _UnlockLevel;
        private readonly global::System.Collections.Generic.List<IDCount> _Prop = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _ResProp = new global::System.Collections.Generic.List<IDCount>();
        private string _Icon;
        private string _Name;
        private string _SkillDes;
        private int _Power;
        private int _SkillId;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 1 identifies this record. SkillId at tag 11 is a different field, so the two are not
        /// interchangeable.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ArmSkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ArmSkillId {
            get { return _ArmSkillId; }
            set { _ArmSkillId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ArmType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ArmType {
            get { return _ArmType; }
            set { _ArmType = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Level {
            get { return _Level; }
            set { _Level = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"UnlockLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int UnlockLevel {
            get { return _UnlockLevel; }
            set { _UnlockLevel = value; }
        }

        /// <summary>
        /// Prop and ResProp are both IDCount lists and differ only by tag (5 versus 6). Each is
        /// filled in place during a read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"Prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> Prop {
            get { return _Prop; }
        }

        [global::ProtoBuf.ProtoMember(6, Name = @"ResProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> ResProp {
            get { return _ResProp; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon {
            get { return _Icon; }
            set { _Icon = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"SkillDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SkillDes {
            get { return _SkillDes; }
            set { _SkillDes = value; }
        }

        /// <summary>
        /// Power, like the other required ints, is always written and read back as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"Power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Power {
            get { return _Power; }
            set { _Power = value; }
        }

        /// <summary>
        /// Highest tag in this contract. It is unrelated on the wire to ArmSkillId despite the
        /// similar name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"SkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SkillId {
            get { return _SkillId; }
            set { _SkillId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion

    #region 神器
    /// <summary>
    /// The largest contract shown, with fifteen tags. It has four required ints (Id, Show, Type and
    /// TeamUnique at tags 1 to 3 and 15) and two required ints for StrengthenId and StarId. The
    /// remaining tags are lists: three of ints and six of IDCount.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Artifact")]
    public class Artifact : global::ProtoBuf.IExtensible {
        private int _Id;
        private int _Show;
        private int _Type;
        /// <summary>
        /// Career, SpeHero and BanHero are List&lt;int&gt; values with no IsPacked flag, so every
        /// element is written under its own tag. Nothing in this class checks for overlap between
        /// them or rejects duplicates.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _Career = new global::System.Collections.Generic.List<int>();
        private readonly global::System.Collections.Generic.List<IDCount> _BornProperty = new global::System.Collections.Generic.List<IDCount>();
        private int _StrengthenId;
        private int _StarId;
        private readonly global::System.Collections.Generic.List<IDCount> _UpgradeReward = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<int> _SpeHero = new global::System.Collections.Generic.List<int>();
        private readonly global::System.Collections.Generic.List<int> _BanHero = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// WashId1, WashId2, WashId3 and WashMax are four separate IDCount lists, each under its
        /// own tag from 11 to 14. They do not depend on one another in this class, so any limit
        /// between them has to be enforced by the code that reads them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<IDCount> _WashId1 = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _WashId2 = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _WashId3 = new global::System.Collections.Generic.List<IDCount>();
        private readonly global::System.Collections.Generic.List<IDCount> _WashMax = new global::System.Collections.Generic.List<IDCount>();
        private int _TeamUnique;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Show", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Show {
            get { return _Show; }
            set { _Show = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Read through the getter, so repeated tag 4 values accumulate in the existing list,
        /// including duplicates.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"Career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> Career {
            get { return _Career; }
        }

        [global::ProtoBuf.ProtoMember(5, Name = @"BornProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> BornProperty {
            get { return _BornProperty; }
        }

        /// <summary>
        /// StrengthenId and StarId hold plain int references. Resolving them to records is left to
        /// callers, since this class only stores the numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"StrengthenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StrengthenId {
            get { return _StrengthenId; }
            set { _StrengthenId = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"StarId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int StarId {
            get { return _StarId; }
            set { _StarId = value; }
        }

        [global::ProtoBuf.ProtoMember(8, Name = @"UpgradeReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> UpgradeReward {
            get { return _UpgradeReward; }
        }

        [global::ProtoBuf.ProtoMember(9, Name = @"SpeHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> SpeHero {
            get { return _SpeHero; }
        }

        [global::ProtoBuf.ProtoMember(10, Name = @"BanHero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> BanHero {
            get { return _BanHero; }
        }

        [global::ProtoBuf.ProtoMember(11, Name = @"WashId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> WashId1 {
            get { return _WashId1; }
        }

        [global::ProtoBuf.ProtoMember(12, Name = @"WashId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> WashId2 {
            get { return _WashId2; }
        }

        [global::ProtoBuf.ProtoMember(13, Name = @"WashId3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> WashId3 {
            get { return _WashId3; }
        }

        [global::ProtoBuf.ProtoMember(14, Name = @"WashMax", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<IDCount> WashMax {
            get { return _WashMax; }
        }

        /// <summary>
        /// Tag 15 follows the lists, so the stream order matches declaration order. A zero is still
        /// written because the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"TeamUnique", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TeamUnique {
            get { return _TeamUnique; }
            set { _TeamUnique = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Five required members: three ints and two strings. Because every member is IsRequired, each
    /// instance writes all five fields even when all of them are defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArtifactSlot")]
    public class ArtifactSlot : global::ProtoBuf.IExtensible {
        private int _Id;
        private int _Type;
        private string _NameLang;
        private int _RequiredLevel;
        private string _Icon;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Stored as a length-prefixed string. Whatever text the stream holds comes back unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"NameLang", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string NameLang {
            get { return _NameLang; }
            set { _NameLang = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"RequiredLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int RequiredLevel {
            get { return _RequiredLevel; }
            set { _RequiredLevel = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Icon {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// Keeps any tags beyond 1 to 5 read from the stream, so records written with more fields
        /// survive a load and save here.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    #endregion
}
