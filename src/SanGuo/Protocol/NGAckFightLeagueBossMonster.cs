/*
 * Declares a class with no members, so an instance carries no data.
 */
namespace SanGuo.Protocol
{
    public class NGAckFightLeagueBossMonster
    {
    }
}
