/*
 * Holds a uint hid and a uint Killtime, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class InvadeHeroKill
    {
        public uint hid;
        public uint Killtime;
    }
}
