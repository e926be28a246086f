using System.Collections.Generic;
using SanGuo.DB;

/// <summary>
/// Client-side address book of loaded config data.
/// </summary>
public class Address
{
    /// <summary>
    /// The recharge items of StreamingAssets/Pay.xml by Pay.ID, filled by
    /// ResourceManager.LoadClientConfig1.
    /// </summary>
    public static class HRXmlVip
    {
        public static Dictionary<int, Pay> allProvinceName = new Dictionary<int, Pay>();

        public static Dictionary<int, Pay> GetAllProvinceName()
        {
            return allProvinceName;
        }
    }
}
