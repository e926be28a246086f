/*
 * Holds two strings preset to empty, so they are not null initially, plus one byte.
 */
namespace SanGuo.Protocol
{
    public class Race1Summary
    {
        public string atk = "";
        public string def = "";
        public byte win;
    }
}
