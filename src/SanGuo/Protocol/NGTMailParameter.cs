/*
 * A name/value string pair, both empty rather than null by default.
 */
namespace SanGuo.Protocol
{
    public class NGTMailParameter
    {
        public string name = "";
        public string value = "";
    }
}
