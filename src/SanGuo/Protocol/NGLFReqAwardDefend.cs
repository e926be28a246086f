/*
 * Carries one byte city id, limiting it to 0 through 255.
 */
namespace SanGuo.Protocol
{
    public class NGLFReqAwardDefend
    {
        public byte byCityId;
    }
}
