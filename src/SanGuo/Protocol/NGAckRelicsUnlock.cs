/*
 * Carries only a relics id as a single unsigned integer field.
 */
namespace SanGuo.Protocol
{
    public class NGAckRelicsUnlock
    {
        public uint relicsid;
    }
}
