/*
 * Has no fields, so an instance carries only its type.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipRecycle
    {
    }
}
