/*
 * Holds the uints heroID and heroexp plus a THeroCard built with the instance.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroRebirth
    {
        public uint heroID;
        public uint heroexp;
        public THeroCard heroData = new THeroCard();
    }
}
