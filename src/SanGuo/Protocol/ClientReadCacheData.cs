/*
 * Declares no fields, so an instance holds no data of its own.
 */
namespace SanGuo.Protocol
{
    public class ClientReadCacheData
    {
    }
}
