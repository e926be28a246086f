/*
 * Carries one unsigned curYuanBao value.
 */
namespace SanGuo.Protocol
{
    public class NGNfyQianJinYuanBao
    {
        public uint curYuanBao;
    }
}
