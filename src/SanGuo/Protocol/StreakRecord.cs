/*
 * Declares StreakRecord as an empty class with no fields or methods.
 */
namespace SanGuo.Protocol
{
    public class StreakRecord
    {
    }
}
