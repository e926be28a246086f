
/// <summary>
/// Player arena state taken from the arena info reply; remainderCount is raised locally after
/// buying an attempt.
/// </summary>
public class ArenaBaseInfo
{
    //竞技场区域
    public uint zone = 0;
    //竞技场区域内的排名
    public uint rank = 0;
	//剩余挑战次数
    public uint remainderCount = 0;
    //已购买挑战次数
    public uint payTimes = 0;
    //是否被挑战者提前名次
    public uint byRankDown = 0;
}
