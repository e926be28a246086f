/*
 * Holds one byte field named ten, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqEventHeroRecruit
    {
        public byte ten;
    }
}
