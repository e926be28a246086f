namespace Battle
{
    /// <summary>
    /// What went wrong in a battle source: nothing, a report that could not be read, a report of
    /// another version, or a request past the end.
    /// </summary>
    public enum BattleSourceErr
    {
        kBattleSourceErr_None = 0,
        kBattleSourceErr_Decode,
        kBattleSourceErr_Version,
        kBattleSourceErr_NoMoreAction,
    }
}
