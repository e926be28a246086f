/// <summary>
/// One entry of a weighted random draw: the id drawn and its weight (chance relative to the
/// other entries).
/// </summary>
public class Advert
{
    public int id;
    public int Weight;
}
