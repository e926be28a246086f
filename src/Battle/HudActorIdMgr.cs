namespace Battle
{
    /// <summary>
    /// The ids of the actors that have a bar on the HUD: the first hudActorCommonIdCount entries of
    /// hudActorCommonIdArr, in no particular order.
    /// </summary>
    public class HudActorIdMgr
    {
        // Six spots a side.
        public static int[] hudActorCommonIdArr = new int[12];
        public static int hudActorCommonIdCount = 0;

        public static void Clear()
        {
            hudActorCommonIdCount = 0;
        }
    }
}
