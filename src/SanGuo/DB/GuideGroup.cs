namespace SanGuo.DB
{
	/// <summary>
	/// Sub-step ids of the forced guides that a window moves on by itself. The team battle guide
	/// (101131) runs sub-steps 371 to 374 in GuideWnd; joining a hero in the team lineup and
	/// leaving it are the next two, which NEWEmbattleWndComponent handles.
	/// </summary>
	public class GuideGroup
	{
		public class GuideTopForceStep
		{
			public enum GuideTopForceStepEnum
			{
				FORCE_TEAM_join = 375,
				FORCE_TEAM_end = 376,
			}
		}
	}
}
