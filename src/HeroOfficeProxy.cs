/*
 * Keeps the client's copy of the player's office and prestige state in step with the game server
 * and answers UI questions about it. Server acks arrive through HandleMSG and are parsed, then
 * either replace the whole OfficeData or patch one office in it. After each change every hero's
 * properties and the embattle power are recalculated, and a notification with the same ack id goes
 * out. The static Send methods build the matching requests. ServerOffInfo and SaveOffInfo turn the
 * local state back into an ack message and a byte blob for the client write cache.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class HeroOfficeProxy : NetProxy
{
    /// <summary>
    /// Replaced wholesale on each successful info ack, so a reference taken earlier from
    /// MyOfficeData stops reflecting later info acks. Open and position acks patch it in place.
    /// </summary>
    private OfficeData myOfficeData;

    /// <summary>
    /// The three ack ids that ListMSGInterests hands to the framework; HandleMSG switches over
    /// exactly these.
    /// </summary>
    private List<int> mListMSGInitersts;
    public static string NAME = "HeroOfficeProxy";

    public HeroOfficeProxy() : base(NAME)
    {
        mListMSGInitersts = new List<int> {
            (int)NET_ID_DEFINE.ID.AckOfficeInfo, (int)NET_ID_DEFINE.ID.AckOfficeOpen,
            (int)NET_ID_DEFINE.ID.AckOfficialPosition };
        // Starts with no offices and zero prestige until the first info ack, so before that
        // ServerOffInfo yields an empty office list.
        myOfficeData = new OfficeData();
    }

    /// <summary>
    /// Wraps a serialized snapshot from ServerOffInfo in a cache item under a fixed key.
    /// </summary>
    public ClientWriteCacheDataItem SaveOffInfo()
    {
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = 63746u;
        NGAckOfficeInfo officeInfo = ServerOffInfo();
        // ServerOffInfo always returns a new object, so this branch always runs.
        if (officeInfo != null)
        {
            var serializer = CommonFunc.GetMSGStream(officeInfo);
            // Rewinds before reading so Read copies the stream from its first byte, whatever
            // position GetMSGStream left it at.
            serializer.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] data = new byte[serializer.Length];
            serializer.Read(data, 0, data.Length);
            // The length is cast to 16 bits, so a blob over 65535 bytes would record a wrapped
            // length while data keeps every byte.
            item.len = (ushort)data.Length;
            item.data = data;
        }
        return item;
    }

    /// <summary>
    /// Rebuilds an info ack from local state: the prestige level and exp, plus one entry (hero id,
    /// office id, level) for each office whose level is above zero.
    /// </summary>
    public NGAckOfficeInfo ServerOffInfo()
    {
        NGAckOfficeInfo info = new NGAckOfficeInfo();
        info.prestigelv = (uint)myOfficeData.GetProstigeLv;
        info.prestigeexp = (uint)myOfficeData.GetProstigeExp;
        if (myOfficeData.GetOpenOffice().Count > 0)
        {
            for (int i = 0; i < myOfficeData.GetOpenOffice().Count; i++)
            {
                officelist tmpInfo = new officelist();
                tmpInfo.heroId = (uint)myOfficeData.GetOpenOffice()[i].GetOfficHeroId;
                tmpInfo.id = (uint)myOfficeData.GetOpenOffice()[i].GetOfficID;
                tmpInfo.lv = (uint)myOfficeData.GetOpenOffice()[i].GetOfficLv;
                info.officiallist.Add(tmpInfo);
            }
        }
        return info;
    }
    public OfficeData MyOfficeData
    {
        get { return myOfficeData; }
    }

    /// <summary>
    /// Returns the shared list itself rather than a copy.
    /// </summary>
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    /// <summary>
    /// An info ack reaches HandleOfficeInfo even when it carries an error, but an open or position
    /// ack with a nonzero errno is dropped here before its body is parsed.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData data = notification.Body as NetEventData;
        switch(notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckOfficeInfo:
                HandleOfficeInfo(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckOfficeOpen:
                if (data.head.uMsgErrno != 0u) return;
                HandleOfficOpen(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckOfficialPosition:
                if (data.head.uMsgErrno != 0u) return;
                HandleOfficPosition(data);
                break;
        }
    }

    /// <summary>
    /// Rebuilds all office state from a full info message, then recalculates heroes before
    /// notifying, so listeners see updated hero stats.
    /// </summary>
    public void DealOfficeInfo(NGAckOfficeInfo msg)
    {
        // Sets the cultivate-module entry for the office UI. The error path in HandleOfficeInfo
        // sets it too, so the entry is true after any info ack.
        HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HERO_OFFICE] = true;
        myOfficeData = new OfficeData(msg);
        CalculateHeroProperty();
        SendNotification((int)NET_ID_DEFINE.ID.AckOfficeInfo);
    }
    private void HandleOfficeInfo(NetEventData data)
    {
        // On an error the current OfficeData stays, and nothing is recalculated or notified.
        if (data.head.uMsgErrno != 0u)
        {
            HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HERO_OFFICE] = true;
            return;
        }
       NGAckOfficeInfo  msg = new NGAckOfficeInfo();
       CommonFunc.ReadMSGByStream(msg, data.buf);
        DealOfficeInfo(msg);
    }

    private void HandleOfficOpen(NetEventData data)
    {
        // Unlike DealOfficeInfo, the notification goes out before CalculateHeroProperty, so a
        // listener that reads hero stats while handling it sees the values from before the
        // recalculation.
        NGAckOfficeOpen msg = new NGAckOfficeOpen();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        myOfficeData.OfficeOpen(msg);
        SendNotification((int)NET_ID_DEFINE.ID.AckOfficeOpen);
        CalculateHeroProperty();
    }

    private void HandleOfficPosition(NetEventData data)
    {
        // Same order as for an open ack: patch the office, notify, then recalculate heroes.
        NGAckOfficialPosition msg = new NGAckOfficialPosition();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        myOfficeData.OfficePosition(msg);
        SendNotification((int)NET_ID_DEFINE.ID.AckOfficialPosition);
        CalculateHeroProperty();
    }

    private void CalculateHeroProperty()
    {
        // Every hero in HeroProxy is recalculated, not just the one holding the changed office,
        // and EmbattlePower runs after all of them.
        HeroProxy proHero = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        foreach (KeyValuePair<ulong, RecruitHero> kvp in proHero.HeroDataDic)
        {
            kvp.Value.CalculateAllHeroProperty();
        }
        proHero.EmbattlePower();
    }

    //发送查询官衔信息
    public static void SendReqOfficInfo()
    {
        // An info request carries no body, so null is passed as the stream.
        Game.GetNetManager().SendProtocolToGS(null, 63745, 4);
    }
    public static void SendReqOfficOpen(uint officid, uint officlv)
    {
        // The reply comes back as an open ack, which OfficeOpen applies to the office with this
        // id.
        NGReqOfficeOpen msg = new NGReqOfficeOpen();
        msg.officeid = officid;
        msg.officelv = officlv;
        var serializer = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(serializer, 63747, 4);
        msg = null;
        serializer = null;
    }

    //发送官位英雄状态
    public static void SendReqOfficPosition(uint type, uint officid, uint heroID)
    { 
        // The reply is applied by OfficePosition: type 0 seats the given hero and any other type
        // empties the seat.
        NGReqOfficialPosition msg = new NGReqOfficialPosition(); 
        msg.type = type;
        msg.heroId = heroID;
        msg.officeid = officid;
        var serializer = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(serializer, 63749, 4);
        msg = null;
        serializer = null;
    }

    public bool IsShowAppoint()
    {
        // Picks the appoint window tab from the highest upgradable grade of type 1 and of type 2.
        // For example, with 3 and 5 the tab is 2, and with 4 and 4 it is 1 because a tie favours
        // type 1. Returns false and leaves curType alone when both are 0.
        int lvHeroLevel = 0;
        int emHeroLevel = 0;
        lvHeroLevel = topLevelByType(1);
        emHeroLevel = topLevelByType(2);
        if(lvHeroLevel > 0 || emHeroLevel > 0){
            if(lvHeroLevel == emHeroLevel){
                AppointWnd.curType = 1;
            }else if(lvHeroLevel > emHeroLevel){
                AppointWnd.curType = 1;
            }else{
                AppointWnd.curType = 2;
            }
            return true;
        }
        return false;
    }

    int topLevelByType(int type)
    {
        // Returns the highest grade in which some office of this type is still unopened and its
        // level-1 row is affordable now, or 0 if there is none.
        int resLevel = 0;
        int maxGrade = 0;
        // The config row read with key 5 gives the number of grades scanned, and the one with key
        // 6 gives the item id whose bag count is checked.
        OfficeBase maxGradeOB = DBStore.instance.getOfficeBase(5);
        maxGrade = int.Parse(maxGradeOB.Value);
        int okType = type;
        //找到可以升级的最高等级的官衔
        PlayerBagProxy bagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        OfficeBase itemOB = DBStore.instance.getOfficeBase(6);
        int itemId = int.Parse(itemOB.Value);
        int itemCt = bagProxy.GetItemCountByID(itemId);
        int needItemCount = 0;
        int needGoldCount = 0;
        // Walks grades from the top down. With maxGrade 9, i = 0 checks grade 9 and i = 8 checks
        // grade 1, so the first hit is the highest grade.
        for (int i = 0; i < maxGrade; i++)
        {
            List<OfficeData.OfficeBasic> okGrade = MyOfficeData.GetOfficInTypeAndGrade(okType, maxGrade - i);
            for (int j = 0; j < okGrade.Count; j++)
            { 
                // Opened offices are skipped even if they could be raised further. For an unopened
                // office OfficDB is its level-0 row, so Level + 1 looks up level 1.
                if (!okGrade[j].GetOfficActivate)
                {
                    int officeLevel = okGrade[j].GetOfficDB.Level + 1;
                    Office officeResult = DBStore.instance.getOfficebyOfficeIDAndLevel(okGrade[j].GetOfficDB.OfficeID, officeLevel);
                    int playerProstigeLv = MyOfficeData.GetProstigeLv;
                    int needProstigeLv = officeResult.NeedPrestigeLv;
                    // Only the first entry of Cost and of Cost2 is checked: the item count against
                    // the bag, and the Cost2 count against silver.
                    needItemCount = officeResult.Cost[0].count;
                    if (playerProstigeLv >= needProstigeLv && itemCt >= needItemCount)
                    {
                        //判断铜币
                        PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        needGoldCount = officeResult.Cost2[0].count;
                        if (proxy.silver >= needGoldCount)
                        {
                            // Assigns and returns in one step, ending both loops at the first
                            // affordable office.
                            return resLevel = maxGrade - i;
                        }
                    }
                }
            }
        }
        return resLevel;
    }
     
    /// <summary>
    /// Holds the prestige level and exp and one OfficeBasic per office id known to the DB, opened
    /// or not. The query methods below each build a new filtered list over that collection.
    /// </summary>
    public class OfficeData
    {
        private int prostigeLv = 0;
        private int prostigeExp = 0;
        private List<OfficeBasic> officBasicList = new List<OfficeBasic>();
        public OfficeData() { }
        public OfficeData(NGAckOfficeInfo info)
        { 
            // Both prestige values and the office list come from the server message.
            // SetAllOfficData appends to the list, which is empty on a new instance.
            this.SetProstigeLv((int) info.prestigelv);
            this.SetProstigeExp((int)info.prestigeexp);
            SetAllOfficData(info.officiallist);
        }

        public List<OfficeBasic> OfficBasicList
        {
            get { return officBasicList; }
        }

        public void SetProstigeLv(int level)
        {
            prostigeLv = level;
        }

        public void SetProstigeExp(int exp)
        {
            prostigeExp = exp;
        }

        public int GetProstigeLv
        {
            get { return prostigeLv; }
        }

        public int GetProstigeExp
        {
            get { return prostigeExp; }
        }

        public void OfficeOpen(NGAckOfficeOpen open)
        {
            // Expects the office id to be in the list, which SetAllOfficData fills from every DB
            // office id. The level and DB row are both updated so that they stay paired.
            OfficeBasic tmp = GetOfficInOfficId((int)open.officeid);
            tmp.SetOfficLv((int) open.officelv);
            tmp.SetOfficDB((int)open.officeid, (int) open.officelv);
            SetProstigeExp((int)open.prestigeexp);
            SetProstigeLv((int)open.prestigelv);
        }

        public void OfficePosition(NGAckOfficialPosition pos)
        {
            OfficeBasic tmp = GetOfficInOfficId((int)pos.officeid);
            // Type 0 seats heroId in this office, and any other type resets the seat to 0, which
            // the getters treat as empty.
            if (pos.type == (uint)0)
            {
                tmp.SetOfficHeroID((int)pos.heroId);
            }
            else { 
                 tmp.SetOfficHeroID(0);
            }
        }

        private void SetAllOfficData(List<officelist> severList)
        { 
            // Loads the office tables on first use when the shared dictionary is still empty,
            // because its keys decide which offices exist.
            if (DBStore.instance.mOfficeDicDic.Count == 0)
            { 
                DBStore.instance.LoadOffice();
                DBStore.instance.InitOfficeDicDic();
            }
            List<int> officIdList = new List<int>(DBStore.instance.mOfficeDicDic.Keys);
            if (officIdList.Count > 0)
            { 
                for (int i = 0; i < officIdList.Count; i++)
                {
                    bool has = false;
                    OfficeBasic tmpBasic = null;
                    // Scans every server entry, so if an id appears twice the last matching entry
                    // wins. Server entries whose id is not a DB key are ignored.
                    if (severList.Count > 0)
                    {
                        for (int j = 0; j < severList.Count; j++)
                        {
                            if ((int)severList[j].id == officIdList[i])
                            {
                                has = true;
                                tmpBasic = new OfficeBasic(severList[j]);
                            }
                        }
                    }
                    // An office the server did not mention gets a level-0 placeholder with no
                    // hero, bound to its level-0 DB row.
                    if (!has)
                    {
                       tmpBasic = new OfficeBasic();
                       tmpBasic.SetOfficID(officIdList[i]);
                       tmpBasic.SetOfficLv(0);
                       tmpBasic.SetOfficDB(officIdList[i],0);
                    }
                    officBasicList.Add(tmpBasic);
                }
            }
        }

        public List<OfficeBasic> GetOpenOffice()
        { 
            // An office counts as open when its level is above zero, the same test
            // GetOfficActivate uses.
            List<OfficeBasic> tmpList = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            { 
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficLv > 0)
                    {
                        tmpList.Add(officBasicList[i]);
                    }
                }
            }
            return tmpList;
        }

        public List<OfficeBasic> GetOfficeHero()
        {
            // Returns the offices whose seat is filled, meaning the stored hero id is nonzero.
            List<OfficeBasic> tmpList = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficHeroId != 0)
                    {
                        tmpList.Add(officBasicList[i]);
                    }
                }
            }
            return tmpList;
        }

        public List<OfficeBasic> GetOfficHeroInHeroID(int heroID)
        {
            // Passing 0 returns every office with an empty seat. A hero holding several offices
            // yields all of them.
            List<OfficeBasic> tmpList = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficHeroId == heroID)
                    {
                        tmpList.Add(officBasicList[i]);
                    }
                }
            }
            return tmpList;
        }

        public List<OfficeBasic> GetOfficInGrade(int type)
        {
            // Filters on Type2 of each office's DB row, which the remarks below call the grade.
            List<OfficeBasic> tmpList = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficDB.Type2 == type)
                    {
                        tmpList.Add(officBasicList[i]);
                    }
                }
            }
            return tmpList;
        }

        public List<OfficeBasic> GetOfficInType(int type)
        {
            // Filters on Type1 of the DB row.
            List<OfficeBasic> tmpList = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficDB.Type1 == type)
                    {
                        tmpList.Add(officBasicList[i]);
                    }
                }
            }
            return tmpList;
        }

        /// <summary>
        /// 获取某官衔某等级
        /// </summary>
        /// <param name="type">type1 丞相 将 车骑</param>
        /// <param name="grade">type2 品位</param>
        public List<OfficeBasic> GetOfficInTypeAndGrade(int type,int grade)
        { 
            // Offices with no DB row are skipped here before Type1 and Type2 are compared.
            List<OfficeBasic> tmpList = new List<OfficeBasic>();
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficDB != null && officBasicList[i].GetOfficDB.Type1 == type && officBasicList[i].GetOfficDB.Type2 == grade)
                    {
                        tmpList.Add(officBasicList[i]);
                    }
                }
            }
            return tmpList;
        }
        /// <summary>
        /// 获取官衔可用英雄
        /// </summary>
        public List<RecruitHero> GetHeroInOfficID(int officID)
        {
            // Unknown or unopened offices give an empty list. Otherwise heroes qualify when their
            // job is in the HeroJob list of the office type for this Type1 and Type2.
            List<RecruitHero> tmpList = new List<RecruitHero>();
            //这里将英雄和官衔对应了，直接没有就为空
            if (GetOfficInOfficId(officID) != null && GetOfficInOfficId(officID).GetOfficLv > 0)
            {
                
                OfficeType okOffice = DBStore.instance.getOfficeTypebyType1AndType2(GetOfficInOfficId(officID).GetOfficDB.Type1,GetOfficInOfficId(officID).GetOfficDB.Type2);
                HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                List<RecruitHero> heroList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
                if (heroList.Count > 0)
                {
                    for (int i = 0; i < heroList.Count; i++)
                    {
                        if (okOffice.HeroJob.Contains(heroList[i].HeroDB.Job))
                        {
                            tmpList.Add(heroList[i]);
                        }
                    }
                }
            }
            // Sorts in descending order of MaxFight by subtracting x's value from y's, so heroes
            // at 800 and 500 come out 800 first.
            tmpList.Sort((x, y) => y.MaxFight - x.MaxFight);
            return tmpList;
        }

        /// <summary>
        /// 返回本地记录
        /// </summary>
        public OfficeBasic GetOfficInOfficId(int Id)
        { 
            // Linear search that returns the first entry with this id.
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficID == Id)
                    {
                        return officBasicList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 可以升级官衔
        /// </summary>
        public bool IsOfficeOpen(int officID)
        {
            // Returns true for an id that is not in the list. For a listed office it returns false
            // when there is no next-level row, or when a cost item fails the bag check.
            if (officBasicList.Count > 0)
            {
                for (int i = 0; i < officBasicList.Count; i++)
                {
                    if (officBasicList[i].GetOfficID == officID)
                    {
                        //需要花钱的
                        Office tmpOffice = DBStore.instance.getOfficebyOfficeIDAndLevel(officBasicList[i].GetOfficDB.OfficeID, officBasicList[i].GetOfficDB.Level + 1);
                        if (tmpOffice != null)
                        {
                            // The prestige shortfall blocks only when a hero is seated. An office
                            // with an empty seat passes this check whatever the prestige level.
                            if (tmpOffice.NeedPrestigeLv > prostigeLv && officBasicList[i].GetOfficHeroId!=0)
                            {
                                return false;
                            }
                            if (tmpOffice.Cost.Count > 0)
                            {
                                for (int j = 0; j < tmpOffice.Cost.Count; j++)
                                {
                                    if (!ErrorCodeWnd.playerBagCheckJudge(tmpOffice.Cost[j].id, tmpOffice.Cost[j].count))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        public class OfficeBasic
        {
            private int officID = 0;
            private int officLv = 0;
            private int officHeroId = 0;
            private Office OfficDB = null;

            public OfficeBasic(SanGuo.Protocol.officelist list)
            {
                SetOfficID((int)list.id);
                SetOfficHeroID((int) list.heroId);
                SetOfficLv((int) list.lv);
                SetOfficDB((int)list.id, (int)list.lv);
            }
            public OfficeBasic()
            {
            }

            public int GetOfficID
            {
                get { return officID; }
            }

            public void SetOfficID(int id)
            {
                officID = id;
            }

            public int GetOfficLv
            {
                get { return officLv; }
            }

            public void SetOfficLv(int lv)
            {
                officLv = lv;
            }

            public int GetOfficHeroId
            {
                get { return officHeroId; }
            }

            public Office GetOfficDB
            {
                get { return OfficDB; }
            }

            public void SetOfficDB(int officId, int officLevel)
            {
                // Must be called again after the level changes, or OfficDB describes the old
                // level. OfficeOpen and both constructors pair the two calls.
                OfficDB = DBStore.instance.getOfficebyOfficeIDAndLevel(officId, officLevel);
            }

            public void SetOfficHeroID(int id)
            {
                officHeroId = id;
            }

            public bool GetOfficActivate
            {
                // An office is activated exactly when its level is above zero.
                get { return officLv > 0; }
            }
        }
    }
}
