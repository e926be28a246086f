using ProtoBuf;

namespace SanGuo.Plot
{
    /// <summary>
    /// Who a story role is: a unit of the battle (by camp and grid 1 to 6) or an extern role of the
    /// PlotRole table.
    /// </summary>
    [ProtoContract]
    public class RoleID
    {
        public enum Mode
        {
            Battle = 0,
            Extern = 1,
        }

        [ProtoMember(1)]
        public Mode mode;

        [ProtoMember(2)]
        public int externID;

        [ProtoMember(3)]
        public global::Battle.Camp camp;

        [ProtoMember(4)]
        public int gridNumber;
    }
}
