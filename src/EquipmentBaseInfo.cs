using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// One equipment slot of a HeroBaseInfo: the equipment row and its level, quenches and gems (ids
/// per gem slot), and the flags of what can be done on it. The Judge/If methods work the flags
/// out from the tables; HeroProxy stores their results.
/// </summary>
public class EquipmentBaseInfo
{
    public int tid;
    public int pos;
    public uint level;
    public Equip equipData;
    public List<Quenches> quenches = new List<Quenches>();
    public List<uint> gem = new List<uint>();
    public List<bool> gemUpgrade = new List<bool>();
    public bool equipLook;
    public bool intensifyBl;
    public bool quenchBl;
    public bool quenchesBl;
    public bool godCastBl;
    public bool gemInlayBl;
    public bool gemUpgradeBl;

    /// <summary>
    /// The slot shows once the equipment module is open to the player's level.
    /// </summary>
    public bool EquipLook(int slot)
    {
        return CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_EQUIP);
    }

    /// <summary>
    /// Strengthening can be done: the equipment is below the hero's level and the silver pays the
    /// next level's cost.
    /// </summary>
    public bool JudgeIntensify(int equipLevel, int equipID, int heroLevel)
    {
        if (equipLevel >= heroLevel)
        {
            return false;
        }
        return ErrorCodeWnd.PlayerInfoCoinCount((int)PlayerProxy.CoinType.GOLD) >= CommonDefine.EquipIntensifyCost(equipID, equipLevel + 1);
    }

    /// <summary>
    /// God-cast can be done: the equipment has a next stage and the hero reaches its level.
    /// </summary>
    public bool JudgeGodCast(int equipLevel, int heroLevel, int equipID)
    {
        Equip equip = DBStore.instance.getEquip(equipID);
        return equip != null && equip.PlateNewID != 0 && heroLevel >= equip.PlateOpenLevel;
    }

    /// <summary>
    /// Quenching is for parts 1 to 4 only.
    /// </summary>
    public bool JudgeQuench(int equipID, List<Quenches> list)
    {
        Equip equip = DBStore.instance.getEquip(equipID);
        return equip != null && equip.Part <= 4;
    }

    /// <summary>
    /// A quenchable equipment with a property not quenched yet.
    /// </summary>
    public bool IfQuenches(List<Quenches> list, int equipID)
    {
        if (!JudgeQuench(equipID, list))
        {
            return false;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].propID == 0)
            {
                return true;
            }
        }
        return list.Count < DBStore.instance.getEquip(equipID).PropID.Count;
    }

    /// <summary>
    /// A gem can be raised: the next level of the same gem kind exists.
    /// </summary>
    public bool JudgeGemUpgrade(int gemID)
    {
        SanGuo.DB.Gem gemDB = DBStore.instance.getGem(gemID);
        if (gemDB == null)
        {
            return false;
        }
        foreach (KeyValuePair<int, SanGuo.DB.Gem> kv in DBStore.instance.GemDic())
        {
            if (kv.Value.PropID == gemDB.PropID && kv.Value.Level == gemDB.Level + 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A gem slot of the equipment is open and empty.
    /// </summary>
    public bool IfGemInlay(List<uint> gems, int equipID)
    {
        Equip equip = DBStore.instance.getEquip(equipID);
        if (equip == null)
        {
            return false;
        }
        for (int i = 0; i < equip.GemSlot.Count; i++)
        {
            if (equip.GemSlot[i] != 0 && (i >= gems.Count || gems[i] == 0))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// One of the equipment's gems can be raised.
    /// </summary>
    public bool ifGemUpgrade(List<bool> upgrades, int equipID)
    {
        return upgrades.Contains(true);
    }
}
