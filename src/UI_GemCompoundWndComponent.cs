using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Gem compound view: the chosen gem's name, level and how many the bag holds, the gem that its
/// CombineCount make (CombineResult), and the compound button (PlayerBagProxy.SendCombineItem),
/// which tips while the bag holds too few; drawn again after a compound.
/// </summary>
public class UI_GemCompoundWndComponent : MonoBehaviour
{
    public UILabel gemName;
    public UILabel gemLevel;
    public UILabel gemCount;
    public UILabel resultName;
    public GameObject compoundBtn;
    public GameObject closeBtn;

    void Start()
    {
        UIEventListener.Get(compoundBtn).onClick = MSGCompound;
        UIEventListener.Get(closeBtn).onClick = MSGClose;
    }

    public void ShowGemCompoundData(int gemID)
    {
        GemCompoundWnd.gemID = (uint)gemID;
        RefreshGemData(gemID);
    }

    public void RefreshGemData(int gemID)
    {
        SanGuo.DB.Gem gem = DBStore.instance.getGem(gemID);
        Item item = DBStore.instance.getItem(gemID);
        gemName.text = item != null ? CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName)) : string.Empty;
        gemLevel.text = gem != null ? gem.Level.ToString() : string.Empty;
        gemCount.text = string.Format("{0}/{1}", HaveCount(gemID), item != null ? item.CombineCount : 0);
        Item result = item != null ? DBStore.instance.getItem(item.CombineResult) : null;
        resultName.text = result != null ? CommonDefine.NameColor(result.ItemColor, Game.GetLanguageByKey(result.ItemName)) : string.Empty;
    }

    /// <summary>
    /// 合成: CombineCount of the gem make one of the next.
    /// </summary>
    private void MSGCompound(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Item item = DBStore.instance.getItem((int)GemCompoundWnd.gemID);
        if (item == null || HaveCount((int)GemCompoundWnd.gemID) < item.CombineCount)
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("GemUI0000019"));
            return;
        }
        PlayerBagProxy.SendCombineItem(GemCompoundWnd.gemID, (uint)item.CombineCount, 1);
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(GemCompoundWnd.NAME, false);
    }

    private uint HaveCount(int gemID)
    {
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerBagProxy.PackItem packItem;
        if (bagProxy.packItems.TryGetValue((uint)gemID, out packItem))
        {
            return packItem.serverInfo.count;
        }
        return 0;
    }
}
