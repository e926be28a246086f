/*
 * Plain data holder pairing two unsigned integers, propID and percent, without logic.
 */
namespace SanGuo.Protocol
{
    public class Quenches
    {
        public uint propID;
        public uint percent;
    }
}
