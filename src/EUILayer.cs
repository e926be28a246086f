/// <summary>
/// UI layers: a window on layer n gets panel depths from n*100 (UIManager). MaxLayer is the top
/// sentinel that UIManager.LoadUICallBack remaps to LoadLayer.
/// </summary>
public enum EUILayer
{
	UILayer1 = 0,
	LoadLayer = 1,
	GuideLayer = 2,
	MaxLayer = 3,
}
