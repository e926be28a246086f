/// <summary>
/// The formation label: heroes placed (sum) of the most allowed (maxSum), the hint for the next
/// unlock (a language key) and the formation's power.
/// </summary>
public class EmbattleLabelData
{
    public int sum;
    public int maxSum;
    public string limitLab;
    public ulong fighting;
}
