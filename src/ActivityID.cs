/// <summary>
/// Faction activity ids (CampProxy.IsOpenCampAct): 1 breakthrough, 2 turntable, 3 mine, 4 grain
/// transport, 5 battle, as ModuleJumpManager opens them.
/// </summary>
public enum ActivityID
{
	GRAIN = 4,
}
