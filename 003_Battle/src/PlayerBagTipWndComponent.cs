using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// The items-got popup: the caller's tip text and one icon a got item (its name and count), as the
/// caller left them in RecyclingProxy; closing it runs the caller's PlayerBagProxy.mCallback once.
/// </summary>
public class PlayerBagTipWndComponent : MonoBehaviour
{
    public UILabel tips;
    public UIGrid grid;
    public GameObject closeBtn;

    void Start()
    {
        UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
    }

    public void Show()
    {
        RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        tips.text = proxy.mRecyclingGoodsTips;
        PublicFunction.DestoryTargeAllChildren(grid.gameObject);
        foreach (HeroBaseInfo.RecycleItem goods in proxy.mRecyclingGoodsList)
        {
            GameObject icon = Game.GetResourceManager().GetIconByKey(null, goods.tid, IconType.ItemIcon, 8, IconSize.Fine);
            icon.transform.parent = grid.transform;
            icon.transform.localScale = Vector3.one;
            icon.name = goods.tid.ToString();
            UIIconManager iconManager = icon.GetComponent<UIIconManager>();
            iconManager.SetIconCount(goods.count);
            Item item = DBStore.instance.getItem(goods.tid);
            if (item != null)
            {
                iconManager.SetIconName(Game.GetLanguageByKey(item.ItemName));
            }
        }
        grid.Reposition();
    }

    private void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerBagTipWnd.NAME);
        ErrorCodeWnd.ItemCoinCollect.PlayEndCallBack callback = PlayerBagProxy.mCallback;
        PlayerBagProxy.mCallback = null;
        if (callback != null)
        {
            callback();
        }
    }
}
