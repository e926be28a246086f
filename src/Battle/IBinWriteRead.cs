using System.IO;

namespace Battle
{
    /// <summary>
    /// A config that reads itself from the binary config files of the battle.
    /// </summary>
    public interface IBinWriteRead
    {
        void Read(BinaryReader br);
    }
}
