/// <summary>
/// The spring that eases a wrap list's scroll view to its place (NGUI's SpringPosition on the
/// scroll view); the list removes it when the view must stand still.
/// </summary>
public class PSpringPosition : SpringPosition
{
}
