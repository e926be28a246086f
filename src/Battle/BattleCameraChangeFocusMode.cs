namespace Battle
{
    /// <summary>
    /// How the camera turns to a new focus: evenly over the change time.
    /// </summary>
    public enum BattleCameraChangeFocusMode
    {
        Linear = 0,
    }
}
