namespace Battle
{
    /// <summary>
    /// The formation grid of the player's side: ResInfo puts the actor modelId on grid gridId.
    /// </summary>
    public class BattleGrid
    {
        public class ResInfo
        {
            public int gridId;
            public int modelId;
        }
    }
}
