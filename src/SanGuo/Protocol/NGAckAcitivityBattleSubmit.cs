/*
 * Declares no fields, so an instance carries no data beyond its type.
 */
namespace SanGuo.Protocol
{
    public class NGAckAcitivityBattleSubmit
    {
    }
}
