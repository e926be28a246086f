using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// One of a hero's six fate equipments (part Pos) as the server holds it (ServerEquip): its row,
/// its gem slots, and whether it can be god-cast to its next stage (PlateNewID).
/// </summary>
public class HeroEquip
{
    /// <summary>
    /// The six parts, named after the six guardians.
    /// </summary>
    public enum EquipPos
    {
        QL = 1,
        ZQ = 2,
        GC = 3,
        TS = 4,
        BH = 5,
        XW = 6,
    }

    private EquipKV serverEquip;
    private Equip equipDB;
    private List<Gem> gemList = new List<Gem>();
    private bool plateBl;

    public HeroEquip(EquipKV info, int heroLevel, List<EquipKV> heroEquips)
    {
        serverEquip = info;
        InitEquip((int)info.equipment.tid);
        RefreshConsume(heroLevel, heroEquips);
    }

    public EquipKV ServerEquip
    {
        get { return serverEquip; }
    }

    public int Pos
    {
        get { return (int)serverEquip.pos; }
    }

    public int Tid
    {
        get { return (int)serverEquip.equipment.tid; }
    }

    public Equip EquipDB
    {
        get { return equipDB; }
    }

    public List<Gem> GemList
    {
        get { return gemList; }
    }

    /// <summary>
    /// The next stage exists, the hero's level reaches this stage's PlateOpenLevel, and the bag
    /// and purse hold the stage's materials and cost.
    /// </summary>
    public bool PlateBl
    {
        get { return plateBl; }
    }

    /// <summary>
    /// The last stage: there is no next one.
    /// </summary>
    public bool LevelMaxBl
    {
        get { return equipDB == null || equipDB.PlateNewID == 0; }
    }

    /// <summary>
    /// The upgrade sign shows when the god-cast can be done.
    /// </summary>
    public bool ShowPlateBl
    {
        get { return plateBl && !LevelMaxBl; }
    }

    /// <summary>
    /// First stage of this equipment's chain: the row whose PlateNewID steps lead to this one.
    /// </summary>
    public int MinEquipID
    {
        get
        {
            int id = Tid;
            int previous = PreviousStage(id);
            while (previous != 0)
            {
                id = previous;
                previous = PreviousStage(id);
            }
            return id;
        }
    }

    /// <summary>
    /// Materials and coins spent on the stages from the first one up to this one.
    /// </summary>
    public List<IDCount> GetRecycleItem
    {
        get
        {
            Dictionary<int, IDCount> counts = new Dictionary<int, IDCount>();
            int id = MinEquipID;
            while (id != 0 && id != Tid)
            {
                Equip stage = DBStore.instance.getEquip(id);
                if (stage == null)
                {
                    break;
                }
                AddCounts(counts, stage.PlateCostItems);
                AddCounts(counts, stage.Cost);
                id = stage.PlateNewID;
            }
            return new List<IDCount>(counts.Values);
        }
    }

    /// <summary>
    /// God-cast done: the equipment becomes stage tid, keeping its gems where the new stage has
    /// the slots.
    /// </summary>
    public void EequipPlateUpgrade(int tid, int heroLevel, List<EquipKV> heroEquips)
    {
        serverEquip.equipment.tid = (uint)tid;
        InitEquip(tid);
        RefreshConsume(heroLevel, heroEquips);
    }

    /// <summary>
    /// Gem gemID set in slot index.
    /// </summary>
    public void SetGem(int index, int gemID, int heroLevel)
    {
        List<uint> stones = serverEquip.equipment.stones;
        while (stones.Count <= index)
        {
            stones.Add(0);
        }
        stones[index] = (uint)gemID;
        if (index < gemList.Count)
        {
            gemList[index].SetGem(gemID);
        }
    }

    /// <summary>
    /// Works out again whether the god-cast can be done, after the hero's level, the bag or the
    /// purse changed.
    /// </summary>
    public void RefreshConsume(int heroLevel, List<EquipKV> heroEquips)
    {
        plateBl = JudgePlate(heroLevel);
    }

    private void InitEquip(int tid)
    {
        equipDB = DBStore.instance.getEquip(tid);
        gemList.Clear();
        if (equipDB == null)
        {
            return;
        }
        List<uint> stones = serverEquip.equipment.stones;
        for (int i = 0; i < equipDB.GemSlot.Count; i++)
        {
            int gemID = i < stones.Count ? (int)stones[i] : 0;
            gemList.Add(new Gem(gemID, equipDB.GemSlot[i] != 0, i, equipDB.GemSlot[i]));
        }
    }

    private bool JudgePlate(int heroLevel)
    {
        if (LevelMaxBl || heroLevel < equipDB.PlateOpenLevel)
        {
            return false;
        }
        PlayerBagProxy bag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        for (int i = 0; i < equipDB.PlateCostItems.Count; i++)
        {
            if (bag == null || bag.GetItemCountByID(equipDB.PlateCostItems[i].id) < equipDB.PlateCostItems[i].count)
            {
                return false;
            }
        }
        for (int i = 0; i < equipDB.Cost.Count; i++)
        {
            if (ErrorCodeWnd.PlayerInfoCoinCount(equipDB.Cost[i].id) < equipDB.Cost[i].count)
            {
                return false;
            }
        }
        return true;
    }

    private static int PreviousStage(int id)
    {
        foreach (KeyValuePair<int, Equip> kv in DBStore.instance.EquipDic())
        {
            if (kv.Value.PlateNewID == id && kv.Key != id)
            {
                return kv.Key;
            }
        }
        return 0;
    }

    private static void AddCounts(Dictionary<int, IDCount> counts, List<IDCount> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            IDCount count;
            if (!counts.TryGetValue(list[i].id, out count))
            {
                count = new IDCount();
                count.id = list[i].id;
                counts.Add(count.id, count);
            }
            count.count += list[i].count;
        }
    }
}
