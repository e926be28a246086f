/*
 * Has no fields, so an instance holds no data.
 */
namespace SanGuo.Protocol
{
    public class NGPVEDiffNewRecord
    {
    }
}
