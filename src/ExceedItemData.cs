/// <summary>
/// One material of a break-through: the item, its icon, the count needed (sum) and the count
/// owned (maxSum).
/// </summary>
public class ExceedItemData
{
    public int tid;
    public string icon;
    public int sum;
    public int maxSum;
}
