namespace SanGuo.Battle
{
    /// <summary>
    /// State a unit is left in by a damage or a buff effect: alive, or dead.
    /// </summary>
    public enum Status
    {
        NORMAL = 0,
        None = NORMAL,
        DIE = 1,
        Dead = DIE,
    }
}
