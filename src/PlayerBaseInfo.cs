/*
 * A field-for-field holder of role data. The parameterless constructor leaves every field at its
 * default, while the login constructor copies each value from NGNtyLoginInitInfo unchanged. After
 * copying, the login constructor derives curLevelExpMax from the RoleExp row of the copied level.
 * This class does not recompute curLevelExpMax when level is assigned later.
 */
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// The player's own role data: set whole from the login notice, then changed field by field by
/// the role updates that PlayerProxy handles. Currencies and counters keep the server's values;
/// curLevelExpMax is the experience the current level needs (RoleExp table, 0 past the last
/// level).
/// </summary>
public class PlayerBaseInfo
{
    /// <summary>
    /// Ids are kept unsigned as received.
    /// </summary>
    public uint userID;
    public string name;
    public bool isOrgimalName;
    public uint playerPicID;
    public uint mainRoleID;

    public int level;
    public int curLevelExp;
    public int curLevelExpMax;
    public int vipLevel;
    public int vipExp;
    public uint battlePower;
    public uint guardPower;

    public int diamond;
    public int silver;
    public int jade;
    public int gong;
    public int honour;
    public int soul;
    public int exploit;
    public int resurrection;
    public int nationContribute;
    public int dwEquipBenediction;
    public int talentCoin;
    public int dwHeroCoin;

    public int power;
    public int powerMax;
    public uint powerRecoverGap;
    public uint lastPowerUpdateTime;
    /// <summary>
    /// The buy counters are bytes, so they hold 0 to 255.
    /// </summary>
    public byte powerBuyCount;
    public int stamina;
    public int staminaMax;
    public uint staminaRecoverGap;
    public uint lastStaminaUpdateTime;
    public byte staminaBuyCount;
    public byte goldBuyCount;

    public int heroCount;
    public int leagueID;
    public int guildFlagLevel;
    public int campID;
    public int campScore;
    public int campGrainCar;
    public byte campCount;
    public byte campTotalCount;

    /// <summary>
    /// Leaves all numbers at 0, name null and isOrgimalName false.
    /// </summary>
    public PlayerBaseInfo()
    {
    }

    public PlayerBaseInfo(NGNtyLoginInitInfo info)
    {
        userID = info.userID;
        name = info.name;
        isOrgimalName = info.isOrgimalName;
        playerPicID = info.playerPicID;
        mainRoleID = info.mainRoleID;
        level = info.level;
        curLevelExp = info.curLevelExp;
        vipLevel = info.vipLevel;
        vipExp = info.vipExp;
        battlePower = info.battlePower;
        guardPower = info.guardPower;
        diamond = info.diamond;
        silver = info.silver;
        jade = info.jade;
        gong = info.gong;
        honour = info.honour;
        soul = info.soul;
        exploit = info.exploit;
        resurrection = info.resurrection;
        nationContribute = info.nationContribute;
        dwEquipBenediction = info.dwEquipBenediction;
        talentCoin = info.talentCoin;
        dwHeroCoin = info.dwHeroCoin;
        power = info.power;
        powerMax = info.powerMax;
        powerRecoverGap = info.powerRecoverGap;
        lastPowerUpdateTime = info.lastPowerUpdateTime;
        powerBuyCount = info.powerBuyCount;
        stamina = info.stamina;
        staminaMax = info.staminaMax;
        staminaRecoverGap = info.staminaRecoverGap;
        lastStaminaUpdateTime = info.lastStaminaUpdateTime;
        staminaBuyCount = info.staminaBuyCount;
        goldBuyCount = info.goldBuyCount;
        heroCount = info.heroCount;
        leagueID = info.leagueID;
        guildFlagLevel = info.guildFlagLevel;
        campID = info.campID;
        campScore = info.campScore;
        campGrainCar = info.campGrainCar;
        campCount = info.campCount;
        campTotalCount = info.campTotalCount;

        // This must run after level is copied; done earlier, it would look up level 0. For
        // example, level 10 reads row 10's ExpNeed.
        RoleExp exp = DBStore.instance.getRoleExp(level);
        // A null row gives 0.
        curLevelExpMax = exp != null ? exp.ExpNeed : 0;
    }
}
