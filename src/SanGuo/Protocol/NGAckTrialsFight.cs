/*
 * Has no fields; an instance conveys only which class it is.
 */
namespace SanGuo.Protocol
{
    public class NGAckTrialsFight
    {
    }
}
