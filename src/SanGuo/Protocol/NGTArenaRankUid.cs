/*
 * Holds a single uint roleId, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGTArenaRankUid
    {
        public uint roleId;
    }
}
