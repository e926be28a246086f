/// <summary>
/// Guide constants of GuideWnd: hero, chapter and scene ids of the scripted guide, and its button
/// sound.
/// </summary>
public static class GameConst
{
	public const int UIAudioID = 1001;
	public const int GUIDE_HERO_NEWID = 0;
	public const int PVE_SCENE_GUIDE_CHAPTERID2 = 2;
	public const int PVE_SCENE_GUIDE_SCENEID2 = 2;
	public const int PVE_SCENE_GUIDE_SCENEID3 = 3;
}
