/*
 * Declares no fields, so an instance carries nothing beyond its type.
 */
namespace SanGuo.Protocol
{
    public class NGNtyCampMineEmpty
    {
    }
}
