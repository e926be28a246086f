/*
 * Holds two byte fields, type and useItem, each limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqMagicalBox
    {
        public byte type;
        public byte useItem;
    }
}
