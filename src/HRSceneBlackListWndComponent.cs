/*
 * Shows the chat blacklist in a recycled wrap list and lets the player remove entries. Start wires
 * every BoxCollider, inactive ones included, to one click handler, fetches ChatProxy and asks the
 * server for the list, and InitData then rebuilds the rows from the proxy's current list. Each
 * row's remove button finds its entry by parsing the row object's name as an index into
 * mBlackNameList.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using System.Collections.Generic;
using UnityEngine;

public class HRSceneBlackListWndComponent : MonoBehaviour
{
    public PUIWrapContent wrap;
    ChatProxy proxy;

    /// <summary>
    /// Replaced with the proxy's list in InitPropsList, and both the row fill and removal index
    /// into it.
    /// </summary>
    List<TChatUser> mBlackNameList = new List<TChatUser>();

    public int num;

    public bool DebugSign = true;

    void Start()
    {
        DebugSign = false;
        BoxCollider[] colliders = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider collider in colliders)
        {
            UIEventListener listener = UIEventListener.Get(collider.gameObject);
            listener.onClick = DealClickUIButton;
        }
        proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        ChatProxy.SendReqBlackList();
    }

    void Update()
    {

    }

    public void InitData()
    {
        InitPropsList(false);
    }

    /// <summary>
    /// Sizes the wrap to num rows starting at index 0 and binds InitItemDataMain to fill each
    /// visible row before Reset.
    /// </summary>
    void InitPropsList(bool bol)
    {
        mBlackNameList = proxy.GetBlackNameList();
        num = mBlackNameList.Count;
        wrap.maxNum = num;
        wrap.first = 0;
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(bol);
        // Example: 4 entries stay fixed while 6 can scroll.
        if (num <= 5)
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }

        // The Findnull label appears only when the list is empty.
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Findnull").gameObject.SetActive(num == 0);
    }

    void InitItemDataMain(GameObject item, int index)
    {
        TChatUser user = mBlackNameList[index];
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        SetPic(icon.gameObject, user.tid, 20);

        UILabel nam = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        // [b] is NGUI bold markup.
        nam.text = "[b]"+ user.name;

        UILabel lv = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Lv");
        lv.text = string.Format(Game.GetLanguageByKey("EquipUI000053"),user.level);
    }

    /// <summary>
    /// Reuses a child named BtnIcon when one exists and otherwise calls GetIconByKey with null.
    /// Renaming the result to BtnIcon lets the next fill of a recycled row find it again, and its
    /// collider is disabled so the icon takes no clicks.
    /// </summary>
    GameObject SetPic(GameObject parent, uint id, int depth)
    {
        bool reused = false;
        GameObject icon = null;
        Transform tran = parent.transform;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject child = tran.GetChild(i).gameObject;

            if (child.name == "BtnIcon")
            {
                icon = Game.GetResourceManager().GetIconByKey(child, (int)id, IconType.HeroIcon, depth, IconSize.Thick);
                reused = true;
            }
        }
        if (!reused)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, (int)id, IconType.HeroIcon, depth, IconSize.Thick);
        }
        icon.transform.parent = parent.transform;
        icon.transform.localPosition = new Vector3(0, 0, 0);
        icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        icon.name = "BtnIcon";
        icon.GetComponent<BoxCollider>().enabled = false;
        return icon;
    }

    void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);//预制-关闭按钮
            Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME);
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);//按钮-点击
            int row = 0;
            // The row's parent object name must be the list index, and if it does not parse, row
            // stays 0 and the first entry is targeted.
            int.TryParse(clickBtn.transform.parent.gameObject.name, out row);
            proxy.SendReqDelBlack(mBlackNameList[row].id);
            // The removal message appears right after the request is sent, without waiting for a
            // reply.
            Facade.Instance.SendNotification(NotifyConst.UI_MESSAGE, Game.GetLanguageByKey("CharUI1000019"));//已移出黑名单列表
        }
    }
}
