/*
 * Has no fields; the type alone is the content.
 */
namespace SanGuo.Protocol
{
    public class NGLFAckAwardDefend
    {
    }
}
