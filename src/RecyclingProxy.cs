/*
 * Builds the recycle lists of heroes, fragments and bag items from HeroProxy and PlayerBagProxy
 * data, and sends hero, item and equipment recycle requests to the game server. Sell replies come
 * back through HandleMSG and are posted again under their success ids, or as OPEN_LISTTUNELFBOX
 * when they fail. The equipment recycle reply is kept in equipRecycle before its notification goes
 * out. SetAddAndAppBtn is a static UI helper that enables a button or greys it out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// 回收模块
/// </summary>
public class RecyclingProxy : NetProxy
{
    /// <summary>
    /// Hides the base NAME and is passed to the base constructor as this proxy's name.
    /// </summary>
    public new static string NAME = typeof(RecyclingProxy).Name;

    public RecyclingProxy() : base(NAME)
    {
        mRecyclingGoodsList = new List<HeroBaseInfo.RecycleItem>();
        // The three reply ids this proxy handles, returned from ListMSGInterests.
        mListMSGInitersts = new List<Int32> { (Int32)ServiceEvent.NG_REQ_SELLITEM_SUCCESS, (Int32)ServiceEvent.NG_REQ_SELLHERO_SUCCESS,
            (Int32)RecyclingEvent.NG_ACK_EQUIPRECYCLE };
    }

    public bool isRecvData = false;

    public static bool JumpBagSign;//从主界面跳转到背包的标记

    /// <summary>
    /// The last successful equipment recycle reply, replaced by each new one just before
    /// NG_ACK_EQUIPRECYCLE is posted.
    /// </summary>
    public NGAckEquipRecycle equipRecycle;
    //英雄之魂入口显示的数量
    public Int32 RecyclingHunSignNum;
    /// <summary>
    /// 打开宝箱显示结果用
    /// </summary>
    public List<HeroBaseInfo.RecycleItem> mRecyclingGoodsList;
    /// <summary>
    /// 显示合成的提示
    /// </summary>
    public bool showRecyclingGoodsTips = false;
    /// <summary>
    /// 显示合成的提示
    /// </summary>
    public String mRecyclingGoodsTips;
    /// <summary>
    /// 显示合成的提示
    /// </summary>
    public String mRecyclingGoodsLabelText;

    #region 回收模块相关

    /// <summary>
    /// 根据类型给回收模块传数据 1英雄2碎片3道具
    /// </summary>
    /// <param name="type"></param>
    public List<Shopitem> GetRecyclingListData(int type)
    {
        // Shopitem fields are reused differently per type. For heroes, ID is the uid, ShopID the
        // MaxFight, ShopItemID the skin, Count the level, and one PayValue entry marks a main
        // formation hero. For fragments and items, ID is the tid, ShopID the recycle value,
        // ShopItemID the item id, Count the owned count and Limit[0] the color. Any other type
        // logs a warning and returns an empty list.
        List<Shopitem> mShopitem = new List<Shopitem>();
        switch (type)
        {
            case 1: //英雄

                HeroProxy herop = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                foreach (RecruitHero hero in herop.HeroDataDic.Values)
                {
                    Shopitem info = new Shopitem();
                    info.ID = (int)hero.Uid; //uid
                    info.ShopID = hero.MaxFight; //combat
                    info.ShopItemID = (int)hero.SkinID;
                    info.Count = (int)hero.Level;
                    // Clearing both lists before adding the marker keeps PayValue.Count at 0 or 1,
                    // which CompareList reads as the formation flag.
                    info.PayValue.Clear();
                    info.Limit.Clear();
                    if (hero.MainEmbattleBL)
                        info.PayValue.Add(0); //布阵的英雄

                    mShopitem.Add(info);
                }
                mShopitem.Sort(CompareList);
                break;
            case 2:  // 碎片
                PlayerBagProxy bagproxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                foreach (PlayerBagProxy.HeroPackItem item in bagproxy.heroFragmentItems.Values)
                {
                    Shopitem info = new Shopitem();
                    // A fragment is listed only if it has at least one Recycle value. ShopID takes
                    // the last value, so Recycle [5, 8] gives 8.
                    if (item.isFragment)//只显示碎片
                    {
                        info.ID = (int)item.serverInfo.tid;
                        if (DBStore.instance.ItemDic()[item.clientInfo.Frag].Recycle.Count>=1)
                        {
                            info.ShopID = DBStore.instance.ItemDic()[item.clientInfo.Frag].Recycle[DBStore.instance.ItemDic()[item.clientInfo.Frag].Recycle.Count-1];
                            info.ShopItemID = item.clientInfo.Frag;
                            info.Count = (int)item.serverInfo.count;
                            info.Limit.Clear();
                            info.PayValue.Clear();
                            info.Limit.Add(item.clientInfo.ItemColor);
                            mShopitem.Add(info);
                        }
                        else
                        {
                            info.ShopID = 0;
                        }
                    }
                }

                mShopitem.Sort(CompareList1);
                break;
            case 3:  // 道具
                PlayerBagProxy bagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                foreach (PlayerBagProxy.PackItem item in bagProxy.packItems.Values)
                {
                    Shopitem info = new Shopitem();
                    // An item is listed only if its first recycle entry has a non-zero count, and
                    // that count becomes ShopID.
                    if (item.clientInfo.RecycleItem.Count >= 1 && item.clientInfo.RecycleItem[0].count != 0)
                    {
                        info.ID = (int)item.serverInfo.tid;
                        info.ShopID = item.clientInfo.RecycleItem[0].count;
                        info.ShopItemID = item.clientInfo.ItemID;
                        info.Count = (int)item.serverInfo.count;
                        info.Limit.Clear();
                        info.PayValue.Clear();
                        info.Limit.Add(item.clientInfo.ItemColor);
                        mShopitem.Add(info);
                    }
                }
                mShopitem.Sort(CompareList2);
                break;
            default:
                Debug.LogWarning("type Error! " + type);
                break;
        }
        // Returns a new list that holds the same Shopitem objects.
        return new List<Shopitem>(mShopitem);
    }

    /// <summary>
    /// 该比较方法是为了给回收模块进行排序
    /// </summary>
    /// <param name="item"></param>
    /// <param name="other"></param>
    /// <returns></returns>
    private int CompareList1(Shopitem item, Shopitem other)
    {

        // Orders fragments by color ascending, then by count descending, then by item id
        // ascending. Colors 2 and 3 put 2 first, and at equal color the counts 9 and 5 put 9
        // first. Limit[0] exists for every listed entry because the builder adds the color before
        // listing it.
        if (item.Limit[0].CompareTo(other.Limit[0]) == 0)
        {
            if (other.Count.CompareTo(item.Count) == 0)
            {

                return item.ShopItemID.CompareTo(other.ShopItemID);

            }
            else
            {
                return other.Count.CompareTo(item.Count);
            }
        }
        else
        {
            return item.Limit[0].CompareTo(other.Limit[0]);
        }

    }


    /// <summary>
    /// 该比较方法是为了给回收模块进行排序2
    /// </summary>
    /// <param name="item"></param>
    /// <param name="other"></param>
    /// <returns></returns>
    private int CompareList2(Shopitem item, Shopitem other)
    {

        // Same order as CompareList1, used for bag items.
        if (item.Limit[0].CompareTo(other.Limit[0]) == 0)
        {
            if (other.Count.CompareTo(item.Count) == 0)
            {

                return item.ShopItemID.CompareTo(other.ShopItemID);

            }
            else
            {
                return other.Count.CompareTo(item.Count);
            }
        }
        else
        {
            return item.Limit[0].CompareTo(other.Limit[0]);
        }

    }

    /// <summary>
    /// 该比较方法是为了给回收模块进行排序
    /// </summary>
    /// <param name="item"></param>
    /// <param name="other"></param>
    /// <returns></returns>
    private int CompareList(Shopitem item, Shopitem other)
    {

        // Heroes without the formation marker score 0 and those with it score 2, sorted ascending,
        // so formation heroes go last. Ties sort by MaxFight ascending, so fights of 1200 and 900
        // put 900 first, and then by skin id.
        int otherIsKnight = 0;
        int itemIsKnight = 0;
        HeroProxy herop = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        RecruitHero hero = herop.GetRecruitHero((ulong)other.ID);
        if (item.PayValue.Count > 0)
        {

            itemIsKnight = 2;  //布阵2 未布阵0
        }
        if (other.PayValue.Count > 0)
        {

            otherIsKnight = 2;  //布阵2 未布阵0
        }
        if (itemIsKnight.CompareTo(otherIsKnight) == 0)
        {
            if (item.ShopID.CompareTo(other.ShopID) == 0)
            {
                return item.ShopItemID.CompareTo(other.ShopItemID);
            }
            else
            {
                return item.ShopID.CompareTo(other.ShopID);
            }
        }
        else
        {
            return itemIsKnight.CompareTo(otherIsKnight);
        }
    }


    #endregion


    private List<Int32> mListMSGInitersts;
    public override IList<Int32> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    public override void HandleMSG(INotification notification)
    {
        Debug.Log("Return.ID = " + notification.ID);
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case (Int32)ServiceEvent.NG_REQ_SELLITEM_SUCCESS:
                //物品回收返回
                RetrunAckSellItem(data);
                break;
            case (Int32)ServiceEvent.NG_REQ_SELLHERO_SUCCESS:
                //英雄回收返回
                RetrunAckSellHero(data);
                break;
            case (Int32)RecyclingEvent.NG_ACK_EQUIPRECYCLE:
                RetrunAckEquipRecycle(data);
                break;
            
            default:
                break;
        }
    }


    /// <summary>
    /// Plays a UI sound with no delay, then posts the fly gift tip with dat as its body.
    /// </summary>
    public void SetFlyGift(ErrorCodeWnd.ItemCoinCollect dat)
    {
        Game.GetAudioManager().PlayUIAudio(700009,0f);
        SendNotification((Int32)ErrorMessageID.TIPS_COOKING_FLY_GIFT
            , dat);
    }
    //处理道具返回
    public void RetrunAckSellItem(NetEventData data)
    {
        // A null body is ignored. On success the same id is posted again without a body; on
        // failure OPEN_LISTTUNELFBOX is posted and the error code is logged.
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                SendNotification((Int32)ServiceEvent.NG_REQ_SELLITEM_SUCCESS);
            }
            else
            {
                SendNotification(MessageID.OPEN_LISTTUNELFBOX);
                Debug.LogWarning("失败：" + data.head.uMsgErrno);

            }
        }
    }
    //处理英雄返回
    public void RetrunAckSellHero(NetEventData data)
    {
        // Handles hero replies the same way RetrunAckSellItem handles item replies.
        if (data != null)
        {
            if (data.head.uMsgErrno == 0)
            {
                SendNotification((Int32)ServiceEvent.NG_REQ_SELLHERO_SUCCESS);
            }
            else
            {
                SendNotification(MessageID.OPEN_LISTTUNELFBOX);
                Debug.LogWarning("失败：" + data.head.uMsgErrno);
            }
        }
    }

    /// <summary>
    /// 发送回收道具
    /// </summary>
    /// <param name="lists"></param>
    public void SendGetDayRecyclingDatas(List<NGAckShopItems> lists)
    {
        // All entries are sent in a single request; the caller's list itself is not changed.
        NGReqSellItem req = new NGReqSellItem();

        req.len.AddRange(new List<NGAckShopItems>(lists));

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqSellItem>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)ClientMsg.NG_REQ_SELLITEM, (int)RpcChannel.RPC_FORWARDCLIENT);
        stream = null;
        req = null;
    }

    /// <summary>
    /// 发送回收英雄
    /// </summary>
    /// <param name="lists"></param>
    public void SendRecyclingDatas(List<NGAckShopItems> lists)
    {
        // Heroes are sent by unItemID alone, so entries with 12 and 40 send heroid [12, 40].
        List<uint> ids = new List<uint>();
        for (int i = 0; i < lists.Count; i++)
        {
            ids.Add(lists[i].unItemID);
        }
        NGReqSellHero req = new NGReqSellHero();

        req.heroid.AddRange(new List<uint>(ids));

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqSellHero>(req);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)ClientMsg.NG_REQ_SELLHERO, (int)RpcChannel.RPC_FORWARDCLIENT);

        stream = null;
        req = null;
    }

    #region 装备回收
    /// <summary>
    /// 发起装备回收
    /// </summary>
    public static void SendReqEquipRecycle( NGReqEquipRecycle info)
    {
        // The caller's request object is what gets serialized, and it is sent under the
        // NG_REQ_EQUIPRECYCLE id.
        NGReqEquipRecycle pro = new NGReqEquipRecycle();
        pro = info;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEquipRecycle>(pro);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)RecyclingEvent.NG_REQ_EQUIPRECYCLE, (int)RpcChannel.RPC_FORWARDCLIENT);

        pro = null;
        stream = null;
    }
    /// <summary>
    /// 返回装备回收
    /// </summary>
    /// <param name="data"></param>
    private void RetrunAckEquipRecycle(NetEventData data)
    {
        if (data != null)
        {
            // A reply with a non-zero error code is dropped without notification, and equipRecycle
            // keeps its previous value.
            if (data.head.uMsgErrno == 0)
            {
                NGAckEquipRecycle pro = new NGAckEquipRecycle();
                CommonFunc.ReadMSGByStream<NGAckEquipRecycle>(pro, data.buf);

                equipRecycle = pro;
                SendNotification((Int32)RecyclingEvent.NG_ACK_EQUIPRECYCLE);
            }
        }
    }

    #endregion


    /// <summary>
    /// Enables or disables the button's BoxCollider, so obj must carry one. It then sets the alpha
    /// of the child sprites and labels to 1.0 when enabled and 0.5 when disabled, keeping their
    /// RGB. GetComponentsInChildren without arguments skips inactive children.
    /// </summary>
    public static void SetAddAndAppBtn(GameObject obj, bool bol)
    {
         BoxCollider boc = obj.GetComponent<BoxCollider>();
        boc.enabled = bol;

        if (bol)
        {
            UISprite[] sprites = obj.gameObject.GetComponentsInChildren<UISprite>();
            foreach (UISprite item in sprites)
            {
                item.color = new Color(item.color.r, item.color.g, item.color.b, 1.0f);
            }
            UILabel[] labels = obj.gameObject.GetComponentsInChildren<UILabel>();
            foreach (UILabel item in labels)
            {
                item.color = new Color(item.color.r, item.color.g, item.color.b, 1.0f);
            }
        }
        else
        {
            UISprite[] sprites = obj.gameObject.GetComponentsInChildren<UISprite>();
            foreach (UISprite item in sprites)
            {
                item.color = new Color(item.color.r, item.color.g, item.color.b, 0.5f);
            }
            UILabel[] labels = obj.gameObject.GetComponentsInChildren<UILabel>();
            foreach (UILabel item in labels)
            {
                item.color = new Color(item.color.r, item.color.g, item.color.b, 0.5f);
            }
        }
    }
}
