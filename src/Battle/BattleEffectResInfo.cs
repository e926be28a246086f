namespace Battle
{
    /// <summary>
    /// An effect asset a battle needs loaded.
    /// </summary>
    public class BattleEffectResInfo
    {
        public string effectAssetId;
    }
}
