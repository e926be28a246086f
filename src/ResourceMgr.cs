/// <summary>
/// Currency kinds of a magical box draw (NGAck magical box type byte); ResourceMgr is used only as
/// this holder.
/// </summary>
public class ResourceMgr
{
	public enum ECURRENCY_TYPE
	{
		ECT_SILVER = 1,
		ECT_SILVERTEN = 2,
		ECT_DIAMOND = 3,
	}
}
