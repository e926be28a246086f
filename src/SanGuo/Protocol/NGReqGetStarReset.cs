/*
 * Declares an empty class with no fields, so its instances carry no data.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetStarReset
    {
    }
}
