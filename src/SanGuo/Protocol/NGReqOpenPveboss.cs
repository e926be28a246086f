/*
 * Holds a single uint pvebosslv, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqOpenPveboss
    {
        public uint pvebosslv;
    }
}
