/*
 * Flat record mixing byte and uint fields with one string preset to empty; it carries data only,
 * without methods.
 */
namespace SanGuo.Protocol
{
    public class STCityInfo
    {
        public byte byCityId;
        public byte byCityStep;
        public uint dwUserNum;
        public uint dwDefendLegueId;
        public byte byHasDefendAward;
        public byte byInnerCity;
        public string wLeagueName = "";
        public uint dwGateMaxHp;
        public uint dwGateCurrenHp;
    }
}
