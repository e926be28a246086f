using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// The player's mount: its row (tid) and growth, grade, star and skin, and its six equipment
/// slots, which the grade's MountsTrain row fills (SlotN equipment and required level). Its
/// properties are the mount row's and the grade row's Power raised by the star row's GrowthRate
/// (thousandths); the worn equipment's Prop adds to them; Fight is the power of the total.
/// </summary>
public class MountBaseInfo
{
    /// <summary>
    /// One equipment slot: its equipment, whether it is worn (open), whether the bag holds the
    /// equipment's item (compound) and whether the player's level reaches the slot's.
    /// </summary>
    public class MountEquipData
    {
        public MountsEquip equip;
        public bool openBl;
        public bool compoundBl;
        public bool lvBl;
    }

    public int tid;
    public int grow;
    public int addGrow;
    public uint DWGrade;
    public uint DWStar;
    public uint NSkin;
    public bool hasInit;
    public bool feedBl;
    public bool upgradeBl;
    public bool UpgradeGrade;
    public bool UpgradeStar;
    public int mountAllFight;

    public Dictionary<int, MountEquipData> mountEquip = new Dictionary<int, MountEquipData>();
    public Dictionary<CommonDefine.HeroProperty, int> MountProperty = new Dictionary<CommonDefine.HeroProperty, int>();
    public Dictionary<CommonDefine.HeroProperty, int> MountEquipPeoperty = new Dictionary<CommonDefine.HeroProperty, int>();
    public Dictionary<CommonDefine.HeroProperty, int> AllMountProperty = new Dictionary<CommonDefine.HeroProperty, int>();

    /// <summary>
    /// The mount as the server sends it: byEquip holds a non-zero byte for each worn slot.
    /// </summary>
    public MountBaseInfo(NGAckGetMountInfo info)
    {
        tid = (int)info.tid;
        grow = (int)info.grow;
        DWGrade = info.byGrade;
        DWStar = info.byStar;
        NSkin = info.nskin;
        RefreshMountData(info.byEquip);
        hasInit = true;
    }

    /// <summary>
    /// The mount's own properties at a grade and star.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateMountProperty(int grade, int star)
    {
        Dictionary<CommonDefine.HeroProperty, int> property = new Dictionary<CommonDefine.HeroProperty, int>();
        Mounts mount = DBStore.instance.getMounts(tid);
        if (mount != null)
        {
            AddList(property, mount.Power);
        }
        MountsTrain train = DBStore.instance.getMountsTrain(grade);
        if (train != null)
        {
            AddList(property, train.Power);
        }
        MountsStar starDB = DBStore.instance.getMountsStar(star);
        if (starDB != null)
        {
            for (int i = 0; i < starDB.GrowthRate.Count; i++)
            {
                CommonDefine.HeroProperty key = (CommonDefine.HeroProperty)starDB.GrowthRate[i].id;
                int value;
                if (property.TryGetValue(key, out value))
                {
                    property[key] = (int)((long)value * (1000 + starDB.GrowthRate[i].count) / 1000);
                }
            }
        }
        return property;
    }

    /// <summary>
    /// Properties of the worn equipment.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateMountEquipProperty(List<MountEquipData> equips)
    {
        Dictionary<CommonDefine.HeroProperty, int> property = new Dictionary<CommonDefine.HeroProperty, int>();
        for (int i = 0; i < equips.Count; i++)
        {
            if (equips[i].openBl && equips[i].equip != null)
            {
                AddList(property, equips[i].equip.Prop);
            }
        }
        return property;
    }

    /// <summary>
    /// Both maps added up, with their power under Fight.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateMountAllProperty(Dictionary<CommonDefine.HeroProperty, int> mountProperty, Dictionary<CommonDefine.HeroProperty, int> equipProperty)
    {
        Dictionary<CommonDefine.HeroProperty, int> property = new Dictionary<CommonDefine.HeroProperty, int>();
        foreach (KeyValuePair<CommonDefine.HeroProperty, int> kv in mountProperty)
        {
            Add(property, kv.Key, kv.Value);
        }
        foreach (KeyValuePair<CommonDefine.HeroProperty, int> kv in equipProperty)
        {
            Add(property, kv.Key, kv.Value);
        }
        property.Remove(CommonDefine.HeroProperty.Fight);
        property[CommonDefine.HeroProperty.Fight] = CommonDefine.ComputeMountFighting(property);
        return property;
    }

    /// <summary>
    /// Builds the slots from the current grade's row, worn as slots[i] says (non-zero), and works
    /// the properties out again; after a grade rise every slot starts empty.
    /// </summary>
    public void RefreshMountData(byte[] slots)
    {
        MountsTrain train = DBStore.instance.getMountsTrain((int)DWGrade);
        PlayerProxy player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBagProxy bag = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        int[] equipIDs = train != null ? new int[] { train.Slot1EquipId, train.Slot2EquipId, train.Slot3EquipId, train.Slot4EquipId, train.Slot5EquipId, train.Slot6EquipId } : new int[6];
        int[] levels = train != null ? new int[] { train.Slot1RequiredLevel, train.Slot2RequiredLevel, train.Slot3RequiredLevel, train.Slot4RequiredLevel, train.Slot5RequiredLevel, train.Slot6RequiredLevel } : new int[6];
        mountEquip = new Dictionary<int, MountEquipData>();
        for (int i = 0; i < equipIDs.Length; i++)
        {
            MountEquipData data = new MountEquipData();
            data.equip = equipIDs[i] != 0 ? DBStore.instance.getMountsEquip(equipIDs[i]) : null;
            data.openBl = slots != null && i < slots.Length && slots[i] != 0;
            data.lvBl = player != null && player.playerBaseInfo != null && player.level >= levels[i];
            MountsEquipment item = equipIDs[i] != 0 ? DBStore.instance.getMountsEquipment(equipIDs[i]) : null;
            data.compoundBl = item != null && bag != null && bag.GetItemCountByID(item.ItemID) > 0;
            mountEquip.Add(i + 1, data);
        }
        MountProperty = CalculateMountProperty((int)DWGrade, (int)DWStar);
        MountEquipPeoperty = CalculateMountEquipProperty(new List<MountEquipData>(mountEquip.Values));
        AllMountProperty = CalculateMountAllProperty(MountProperty, MountEquipPeoperty);
        mountAllFight = AllMountProperty[CommonDefine.HeroProperty.Fight];
    }

    private static void AddList(Dictionary<CommonDefine.HeroProperty, int> property, List<IDCount> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Add(property, (CommonDefine.HeroProperty)list[i].id, list[i].count);
        }
    }

    private static void Add(Dictionary<CommonDefine.HeroProperty, int> property, CommonDefine.HeroProperty key, int value)
    {
        int old;
        property.TryGetValue(key, out old);
        property[key] = old + value;
    }
}
