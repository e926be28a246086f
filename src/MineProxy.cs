/// <summary>
/// Mine proxy of the faction mines. The guide (GuideWnd) names the mines it points at by their
/// server mine type, which is the mine slot the camp resource window opens (1 to 3): the first
/// mine guide (PLUNDERMINE) takes the wells, the gem mine guide the shards.
/// </summary>
public class MineProxy : NetProxy
{
    public enum EnumServerMineType
    {
        WELLS = 1,
        SHARDS = 2,
    }
    public static string NAME = "MineProxy";

    public MineProxy() : base(NAME)
    {
    }
}
