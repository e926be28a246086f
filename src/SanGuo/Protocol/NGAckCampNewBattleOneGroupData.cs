/*
 * Holds one Teamstatus, constructed eagerly so it starts non-null.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampNewBattleOneGroupData
    {
        public Teamstatus team = new Teamstatus();
    }
}
