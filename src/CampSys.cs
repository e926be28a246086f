/// <summary>
/// Which system opened the camp instruction window (passed as OpenWnd transData).
/// </summary>
public static class CampSys
{
	public const int Arena = 1;
	public const int BarbarianBreakout = 2;
	public const int CampBattle = 3;
	public const int CampGrain = 4;
	public const int CampRes = 5;
	public const int CampThrought = 6;
	public const int Guild = 7;
	public const int GuildWar = 8;
	public const int HeroTrail = 9;
	public const int TalentChooseCard = 10;
	public const int Team = 11;
	public const int TopMatch = 12;
	public const int Tower = 13;
	public const int WorldBoss = 14;
	public const int WuShuang = 15;
}
