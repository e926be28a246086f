/*
 * Handles shop, special-shop and map-player network traffic on the client as a NetProxy. Each Send
 * method fills a protocol message, serializes it with CommonFunc.GetMSGStream and hands it to the
 * game-server connection. Replies come into HandleMSG, which routes each subscribed ID to a Retrun
 * handler; the handler parses the buffer, updates the shared fields and re-sends the same ID as a
 * notification for listeners. Shop replies merge the server's per-item counts with the ShopitemDic
 * or MysticshopDic tables into the static mListShopDatas. Special shops are cached per type, and
 * person pulls fill mClientPersonInfoDic, topped up from a pool of offline players. A purchase
 * reply relies on SendShopingFrag having stored the amount sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using System.IO;
using SanGuo.Protocol;
using SanGuo.DB;

public class MallProxy : NetProxy
{
    /// <summary>
    /// Set true by both shop-data reply handlers once mListShopDatas has been rebuilt; nothing in
    /// this class sets it back to false.
    /// </summary>
    public bool isRecvData = false;
    /// <summary>
    /// Server counts from the latest shop reply, keyed by item id. It is replaced by InitMsgData on
    /// every data or refresh reply.
    /// </summary>
    public Dictionary<uint, ShopDatas> mShopData;
    public Dictionary<int, Shopitem> mShopDataTwo;
    /// <summary>
    /// Shop entries keyed by the table ID, rebuilt on each reply. For normal shops it is a clone of
    /// ShopitemDic, so writing Count here does not touch the table. For the mystical shop it holds
    /// only the items the server listed.
    /// </summary>
    public Dictionary<int, Shopitem> mShopDatas;
    /// <summary>
    /// Static, so it is shared by every caller of the static lookups. It holds the merged entries
    /// the player's level can see, and it stays empty until the first shop reply arrives.
    /// </summary>
    public static List<Shopitem> mListShopDatas = new List<Shopitem>();
    /// <summary>
    /// Computed as the role-base value under key 43 minus the reply's nTimeOut.
    /// </summary>
    public static int mShopRefTime = 0;
    /// <summary>
    /// Mystical-shop refreshes already used. The refresh reply and the reset reply each raise it by
    /// one.
    /// </summary>
    public int mHaveReftimeNum = 0;
    /// <summary>
    /// Refreshes still allowed by VIP level, never below zero.
    /// </summary>
    public int mLessReftimeNum = 0;
    /// <summary>
    /// Set true by the data reply when any listed item still has buys left, and forced true after
    /// each purchase reply.
    /// </summary>
    public static bool pMainShopR = false;
    public int BuyIDRet = 0;
    public int BuyNumRet = 0;
    /// <summary>
    /// These three are stored by the purchase requests. The purchase reply uses SendShopingFragNum
    /// to lower the local count.
    /// </summary>
    public static UnityEngine.GameObject SendShopingFragobj = null;
    public static ErrorCodeWnd.POSANCHOR SendShopingFragect = ErrorCodeWnd.POSANCHOR.UP;
    public static int SendShopingFragNum = 0;
    /// <summary>
    /// Read by the refresh reply: while it is false, the refresh counts against mHaveReftimeNum and
    /// mLessReftimeNum.
    /// </summary>
    public static bool isUseLing = false;
    /// <summary>
    /// Stored by SendNGReqJoinModule so that SendNGReqLeaveModule can leave the same module; it is
    /// 0 until the first join.
    /// </summary>
    public static uint LastJoinModuleid = 0;
    /// <summary>
    /// Players who are new to mClientPersonInfoDic in the latest pull. Both pull handlers clear it.
    /// </summary>
    public List<PersonInfo> mPersonInfoList = new List<PersonInfo>();
    public string mPersonInfoLastName = null;
    public uint mPersonInfoLastId = 0;
    /// <summary>
    /// Players from the latest pull whose uid was already known.
    /// </summary>
    public List<PersonInfo> mChangePersonInfoList = new List<PersonInfo>();
    /// <summary>
    /// Offline players taken from pull replies, used to fill NPCs that have few players. In this
    /// class it is only appended to.
    /// </summary>
    public List<PersonInfo> mOfflinePlayerList = new List<PersonInfo>();
    /// <summary>
    /// Maps a player uid to its latest record and to the NpcKey of the NPC it was pulled for. It is
    /// never cleared here, so entries carry over between pulls.
    /// </summary>
    public Dictionary<uint, ClientPersonInfo> mClientPersonInfoDic = new Dictionary<uint, ClientPersonInfo>();
    GSNPVEAwardGetItem mGSNPVEAwardGetItem;
    public static string NAME = "MallProxy";
    /// <summary>
    /// Registers under NAME. It builds the list of reply IDs this proxy listens to; each ID in the
    /// list has a branch in HandleMSG.
    /// </summary>
    public MallProxy() : base(NAME)
    {
        mSpecialShopList = new Dictionary<uint, NGAckSpecialShopList>();
        mListMSGInitersts = new List<int> { (int)ProtocalEventID_GS.NGAckShopData, (int)ProtocalEventID_GS.NGAckShopping,
            (int)ProtocalEventID_GS.NGAckRefreshShopList, (int)ProtocalEventID_GS.NGAckResetShopBuyCount, (int)ProtocalEventID_GS.NGAckSpecialShopList,
            (int)ProtocalEventID_GS.NGAckSpecialShopping, (int)ProtocalEventID_GS.NGAckSpecialShopReset, (int)ProtocalEventID_GS.GSNtySpecialShop,
            (int)ProtocalEventID_GS.GSNPVEAwardGetItem, (int)ProtocalEventID_GS.NGAckPullModulePersons, (int)ProtocalEventID_GS.NGAckPullOfflinePersons };
    }
    /// <summary>
    /// Latest special-shop list reply for each shop type. The purchase and reset replies index it
    /// directly, so a list reply for that type must come first or the indexer throws.
    /// </summary>
    public Dictionary<uint, NGAckSpecialShopList> mSpecialShopList;
    List<int> mListMSGInitersts;
    /// <summary>
    /// Pending flags read and cleared by OpenSpecialShopShow.
    /// </summary>
    public static bool mIsOpenShopSpecial = false;
    public static bool mIsOpenPVEAwardGetItem = false;

    /// <summary>
    /// Returns the list built in the constructor. The base class presumably uses it to decide which
    /// notifications reach HandleMSG.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// Body is cast with 'as', so a body of another type arrives as null. Each handler then ignores
    /// it, just as it ignores a non-zero uMsgErrno, and sends no notification.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;

        if (notification.ID == (int)ProtocalEventID_GS.NGAckShopData)
        {
            RetrunAckGetShopList(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckShopping)
        {
            RetrunAckShopBuyGet(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckRefreshShopList)
        {
            RetrunAckShopRefreshGet(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckResetShopBuyCount)
        {
            RetrunAckResetShopBuyCount(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckSpecialShopList)
        {
            RetrunNGAckSpecialShopList(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckSpecialShopping)
        {
            RetrunNGAckSpecialShopping(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckSpecialShopReset)
        {
            RetrunNGAckSpecialShopReset(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.GSNtySpecialShop)
        {
            RetrunGSNtySpecialShop(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.GSNPVEAwardGetItem)
        {
            RetrunGSNTeamBoss(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckPullModulePersons)
        {
            RetrunNGAckPullModulePersons(data);
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckPullOfflinePersons)
        {
            RetrunNGAckPullOfflinePersons(data);
        }
    }
    /// <summary>
    /// Shop type is open when the player's level is at least the shop-turn table's OpenLv for that
    /// type. The row comes from getShopturn(type).
    /// </summary>
    public bool IsOpenThisShopType(int type)
    {
        PlayerProxy pp = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        PlayerBaseInfo roleInfo = pp.playerBaseInfo;
        if (roleInfo.level >= DBStore.instance.getShopturn(type).OpenLv)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Filters the shared list to one shop type and to entries with Show == 0. The result is a new
    /// list, but it holds the same Shopitem objects, so changes to them show up in mListShopDatas.
    /// </summary>
    public static List<Shopitem> GetListShopDatas(int type)
    {
        //获取VIPGIFT信息
        List<VipGift> mListVipGiftDatas = new List<VipGift>();
        foreach (VipGift s in DBStore.instance.VipGiftDic().Values)
        {
            mListVipGiftDatas.Add(s);
        }
        //根据类型返回活动商品
        List<Shopitem> ListShopDatas = new List<Shopitem>();
        for (int i = 0; i < mListShopDatas.Count; i++)
        {
            if (mListShopDatas[i].ShopID == type && mListShopDatas[i].Show == 0)
            {
                ListShopDatas.Add(mListShopDatas[i]);
            }
        }
        return ListShopDatas;
    }
    /// <summary>
    /// Linear scan that returns the first entry with this item id across all shop types, or null
    /// when none matches.
    /// </summary>
    public static Shopitem GetShopItemDataById(int itemid)
    {
        Shopitem ListShopDatas = null;
        for (int i = 0; i < mListShopDatas.Count; i++)
        {
            if (mListShopDatas[i].ShopItemID == itemid)
            {
                ListShopDatas = mListShopDatas[i];
                break;
            }
        }
        return ListShopDatas;
    }
    /// <summary>
    /// Same scan, also matching the shop type, since one item id can appear in several shops.
    /// </summary>
    public static Shopitem GetShopItemDataById(int itemid, int type)
    {
        Shopitem ListShopDatas = null;
        for (int i = 0; i < mListShopDatas.Count; i++)
        {
            if (mListShopDatas[i].ShopItemID == itemid && mListShopDatas[i].ShopID == type)
            {
                ListShopDatas = mListShopDatas[i];
                break;
            }
        }
        return ListShopDatas;
    }

    #region 商店
    /// <summary>
    /// Handles a full shop-data reply. InitMsgData must run before the loops below, because
    /// mShopData.Add throws when a key already exists. The same holds within one reply, so a
    /// repeated item id would throw.
    /// </summary>
    public void RetrunAckGetShopList(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckShopData msg = new NGAckShopData();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            InitMsgData();
            mHaveReftimeNum = msg.nMysteryFreeRefreshUsedCount;
            VIPProxy vp = (VIPProxy)Facade.RetrieveProxy(VIPProxy.NAME);
            PlayerProxy pp = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
            PlayerBaseInfo roleInfo = pp.playerBaseInfo;
            // Example: a VIP allowance of 3 with 5 refreshes used gives -2, which the next check
            // clamps to 0.
            mLessReftimeNum = vp.GetFunctionNumByVIPLv(VipBase.EnumKeys.MYSTICALTIMES) - mHaveReftimeNum;
            if (mLessReftimeNum <= 0)
            {
                mLessReftimeNum = 0;
            }
            int refresh = 0;
            int.TryParse(DBStore.instance.RoleBaseDic()[43].Value, out refresh);
            mShopRefTime = refresh - msg.nTimeOut;
            pMainShopR = false;
            // For every listed item, scans the whole table for a row of the same shop and item. If
            // the server's nBuyCount is below the table Count, for example 2 bought of 5, the flag
            // turns true.
            for (int i = 0; i < msg.unItemList.Count; i++)
            {
                Dictionary<int, Shopitem> mmShopItem = DBStore.instance.ShopitemDic();
                foreach (Shopitem shop in mmShopItem.Values)
                {
                    if (shop.ShopID == msg.nShopType && shop.ShopItemID == msg.unItemList[i].unItemID && msg.unItemList[i].nBuyCount < shop.Count)
                    {
                        pMainShopR = true;
                    }
                }
            }
            foreach (NGAckShopItems item in msg.unItemList)
            {
                ShopDatas sd = new ShopDatas();
                sd.id = item.unItemID;
                sd.num = item.nBuyCount;
                mShopData.Add(item.unItemID, sd);
            }

            // Normal shops start from a clone of the full item table. The mystical shop keeps the
            // empty dictionary from InitMsgData and gets only the MysticshopDic rows the server
            // listed.
            if (msg.nShopType != (int)EnumShopTypes.Mystical)
            {
                mShopDatas = PublicFunction.Clone(DBStore.instance.ShopitemDic());//Clone
            }
            //获取神秘商店数据
            if (msg.nShopType == (int)EnumShopTypes.Mystical)
            {
                Dictionary<int, Mysticshop> mysticdata = DBStore.instance.MysticshopDic();
                foreach (Mysticshop m in mysticdata.Values)
                {
                    if (mShopData.ContainsKey((uint)m.ShopItemID))
                    {
                        Shopitem s = new Shopitem();
                        s.ID = m.ShopItemID;
                        s.ShopID = (int)EnumShopTypes.Mystical;
                        s.ShopItemID = m.ShopItemID;
                        s.CostValue.AddRange(m.CostValue);
                        s.Count = m.Count;
                        mShopDatas.Add(s.ID, s);
                    }
                }
            }
            //转换数据
            foreach (Shopitem item in mShopDatas.Values)
            {
                if (mShopData.ContainsKey((uint)item.ShopItemID))
                {
                    mShopDatas[item.ID].Count = (int)mShopData[(uint)item.ShopItemID].num;
                }
            }

            // Assigns a new list, so a list taken earlier from GetListShopDatas keeps its old
            // entries.
            mListShopDatas = new List<Shopitem>();
            mListShopDatas.Clear();
            foreach (Shopitem item in mShopDatas.Values)
            {
                if (roleInfo.level >= item.ShowLevel)
                {
                    mListShopDatas.Add(item);
                }
            }
            isRecvData = true;
            // Clears the pending-request sign that the Send methods set.
            HRSceneShopLegionWndComponent.SendSign = false;

            this.SendNotification((int)ProtocalEventID_GS.NGAckShopData);
        }
    }

    /// <summary>
    /// Purchase reply. It records the returned id and count for listeners. It lowers the first
    /// entry of that item and shop type by SendShopingFragNum, the amount the last SendShopingFrag
    /// sent, not by the count in the reply.
    /// </summary>
    public void RetrunAckShopBuyGet(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckShoping msg = new NGAckShoping();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            BuyIDRet = (int)msg.unItemID;
            BuyNumRet = msg.nBuyCount;
            for (int i = 0; i < mListShopDatas.Count; i++)
            {
                if (mListShopDatas[i].ShopItemID == msg.unItemID && mListShopDatas[i].ShopID == msg.nShopType)
                {
                    mListShopDatas[i].Count -= SendShopingFragNum;
                    break;
                }
            }
            pMainShopR = true;

            this.SendNotification((int)ProtocalEventID_GS.NGAckShopping);
        }
    }
    /// <summary>
    /// Refresh reply. It rebuilds the shop the same way as RetrunAckGetShopList but skips the
    /// buy-flag scan. For the mystical shop it also books the refresh locally, and it ends with a
    /// prompt tip.
    /// </summary>
    void RetrunAckShopRefreshGet(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckShopData msg = new NGAckShopData();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            InitMsgData();
            PlayerProxy pp = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
            PlayerBaseInfo roleInfo = pp.playerBaseInfo;
            foreach (NGAckShopItems item in msg.unItemList)
            {
                ShopDatas sd = new ShopDatas();
                sd.id = item.unItemID;
                sd.num = item.nBuyCount;
                if (PublicFunction.ShowLogSign)
                {
                    Debug.Log("serverinfo.unItemID1 = " + item.unItemID);
                }
                mShopData.Add(item.unItemID, sd);
            }

            if (msg.nShopType != (int)EnumShopTypes.Mystical)
            {
                mShopDatas = PublicFunction.Clone(DBStore.instance.ShopitemDic());//Clone
            }

            if (msg.nShopType == (int)EnumShopTypes.Mystical)
            {
                // A refresh that did not use the item counts against the free allowance. It raises
                // the used count, and it lowers the remaining count only while that is still above
                // zero.
                if (!isUseLing)
                {
                    if (mLessReftimeNum > 0)
                    {
                        mLessReftimeNum--;
                    }
                    mHaveReftimeNum++;
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("神秘商店已刷新次数 = " + mHaveReftimeNum);
                    }
                    isUseLing = false;
                }
                else
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("道具刷新");
                    }
                }
                Dictionary<int, Mysticshop> Muysticdata = DBStore.instance.MysticshopDic();
                foreach (Mysticshop m in Muysticdata.Values)
                {
                    if (mShopData.ContainsKey((uint)m.ShopItemID))
                    {
                        Shopitem s = new Shopitem();
                        s.ID = m.ShopItemID;
                        s.ShopID = (int)EnumShopTypes.Mystical;
                        s.ShopItemID = m.ShopItemID;
                        s.CostValue.AddRange(m.CostValue);
                        s.Count = m.Count;
                        mShopDatas.Add(s.ID, s);
                    }
                }
            }

            foreach (Shopitem item in mShopDatas.Values)
            {
                if (mShopData.ContainsKey((uint)item.ShopItemID))
                {
                    mShopDatas[item.ID].Count = (int)mShopData[(uint)item.ShopItemID].num;
                }
            }
            mListShopDatas = new List<Shopitem>();
            mListShopDatas.Clear();
            foreach (Shopitem item in mShopDatas.Values)
            {
                if (roleInfo.level >= item.ShowLevel)
                {
                    mListShopDatas.Add(item);
                }
            }

            isRecvData = true;
            HRSceneShopLegionWndComponent.SendSign = false;
            
            this.SendNotification((int)ProtocalEventID_GS.NGAckRefreshShopList);

            // Shown only after a reply without error, following the refresh notification.
            Facade.Instance.SendNotification((int)EnumWindowType.ShowPromptWndTips, Game.GetLanguageByKey("Code1000001"));
        }
    }
    //重置商店刷新次数请求
    public void SendResetShopBuyCount()
    {
        HRSceneShopLegionWndComponent.SendSign = true;
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.nShopType = " + PlayerShopWnd.mTypeSign);
        }
        NGReqResetShopBuyCount msg = new NGReqResetShopBuyCount();
        msg.unShopType = (uint)PlayerShopWnd.mTypeSign;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqResetShopBuyCount>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqResetShopBuyCount, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    //刷新购买次数返回
    void RetrunAckResetShopBuyCount(NetEventData data)
    {
        // After a reset it raises the used count, shows a tip and asks again for the shop data.
        // The following data reply then rebuilds the list and sets mHaveReftimeNum from the
        // server.
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckResetShopBuyCount msg = new NGAckResetShopBuyCount();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            mHaveReftimeNum++;
            Facade.Instance.SendNotification((int)EnumWindowType.ShowPromptWndTips, Game.GetLanguageByKey("Code1000002"));
            SendShopDatasItemsByWnd();

            this.SendNotification((int)ProtocalEventID_GS.NGAckResetShopBuyCount);
        }
    }
    //初始化返回数据
    void InitMsgData()
    {
        mShopDatas = new Dictionary<int, Shopitem>();
        mShopDatas.Clear();

        mShopData = new Dictionary<uint, ShopDatas>();
        mShopData.Clear();
    }
    /// <summary>
    /// Requests data for the shop type selected in PlayerShopWnd, which is cast to ushort. It marks
    /// a request as pending, and the data reply clears that mark.
    /// </summary>
    public void SendShopDatasItems()
    {
        HRSceneShopLegionWndComponent.SendSign = true;

        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.nShopType = " + PlayerShopWnd.mTypeSign);
        }
        NGReqShopData msg = new NGReqShopData();
        msg.nShopType = (ushort)PlayerShopWnd.mTypeSign;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqShopData>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqShopData, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    /// <summary>
    /// Static form of the same request, usable without an instance. The reset reply and
    /// SendShopRefreshFrag call it.
    /// </summary>
    public static void SendShopDatasItemsByWnd()
    {
        HRSceneShopLegionWndComponent.SendSign = true;
        NGReqShopData msg = new NGReqShopData();
        msg.nShopType = (ushort)PlayerShopWnd.mTypeSign;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqShopData>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqShopData, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }

    /// <summary>
    /// Sends a purchase of num items. It first stores num, the target object and the anchor in
    /// static fields, because the reply handler reads SendShopingFragNum. If a second purchase is
    /// sent before the first reply, its values overwrite the first.
    /// </summary>
    public static void SendShopingFrag(int id, int num, UnityEngine.GameObject obj, ErrorCodeWnd.POSANCHOR ect)
    {
        SendShopingFragobj = obj;
        SendShopingFragect = ect;
        SendShopingFragNum = num;
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.shoping id = " + id + "///num = " + num);
        }
        NGReqShoping msg = new NGReqShoping();
        msg.nShopType = (ushort)PlayerShopWnd.mTypeSign;
        msg.unItemID = (uint)id;
        msg.nBuyCount = (ushort)num;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqShoping>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqShoping, 4);

        ms = null;
        msg = null;
    }

    /// <summary>
    /// Signes == 1 only re-fetches the shop data. Any other value sends a refresh request, whose
    /// reply goes to RetrunAckShopRefreshGet.
    /// </summary>
    public static void SendShopRefreshFrag(int Signes)
    {
        if (Signes == 1)
        {
            SendShopDatasItemsByWnd();
        }
        else
        {
            NGReqRefreshShopList msg = new NGReqRefreshShopList();
            msg.nShopType = (ushort)PlayerShopWnd.mTypeSign;
            MemoryStream ms = CommonFunc.GetMSGStream<NGReqRefreshShopList>(msg);
            Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqRefreshShopList, 4);

            ms = null;
            msg = null;
        }
    }
    #endregion
    #region 好友
    /// <summary>
    /// Leaves the module stored by the last join; it sends 0 if no join was made.
    /// </summary>
    public static void SendNGReqLeaveModule()
    {
        NGReqLeaveModule msg = new NGReqLeaveModule();
        msg.module = LastJoinModuleid;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLeaveModule>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqLeaveModule, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    public static void SendNGReqJoinModule(uint module)
    {
        LastJoinModuleid = module;
        NGReqJoinModule msg = new NGReqJoinModule();
        msg.module = module;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqJoinModule>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqJoinModule, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    /// <summary>
    /// Free slots at an NPC found by its NpcKey, worked out as MaxPlayerNum minus the tracked
    /// players pointed at that key. Example: MaxPlayerNum 8 with 3 such players gives 5. If the key
    /// is unknown, GetNPCIdFromName returns 0, and that is the key looked up.
    /// </summary>
    public int GetLessCanAckNPCNum(string name)
    {
        uint otherplayernum = 0;
        foreach (ClientPersonInfo Info in mClientPersonInfoDic.Values)
        {
            if (Info.ChooseNPCName == name)
            {
                otherplayernum++;
            }
        }
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log(string.Format("{0}附近有{1}人", name, otherplayernum));
        }
        Dictionary<int, SanGuo.DB.NPC> npcs = DBStore.instance.NPCDic();
        return (int)(npcs[(int)(GetNPCIdFromName(name))].MaxPlayerNum - otherplayernum);
    }
    /// <summary>
    /// Same count as the name overload but taking the NPC id, which is resolved to its NpcKey for
    /// the comparison. SetInfoDic calls it with the module id.
    /// </summary>
    public int GetLessCanAckNPCNum(uint id)
    {
        uint otherplayernum = 0;
        foreach (ClientPersonInfo Info in mClientPersonInfoDic.Values)
        {
            // Matches on ChooseNPCName, which holds the NPC's NpcKey (its object name), as
            // GetNameFromNPCId returns.
            if (Info.ChooseNPCName == GetNameFromNPCId(id))
            {
                otherplayernum++;
            }
        }
        Dictionary<int, SanGuo.DB.NPC> npcs = DBStore.instance.NPCDic();
        return (int)(npcs[(int)(id)].MaxPlayerNum - otherplayernum);
    }
    //City：获取NPCid
    public uint GetNPCIdFromName(string name)
    {
        Dictionary<int, SanGuo.DB.NPC> npcs = DBStore.instance.NPCDic();
        foreach (SanGuo.DB.NPC npc in npcs.Values)
        {
            if (name == npc.NpcKey)
                return (uint)npc.ID;
        }
        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning("Can Not Find name " + name + "in NPCDic");
        }

        return 0;
    }
    /// <summary>
    /// Reverse lookup by table key; it returns null when the id is not in the table.
    /// </summary>
    public string GetNameFromNPCId(uint id)
    {
        Dictionary<int, SanGuo.DB.NPC> npcs = DBStore.instance.NPCDic();
        if (npcs.ContainsKey((int)id))
        {
            return npcs[(int)id].NpcKey;
        }
        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning("Can Not Find id " + id + "in NPCDic");
        }
        return null;
    }
    #region 地图玩家信息
    /// <summary>
    /// Asks for up to count players in module. The reply reaches SetInfoDic, which compares the
    /// number returned with msg.count.
    /// </summary>
    public static void SendNGReqPullModulePersons(uint module, uint count)
    {
        NGReqPullModulePersons msg = new NGReqPullModulePersons();
        msg.module = module;
        msg.count = count;
        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning(string.Format("ZR - SendNGReqPullModulePersons module = {0},count = {1}",module,count));
        }
        
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqPullModulePersons>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqPullModulePersons, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    /// <summary>
    /// Builds a one-line summary of the returned players only for the log. It then passes the whole
    /// message to SetInfoDic.
    /// </summary>
    void RetrunNGAckPullModulePersons(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckPullModulePersons msg = new NGAckPullModulePersons();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (PublicFunction.ShowLogSign)
            {
                Debug.LogWarning(string.Format("ZR - RetrunNGAckPullModulePersons  listcount = {0},msg.module = {1}, msg.count = {2}", msg.PersonInfolist.Count,msg.module,msg.count));
            }
            string info = null;
            msg.PersonInfolist.ForEach(x => info += "id = " + x.uid + "||name = " + x.name + "    ");
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log(info);
            }
            SetInfoDic(msg);
        }
    }
    /// <summary>
    /// Rebuilds the new and changed lists for one module pull and upserts each player into
    /// mClientPersonInfoDic. The module id is used as the NPC table key. When no NPC matches,
    /// players are still stored, but ChooseNPCName stays null and no offline filling happens.
    /// </summary>
    public void SetInfoDic(NGAckPullModulePersons msg)
    {
        mPersonInfoList.Clear();
        mChangePersonInfoList.Clear();
        mPersonInfoLastId = msg.module;
        Dictionary<int, SanGuo.DB.NPC> npcs = DBStore.instance.NPCDic();
        SanGuo.DB.NPC npc = null;
        if (DBStore.instance.NPCDic().ContainsKey((int)msg.module))
        {
            npc = DBStore.instance.NPCDic()[(int)msg.module];
        }
        for (int i = 0; i < msg.PersonInfolist.Count; i++)
        {
            // The uid test runs before the upsert below. A player is therefore new only when this
            // dictionary has never seen the uid, whichever NPC it was seen at before.
            if (!mClientPersonInfoDic.ContainsKey(msg.PersonInfolist[i].uid))
            {
                if (npc!=null)
                {
                    mPersonInfoLastName = npc.Name;
                }
                mPersonInfoList.Add(msg.PersonInfolist[i]);
            }
            else
            {
                mChangePersonInfoList.Add(msg.PersonInfolist[i]);
            }
            ClientPersonInfo cpi = new ClientPersonInfo();
            cpi.id = msg.PersonInfolist[i].uid;
            if (npc != null)
            {
                cpi.ChooseNPCName = npc.NpcKey;
            }
            cpi.Info = msg.PersonInfolist[i];
            mClientPersonInfoDic[msg.PersonInfolist[i].uid] = cpi;
        }
        // Filling only happens when the server sent fewer players than it was asked for. Here
        // MaxPlayerNum minus the free slots equals the number of tracked players at this NPC.
        if (msg.PersonInfolist.Count < msg.count)
        {
            if (npc != null)
            {
                // Example: OfflinePlayerNum 6 with 2 players already at the NPC asks for up to 4
                // offline players. The loop bound is worked out again on every pass, after the
                // dictionary may have gained a player at this NPC.
                if(npc.OfflinePlayerNum > npc.MaxPlayerNum - GetLessCanAckNPCNum(msg.module))
                {
                    if(mOfflinePlayerList.Count > 0)
                    {
                        if (PublicFunction.ShowLogSign)
                        {
                            Debug.Log(string.Format("拉取离线玩家填补,当前NPC最小人数{0}，周围已有玩家数{1},正在填充{2}个离线玩家", npc.OfflinePlayerNum, npc.MaxPlayerNum - GetLessCanAckNPCNum(msg.module), npc.OfflinePlayerNum - (npc.MaxPlayerNum - GetLessCanAckNPCNum(msg.module))));
                        }
                        for (int i = 0; i < npc.OfflinePlayerNum - (npc.MaxPlayerNum - GetLessCanAckNPCNum(msg.module)); i++)
                        {
                            // The int overload of Random.Range leaves out the upper bound, so the
                            // index is always valid. The same offline player can be drawn more
                            // than once.
                            int dada = UnityEngine.Random.Range(0, mOfflinePlayerList.Count);

                            if (!mClientPersonInfoDic.ContainsKey(mOfflinePlayerList[dada].uid))
                            {
                                mPersonInfoLastName = npc.Name;
                                mPersonInfoList.Add(mOfflinePlayerList[dada]);
                            }
                            else
                            {
                                mChangePersonInfoList.Add(mOfflinePlayerList[dada]);
                            }
                            ClientPersonInfo cpi = new ClientPersonInfo();
                            cpi.id = mOfflinePlayerList[dada].uid;
                            cpi.ChooseNPCName = npc.NpcKey;
                            cpi.Info = mOfflinePlayerList[dada];
                            mClientPersonInfoDic[mOfflinePlayerList[dada].uid] = cpi;
                        }
                    }
                    else
                    {
                        if (PublicFunction.ShowLogSign)
                        {
                            Debug.Log("没有拉完all数据，拉取离线玩家数量为0");
                        }
                    }
                    

                }
                else
                {
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("没有拉完all数据，人数满足下限，不需要拉取离线玩家填补");
                    }
                }
            }
        }

        // Sent whatever path was taken, including when no NPC was found.
        this.SendNotification((int)ProtocalEventID_GS.NGAckPullModulePersons);
    }
    #endregion
    #region 离线玩家信息
    /// <summary>
    /// The offline-player reply is appended to mOfflinePlayerList, which SetInfoDic draws on later.
    /// </summary>
    public static void SendNGReqPullOfflinePersons(uint count)
    {
        NGReqPullOfflinePersons msg = new NGReqPullOfflinePersons();
        msg.count = count;
        if (PublicFunction.ShowLogSign)
        {
            Debug.LogWarning(string.Format("ZR - SendNGReqPullOfflinePersons count = {0}", count));
        }

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqPullOfflinePersons>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqPullOfflinePersons, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    /// <summary>
    /// Clears the new and changed person lists. It then appends every returned player to the
    /// offline pool, without checking for uids already in it.
    /// </summary>
    private void RetrunNGAckPullOfflinePersons(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckPullOfflinePersons msg = new NGAckPullOfflinePersons();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (PublicFunction.ShowLogSign)
            {
                Debug.LogWarning(string.Format("ZR - RetrunNGAckPullOfflinePersons  listcount = {0}", msg.PersonInfolist.Count));
            }
            mPersonInfoList.Clear();
            mChangePersonInfoList.Clear();
            string info = null;
            msg.PersonInfolist.ForEach(x => info += "id = " + x.uid + "||name = " + x.name + "    ");
            msg.PersonInfolist.ForEach(x => mOfflinePlayerList.Add(x));
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log(info);
            }
            Dictionary<int, SanGuo.DB.NPC> npcs = DBStore.instance.NPCDic();

            this.SendNotification((int)ProtocalEventID_GS.NGAckPullOfflinePersons);
        }
    }
    #endregion
    #endregion
    #region 特殊商店
    /// <summary>
    /// Passed as the bag callback by RetrunGSNTeamBoss. A pending award-item tip wins over a
    /// pending special-shop tip. Each flag is cleared when its window opens, so one call opens at
    /// most one window.
    /// </summary>
    public static void OpenSpecialShopShow()//特殊商店开启
    {
        if (mIsOpenPVEAwardGetItem)//打开获得道具界面
        {
            Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
            mIsOpenPVEAwardGetItem = false;
        }
        else if (mIsOpenShopSpecial)
        {
            Game.GetUIManager().OpenWnd(PlayerShopSpecialTipWnd.NAME, true, true, null, EUILayer.MaxLayer);
            mIsOpenShopSpecial = false;
        }
    }
    //获取特殊商品列表
    public void SendNGReqSpecialShopList(uint type)
    {
        NGReqSpecialShopList msg = new NGReqSpecialShopList();
        msg.unType = type;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSpecialShopList>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqSpecialShopList, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    /// <summary>
    /// Stores the reply as the cached list for its type, replacing any earlier one. It then sorts
    /// the items in place with CompareList before notifying.
    /// </summary>
    void RetrunNGAckSpecialShopList(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckSpecialShopList msg = new NGAckSpecialShopList();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            mSpecialShopList[msg.unType] = msg;
            mSpecialShopList[msg.unType].ShopItemList.Sort(CompareList);
            this.SendNotification((int)ProtocalEventID_GS.NGAckSpecialShopList);
        }
    }
    /// <summary>
    /// The parameters are taken in reverse, so larger ItemSequence values sort first. Example: b =
    /// 3 and a = 7 gives 7.CompareTo(3) = 1, placing b after a. If either item is missing from
    /// ItemDic, it returns 1, which places b after a.
    /// </summary>
    private int CompareList(TSpecialShopping b, TSpecialShopping a)//1小前大后， - 1反
    {
        Dictionary<int, Item> bag = DBStore.instance.ItemDic();
        Item aitem = null, bitem = null;
        if (bag.ContainsKey((int)a.unItemID))
        {
            aitem = bag[(int)a.unItemID];
        }
        if (bag.ContainsKey((int)b.unItemID))
        {
            bitem = bag[(int)b.unItemID];
        }
        if (aitem != null && bitem != null)
        {
            return aitem.ItemSequence.CompareTo(bitem.ItemSequence);
        }
        return 1;
    }
    /// <summary>
    /// A server push: it requests the list for the pushed type and marks the tip window as pending
    /// for OpenSpecialShopShow.
    /// </summary>
    void RetrunGSNtySpecialShop(NetEventData data)//主推
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            GSNtySpecialShop msg = new GSNtySpecialShop();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("特殊商店开启主推");
            }
            SendNGReqSpecialShopList(msg.unType);
            mIsOpenShopSpecial = true;
        }
    }
    //team_boss发特殊道具主推
    void RetrunGSNTeamBoss(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            GSNPVEAwardGetItem msg = new GSNPVEAwardGetItem();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            mGSNPVEAwardGetItem = msg;
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("PVE扫荡获取特殊道具主推");
            }
            RecyclingProxy rp = (RecyclingProxy)Facade.RetrieveProxy(RecyclingProxy.NAME);
            rp.mRecyclingGoodsList.Clear();
            HeroBaseInfo.RecycleItem ri = new HeroBaseInfo.RecycleItem();
            ri.tid = (int)mGSNPVEAwardGetItem.uid;
            ri.count = 1;
            rp.mRecyclingGoodsList.Add(ri);
            PlayerBagProxy.mCallback = OpenSpecialShopShow;
            PlayerBagProxy.CampResSign = true;
            rp.mRecyclingGoodsTips = Game.GetLanguageByKey("TeamChallenge00083");
            rp.showRecyclingGoodsTips = true;
            mIsOpenPVEAwardGetItem = true;
        }
    }
    /// <summary>
    /// Stores the purchase context in the same static fields that the normal shop purchase uses. It
    /// then sends the special-shop purchase request.
    /// </summary>
    public void SendNGReqSpecialShopping(uint type, uint id, uint count, UnityEngine.GameObject obj, ErrorCodeWnd.POSANCHOR ect)//购买特殊商店道具
    {
        SendShopingFragobj = obj;
        SendShopingFragect = ect;
        SendShopingFragNum = (int)count;
        NGReqSpecialShopping msg = new NGReqSpecialShopping();
        msg.unType = type;
        msg.unShopItemID = id;
        msg.unBuyCount = count;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSpecialShopping>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqSpecialShopping, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    /// <summary>
    /// Lowers nBuyCount by the bought amount on every entry of that type with the matching item id;
    /// the loop does not stop at the first match. It uses the count in the reply, not
    /// SendShopingFragNum.
    /// </summary>
    void RetrunNGAckSpecialShopping(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckSpecialShopping msg = new NGAckSpecialShopping();
            CommonFunc.ReadMSGByStream(msg, data.buf);

            BuyIDRet = (int)msg.unShopItemID;
            BuyNumRet = (int)msg.unBuyCount;

            for (int i = 0; i < mSpecialShopList[msg.unType].ShopItemList.Count; i++)
            {
                if (mSpecialShopList[msg.unType].ShopItemList[i].unItemID == msg.unShopItemID)
                {
                    mSpecialShopList[msg.unType].ShopItemList[i].nBuyCount -= msg.unBuyCount;
                }
            }
            this.SendNotification((int)ProtocalEventID_GS.NGAckSpecialShopping);
        }
    }
    public void SendNGReqSpecialShopReset(uint type)//手动刷新
    {
        NGReqSpecialShopReset msg = new NGReqSpecialShopReset();
        msg.unType = type;
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqSpecialShopReset>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (int)ProtocalID_GS.NGReqSpecialShopReset, 4);
        if (PublicFunction.ShowLogSign)
        {
            Debug.Log("Send.ms = " + ms);
        }

        ms = null;
        msg = null;
    }
    /// <summary>
    /// Raises the stored unRemainRereshCount by one after a reset without error. It needs a cached
    /// list for that type.
    /// </summary>
    void RetrunNGAckSpecialShopReset(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGAckSpecialShopReset msg = new NGAckSpecialShopReset();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            mSpecialShopList[msg.unType].unRemainRereshCount++;
            this.SendNotification((int)ProtocalEventID_GS.NGAckSpecialShopReset);
        }
    }
    /// <summary>
    /// Below the VIP threshold from getSpeBase(3), the shop is open only while
    /// GetSpecialShopLessTime is positive. At or above it, the shop is open once the level reaches
    /// getSpeBase(1).
    /// </summary>
    public bool GetSpecialShopIsOpen()
    {
        uint curtime = (uint)Game.GetTimeManager().serverTime;
        PlayerProxy pp = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        if (pp.playerBaseInfo.vipLevel < DBStore.instance.getSpeBase(3).Value)
        {
            return GetSpecialShopLessTime() > 0;
        }
        else
        {
            return pp.playerBaseInfo.level >= DBStore.instance.getSpeBase(1).Value;
        }
    }
    /// <summary>
    /// Remaining seconds for the cached type-2015 list, worked out as its timestamp plus the
    /// getSpeBase(5) value minus the server time. Example: timestamp 1000, value 3600 and server
    /// time 2000 give 2600. It returns 0 when no list of that type is cached.
    /// </summary>
    public int GetSpecialShopLessTime()
    {
        if (mSpecialShopList.ContainsKey(2015))
        {
            return (int)mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - (int)Game.GetTimeManager().serverTime;
        }
        return 0;
    }
    #endregion

    #region 类

    /// <summary>
    /// Server count for one shop item; num is written onto Shopitem.Count when the shop is merged.
    /// </summary>
    public class ShopDatas
    {
        public uint id;
        public uint num;
    }
    /// <summary>
    /// One tracked player, holding the NpcKey of the NPC it was placed at and its latest protocol
    /// record.
    /// </summary>
    public class ClientPersonInfo
    {
        public uint id;
        public string ChooseNPCName;
        public SanGuo.Protocol.PersonInfo Info;
    }
    #endregion
}
