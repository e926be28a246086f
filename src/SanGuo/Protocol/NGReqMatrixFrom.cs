/*
 * Holds a single uint dwType, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqMatrixFrom
    {
        public uint dwType;
    }
}
