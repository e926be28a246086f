/*
 * Declares no fields; an instance holds no data.
 */
namespace SanGuo.Protocol
{
    public class NGNtyCampMineZone
    {
    }
}
