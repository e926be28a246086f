/// <summary>
/// A float going from "from" to "to"; current holds the value of the frame.
/// </summary>
public class UTweenFloat : UTween
{
    public float from;
    public float to;
    public float current;

    protected override void Apply(float factor)
    {
        current = from + (to - from) * factor;
    }
}
