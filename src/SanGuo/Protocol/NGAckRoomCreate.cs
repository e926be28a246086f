/*
 * Holds a single room id as an unsigned integer field.
 */
namespace SanGuo.Protocol
{
    public class NGAckRoomCreate
    {
        public uint roomId;
    }
}
