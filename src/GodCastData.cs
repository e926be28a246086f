/// <summary>
/// Upgrade data of one god-cast view: the equipment (tid, level) on a hero's part, the power
/// before and the power gained, the shown property (a language key) with its value and gain, and
/// whether the upgrade may be sent.
/// </summary>
public class GodCastData
{
    public int tid;
    public int lv;
    public ulong heroID;
    public int part;
    public int fighting;
    public int addFighting;
    public string property;
    public int value;
    public int addValue;
    public bool btnBl;
}
