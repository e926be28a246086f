/// <summary>
/// Notification ids of the guide (GuideMediator is used only as this holder).
/// </summary>
public static class GuideMediator
{
	/// <summary>
	/// The guide's current step changed or is due to show: GuideWnd's step-changed notice.
	/// </summary>
	public const int GUIDE_OPEN = 1310729;
}
