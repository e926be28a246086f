/// <summary>
/// Icon prefab variant: the thick-framed one or the fine-framed one.
/// </summary>
public enum IconSize
{
    Thick,
    Fine,
}
