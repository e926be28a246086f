/*
 * Declares no fields; only the type itself is conveyed.
 */
namespace SanGuo.Protocol
{
    public class NGPVELineNewRecord
    {
    }
}
