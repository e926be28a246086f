/// <summary>
/// A proxy that the NetManager feeds with the network messages it observes.
/// </summary>
public interface INetProxy
{
}
