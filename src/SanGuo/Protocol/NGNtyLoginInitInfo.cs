/*
 * Holds one flat set of player fields: ids and name, level and experience, currencies, power and
 * stamina with their maxima, buy counts, update times and recover gaps, and camp, league and vip
 * values. Most numeric fields are signed int; battlePower, guardPower, the ids, the last-update
 * times and the recover gaps are uint, and campCount, campTotalCount and the three buy counts are
 * bytes capped at 255.
 */
namespace SanGuo.Protocol
{
    public class NGNtyLoginInitInfo
    {
        public uint battlePower;
        public byte campCount;
        public int campGrainCar;
        public int campID;
        public int campScore;
        public byte campTotalCount;
        public int curLevelExp;
        public int diamond;
        public int dwEquipBenediction;
        public int dwHeroCoin;
        public int exploit;
        public byte goldBuyCount;
        public int gong;
        public uint guardPower;
        public int guildFlagLevel;
        public int heroCount;
        public int honour;
        public bool isOrgimalName;
        public int jade;
        public uint lastPowerUpdateTime;
        public uint lastStaminaUpdateTime;
        public int leagueID;
        public int level;
        public uint mainRoleID;
        /// <summary>
        /// name starts as an empty string rather than null.
        /// </summary>
        public string name = "";
        public int nationContribute;
        public uint playerPicID;
        public int power;
        public byte powerBuyCount;
        public int powerMax;
        public uint powerRecoverGap;
        public int resurrection;
        public int silver;
        public int soul;
        public int stamina;
        public byte staminaBuyCount;
        public int staminaMax;
        public uint staminaRecoverGap;
        public int talentCoin;
        public uint userID;
        public int vipExp;
        public int vipLevel;
    }
}
