/*
 * Declares protobuf-net contracts for game data tables: mount equipment, stars and training, a
 * mystic shop and its refresh cost, NPCs, and office ranks with their base settings, prestige
 * levels and types. Each class is a plain property bag. Scalar fields have get and set pairs. Each
 * list is created once in a readonly field and exposed through a getter only, so the deserializer
 * fills it in place. Every class implements IExtensible and keeps fields with undeclared tags in a
 * lazily created extension object, so they survive a read-then-write round trip. The ProtoMember
 * tag numbers, not the property names, fix the binary layout.
 */
namespace SanGuo.DB {
    using System;
    using ProtoBuf;
    /// <summary>
    /// 坐骑装备系统
    /// </summary>
    [Serializable, ProtoContract(Name=@"MountsEquip")]
    public class MountsEquip : IExtensible {
        /// <summary>
        /// Tag 1 is marked IsRequired, so protobuf-net writes this value even when it is 0. Without
        /// that flag a default value would be skipped, and a reader could not tell an explicit zero
        /// from an absent field.
        /// </summary>
        private int _ID;
        /// <summary>
        /// 坐骑都装备ID
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// No range check happens here: any int, including a negative one, is stored and serialized
        /// exactly as assigned.
        /// </summary>
        private int _slot;
        /// <summary>
        /// 装备坐骑孔位
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"slot", DataFormat = DataFormat.TwosComplement)]
        public int slot {
            get { return _slot; }
            set { _slot = value; }
        }
        /// <summary>
        /// DataFormat.TwosComplement selects plain varint encoding. A level of 5 takes one byte,
        /// but a negative value such as -1 takes ten bytes, where ZigZag encoding would take one.
        /// </summary>
        private int _Level;
        /// <summary>
        /// 装备等级
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
        public int Level {
            get { return _Level; }
            set { _Level = value; }
        }
        /// <summary>
        /// The list is built with the object and the field is readonly, so Prop is never null.
        /// protobuf-net adds each decoded tag-4 entry to this same instance, so deserializing into
        /// an object that already holds entries appends to them rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Prop = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 属性
        /// </summary>
        [ProtoMember(4, Name=@"Prop", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Prop {
            // There is no setter, so callers change the contents through list methods such as Add
            // or Clear instead of assigning a new list.
            get { return _Prop; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare. It stays null
        /// until extension data is requested with creation allowed.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, reachable only through IExtensible;
        /// protobuf-net calls it during reading and writing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // The field is passed by ref so Extensible.GetExtensionObject can allocate it and
            // store it back on first use when createIfMissing is true. With false and nothing
            // stored, the result is null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 坐骑装备信息表
    /// </summary>
    [Serializable, ProtoContract(Name=@"MountsEquipment")]
    public class MountsEquipment : IExtensible {
        /// <summary>
        /// Tags 1 and 2 are required ints, while Prop at tag 3 is a repeated field. An empty Prop
        /// list writes nothing for tag 3.
        /// </summary>
        private int _MountsEquipmentId;
        /// <summary>
        /// 坐骑装备ID
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"MountsEquipmentId", DataFormat = DataFormat.TwosComplement)]
        public int MountsEquipmentId {
            get { return _MountsEquipmentId; }
            set { _MountsEquipmentId = value; }
        }
        private int _ItemID;
        /// <summary>
        /// 需要消耗的物品
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
        public int ItemID {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        /// <summary>
        /// Same shape as MountsEquip.Prop but under tag 3 rather than 4. Tag numbers are scoped per
        /// class, so the two contracts can both use the name Prop with different tags.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Prop = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 属性提升
        /// </summary>
        [ProtoMember(3, Name=@"Prop", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Prop {
            get { return _Prop; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Same lazy extension lookup as in MountsEquip, against this instance's own
            // extensionObject field.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 坐骑星级
    /// </summary>
    [Serializable, ProtoContract(Name=@"MountsStar")]
    public class MountsStar : IExtensible {
        /// <summary>
        /// The star value is the only scalar. Both lists that follow hold IDCount elements, so one
        /// element type describes both a gain and a cost in this row.
        /// </summary>
        private int _MountStar;
        /// <summary>
        /// 坐骑星级
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"MountStar", DataFormat = DataFormat.TwosComplement)]
        public int MountStar {
            get { return _MountStar; }
            set { _MountStar = value; }
        }
        /// <summary>
        /// Each IDCount element is written as its own length-delimited nested message under tag 2.
        /// Elements keep their list order on the wire and on decoding.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _GrowthRate = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 资质提升
        /// </summary>
        [ProtoMember(2, Name=@"GrowthRate", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> GrowthRate {
            get { return _GrowthRate; }
        }
        /// <summary>
        /// RequiredItem is a separate repeated field at tag 3. Only the tag number decides whether
        /// a decoded entry lands in GrowthRate or here, so swapping the two tags would silently
        /// exchange the lists' contents in old data.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _RequiredItem = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 坐骑升星消耗
        /// </summary>
        [ProtoMember(3, Name=@"RequiredItem", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> RequiredItem {
            get { return _RequiredItem; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 坐骑装备培养
    /// </summary>
    [Serializable, ProtoContract(Name=@"MountsTrain")]
    public class MountsTrain : IExtensible {
        /// <summary>
        /// Besides the id and one list, this row holds six fixed slots spelled out as separate
        /// property pairs rather than an array. A seventh slot would need two new properties and
        /// two new tags.
        /// </summary>
        private int _MountTrainID;
        /// <summary>
        /// 坐骑培养id
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"MountTrainID", DataFormat = DataFormat.TwosComplement)]
        public int MountTrainID {
            get { return _MountTrainID; }
            set { _MountTrainID = value; }
        }
        /// <summary>
        /// Power is the only list in this class; its tag 2 sits before all the slot fields.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Power = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 属性加成
        /// </summary>
        [ProtoMember(2, Name=@"Power", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Power {
            get { return _Power; }
        }
        /// <summary>
        /// The equipment id for slot n uses tag 2n+1 and its required level uses tag 2n+2. For
        /// example, slot 1 uses tags 3 and 4, and slot 6 uses tags 13 and 14. Keeping this
        /// interleaving lets previously encoded rows still decode into the right properties.
        /// </summary>
        private int _Slot1EquipId;
        /// <summary>
        /// 1号装备Id
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"Slot1EquipId", DataFormat = DataFormat.TwosComplement)]
        public int Slot1EquipId {
            get { return _Slot1EquipId; }
            set { _Slot1EquipId = value; }
        }
        /// <summary>
        /// This level pairs with Slot1EquipId only by tag position. Nothing in the class ties the
        /// two together, so callers must read each id with its neighbouring level.
        /// </summary>
        private int _Slot1RequiredLevel;
        /// <summary>
        /// 要求等级
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"Slot1RequiredLevel", DataFormat = DataFormat.TwosComplement)]
        public int Slot1RequiredLevel {
            get { return _Slot1RequiredLevel; }
            set { _Slot1RequiredLevel = value; }
        }
        private int _Slot2EquipId;
        /// <summary>
        /// 2号装备Id
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"Slot2EquipId", DataFormat = DataFormat.TwosComplement)]
        public int Slot2EquipId {
            get { return _Slot2EquipId; }
            set { _Slot2EquipId = value; }
        }
        private int _Slot2RequiredLevel;
        /// <summary>
        /// 要求等级
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"Slot2RequiredLevel", DataFormat = DataFormat.TwosComplement)]
        public int Slot2RequiredLevel {
            get { return _Slot2RequiredLevel; }
            set { _Slot2RequiredLevel = value; }
        }
        private int _Slot3EquipId;
        /// <summary>
        /// 3号装备Id
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"Slot3EquipId", DataFormat = DataFormat.TwosComplement)]
        public int Slot3EquipId {
            get { return _Slot3EquipId; }
            set { _Slot3EquipId = value; }
        }
        private int _Slot3RequiredLevel;
        /// <summary>
        /// 要求等级
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"Slot3RequiredLevel", DataFormat = DataFormat.TwosComplement)]
        public int Slot3RequiredLevel {
            get { return _Slot3RequiredLevel; }
            set { _Slot3RequiredLevel = value; }
        }
        private int _Slot4EquipId;
        /// <summary>
        /// 4号装备Id
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name=@"Slot4EquipId", DataFormat = DataFormat.TwosComplement)]
        public int Slot4EquipId {
            get { return _Slot4EquipId; }
            set { _Slot4EquipId = value; }
        }
        private int _Slot4RequiredLevel;
        /// <summary>
        /// 要求等级
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name=@"Slot4RequiredLevel", DataFormat = DataFormat.TwosComplement)]
        public int Slot4RequiredLevel {
            get { return _Slot4RequiredLevel; }
            set { _Slot4RequiredLevel = value; }
        }
        private int _Slot5EquipId;
        /// <summary>
        /// 5号装备Id
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name=@"Slot5EquipId", DataFormat = DataFormat.TwosComplement)]
        public int Slot5EquipId {
            get { return _Slot5EquipId; }
            set { _Slot5EquipId = value; }
        }
        private int _Slot5RequiredLevel;
        /// <summary>
        /// 要求等级
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name=@"Slot5RequiredLevel", DataFormat = DataFormat.TwosComplement)]
        public int Slot5RequiredLevel {
            get { return _Slot5RequiredLevel; }
            set { _Slot5RequiredLevel = value; }
        }
        private int _Slot6EquipId;
        /// <summary>
        /// 6号装备Id
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name=@"Slot6EquipId", DataFormat = DataFormat.TwosComplement)]
        public int Slot6EquipId {
            get { return _Slot6EquipId; }
            set { _Slot6EquipId = value; }
        }
        /// <summary>
        /// Tag 14 is the highest declared here. Incoming data with a higher tag is routed to
        /// extensionObject rather than to any property.
        /// </summary>
        private int _Slot6RequiredLevel;
        /// <summary>
        /// 要求等级
        /// </summary>
        [ProtoMember(14, IsRequired = true, Name=@"Slot6RequiredLevel", DataFormat = DataFormat.TwosComplement)]
        public int Slot6RequiredLevel {
            get { return _Slot6RequiredLevel; }
            set { _Slot6RequiredLevel = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Returns this row's extension storage, creating it only when asked.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 神秘商店
    /// </summary>
    [Serializable, ProtoContract(Name=@"Mysticshop")]
    public class Mysticshop : IExtensible {
        /// <summary>
        /// Identifies the shop entry at tag 1; the class does not check it against any other table.
        /// </summary>
        private int _ShopItemID;
        /// <summary>
        /// 商店物品ID
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ShopItemID", DataFormat = DataFormat.TwosComplement)]
        public int ShopItemID {
            get { return _ShopItemID; }
            set { _ShopItemID = value; }
        }
        /// <summary>
        /// Unlike the IDCount lists elsewhere, this list holds plain ints. IsPacked is not set, so
        /// each element is written as its own tag-2 varint: three values produce three separate tag
        /// headers.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _CostValue = new System.Collections.Generic.List<int>();
        /// <summary>
        /// 权重值
        /// </summary>
        [ProtoMember(2, Name=@"CostValue", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> CostValue {
            get { return _CostValue; }
        }
        /// <summary>
        /// Count is required at tag 3. protobuf-net writes members in ascending tag order, so it
        /// follows every CostValue element in the output.
        /// </summary>
        private int _Count;
        /// <summary>
        /// 数量
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"Count", DataFormat = DataFormat.TwosComplement)]
        public int Count {
            get { return _Count; }
            set { _Count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 神秘商店刷新消耗
    /// </summary>
    [Serializable, ProtoContract(Name=@"MysticshopRefreshCost")]
    public class MysticshopRefreshCost : IExtensible {
        /// <summary>
        /// Each row pairs one purchase count with one gold cost. The class performs no lookup, so
        /// whatever reads the rows must find the one matching a given count.
        /// </summary>
        private int _BuyTime;
        /// <summary>
        /// 相应购买次数
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"BuyTime", DataFormat = DataFormat.TwosComplement)]
        public int BuyTime {
            get { return _BuyTime; }
            set { _BuyTime = value; }
        }
        /// <summary>
        /// Required like BuyTime, so a cost of 0 is still written explicitly.
        /// </summary>
        private int _Cost;
        /// <summary>
        /// 相应刷新消耗金币
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"Cost", DataFormat = DataFormat.TwosComplement)]
        public int Cost {
            get { return _Cost; }
            set { _Cost = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Same lazy extension lookup as the other contracts in this namespace.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// NPC表
    /// </summary>
    [Serializable, ProtoContract(Name=@"NPC")]
    public class NPC : IExtensible {
        /// <summary>
        /// NPC mixes required ints (tags 1, 7, 8, 9) with required strings (tags 2 to 6), so the
        /// tag order does not group fields by type.
        /// </summary>
        private int _ID;
        /// <summary>
        /// npcID
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Strings use DataFormat.Default, which protobuf-net writes as length-prefixed UTF-8.
        /// Because the field is required, even an empty string costs a tag byte and a length byte.
        /// </summary>
        private string _Name;
        /// <summary>
        /// NPC名称
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Kept apart from Name at its own tag 3; the class never derives one string from the
        /// other.
        /// </summary>
        private string _NameLanguage;
        /// <summary>
        /// 语言包
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"NameLanguage", DataFormat = DataFormat.Default)]
        public string NameLanguage {
            get { return _NameLanguage; }
            set { _NameLanguage = value; }
        }
        /// <summary>
        /// A string key rather than an int id; no uniqueness rule is enforced here.
        /// </summary>
        private string _NpcKey;
        /// <summary>
        /// NPC引用key
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"NpcKey", DataFormat = DataFormat.Default)]
        public string NpcKey {
            get { return _NpcKey; }
            set { _NpcKey = value; }
        }
        /// <summary>
        /// ModelId is a string while the other id-like fields in this class are ints, so code
        /// comparing it with numeric ids has to convert.
        /// </summary>
        private string _ModelId;
        /// <summary>
        /// 模型ID
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"ModelId", DataFormat = DataFormat.Default)]
        public string ModelId {
            get { return _ModelId; }
            set { _ModelId = value; }
        }
        private string _Icon;
        /// <summary>
        /// 头像
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
        public string Icon {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// Required int at tag 7; the class attaches no meaning to particular values.
        /// </summary>
        private int _FunctionId;
        /// <summary>
        /// 功能标识
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"FunctionId", DataFormat = DataFormat.TwosComplement)]
        public int FunctionId {
            get { return _FunctionId; }
            set { _FunctionId = value; }
        }
        /// <summary>
        /// MaxPlayerNum and OfflinePlayerNum are independent ints. Nothing here keeps
        /// OfflinePlayerNum at or below MaxPlayerNum.
        /// </summary>
        private int _MaxPlayerNum;
        /// <summary>
        /// 最大出现玩家数量
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"MaxPlayerNum", DataFormat = DataFormat.TwosComplement)]
        public int MaxPlayerNum {
            get { return _MaxPlayerNum; }
            set { _MaxPlayerNum = value; }
        }
        private int _OfflinePlayerNum;
        /// <summary>
        /// 离线玩家显示数量
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name=@"OfflinePlayerNum", DataFormat = DataFormat.TwosComplement)]
        public int OfflinePlayerNum {
            get { return _OfflinePlayerNum; }
            set { _OfflinePlayerNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Returns the NPC row's extension storage, creating it only when asked.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// office
    /// </summary>
    [Serializable, ProtoContract(Name=@"Office")]
    public class Office : IExtensible {
        /// <summary>
        /// Office carries two identifiers, ID at tag 1 and OfficeID at tag 2, which the class
        /// stores separately and never compares.
        /// </summary>
        private int _ID;
        /// <summary>
        /// ID
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        private int _OfficeID;
        /// <summary>
        /// 官位id
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"OfficeID", DataFormat = DataFormat.TwosComplement)]
        public int OfficeID {
            get { return _OfficeID; }
            set { _OfficeID = value; }
        }
        /// <summary>
        /// Despite the ID suffix, this is a string at tag 3 rather than an int.
        /// </summary>
        private string _NameID;
        /// <summary>
        /// 官名
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"NameID", DataFormat = DataFormat.Default)]
        public string NameID {
            get { return _NameID; }
            set { _NameID = value; }
        }
        private string _Icon;
        /// <summary>
        /// 小图标
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"Icon", DataFormat = DataFormat.Default)]
        public string Icon {
            get { return _Icon; }
            set { _Icon = value; }
        }
        /// <summary>
        /// Type1 and Type2 are plain ints at tags 5 and 6. OfficeType further down has fields with
        /// the same names, but any matching between the two tables happens outside these classes.
        /// </summary>
        private int _Type1;
        /// <summary>
        /// 类型1
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"Type1", DataFormat = DataFormat.TwosComplement)]
        public int Type1 {
            get { return _Type1; }
            set { _Type1 = value; }
        }
        private int _Type2;
        /// <summary>
        /// 类型2
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"Type2", DataFormat = DataFormat.TwosComplement)]
        public int Type2 {
            get { return _Type2; }
            set { _Type2 = value; }
        }
        /// <summary>
        /// Required rank value at tag 7; no ordering between rows is kept by the class.
        /// </summary>
        private int _Level;
        /// <summary>
        /// 官阶
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
        public int Level {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _Prestige;
        /// <summary>
        /// 增加功勋
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"Prestige", DataFormat = DataFormat.TwosComplement)]
        public int Prestige {
            get { return _Prestige; }
            set { _Prestige = value; }
        }
        /// <summary>
        /// The IDCount lists use tags 9 to 13 and 15 to 17, with the required NeedPrestigeLv
        /// sitting between them at tag 14. The wire order therefore does not follow the grouping of
        /// lists.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Value = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 增加武将属性点
        /// </summary>
        [ProtoMember(9, Name=@"Value", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Value {
            get { return _Value; }
        }
        /// <summary>
        /// Percent and BasePercent are separate repeated fields at tags 10 and 11. Their entries
        /// stay apart even if they hold the same IDCount values.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Percent = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 增加武将属性百分比
        /// </summary>
        [ProtoMember(10, Name=@"Percent", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Percent {
            get { return _Percent; }
        }
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _BasePercent = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 增加武将属性基础百分比
        /// </summary>
        [ProtoMember(11, Name=@"BasePercent", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> BasePercent {
            get { return _BasePercent; }
        }
        /// <summary>
        /// Cost at tag 12 and Cost2 at tag 13 are separate lists. Each can be empty independently,
        /// in which case nothing is written for its tag.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Cost = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 消耗道具
        /// </summary>
        [ProtoMember(12, Name=@"Cost", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Cost {
            get { return _Cost; }
        }
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Cost2 = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 消耗资源
        /// </summary>
        [ProtoMember(13, Name=@"Cost2", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Cost2 {
            get { return _Cost2; }
        }
        /// <summary>
        /// Only scalar after the lists begin; because it is required, a level of 0 is written
        /// explicitly.
        /// </summary>
        private int _NeedPrestigeLv;
        /// <summary>
        /// 称号需要的功勋等级
        /// </summary>
        [ProtoMember(14, IsRequired = true, Name=@"NeedPrestigeLv", DataFormat = DataFormat.TwosComplement)]
        public int NeedPrestigeLv {
            get { return _NeedPrestigeLv; }
            set { _NeedPrestigeLv = value; }
        }
        /// <summary>
        /// TeamValue, TeamPercent and TeamBasePercent share one summary text. Tags 15, 16 and 17
        /// are what tell them apart, so keep these tags distinct when editing.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _TeamValue = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 影响全上阵武将属性
        /// </summary>
        [ProtoMember(15, Name=@"TeamValue", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> TeamValue {
            get { return _TeamValue; }
        }
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _TeamPercent = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 影响全上阵武将属性
        /// </summary>
        [ProtoMember(16, Name=@"TeamPercent", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> TeamPercent {
            get { return _TeamPercent; }
        }
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _TeamBasePercent = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 影响全上阵武将属性
        /// </summary>
        [ProtoMember(17, Name=@"TeamBasePercent", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> TeamBasePercent {
            get { return _TeamBasePercent; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Returns the office row's extension storage, creating it only when asked.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// 官位系统基本配置
    /// </summary>
    [Serializable, ProtoContract(Name=@"OfficeBase")]
    public class OfficeBase : IExtensible {
        /// <summary>
        /// Each row is an int ID plus three strings. The settings are kept as text, and the class
        /// does no parsing.
        /// </summary>
        private int _ID;
        /// <summary>
        /// ID
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// A string key at tag 2; the class enforces no uniqueness and never converts it to
        /// EnumKeys.
        /// </summary>
        private string _Key;
        /// <summary>
        /// 关键值
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = DataFormat.Default)]
        public string Key {
            get { return _Key; }
            set { _Key = value; }
        }
        /// <summary>
        /// Value is a single string. Per its summary, multiple values are joined with ';', and
        /// splitting them is left to whoever reads the row.
        /// </summary>
        private string _Value;
        /// <summary>
        /// 官衔值（用;分割）
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"Value", DataFormat = DataFormat.Default)]
        public string Value {
            get { return _Value; }
            set { _Value = value; }
        }
        private string _Des;
        /// <summary>
        /// 描述
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"Des", DataFormat = DataFormat.Default)]
        public string Des {
            get { return _Des; }
            set { _Des = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nested enum mapped by ProtoEnum. Each member's Value is the number written on the wire,
        /// so renaming a member keeps encoded data readable, but changing a Value does not. No
        /// member equals 0, so default(EnumKeys) matches no named member.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"EnumKeys")]
        public enum EnumKeys
        {

            [global::ProtoBuf.ProtoEnum(Name=@"OFFICEBASE_OFFICESTART", Value=1)]
            OFFICEBASE_OFFICESTART = 1,
                
            [global::ProtoBuf.ProtoEnum(Name=@"OFFICEBASE_OFFICEUPGRADE", Value=2)]
            OFFICEBASE_OFFICEUPGRADE = 2,
                
            [global::ProtoBuf.ProtoEnum(Name=@"OFFICEBASE_OFFICEUPGRADEDES", Value=3)]
            OFFICEBASE_OFFICEUPGRADEDES = 3,
                
            [global::ProtoBuf.ProtoEnum(Name=@"OFFICEBASE_MAXOFFICEPRESTIGELEVEL", Value=4)]
            OFFICEBASE_MAXOFFICEPRESTIGELEVEL = 4,
                
            [global::ProtoBuf.ProtoEnum(Name=@"OFFICEBASE_MAXOFFICETYPE", Value=5)]
            OFFICEBASE_MAXOFFICETYPE = 5,
                
            [global::ProtoBuf.ProtoEnum(Name=@"OFFICEBASE_COSTITEM", Value=6)]
            OFFICEBASE_COSTITEM = 6,
                
            /// <summary>
            /// The values run 1 through 7 with no gaps, and this member is the highest.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"OFFICEBASE_PERCENT", Value=7)]
            OFFICEBASE_PERCENT = 7
        }
  
    }
    /// <summary>
    /// office
    /// </summary>
    [Serializable, ProtoContract(Name=@"OfficePrestigeLevel")]
    public class OfficePrestigeLevel : IExtensible {
        /// <summary>
        /// Level at tag 1 and NeedPrestige at tag 2 form one row per prestige level. The class does
        /// not check that NeedPrestige rises with Level.
        /// </summary>
        private int _Level;
        /// <summary>
        /// 功勋等级
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = DataFormat.TwosComplement)]
        public int Level {
            get { return _Level; }
            set { _Level = value; }
        }
        private int _NeedPrestige;
        /// <summary>
        /// 需要的功勋点
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"NeedPrestige", DataFormat = DataFormat.TwosComplement)]
        public int NeedPrestige {
            get { return _NeedPrestige; }
            set { _NeedPrestige = value; }
        }
        /// <summary>
        /// Value, Percent and BasePercent repeat the names used in Office, but here they sit at
        /// tags 3, 4 and 5 instead of 9, 10 and 11. Encoded rows of the two classes are therefore
        /// not interchangeable.
        /// </summary>
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Value = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 功勋等级给主角的属性加成值
        /// </summary>
        [ProtoMember(3, Name=@"Value", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Value {
            get { return _Value; }
        }
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _Percent = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 功勋等级给主角的属性加成值百分比
        /// </summary>
        [ProtoMember(4, Name=@"Percent", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> Percent {
            get { return _Percent; }
        }
        private readonly System.Collections.Generic.List<SanGuo.DB.IDCount> _BasePercent = new System.Collections.Generic.List<SanGuo.DB.IDCount>();
        /// <summary>
        /// 功勋等级给主角的属性加成值基础百分比
        /// </summary>
        [ProtoMember(5, Name=@"BasePercent", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<SanGuo.DB.IDCount> BasePercent {
            get { return _BasePercent; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Returns the prestige-level row's extension storage, creating it only when asked.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// office
    /// </summary>
    [Serializable, ProtoContract(Name=@"OfficeType")]
    public class OfficeType : IExtensible {
        /// <summary>
        /// One row per office type: an ID, two type numbers with their display names, and two int
        /// lists.
        /// </summary>
        private int _ID;
        /// <summary>
        /// ID
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Type1 at tag 2 is followed by its name at tag 3, and Type2 at tag 4 by its name at tag
        /// 5. Each number sits directly before its name string.
        /// </summary>
        private int _Type1;
        /// <summary>
        /// type1
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"Type1", DataFormat = DataFormat.TwosComplement)]
        public int Type1 {
            get { return _Type1; }
            set { _Type1 = value; }
        }
        private string _Type1Name;
        /// <summary>
        /// type1名字
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"Type1Name", DataFormat = DataFormat.Default)]
        public string Type1Name {
            get { return _Type1Name; }
            set { _Type1Name = value; }
        }
        private int _Type2;
        /// <summary>
        /// type2
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"Type2", DataFormat = DataFormat.TwosComplement)]
        public int Type2 {
            get { return _Type2; }
            set { _Type2 = value; }
        }
        private string _Type2Name;
        /// <summary>
        /// type2名字
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"Type2Name", DataFormat = DataFormat.Default)]
        public string Type2Name {
            get { return _Type2Name; }
            set { _Type2Name = value; }
        }
        /// <summary>
        /// A list of plain ints written unpacked, one tag-6 varint per element. An empty list
        /// writes nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _HeroJob = new System.Collections.Generic.List<int>();
        /// <summary>
        /// 任命的武将职业
        /// </summary>
        [ProtoMember(6, Name=@"HeroJob", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> HeroJob {
            get { return _HeroJob; }
        }
        /// <summary>
        /// Also unpacked ints, at tag 7. The class does not check that these values match any
        /// Office row's OfficeID.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _OfficeList = new System.Collections.Generic.List<int>();
        /// <summary>
        /// 官位列表
        /// </summary>
        [ProtoMember(7, Name=@"OfficeList", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> OfficeList {
            get { return _OfficeList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Returns the office-type row's extension storage, creating it only when asked.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
