/*
 * Defines protobuf-net message contracts for activity, seven-day event, ranking and arena table
 * rows, each a data holder with public properties over private backing fields. The ProtoContract
 * and ProtoMember attributes fix each class's binary layout by member number and data format, not
 * by property name or declaration order. IDCount is the shared id/count pair that several classes
 * embed in lists as nested messages. Through IExtensible, each class also keeps an extension
 * object, so fields it does not declare survive a read-then-write round trip. No class contains
 * logic beyond property access.
 */
namespace SanGuo.DB
{
        
    
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// A pair of required signed integers. It is the element type of every List&lt;IDCount&gt; in
    /// this namespace, where each element is written as its own length-delimited sub-message under
    /// the owning list's field number.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"IDCount")]
    public class IDCount : IExtensible
    {
        private int _id;
        /// <summary>
        /// IsRequired=true makes the serializer write this field even when it holds 0, so a reader
        /// always receives both values. TwosComplement is plain varint encoding: 5 takes one byte,
        /// but any negative value such as -1 takes ten.
        /// </summary>
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _count;
        [ProtoMemberAttribute(2, IsRequired=true, Name=@"count", DataFormat=DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        /// <summary>
        /// Holds wire fields that match no ProtoMember number in this class. It stays null until
        /// protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation called by protobuf-net.
        /// Extensible.GetExtensionObject fills extensionObject through the ref argument when asked
        /// to create it, then hands back that stored object, so unknown fields read earlier are
        /// written out again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Score-award row with three required integers and a repeated reward list. It reuses IDCount
    /// for the reward entries instead of declaring its own pair type.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"ASevenDayScoreAward")]
    public class ASevenDayScoreAward : IExtensible
    {
        private int _ID;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Level;
        [ProtoMemberAttribute(2, IsRequired=true, Name=@"Level", DataFormat=DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Score;
        [ProtoMemberAttribute(3, IsRequired=true, Name=@"Score", DataFormat=DataFormat.TwosComplement)]
        public int Score
        {
            get { return _Score; }
            set { _Score = value; }
        }
        /// <summary>
        /// The field is readonly and the property has no setter, so callers and the deserializer
        /// add to this one list rather than replacing it. Reading a message into an instance that
        /// already has entries appends the new ones after them.
        /// </summary>
        private readonly List<IDCount> _Award = new List<IDCount>();
        /// <summary>
        /// No IsRequired here: an empty list writes nothing at all. DataFormat.Default on a message
        /// element type writes each IDCount as a length-prefixed nested message, one field-4 tag
        /// per element.
        /// </summary>
        [ProtoMemberAttribute(4, Name=@"Award", DataFormat=DataFormat.Default)]
        public List<IDCount> Award
        {
            get { return _Award; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


    }

    /// <summary>
    /// Seven-day task row: required numeric and text fields followed by a repeated list of task
    /// integers.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"ASevenDayTask")]
    public class ASevenDayTask : IExtensible
    {
        private int _ID;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _Level;
        [ProtoMemberAttribute(2, IsRequired=true, Name=@"Level", DataFormat=DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Day;
        [ProtoMemberAttribute(3, IsRequired=true, Name=@"Day", DataFormat=DataFormat.TwosComplement)]
        public int Day
        {
            get { return _Day; }
            set { _Day = value; }
        }
        private string _Title;
        /// <summary>
        /// DataFormat.Default on a string means UTF-8 bytes preceded by a varint length.
        /// </summary>
        [ProtoMemberAttribute(4, IsRequired=true, Name=@"Title", DataFormat=DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        /// <summary>
        /// Same append-only list pattern as the award lists: there is no setter, so contents change
        /// only through Add, Clear and similar calls on the existing list.
        /// </summary>
        private readonly List<int> _Task = new List<int>();
        /// <summary>
        /// No IsPacked setting is given, so each int is written under its own field-5 tag. For
        /// example, three values cost three tags plus three varints, not one tag with a single
        /// length-prefixed block.
        /// </summary>
        [ProtoMemberAttribute(5, Name=@"Task", DataFormat=DataFormat.TwosComplement)]
        public List<int> Task
        {
            get { return _Task; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reward row pairing an Id and a Time value with a list of IDCount item rewards in field 3.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"ActiveReward")]
    public class ActiveReward : IExtensible
    {
        private int _Id;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"Id", DataFormat=DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private int _Time;
        [ProtoMemberAttribute(2, IsRequired=true, Name=@"Time", DataFormat=DataFormat.TwosComplement)]
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        /// <summary>
        /// Field 3 is repeated and optional, so a row with no item rewards round-trips as an empty
        /// list, not null.
        /// </summary>
        private readonly List<IDCount> _ItemReward = new List<IDCount>();
        [ProtoMemberAttribute(3, Name=@"ItemReward", DataFormat=DataFormat.Default)]
        public List<IDCount> ItemReward
        {
            get { return _ItemReward; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
   }

    /// <summary>
    /// Activity definition row, with the most members in this file: four repeated fields and twelve
    /// required scalar or string fields numbered 1 to 16 in declaration order.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"Activity")]
    public class Activity : IExtensible
    {
        private int _ID;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Unlike ActivityFight.FightSetID, this list holds IDCount pairs rather than plain ints,
        /// so each entry carries both an id and a count on the wire.
        /// </summary>
        private readonly List<IDCount> _FightID = new List<IDCount>();
        [ProtoMemberAttribute(2, Name=@"FightID", DataFormat=DataFormat.Default)]
        public List<IDCount> FightID
        {
            get { return _FightID; }
        }
        private int _SpiritExpend;
        [ProtoMemberAttribute(3, IsRequired=true, Name=@"SpiritExpend", DataFormat=DataFormat.TwosComplement)]
        public int SpiritExpend
        {
            get { return _SpiritExpend; }
            set { _SpiritExpend = value; }
        }
        private int _FightNum;
        [ProtoMemberAttribute(4, IsRequired=true, Name=@"FightNum", DataFormat=DataFormat.TwosComplement)]
        public int FightNum
        {
            get { return _FightNum; }
            set { _FightNum = value; }
        }
        private int _OpenTime;
        [ProtoMemberAttribute(5, IsRequired=true, Name=@"OpenTime", DataFormat=DataFormat.TwosComplement)]
        public int OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }
        private int _ContinueTime;
        [ProtoMemberAttribute(6, IsRequired=true, Name=@"ContinueTime", DataFormat=DataFormat.TwosComplement)]
        public int ContinueTime
        {
            get { return _ContinueTime; }
            set { _ContinueTime = value; }
        }
        /// <summary>
        /// Limit and Recommend are repeated varint lists under fields 7 and 8. They use the same
        /// unpacked, one-tag-per-element layout as ASevenDayTask.Task.
        /// </summary>
        private readonly List<int> _Limit = new List<int>();
        [ProtoMemberAttribute(7, Name=@"Limit", DataFormat=DataFormat.TwosComplement)]
        public List<int> Limit
        {
            get { return _Limit; }
        }
        private readonly List<int> _Recommend = new List<int>();
        [ProtoMemberAttribute(8, Name=@"Recommend", DataFormat=DataFormat.TwosComplement)]
        public List<int> Recommend
        {
            get { return _Recommend; }
        }
        private string _Name;
        /// <summary>
        /// From here through field 14, every string member is required. The serializer therefore
        /// always emits these strings, while the ints default to 0 when a message omits them.
        /// </summary>
        [ProtoMemberAttribute(9, IsRequired=true, Name=@"Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Icon;
        [ProtoMemberAttribute(10, IsRequired=true, Name=@"Icon", DataFormat=DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _Desc1ID;
        [ProtoMemberAttribute(11, IsRequired=true, Name=@"Desc1ID", DataFormat=DataFormat.Default)]
        public string Desc1ID
        {
            get { return _Desc1ID; }
            set { _Desc1ID = value; }
        }
        private string _Desc2ID;
        [ProtoMemberAttribute(12, IsRequired=true, Name=@"Desc2ID", DataFormat=DataFormat.Default)]
        public string Desc2ID
        {
            get { return _Desc2ID; }
            set { _Desc2ID = value; }
        }
        private string _Desc3ID;
        [ProtoMemberAttribute(13, IsRequired=true, Name=@"Desc3ID", DataFormat=DataFormat.Default)]
        public string Desc3ID
        {
            get { return _Desc3ID; }
            set { _Desc3ID = value; }
        }
        private string _Desc4ID;
        [ProtoMemberAttribute(14, IsRequired=true, Name=@"Desc4ID", DataFormat=DataFormat.Default)]
        public string Desc4ID
        {
            get { return _Desc4ID; }
            set { _Desc4ID = value; }
        }
        private int _Sequence;
        /// <summary>
        /// Sequence is encoded as a varint like the other ints here. A negative value would take
        /// ten bytes on the wire.
        /// </summary>
        [ProtoMemberAttribute(15, IsRequired=true, Name=@"Sequence", DataFormat=DataFormat.TwosComplement)]
        public int Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }
        private string _ActicityType;
        /// <summary>
        /// Binary data is matched by field number 16 alone, so the property name and the Name
        /// attribute do not change which bytes are read or written.
        /// </summary>
        [ProtoMemberAttribute(16, IsRequired=true, Name=@"ActicityType", DataFormat=DataFormat.Default)]
        public string ActicityType
        {
            get { return _ActicityType; }
            set { _ActicityType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

    /// <summary>
    /// Key/value configuration row: an ID, a string Key, a single integer Value and a text Des,
    /// plus a nested enum of named keys.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"ActivityBase")]
    public class ActivityBase : IExtensible
    {

        /// <summary>
        /// Each ProtoEnum pins its wire value to the same number as its C# constant, 1 through 12
        /// with no gaps. Changing either number changes how an encoded value is read back.
        /// </summary>
        [ProtoContract(Name=@"EnumKeys")]
        public enum EnumKeys
        {                
            [ProtoEnum(Name=@"ACTIVITYBASE_ACTIVITY1OPENLIMIT", Value=1)]
            ACTIVITYBASE_ACTIVITY1OPENLIMIT = 1,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_ACTIVITY2OPENLIMIT", Value=2)]
            ACTIVITYBASE_ACTIVITY2OPENLIMIT = 2,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_ACTIVITYBATTLE", Value=3)]
            ACTIVITYBASE_ACTIVITYBATTLE = 3,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_ACTIVITYCRUSADE", Value=4)]
            ACTIVITYBASE_ACTIVITYCRUSADE = 4,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_LEVELREWARDVALID", Value=5)]
            ACTIVITYBASE_LEVELREWARDVALID = 5,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_DAILYSUMPAYREWARDVALID", Value=6)]
            ACTIVITYBASE_DAILYSUMPAYREWARDVALID = 6,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_ACTIVITY1REFRESHTIME", Value=7)]
            ACTIVITYBASE_ACTIVITY1REFRESHTIME = 7,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_ACTIVITY2REFRESHTIME", Value=8)]
            ACTIVITYBASE_ACTIVITY2REFRESHTIME = 8,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_RESETTIME", Value=9)]
            ACTIVITYBASE_RESETTIME = 9,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_LOGINPAYSUMVALID", Value=10)]
            ACTIVITYBASE_LOGINPAYSUMVALID = 10,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_LOGINPAYSUMCUTSPOT", Value=11)]
            ACTIVITYBASE_LOGINPAYSUMCUTSPOT = 11,
            
            [ProtoEnum(Name=@"ACTIVITYBASE_LOGINLOTTERYVALID", Value=12)]
            ACTIVITYBASE_LOGINLOTTERYVALID = 12
        }
        
        private int _ID;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Key;
        /// <summary>
        /// Key is stored as free text rather than as the EnumKeys type. The serializer places no
        /// constraint linking the string to any enum name.
        /// </summary>
        [ProtoMemberAttribute(2, IsRequired=true, Name=@"Key", DataFormat=DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private int _Value;
        /// <summary>
        /// Every row carries exactly one signed integer value whatever its key, so each setting in
        /// this table reduces to a single int.
        /// </summary>
        [ProtoMemberAttribute(3, IsRequired=true, Name=@"Value", DataFormat=DataFormat.TwosComplement)]
        public int Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        private string _Des;
        [ProtoMemberAttribute(4, IsRequired=true, Name=@"Des", DataFormat=DataFormat.Default)]
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Fight definition row mixing plain-int lists (FightSetID, Award) with an IDCount list
    /// (RewardNum) and required strings for display.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"ActivityFight")]
    public class ActivityFight : IExtensible
    {
        private int _FightID;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"FightID", DataFormat=DataFormat.TwosComplement)]
        public int FightID
        {
            get { return _FightID; }
            set { _FightID = value; }
        }
        /// <summary>
        /// Field 2 is a repeated varint list in the same unpacked layout as the other int lists. An
        /// empty list writes no bytes.
        /// </summary>
        private readonly List<int> _FightSetID = new List<int>();
        [ProtoMemberAttribute(2, Name=@"FightSetID", DataFormat=DataFormat.TwosComplement)]
        public List<int> FightSetID
        {
            get { return _FightSetID; }
        }
        private int _DropBoxID;
        [ProtoMemberAttribute(3, IsRequired=true, Name=@"DropBoxID", DataFormat=DataFormat.TwosComplement)]
        public int DropBoxID
        {
            get { return _DropBoxID; }
            set { _DropBoxID = value; }
        }
        /// <summary>
        /// RewardNum uses IDCount nested messages, so each reward entry has its own length prefix
        /// inside the field-4 tag.
        /// </summary>
        private readonly List<IDCount> _RewardNum = new List<IDCount>();
        [ProtoMemberAttribute(4, Name=@"RewardNum", DataFormat=DataFormat.Default)]
        public List<IDCount> RewardNum
        {
            get { return _RewardNum; }
        }
        private string _MonsterIcon;
        [ProtoMemberAttribute(5, IsRequired=true, Name=@"MonsterIcon", DataFormat=DataFormat.Default)]
        public string MonsterIcon
        {
            get { return _MonsterIcon; }
            set { _MonsterIcon = value; }
        }
        private string _Icon;
        [ProtoMemberAttribute(6, IsRequired=true, Name=@"Icon", DataFormat=DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _Name;
        [ProtoMemberAttribute(7, IsRequired=true, Name=@"Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// This Award is a list of plain ints, whereas ASevenDayScoreAward.Award holds IDCount
        /// pairs. The two share a name but use different wire types: varint here, length-delimited
        /// there.
        /// </summary>
        private readonly List<int> _Award = new List<int>();
        [ProtoMemberAttribute(8, Name=@"Award", DataFormat=DataFormat.TwosComplement)]
        public List<int> Award
        {
            get { return _Award; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
    
    /// <summary>
    /// Opening schedule row: one required OpenTime and two independent IDCount lists. The lists can
    /// hold different numbers of entries.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"ActivityOpen")]
    public class ActivityOpen : IExtensible
    {
        private int _OpenTime;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"OpenTime", DataFormat=DataFormat.TwosComplement)]
        public int OpenTime
        {
            get { return _OpenTime; }
            set { _OpenTime = value; }
        }
        /// <summary>
        /// Fields 2 and 3 both hold IDCount pairs. A message can carry either list, both, or
        /// neither, since neither list is required.
        /// </summary>
        private readonly List<IDCount> _Activity1ID = new List<IDCount>();
        [ProtoMemberAttribute(2, Name=@"Activity1ID", DataFormat=DataFormat.Default)]
        public List<IDCount> Activity1ID
        {
            get { return _Activity1ID; }
        }
        private readonly List<IDCount> _Activity2ID = new List<IDCount>();
        [ProtoMemberAttribute(3, Name=@"Activity2ID", DataFormat=DataFormat.Default)]
        public List<IDCount> Activity2ID
        {
            get { return _Activity2ID; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Ranking configuration row made entirely of required scalar and string fields numbered 1 to
    /// 11 in declaration order.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"AllRank")]
    public class AllRank : IExtensible
    {
        private int _ID;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Key;
        [ProtoMemberAttribute(2, IsRequired=true, Name=@"Key", DataFormat=DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        private string _ListLanguage;
        [ProtoMemberAttribute(3, IsRequired=true, Name=@"ListLanguage", DataFormat=DataFormat.Default)]
        public string ListLanguage
        {
            get { return _ListLanguage; }
            set { _ListLanguage = value; }
        }
        private string _Content;
        [ProtoMemberAttribute(4, IsRequired=true, Name=@"Content", DataFormat=DataFormat.Default)]
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        private int _Title;
        /// <summary>
        /// Title is an int here, while ASevenDayTask.Title is a string. The encodings differ
        /// (varint versus length-delimited), so data for one cannot be read as the other.
        /// </summary>
        [ProtoMemberAttribute(5, IsRequired=true, Name=@"Title", DataFormat=DataFormat.TwosComplement)]
        public int Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private int _OpenLv;
        [ProtoMemberAttribute(6, IsRequired=true, Name=@"OpenLv", DataFormat=DataFormat.TwosComplement)]
        public int OpenLv
        {
            get { return _OpenLv; }
            set { _OpenLv = value; }
        }
        private string _Des;
        [ProtoMemberAttribute(7, IsRequired=true, Name=@"Des", DataFormat=DataFormat.Default)]
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }
        private int _ClentValue;
        /// <summary>
        /// ClentValue is a required varint like the other ints in this class. A missing value on
        /// read leaves the backing field at 0.
        /// </summary>
        [ProtoMemberAttribute(8, IsRequired=true, Name=@"ClentValue", DataFormat=DataFormat.TwosComplement)]
        public int ClentValue
        {
            get { return _ClentValue; }
            set { _ClentValue = value; }
        }
        private string _Icon;
        [ProtoMemberAttribute(9, IsRequired=true, Name=@"Icon", DataFormat=DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private string _Sign;
        [ProtoMemberAttribute(10, IsRequired=true, Name=@"Sign", DataFormat=DataFormat.Default)]
        public string Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }
        private int _Show;
        /// <summary>
        /// Show is the last field, number 11. A wire field with a higher number would not be
        /// dropped; it would land in extensionObject.
        /// </summary>
        [ProtoMemberAttribute(11, IsRequired=true, Name=@"Show", DataFormat=DataFormat.TwosComplement)]
        public int Show
        {
            get { return _Show; }
            set { _Show = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
   }

    /// <summary>
    /// Arena tier row. Its field numbers do not follow declaration order: the two reward lists take
    /// 11 and 12, while the scalars after them take 6 to 10.
    /// </summary>
    [Serializable(), ProtoContractAttribute(Name=@"Arena")]
    public class Arena : IExtensible
    {
        private int _ID;
        [ProtoMemberAttribute(1, IsRequired=true, Name=@"ID", DataFormat=DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _RobotGroupID;
        [ProtoMemberAttribute(2, IsRequired=true, Name=@"RobotGroupID", DataFormat=DataFormat.TwosComplement)]
        public int RobotGroupID
        {
            get { return _RobotGroupID; }
            set { _RobotGroupID = value; }
        }
        private int _Level;
        [ProtoMemberAttribute(3, IsRequired=true, Name=@"Level", DataFormat=DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private string _Name;
        [ProtoMemberAttribute(4, IsRequired=true, Name=@"Name", DataFormat=DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private int _Capacity;
        [ProtoMemberAttribute(5, IsRequired=true, Name=@"Capacity", DataFormat=DataFormat.TwosComplement)]
        public int Capacity
        {
            get { return _Capacity; }
            set { _Capacity = value; }
        }
        /// <summary>
        /// Although declared before fields 6 to 10, these lists are numbered 11 and 12.
        /// protobuf-net orders members by field number, so they are written after RankRewardID;
        /// renumbering them to match declaration order would change the encoding.
        /// </summary>
        private readonly List<IDCount> _WinRewardValue = new List<IDCount>();
        [ProtoMemberAttribute(11, Name=@"WinRewardValue", DataFormat=DataFormat.Default)]
        public List<IDCount> WinRewardValue
        {
            get { return _WinRewardValue; }
        }
        /// <summary>
        /// LoseRewardValue mirrors WinRewardValue: an append-only IDCount list with no setter,
        /// written only when non-empty.
        /// </summary>
        private readonly List<IDCount> _LoseRewardValue = new List<IDCount>();
        [ProtoMemberAttribute(12, Name=@"LoseRewardValue", DataFormat=DataFormat.Default)]
        public List<IDCount> LoseRewardValue
        {
            get { return _LoseRewardValue; }
        }
        private int _UpgradeArenaID;
        /// <summary>
        /// Numbering resumes at 6 here. Every number from 1 to 12 is used exactly once in this
        /// class, and each number must stay unique within the class for the serializer to map
        /// fields.
        /// </summary>
        [ProtoMemberAttribute(6, IsRequired=true, Name=@"UpgradeArenaID", DataFormat=DataFormat.TwosComplement)]
        public int UpgradeArenaID
        {
            get { return _UpgradeArenaID; }
            set { _UpgradeArenaID = value; }
        }
        private int _UpgradeNum;
        [ProtoMemberAttribute(7, IsRequired=true, Name=@"UpgradeNum", DataFormat=DataFormat.TwosComplement)]
        public int UpgradeNum
        {
            get { return _UpgradeNum; }
            set { _UpgradeNum = value; }
        }
        private int _OutNum;
        [ProtoMemberAttribute(8, IsRequired=true, Name=@"OutNum", DataFormat=DataFormat.TwosComplement)]
        public int OutNum
        {
            get { return _OutNum; }
            set { _OutNum = value; }
        }
        private int _RankNum;
        [ProtoMemberAttribute(9, IsRequired=true, Name=@"RankNum", DataFormat=DataFormat.TwosComplement)]
        public int RankNum
        {
            get { return _RankNum; }
            set { _RankNum = value; }
        }
        private int _RankRewardID;
        /// <summary>
        /// RankRewardID, number 10, closes the scalar run 6 to 10. Adding a member means choosing a
        /// number above 12 so existing encoded rows keep their meaning.
        /// </summary>
        [ProtoMemberAttribute(10, IsRequired=true, Name=@"RankRewardID", DataFormat=DataFormat.TwosComplement)]
        public int RankRewardID
        {
            get { return _RankRewardID; }
            set { _RankRewardID = value; }
        }
        /// <summary>
        /// Same extension store as the other classes. Arena data written by code with extra fields
        /// keeps those fields when this class reads and rewrites it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
   }
}
