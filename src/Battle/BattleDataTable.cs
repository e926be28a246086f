namespace Battle
{
    /// <summary>
    /// Battle state shared with the windows around a fight: whether a fight report is held (so an
    /// error can save it), and the hooks the battle leaves for the result windows to destroy,
    /// replay or clear it.
    /// </summary>
    public class BattleDataTable
    {
        public delegate void BattleDelegate();

        private static BattleDataTable msInstance = null;

        public static BattleDataTable Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleDataTable();
                }
                return msInstance;
            }
        }

        private BattleDataTable()
        {
        }

        public bool fightReportExist = false;

        public BattleDelegate destoryDelegate;

        public BattleDelegate replayDelegate;

        public BattleDelegate clearDelegate;
    }
}
