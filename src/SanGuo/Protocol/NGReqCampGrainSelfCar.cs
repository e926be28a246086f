/*
 * Carries one unsigned version.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampGrainSelfCar
    {
        public uint version;
    }
}
