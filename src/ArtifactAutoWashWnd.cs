/*
 * Shows the chosen artifact, asks the server for an auto wash of one tier and draws the rounds of
 * its reply. OnOpen must run first: it parses the equip id and tier from transData, finds the grid
 * and the template row, and binds the start and close buttons. The start button only sends the
 * request. The rounds are drawn when the acknowledgement arrives through HandleNotification, which
 * rebuilds every row from the artifact's AutoWashValueList. GetEquip looks the artifact up again
 * on each use instead of keeping it.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Artifact auto wash; transData is the wash content prepared by ArtifactWashWnd ("equipId,tier").
/// It shows the artifact, sends the auto wash of that tier (ArtifactProxy.SendAutoWash) and lists
/// each round of the reply (EquipBase.AutoWashValueList): every property with its new value and the
/// change, and whether the round was kept.
/// </summary>
public class ArtifactAutoWashWnd : BaseWnd
{
    public static string NAME = "ArtifactAutoWashWnd";

    /// <summary>
    /// Only the auto wash acknowledgement reaches HandleNotification; no other reply redraws this
    /// window.
    /// </summary>
    private List<int> mListNotification = new List<int> { ProtoMsgConst.CS_ACK_EQUIP_AUTO_WASH };

    private ulong mEquipId;
    private uint mWashType;
    private UIGrid mRoundGrid;
    private GameObject mRoundItem;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Without a root object there are no widgets to draw into, so a reply that arrives then is
        // not shown.
        if (notification.ID == ProtoMsgConst.CS_ACK_EQUIP_AUTO_WASH && WndRootGameobject != null)
        {
            ShowRounds();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // For example, "1234,2" gives mEquipId 1234 and mWashType 2. A string without a comma
        // throws at args[1], and a non-numeric part throws in Parse.
        string[] args = transData.ToString().Split(',');
        mEquipId = ulong.Parse(args[0]);
        mWashType = uint.Parse(args[1]);

        mRoundGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(WndRootGameobject, "roundGrid");
        mRoundItem = PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "roundItem").gameObject;
        // The hidden row is only a template; ShowRounds copies it once for each round.
        mRoundItem.SetActive(false);
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "startBtn").gameObject).onClick = MSGStart;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "closeBtn").gameObject).onClick = MSGClose;

        // When the artifact is in neither dictionary, the name label keeps its previous text.
        ArtifactProxy.EquipBase equip = GetEquip();
        if (equip != null)
        {
            SanGuo.DB.Item item = SanGuo.DB.DBStore.instance.getItem(equip.ItemID);
            PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "name").text =
                CommonDefine.NameColor(item.ItemColor, Game.GetLanguageByKey(item.ItemName));
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Looks among the artifacts worn by heroes first, then in the bag, and returns null when the
    /// id is in neither.
    /// </summary>
    private ArtifactProxy.EquipBase GetEquip()
    {
        ArtifactProxy proxy = Facade.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        if (proxy.HeroArtifactDic.ContainsKey(mEquipId))
        {
            return proxy.HeroArtifactDic[mEquipId];
        }
        if (proxy.BagArtufactDic.ContainsKey(mEquipId))
        {
            return proxy.BagArtufactDic[mEquipId];
        }
        return null;
    }

    private void MSGStart(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1007, 0);
        NGReqEquipAutoWash req = new NGReqEquipAutoWash();
        req.qwEquipId = mEquipId;
        req.dwWashType = mWashType;
        ArtifactProxy.SendAutoWash(req);
    }

    /// <summary>
    /// A row a round: "name value(+change)" for each property, and the kept or dropped text.
    /// </summary>
    private void ShowRounds()
    {
        ArtifactProxy.EquipBase equip = GetEquip();
        if (equip == null)
        {
            return;
        }
        // Children are destroyed from the last index down, so the indices still to be visited stay
        // valid as each child goes at once.
        for (int i = mRoundGrid.transform.childCount - 1; i >= 0; i--)
        {
            NGUITools.DestroyImmediate(mRoundGrid.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < equip.AutoWashValueList.Count; i++)
        {
            ArtifactProxy.EquipBase.AutoWashData round = equip.AutoWashValueList[i];
            GameObject item = NGUITools.AddChild(mRoundGrid.gameObject, mRoundItem);
            // Rows are named by their round number, starting at 1.
            item.name = (i + 1).ToString();
            item.SetActive(true);
            List<string> texts = new List<string>();
            for (int j = 0; j < round.autoProperty.Count; j++)
            {
                ArtifactProxy.EquipBase.AutoWashProPerty property = round.autoProperty[j];
                // For example, a new value of 120 against a current 100 gives 20, shown as
                // "120(+20)". A new value of 90 gives -10, which prints its own sign, so "+" is
                // added only for zero or more.
                int change = (int)property.nPropertyValue - (int)property.cPropertyValue;
                texts.Add(string.Format("{0} {1}({2}{3})", Game.GetLanguageByKey(CommonDefine.PropertyType((int)property.propertyName).name),
                    property.nPropertyValue, change >= 0 ? "+" : "", change));
            }
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Property").text = string.Join(" ", texts.ToArray());
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "State").text = Game.GetLanguageByKey(round.saveBl ? "ArtifactAutoWash001" : "ArtifactAutoWash002");
        }
        // The copies are added at the template's place; Reposition lays them out in grid order.
        mRoundGrid.Reposition();
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);
    }
}
