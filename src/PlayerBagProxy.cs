/*
 * Keeps the client's copy of the player's bag and sends the bag-related requests to the game
 * server. HandleMSG sends each incoming protocol to a handler that reads the message body and
 * raises a notification with the result. A full bag list from HandleAckBagList, or a stored list
 * replayed by SendReqBagItems, goes through HandleAckBagListMsg. A delta list goes through
 * HandleAckBagList1, which merges it into mNGAckBagList. Both fill the packItems and
 * heroFragmentItems dictionaries, keyed by item tid, and report the touched tids in a
 * PackItemChange. Static senders share state with the ack handlers through static fields such as
 * heroFragWillCombineID.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

#endregion

public class PlayerBagProxy : NetProxy
{
    /// <summary>
    /// Set only after a successful lucky ack, so SendReqLucky stops asking for the table once it is
    /// stored; any call made before that ack sends a new request.
    /// </summary>
    private bool hasAckLucky;
    /// <summary>
    /// Becomes true after any bag list, full or delta, has been applied to the dictionaries.
    /// </summary>
    public bool isRecvData;

    public static bool isInSweep;
    /// <summary>
    /// Non-fragment bag entries keyed by item tid. An entry is removed when the server reports
    /// count 0, and only tids found in the item table are stored.
    /// </summary>
    public Dictionary<uint, PackItem> packItems;
    /// <summary>
    /// Hero fragment entries keyed by fragment item tid. They are kept apart from packItems, and
    /// GetItemNum searches both.
    /// </summary>
    public Dictionary<uint, HeroPackItem> heroFragmentItems;
    /// <summary>
    /// The last full bag list. Delta lists are merged into it, SaveBagList serializes it, and
    /// SendReqBagItems replays it once the first list has arrived.
    /// </summary>
    public NGAckBagList mNGAckBagList;
    public NGAckDrawingCombine mNGAckDrawingCombine;
    public NGAckForge mNGAckForge;
    /// <summary>
    /// Lucky values keyed by the quality index passed to SetLuckyFormColor. It is filled from the
    /// server's lucky ack and also by SetArcheryLucky.
    /// </summary>
    private Dictionary<uint, uint> LuckyList;


    public static string NAME = "PlayerBagProxy";

    public PlayerBagProxy() : base(NAME)
    {
        // These two dictionaries are created here rather than in InitMsgData, so they survive it;
        // InitMsgData only rebuilds the two bag dictionaries.
        LuckyList = new Dictionary<uint, uint>();
        mDicHasNewItemInBag = new Dictionary<uint, uint>();
        InitMsgData();
        // These ids are the protocol ids HandleMSG switches on. An id left out of this list is not
        // delivered to the proxy.
        mListMSGInterests = new List<int> { (int)EC2GProtocalID.E_BAG_LIST, (int)EC2GProtocalID.E_BAG_LIST_MUT, (int)EC2GProtocalID.E_REQ_USE_ITEM,
            (int)EC2GProtocalID.E_REQ_Open_BoxN, (int)EC2GProtocalID.E_DEL_BAG_ITEM, (int)EC2GProtocalID.E_REQ_COMBINE_FRAG,
            (int)EC2GProtocalID.E_ACK_EQUIP_SELL, (int)EC2GProtocalID.E_REQ_DRAWING_COMBINE, (int)EC2GProtocalID.E_REQ_FORGE,
            (int)EC2GProtocalID.E_ACK_LUCKY };
    }
    /// <summary>
    /// Tids flagged as newly gained, each mapped to the count it had when flagged. Only
    /// HandleAckBagList1 writes it, and only while the bag window is closed.
    /// </summary>
    public Dictionary<uint, uint> mDicHasNewItemInBag;
    /// <summary>
    /// Set when a full bag list arrives. From then on, SendReqBagItems replays the stored list
    /// instead of asking the server again.
    /// </summary>
    private bool hasAckBagItems;

    private static List<IDCount> usePackItemList;

    public static bool BagBoxBol;

    public static bool CampResSign;

    public static bool CampResSignShow;

    public static ErrorCodeWnd.ItemCoinCollect.PlayEndCallBack mCallback;
    /// <summary>
    /// The hero tid of the fragment combine in progress. SendCombineHeroFrag sets it and
    /// HandleCombineFrag clears it to 0 after notifying.
    /// </summary>
    private static uint heroFragWillCombineID;

    /// <summary>
    /// Holds the item tid and the total consumed by the last SendCombineItem call.
    /// </summary>
    private static IDCount combineItemIDCount;

    public List<IdCount> mShowGiftList;
    public bool mIsShowBgShine;
    public bool mIsShowBgShineMove;
    public string mShowBgTip1;
    public string mShowBgTip2;
    public string mShowBgText;
    public Callback mShowCallback;
    private List<int> mListMSGInterests;

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    #region Send Message Functions----------------------------

// -----------------------------------------------------
    public ClientWriteCacheDataItem SaveBagList()
    {
        // The key is always set. When no bag list has been stored yet, data and len are left at
        // their defaults.
        var item = new ClientWriteCacheDataItem();
        item.key = (uint) EnumCacheKey.ECACHEKEY_WND_BAGLIST;
        if (mNGAckBagList != null)
        {
            MemoryStream stream = CommonFunc.GetMSGStream(mNGAckBagList);
            // GetMSGStream's position is not relied on; seeking to the start makes the read copy
            // the whole serialized message.
            stream.Seek(0, SeekOrigin.Begin);
            byte[] Cachedata = new byte[stream.Length];
            stream.Read(Cachedata, 0, Cachedata.Length);
            item.len = (ushort) Cachedata.Length;
            item.data = Cachedata;
        }

        return item;
    }

// -----------------------------------------------------

    #endregion


    public override void HandleMSG(INotification notification)
    {
        // May be null if the body is not NetEventData; each handler checks for null before
        // reading.
        NetEventData data = notification.Body as NetEventData;

        switch (notification.ID)
        {
            case (ushort) EC2GProtocalID.E_BAG_LIST:

                HandleAckBagList(data);

                break;
            // A delta bag list. The hero fragment refresh is skipped while isInSweep is set, so a
            // sweep does not trigger it for every delta.
            case (ushort) EC2GProtocalID.E_BAG_LIST_MUT:

                HandleAckBagList1(data);

                if (!PlayerBagProxy.isInSweep)
                {
                    HeroProxy pHeroProxy = (HeroProxy) Facade.RetrieveProxy(HeroProxy.NAME);
                    pHeroProxy.SetHeroFragment();
                }


                break;
            case (ushort) EC2GProtocalID.E_REQ_USE_ITEM:

                HandleAckUseItem(data);
                break;

            case (ushort) EC2GProtocalID.E_REQ_Open_BoxN:

                HandleAckOpenBoxN(data);
                break;


            // The notification is sent on without reading any message body.
            case (ushort) EC2GProtocalID.E_DEL_BAG_ITEM:

                SendNotification((ushort) EC2GProtocalID.E_DEL_BAG_ITEM);
                break;


            case (ushort) EC2GProtocalID.E_REQ_COMBINE_FRAG:
                // HandleCombineFrag notifies only on success. The fragment refresh below runs on
                // every combine ack, including failures.
                HandleCombineFrag(data);
                HeroProxy pHeroProxy1 = (HeroProxy) Facade.RetrieveProxy(HeroProxy.NAME);
                pHeroProxy1.SetHeroFragment();
                break;

            case (ushort) EC2GProtocalID.E_ACK_EQUIP_SELL:
                this.RetrunAckEquipSell(data);
                break;

            case (ushort) EC2GProtocalID.E_REQ_DRAWING_COMBINE:
                this.RetrunAckDrawingCombine(data);
                break;
            case (ushort) EC2GProtocalID.E_REQ_FORGE:
                this.RetrunAckForge(data);
                break;

            case (ushort) EC2GProtocalID.E_ACK_LUCKY:
                this.RetrunAckLucky(data);
                break;
        }
    }


//出售装备
    public static void SendReqEquipSell(List<ulong> equipIdList)
    {
        var msgEquipSell = new NGReqEquipSell();


        // Copies the ids one by one into the request's vecEquipId list, in order. An empty list
        // sends a request with no ids.
        for (int i = 0; i < equipIdList.Count; i++)
        {
            UnityEngine.Debug.Log("卖出***************" + equipIdList[i]);

            msgEquipSell.vecEquipId.Add(equipIdList[i]);
        }

        MemoryStream SellEquipStream = CommonFunc.GetMSGStream(msgEquipSell);
        Game.GetNetManager()
                .SendProtocolToGS(SellEquipStream, (ushort) E2GProtocalID.E_REQ_EQUIP_SELL, (int) ENetConnectType.E_GS);
        SellEquipStream = null;
        msgEquipSell = null;
    }

    private void RetrunAckEquipSell(NetEventData data)
    {
        // Failed or empty acks are dropped with no notification. The ack body is read but not
        // passed on; listeners get only the protocol id.
        if (data != null && data.head.uMsgErrno == (uint) ErrorCode.ERR_SUCCEED)
        {
            var msgEquipSell = new NGAckEquipSell();
            CommonFunc.ReadMSGByStream(msgEquipSell, data.buf);

            this.SendNotification((ushort) EC2GProtocalID.E_ACK_EQUIP_SELL);
        }
    }

//配方合成
    public static void SendReqDrawingCombine(uint drawid)
    {
        var msgDrawingCombine = new NGReqDrawingCombine();
        msgDrawingCombine.drawid = drawid;


        MemoryStream SellEquipStream = CommonFunc.GetMSGStream(msgDrawingCombine);
        Game.GetNetManager()
                .SendProtocolToGS(SellEquipStream, (ushort) E2GProtocalID.E_REQ_DRAWING_COMBINE, (int) ENetConnectType.E_GS);
        SellEquipStream = null;
        msgDrawingCombine = null;
    }

    private void RetrunAckDrawingCombine(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint) ErrorCode.ERR_SUCCEED)
        {
            var msgReqAckdrawing = new NGAckDrawingCombine();
            CommonFunc.ReadMSGByStream(msgReqAckdrawing, data.buf);
            // Kept in mNGAckDrawingCombine and also passed as the notification body, so later
            // readers can still reach the last result.
            mNGAckDrawingCombine = msgReqAckdrawing;
            this.SendNotification((ushort) EC2GProtocalID.E_REQ_DRAWING_COMBINE, msgReqAckdrawing);
        }
    }


    //装备锻造
    public static void SendReqForge(uint draw, List<cosumeforge> equiplist)
    {
        var msgReqForge = new NGReqForge();
        msgReqForge.draw = draw;
        for (int i = 0; i < equiplist.Count; i++)
        {
            msgReqForge.equiplist.Add(equiplist[i]);
        }


        MemoryStream SellEquipStream = CommonFunc.GetMSGStream(msgReqForge);
        Game.GetNetManager()
                .SendProtocolToGS(SellEquipStream, (ushort) E2GProtocalID.E_REQ_FORGE, (int) ENetConnectType.E_GS);
        SellEquipStream = null;
        msgReqForge = null;
    }

    private void RetrunAckForge(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint) ErrorCode.ERR_SUCCEED)
        {
            var msgAckForge = new NGAckForge();
            CommonFunc.ReadMSGByStream(msgAckForge, data.buf);
            mNGAckForge = msgAckForge;
            this.SendNotification((ushort) EC2GProtocalID.E_REQ_FORGE, msgAckForge);
        }
    }

    //幸运冶炼获取机率表
    public void SendReqLucky()
    {
        if (!hasAckLucky)
        {
            // The request has no body, so a null stream is passed.
            Game.GetNetManager().SendProtocolToGS(null, (ushort) E2GProtocalID.E_REQ_LUCKY, (int) ENetConnectType.E_GS);
        }
    }

    private void RetrunAckLucky(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint) ErrorCode.ERR_SUCCEED)
        {
            hasAckLucky = true;
            var msgAckLucky = new NGAckLucky();
            CommonFunc.ReadMSGByStream(msgAckLucky, data.buf);
            // Each lucklist entry is stored as id to lucky value through SetLuckyFormColor. A
            // repeated id overwrites the earlier value.
            msgAckLucky.lucklist.ForEach(x => { this.SetLuckyFormColor(x.id, x.count); });


            UnityEngine.Debug.Log("vecEquipId.count = " + msgAckLucky.lucklist.Count);
            this.SendNotification((ushort) EC2GProtocalID.E_ACK_LUCKY, msgAckLucky);
        }
    }


    /// <summary>
    /// 根据对应的装备颜色设置幸运值
    /// </summary>
    /// <param name="color"> 0:  白色 1: 绿色 2:蓝色 3:金色 4：装备对应的是 装备箭塔的默认幸运值</param>
    /// <param name="Lucky"> 幸运值 0-10000 对应万分比</param>
    public void SetLuckyFormColor(uint color, uint Lucky)
    {
        // Indexer assignment adds a new key or overwrites an old one, so setting a color twice
        // keeps the last value.
        LuckyList[color] = Lucky;
    }

    /// <summary>
    /// 根据对应的装备颜色获取幸运值
    /// </summary>
    /// <param name="color">0:  白色 1: 绿色 2:蓝色 3:金色</param>
    /// <returns>幸运值 0-10000 对应万分比</returns>
    public uint GetLuckyFormColor(uint color)
    {
        // A color never set, for example before the lucky ack arrives, logs a warning and returns
        // 0 instead of throwing.
        if (LuckyList.ContainsKey(color))
        {
            return LuckyList[color];
        }
        else
        {
            Debug.LogWarning("color error = " + color);
            return 0;
        }
    }

    /// <summary>
    /// 设置擂台赛的幸运值
    /// </summary>
    public void SetArcheryLucky(uint Lucky)
    {
        // Stored in the same table as the equipment colors, under the EArcheryLucky index, so a
        // lucky ack carrying that id overwrites it.
        SetLuckyFormColor((uint) EBattleEquipQuality.EArcheryLucky, Lucky);
    }

    /// <summary>
    ///  获取擂台赛的幸运值
    /// </summary>
    public uint GetArcheryLucky()
    {
        return GetLuckyFormColor((uint) EBattleEquipQuality.EArcheryLucky);
    }
// -----------------------------------------------------

    private void HandleCombineFrag(NetEventData data)
    {
        // The notification carries the hero tid saved by SendCombineHeroFrag. An ack that arrives
        // while that id is 0 notifies nothing.
        if (data != null && data.head.uMsgErrno == (uint) ErrorCode.ERR_SUCCEED && heroFragWillCombineID > 0)
        {
            this.SendNotification((ushort) EC2GProtocalID.E_REQ_COMBINE_FRAG, heroFragWillCombineID);
            // Reset so that a later ack cannot report the same hero twice.
            heroFragWillCombineID = 0;
        }
    }

    // -----------------------------------------------------
    public uint GetItemNum(uint id)
    {
        // Returns the count of the first entry whose tid matches, or 0 if no entry matches.
        uint count = 0;
        foreach (PackItem item in packItems.Values)
        {
            if (item.serverInfo.tid == id)
            {
                count = item.serverInfo.count;
                break;
            }
        }
        // Fragments are searched after normal items, so a tid found in both dictionaries returns
        // the fragment count.
        foreach (HeroPackItem item in heroFragmentItems.Values)
        {
            if (item.serverInfo.tid == id)
            {
                count = item.serverInfo.count;
                break;
            }
        }
        return count;
    }

// -----------------------------------------------------
    private void HandleAckBagList1(NetEventData data)
    {
        if (data != null)
        {
            var msgBagList = new NGAckBagList();
            CommonFunc.ReadMSGByStream(msgBagList, data.buf);
            // Merges the stored full list with this delta by tid, with delta entries replacing
            // stored ones. For example, stored {A:3, B:1} and delta {B:0, C:2} give A:3, B:0, C:2.
            Dictionary<uint, TPackItem> TPackItemdic = new Dictionary<uint, TPackItem>();
            // If no full list is stored yet, the merge dictionary stays empty, so mNGAckBagList is
            // replaced by an empty list.
            if (mNGAckBagList != null)
            {
                mNGAckBagList.items.ForEach(x => { TPackItemdic[x.tid] = x; });
                msgBagList.items.ForEach(x => { TPackItemdic[x.tid] = x; });
            }

            mNGAckBagList = new NGAckBagList();
            foreach (TPackItem Item in TPackItemdic.Values)
            {
                // Entries whose count fell to 0 are dropped. In the example above, B is removed
                // and the stored list becomes {A:3, C:2}.
                if (Item.count != 0)
                {
                    mNGAckBagList.items.Add(Item);
                }
            }

            #region new item hint

            // The hint check runs before the dictionaries are updated below, so GetItemNum still
            // returns the old count. If 3 were held and the delta says 5, the item is flagged with
            // 5.
            if (!Game.GetUIManager().IsWndOpen(PlayerBagWnd.NAME))
            {
                for (int i = 0; i < msgBagList.items.Count; i++)
                {
                    if (GetItemNum(msgBagList.items[i].tid) < msgBagList.items[i].count)
                    {
                        if (DBStore.instance.ItemDic().ContainsKey((int) msgBagList.items[i].tid))
                        {
                            if (DBStore.instance.getItem((int) msgBagList.items[i].tid).Prop == 0) // 装备
                            {
                                if (DBStore.instance.getItem((int) msgBagList.items[i].tid).ItemPropType == 1 ||
                                        DBStore.instance.getItem((int) msgBagList.items[i].tid).ItemPropType == 2) //消耗品
                                {
                                    mDicHasNewItemInBag[msgBagList.items[i].tid] = msgBagList.items[i].count;
                                }
                            }
                        }
                    }
                }
            }

            #endregion


            PackItemChange packChange = new PackItemChange();
            // An empty bag before this update makes listeners redraw everything instead of only
            // the tids in changeList.
            if (packItems.Count == 0)
            {
                packChange.forceRefresh = true;
            }
            else
            {
                packChange.forceRefresh = false;
            }

            foreach (TPackItem item in msgBagList.items)
            {
                // Unlike HandleAckBagListMsg, the item table is looked up without a ContainsKey
                // check; tids for which getItem returns null are skipped.
                Item clientItem = DBStore.instance.getItem((int) item.tid);
                if (clientItem != null)
                {
                    if (clientItem.ItemType == (int) BagItemType.HERO_FRAG)
                    {
                        HeroPackItem packItem = new HeroPackItem();
                        // The fragment entry gets its own TPackItem copy of tid and count. Normal
                        // items below keep the server's TPackItem object.
                        packItem.serverInfo = new TPackItem();
                        packItem.serverInfo.tid = item.tid;
                        packItem.serverInfo.count = item.count;
                        packItem.isFragment = true;
                        packItem.itemInfo = clientItem;
                        int tempHeroID = clientItem.CombineResult;
                        // clientInfo is left null when the fragment's CombineResult is not a known
                        // hero id.
                        if (DBStore.instance.HeroDic().ContainsKey(tempHeroID))
                        {
                            packItem.clientInfo = DBStore.instance.getHero(tempHeroID);
                        }

                        // A count of 0 removes an existing entry, and a new tid is added only when
                        // its count is above 0.
                        if (heroFragmentItems.ContainsKey(item.tid))
                        {
                            if (item.count > 0)
                            {
                                heroFragmentItems[item.tid] = packItem;
                            }
                            else
                            {
                                heroFragmentItems.Remove(item.tid);
                            }
                        }
                        else if (item.count > 0)
                        {
                            heroFragmentItems.Add(item.tid, packItem);
                        }

                        // changeList holds each tid once, even if the message lists it more than
                        // once.
                        if (!packChange.changeList.Contains(item.tid))
                        {
                            packChange.changeList.Add(item.tid);
                        }
                    }
                    else
                    {
                        PackItem packItem = new PackItem();
                        packItem.serverInfo = item;

                        if (DBStore.instance.ItemDic().ContainsKey((int) item.tid))
                        {
                            packItem.clientInfo = DBStore.instance.getItem((int) item.tid);
                        }

                        // Tids missing from the item table have no clientInfo and are neither
                        // stored nor reported as changed.
                        if (packItem.clientInfo != null)
                        {
                            if (packItems.ContainsKey(item.tid))
                            {
                                if (item.count > 0)
                                {
                                    packItems[item.tid] = packItem;
                                }
                                else
                                {
                                    packItems.Remove(item.tid);
                                }
                            }
                            else if (item.count > 0)
                            {
                                packItems.Add(item.tid, packItem);
                            }

                            if (!packChange.changeList.Contains(item.tid))
                            {
                                packChange.changeList.Add(item.tid);
                            }
                        }
                    }
                }
            }

            isRecvData = true;

            this.SendNotification((ushort) EC2GProtocalID.E_BAG_LIST, packChange);
        }
    }

    /// <summary>
    /// Applies a whole bag list. Only tids in msg are updated; entries absent from msg are left
    /// unchanged. Fragment and normal items follow the same add, replace and remove rules as the
    /// delta handler.
    /// </summary>
    public void HandleAckBagListMsg(NGAckBagList msg)
    {
        // Stored before processing, so SaveBagList and later delta merges use this list even if no
        // tid in it is known to the item table.
        mNGAckBagList = msg;

        PackItemChange packChange = new PackItemChange();
        // SendReqBagItems clears packItems before a first request, so the first full list triggers
        // a full refresh. A replayed list usually finds packItems filled and sends only changes.
        if (packItems.Count == 0)
        {
            packChange.forceRefresh = true;
        }
        else
        {
            packChange.forceRefresh = false;
        }


        foreach (TPackItem item in msg.items)
        {
            Item clientItem = null;
            if (DBStore.instance.ItemDic().ContainsKey((int) item.tid))
            {
                clientItem = DBStore.instance.getItem((int) item.tid);
            }

            if (clientItem != null)
            {
                if (clientItem.ItemType == (int) BagItemType.HERO_FRAG)
                {
                    HeroPackItem packItem = new HeroPackItem();
                    packItem.serverInfo = new TPackItem();
                    packItem.serverInfo.tid = item.tid;
                    packItem.serverInfo.count = item.count;
                    packItem.isFragment = true;
                    packItem.itemInfo = clientItem;
                    int tempHeroID = clientItem.CombineResult;
                    if (DBStore.instance.HeroDic().ContainsKey(tempHeroID))
                    {
                        packItem.clientInfo = DBStore.instance.getHero(tempHeroID);
                    }

                    if (heroFragmentItems.ContainsKey(item.tid))
                    {
                        if (item.count > 0)
                        {
                            heroFragmentItems[item.tid] = packItem;
                        }
                        else
                        {
                            heroFragmentItems.Remove(item.tid);
                        }
                    }
                    else if (item.count > 0)
                    {
                        heroFragmentItems.Add(item.tid, packItem);
                    }

                    if (!packChange.changeList.Contains(item.tid))
                    {
                        packChange.changeList.Add(item.tid);
                    }
                }
                else
                {
                    PackItem packItem = new PackItem();
                    packItem.serverInfo = item;

                    if (DBStore.instance.ItemDic().ContainsKey((int) item.tid))
                    {
                        packItem.clientInfo = DBStore.instance.getItem((int) item.tid);
                    }

                    if (packItem.clientInfo != null)
                    {
                        if (packItems.ContainsKey(item.tid))
                        {
                            if (item.count > 0)
                            {
                                packItems[item.tid] = packItem;
                            }
                            else
                            {
                                packItems.Remove(item.tid);
                            }
                        }
                        else if (item.count > 0)
                        {
                            packItems.Add(item.tid, packItem);
                        }

                        if (!packChange.changeList.Contains(item.tid))
                        {
                            packChange.changeList.Add(item.tid);
                        }
                    }
                }
            }
        }

        isRecvData = true;

        SendNotification((ushort) EC2GProtocalID.E_BAG_LIST, packChange);

        // Fragment data is refreshed on every full list, after the bag notification has been sent.
        HeroProxy pHeroProxy = (HeroProxy) Facade.RetrieveProxy(HeroProxy.NAME);
        pHeroProxy.SetHeroFragment();
    }


    private void HandleAckBagList(NetEventData data)
    {
        if (data != null)
        {
            // Set before the message is read. After this, SendReqBagItems replays the stored list
            // instead of requesting a new one.
            hasAckBagItems = true;
            var msgBagList = new NGAckBagList();
            CommonFunc.ReadMSGByStream(msgBagList, data.buf);

            HandleAckBagListMsg(msgBagList);
        }
    }

// -----------------------------------------------------
    private void HandleAckUseItem(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint) ErrorCode.ERR_SUCCEED)
        {
            var msgUseItem = new NGAckUseItem();
            CommonFunc.ReadMSGByStream(msgUseItem, data.buf);

            this.SendNotification((ushort) EC2GProtocalID.E_REQ_USE_ITEM, msgUseItem);
        }
    }

// -----------------------------------------------------

    private void HandleAckOpenBoxN(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == (uint) ErrorCode.ERR_SUCCEED)
        {
            var msgUseItem = new NGAckOpenBoxN();
            CommonFunc.ReadMSGByStream(msgUseItem, data.buf);

            this.SendNotification((ushort) EC2GProtocalID.E_REQ_Open_BoxN, msgUseItem);
        }
    }
// -----------------------------------------------------

    private void InitMsgData()
    {
        // Called once from the constructor, so both bag dictionaries exist before any handler
        // runs.
        packItems = new Dictionary<uint, PackItem>();
        packItems.Clear();

        heroFragmentItems = new Dictionary<uint, HeroPackItem>();
        heroFragmentItems.Clear();
    }

    public int GetItemCountByID(int itemID)
    {
        // Looks only in packItems, so hero fragments return 0 here even when GetItemNum would find
        // them.
        if (packItems.ContainsKey((uint) itemID) && packItems[(uint) itemID].serverInfo != null)
        {
            return (int) packItems[(uint) itemID].serverInfo.count;
        }
        return 0;
    }
// -----------------------------------------------------

    public void SendReqBagItems()
    {
        // The lucky table is requested together with the bag, but only until its first successful
        // ack.
        this.SendReqLucky();
        if (!hasAckBagItems)
        {
            // Emptying the bag first makes the incoming full list a forced refresh.
            this.packItems.Clear();
            Game.GetNetManager()
                    .SendProtocolToGS(null, (ushort) E2GProtocalID.E_REQ_BAG_LIST, (int) ENetConnectType.E_GS);
        }
        else
        {
            // Replays mNGAckBagList through the same path as a server reply, so listeners get a
            // fresh E_BAG_LIST notification without a network round trip.
            this.HandleAckBagListMsg(this.mNGAckBagList);
        }
    }

//---------------------------------------------------------
    public static void SendUseItem(int tid, int count)
    {
        var msgUseItem = new NGReqUseItem();

        // BagBoxBol is set on every call: true for tids inside this inclusive range and false for
        // all others. Any later reader sees the flag from the most recent use.
        if (tid >= 40000009 && tid <= 40000014)
        {
            BagBoxBol = true;
        }
        else
        {
            BagBoxBol = false;
        }

        msgUseItem.tid = (uint) tid;
        // The request field is 16 bits wide, so count is cast to ushort.
        msgUseItem.count = (ushort) count;

        MemoryStream msgStream = CommonFunc.GetMSGStream(msgUseItem);
        Game.GetNetManager().SendProtocolToGS(msgStream, (ushort) E2GProtocalID.E_REQ_USE_ITEM, (int) ENetConnectType.E_GS);
        msgStream = null;
        msgUseItem = null;
    }

    public static void SendUseItemN(int boxid, int boxindex, int count)
    {
        var msgUseItem = new NGReqOpenBoxN();
        msgUseItem.boxid = (uint) boxid;
        msgUseItem.boxindex = (uint) boxindex;
        msgUseItem.count = (uint) count;

        MemoryStream msgStream = CommonFunc.GetMSGStream(msgUseItem);
        Game.GetNetManager()
                .SendProtocolToGS(msgStream, (ushort) E2GProtocalID.E_REQ_Open_BoxN, (int) ENetConnectType.E_GS);
        msgStream = null;
        msgUseItem = null;
    }


    public static void SendCombineHeroFrag(uint tid, uint count, int combineCount, uint heroTid)
    {
        // Saved before sending so HandleCombineFrag can name the hero in its success notification.
        // A second call made before the ack replaces it.
        heroFragWillCombineID = heroTid;
        var msgCombine = new NGReqCombineFrag();
        msgCombine.tid = tid;
        // Only the fragment tid and count go to the server; heroTid stays on the client, and
        // combineCount is not sent.
        msgCombine.count = (ushort) count;


        MemoryStream msgStream = CommonFunc.GetMSGStream(msgCombine);
        Game.GetNetManager()
                .SendProtocolToGS(msgStream, (ushort) E2GProtocalID.E_REQ_COMBINE_FRAG, (int) ENetConnectType.E_GS);
        msgStream = null;
        msgCombine = null;
    }

    /// <param name="tid"></param>
    /// <param name="count">消耗道具的个数</param>
    /// <param name="combineCount">合成道具的 个数</param>
    public static void SendCombineItem(uint tid, uint count, int combineCount = 0)
    {
        combineItemIDCount = new IDCount();
        combineItemIDCount.id = (int) tid;
        // Total consumed is count times combineCount: count 3 with combineCount 2 gives 6. The
        // default combineCount of 0 makes the total 0.
        combineItemIDCount.count = (int) count * combineCount;

        GemCompoundWnd.gemID = tid;

        // The request body is a plain TPackItem sent under E_REQ_OPEN_BOX, with tid and count
        // carried as given.
        var msgCombineItem = new TPackItem();
        msgCombineItem.tid = tid;
        msgCombineItem.count = count;

        MemoryStream msgStream = CommonFunc.GetMSGStream(msgCombineItem);
        Game.GetNetManager()
                .SendProtocolToGS(msgStream, (ushort) E2GProtocalID.E_REQ_OPEN_BOX, (int) ENetConnectType.E_GS);
        msgStream = null;
        msgCombineItem = null;
    }

    /// <summary>
    /// Stores every argument in the public mShow fields before opening the gift window on the top
    /// UI layer, so these fields hold the values of the most recent call.
    /// </summary>
    public void OpenShowGiftWnd(List<IdCount> sShowGiftList, bool sIsShowBgShine, bool sIsShowBgShineMove,
                                 string sShowBgTip1, string sShowBgTip2, string sShowBgText, Callback sShowCallback)
    {
        mShowGiftList = sShowGiftList;
        mIsShowBgShine = sIsShowBgShine;
        mIsShowBgShineMove = sIsShowBgShineMove;
        mShowBgTip1 = sShowBgTip1;
        mShowBgTip2 = sShowBgTip2;
        mShowBgText = sShowBgText;
        mShowCallback = sShowCallback;
        Game.GetUIManager().OpenWnd(PlayerShowGetGiftAllWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }


    public class PackItem
    {
        public TPackItem serverInfo; // 服务器数据
        public Item clientInfo; // 客户端数据
    }

    public class HeroPackItem
    {
        public TPackItem serverInfo; // 服务器数据
        public Hero clientInfo; // 客户端数据
        public Item itemInfo;
        public bool isFragment;
        /// <summary>
        /// Not set by any bag handler here; the handlers set only isFragment, to true.
        /// </summary>
        public bool isRecruit;
    }

    public class PackItemChange
    {
        /// <summary>
        /// True when the bag was empty before the update; changeList then still lists the tids that
        /// were touched.
        /// </summary>
        public bool forceRefresh;
        public List<uint> changeList = new List<uint>();
    }


    public enum BagItemType
    {
        ITEM_NORMAL = 1, // 普通
        ITEM_USE = 2, // 消耗品
        OPEN_CHOOSE_BOX = 3, // 可选择的礼包; its value is not in the tree, 3 is free among the types the client compares
        HERO_FRAG = 4, // 武将碎片
        GEM = 5,
        HORSE_EQUIP = 6,
        ARTIFACT = 11,
    }

    #region Callback

    public delegate void Callback();

    #endregion
}
