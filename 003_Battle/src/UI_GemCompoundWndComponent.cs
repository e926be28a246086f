using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Gem compound view: the chosen gem's level and how many the bag holds, drawn again after a
/// compound.
/// </summary>
public class UI_GemCompoundWndComponent : MonoBehaviour
{
    public UILabel gemLevel;
    public UILabel gemCount;

    public void ShowGemCompoundData(int gemID)
    {
        GemCompoundWnd.gemID = (uint)gemID;
        RefreshGemData(gemID);
    }

    public void RefreshGemData(int gemID)
    {
        SanGuo.DB.Gem gem = DBStore.instance.getGem(gemID);
        gemLevel.text = gem != null ? gem.Level.ToString() : string.Empty;
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerBagProxy.PackItem packItem;
        uint count = 0;
        if (bagProxy.packItems.TryGetValue((uint)gemID, out packItem))
        {
            count = packItem.serverInfo.count;
        }
        gemCount.text = count.ToString();
    }
}
