/*
 * Declares no fields; the type alone is the content.
 */
namespace SanGuo.Protocol
{
    public class NGReqCampMineJoin
    {
    }
}
