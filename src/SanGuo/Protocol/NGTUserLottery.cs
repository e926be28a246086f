/*
 * A name string, empty by default, with one uint unDiamondCount.
 */
namespace SanGuo.Protocol
{
    public class NGTUserLottery
    {
        public string name = "";
        public uint unDiamondCount;
    }
}
