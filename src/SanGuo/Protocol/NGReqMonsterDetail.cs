/*
 * Holds a single uint monsterID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqMonsterDetail
    {
        public uint monsterID;
    }
}
