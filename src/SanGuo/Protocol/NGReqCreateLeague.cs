/*
 * Holds a byte autoAgree, an NGTLeagueFlag created on construction, and a name starting empty.
 */
namespace SanGuo.Protocol
{
    public class NGReqCreateLeague
    {
        public byte autoAgree;
        public NGTLeagueFlag flag = new NGTLeagueFlag();
        public string name = "";
    }
}
