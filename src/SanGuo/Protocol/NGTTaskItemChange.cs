/*
 * Declares no fields, so an instance carries no data at all.
 */
namespace SanGuo.Protocol
{
    public class NGTTaskItemChange
    {
    }
}
