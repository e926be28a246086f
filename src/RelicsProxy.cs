/*
 * Keeps the player's relic state on the client and rebuilds or patches it from four network
 * replies. serverBase holds the raw records from the last full info reply, and relicsList holds
 * one RelicsData per record, built by RelicsData.Init. After each change the proxy recomputes
 * every hero's properties, refreshes the relic red-dot entry in PlayerProxy and re-sends the reply
 * ID as a notification so listeners read the updated data. The static Send methods serialize
 * requests to the game server. RelicsData derives its open, activate, upgrade and grade flags from
 * config tables and player holdings. It also tracks per-slot strength levels and experience,
 * including what the last strengthen gained.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using Assets.Scripts.View.UI.Hero;
using SanGuo.DB;
using SanGuo.Protocol;

[Serializable]
public class RelicsProxy : NetProxy
{
    /// <summary>
    /// Key under which Facade stores this proxy; RelicsData's task checks retrieve the proxy by it
    /// to read ServerBase.
    /// </summary>
    public static string NAME = "RelicsProxy";
    public RelicsProxy() : base(NAME)
    {
        relicsList = new List<RelicsData>();
        addProperty = new List<RelicsData.StrengthProperty>();
        // The reply IDs this proxy listens for; each has a case in HandleMSG, so a new case there
        // also needs its ID added here or the message never arrives.
        mListMSGInitersts = new List<int> { 62978, 62980, 62982, 62984 };
    }
    private List<RelicsData> relicsList;
    /// <summary>
    /// Copy of the records from the last full info reply; it stays null until DealAckRelicsBaseInfo
    /// runs. The grade and unlock handlers patch its grade and state fields in place, so
    /// TaskRelicsIDAndLevel sees current values without a new info reply.
    /// </summary>
    private List<TRelicsBase> serverBase;
    private int relicsOperation;
    /// <summary>
    /// Cleared at the start of every strengthen reply.
    /// </summary>
    private List<RelicsData.StrengthProperty> addProperty;
    public List<RelicsData.StrengthProperty> AddProperty
    {
        get { return addProperty; }
    }
    // 存储消息列表
    private List<int> mListMSGInitersts;

    public List<RelicsData> RelicsList
    {
        get { return relicsList; }
    }

    /// <summary>
    /// Returns 1 as soon as any relic has any of the three flags set, otherwise 0, and 0 for an
    /// empty list; unlike ShowRecruitRelicsPrompt it does not look at IsOpen.
    /// </summary>
    public int RelicsOperation()
    {
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                if (relicsList[i].IsGrade || relicsList[i].IsUpgrade || relicsList[i].IsActivate)
                {
                    return 1;
                }
            }
        }
        return 0;
    }

    public List<TRelicsBase> ServerBase
    {
        get { return serverBase; }
    }

    /// <summary>
    /// Linear search for the first RelicsData with the given ID, or null; callers call it twice,
    /// once to test and once to use the result.
    /// </summary>
    private RelicsData RelicsBaseInRelicsID(int relicsID)
    {
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                if (relicsList[i].RelicsID == relicsID)
                {
                    return relicsList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same search over serverBase, which must already be set by an info reply.
    /// </summary>
    private TRelicsBase TRelicsBaseInRelicsID(int relicsID)
    {
        if (serverBase.Count > 0)
        {
            for (int i = 0; i < serverBase.Count; i++)
            {
                if (serverBase[i].relicsid == relicsID)
                {
                    return serverBase[i];
                }
            }
        }

        return null;
    }
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }
    /// <summary>
    /// Stores the current prompt state under UI_RELICS, updating the entry if it exists because
    /// Dictionary.Add throws on a duplicate key, then notifies CheckModulePrompt with that module
    /// key. Every state change in this proxy ends with this call.
    /// </summary>
    public void SetHeroPromot()
    {
        PlayerProxy tPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (tPlayerProxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UI_RELICS))
        {

            tPlayerProxy.ShowMainPrompt[UpdateSytemType.UI_RELICS] = ShowRelicsPrompt();
        }
        else
        {
            tPlayerProxy.ShowMainPrompt.Add(UpdateSytemType.UI_RELICS, ShowRelicsPrompt());
        }
        SendNotification(MsgCommandList.CheckModulePrompt, UpdateSytemType.UI_RELICS);
    }
    //进入游戏时 培养按钮上是否需要显示小红点
    private bool ShowRelicsPrompt()
    {
        if (ShowRecruitRelicsPrompt())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 招募红点显示
    /// </summary>
    /// <returns></returns>
    private bool ShowRecruitRelicsPrompt()
    {
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                if (relicsList[i].IsOpen == false)
                {
                    if (relicsList[i].IsActivate)
                    {
                        return true;
                    }
                }
                else
                {
                    if (relicsList[i].IsGrade)
                    {
                        return true;
                    }
                    if (relicsList[i].IsUpgrade)
                    {
                        return true;
                    }
                }
            }


        }
        return false;
    }

    /// <summary>
    /// Packs the current state into a cache item keyed with the same ID that HandleMSG routes to
    /// ServerRelicsInfo. The length is cast to ushort, so a 70000-byte buffer would record 70000 -
    /// 65536 = 4464.
    /// </summary>
    public ClientWriteCacheDataItem SaveRelicsInfo()
    {
        ClientWriteCacheDataItem data = new ClientWriteCacheDataItem();
        data.key = 62978u;
        NGAckRelicsBaseInfo baseinfo = ServerRelics();

        if (null != baseinfo)
        {
            MemoryStream stream = CommonFunc.GetMSGStream(baseinfo);
            // Rewinds first so the whole serialized stream is copied, whatever position the stream
            // was returned at.
            stream.Seek(0, SeekOrigin.Begin);
            byte[] buff = new byte[stream.Length];
            stream.Read(buff, 0, buff.Length);
            data.len = (ushort)buff.Length;
            data.data = buff;
        }


        return data;
    }
    /// <summary>
    /// Rebuilds the protocol form of every relic from relicsList, the inverse of Init. Grade comes
    /// from the loaded upgrade row's RelicsLevel, and state is 1 for open and 0 for locked. An
    /// empty list yields a message with an empty relicsBaseList.
    /// </summary>
    public NGAckRelicsBaseInfo ServerRelics()
    {
        NGAckRelicsBaseInfo info = new NGAckRelicsBaseInfo();
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                TRelicsBase bbb = new TRelicsBase();
                bbb.relicsid = (uint)relicsList[i].RelicsID;
                bbb.grade = (uint)relicsList[i].RelicsUpgradeDB.RelicsLevel;
                bbb.state = (uint)(relicsList[i].IsOpen == true ? 1 : 0);
                if (relicsList[i].StrengthProList.Count > 0)
                {
                    for (int j = 0; j < relicsList[i].StrengthProList.Count; j++)
                    {
                        bbb.relicsSubList.Add(ServerRelicsSub(relicsList[i].StrengthProList[j]));
                    }
                }
                info.relicsBaseList.Add(bbb);

            }
        }
        return info;
    }

    /// <summary>
    /// Maps a slot back to the wire form: type to relicsSlotID, level to level and need to curexp,
    /// mirroring how Init reads them.
    /// </summary>
    private TRelicsSub ServerRelicsSub(RelicsData.StrengthProperty value)
    {
        TRelicsSub info = new TRelicsSub();
        info.curexp = value.need;
        info.level = value.level;
        info.relicsSlotID = value.type;
        return info;
    }

    /// <summary>
    /// The info reply goes to ServerRelicsInfo whatever its error code, because that method checks
    /// the code itself. The other three replies act only on error code 0, in this order: patch
    /// state, refresh the prompt, then re-send the same ID. The order ensures listeners of that ID
    /// read data and prompt state that are already updated.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case 62978:
                ServerRelicsInfo(data);
                break;
            case 62980:
                if (data.head.uMsgErrno == 0)
                {
                    ServerRelicsStrong(data);
                    SetHeroPromot();
                    SendNotification(62980);
                }
                break;
            case 62982:
                if (data.head.uMsgErrno == 0)
                {
                    ServerRelicsGrade(data);
                    SetHeroPromot();
                    SendNotification(62982);
                }
                break;
            case 62984:
                if (data.head.uMsgErrno == 0)
                {
                    ServerRelicsUnLock(data);
                    SetHeroPromot();
                    SendNotification(62984);
                }
                break;
        }
    }
    /// <summary>
    /// Recomputes each relic's grade and upgrade flags, and the activate flag for locked relics,
    /// then refreshes the prompt and sends notification 2097187.
    /// </summary>
    public void RefreshCost()
    {
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                relicsList[i].RefreshCost();
                relicsList[i].RefreshActivate();
            }
        }
        SetHeroPromot();
        SendNotification(2097187);
    }
    /// <summary>
    /// Calls only RelicsData.RefreshCost on each relic, so the activate flag is not recomputed, and
    /// it sends no notification beyond the prompt update.
    /// </summary>
    public void RefreshActivate()
    {
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                relicsList[i].RefreshCost();
            }
        }
        SetHeroPromot();
    }
    /// <summary>
    /// Recomputes every hero's full property set and then EmbattlePower, so hero totals reflect the
    /// relic state that was just changed; each reply handler ends with this.
    /// </summary>
    private void CalculateHeroProperty()
    {
        HeroProxy proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        foreach (KeyValuePair<ulong, RecruitHero> recruitHero in proxy.HeroDataDic)
        {
            recruitHero.Value.CalculateAllHeroProperty();
        }

        proxy.EmbattlePower();                                  // 出战武将
    }

    /// <summary>
    /// Marks the relic module as loaded in HeroProxy.CultivateModuleBL, replaces all relic state
    /// with the message contents, recomputes heroes and then broadcasts the info reply ID.
    /// </summary>
    public void DealAckRelicsBaseInfo(NGAckRelicsBaseInfo msg)
    {
        HeroProxy.CultivateModuleBL[UpdateSytemType.UI_RELICS] = true;

        // Copies the message list, so later grade and unlock patches edit this proxy's copy rather
        // than the message's list.
        serverBase = new List<TRelicsBase>(msg.relicsBaseList);

        // Rebuilds from scratch; a relic absent from the new message disappears from relicsList.
        relicsList.Clear();
        for (int i = 0; i < serverBase.Count; i++)
        {
            RelicsData value = new RelicsData();
            value.Init(serverBase[i]);

            relicsList.Add(value);
        }
        CalculateHeroProperty();

        SetHeroPromot();
        SendNotification(62978);
    }
    /// <summary>
    /// 神兵信息
    /// </summary>
    /// <param name="data"></param>
    private void ServerRelicsInfo(NetEventData data)
    {
        // On an error reply the module is still marked loaded, but the previous relic state is
        // left unchanged.
        if (data.head.uMsgErrno != 0)
        {
            HeroProxy.CultivateModuleBL[UpdateSytemType.UI_RELICS] = true;
            return;
        }

        NGAckRelicsBaseInfo msg = new NGAckRelicsBaseInfo();
        CommonFunc.ReadMSGByStream(msg, data.buf);

        DealAckRelicsBaseInfo(msg);
    }
    /// <summary>
    /// 强化
    /// </summary>
    /// <param name="data"></param>
    private void ServerRelicsStrong(NetEventData data)
    {
        // The slot update runs only when the reply carries slot entries and the relic is known;
        // heroes are recomputed in either case.
        addProperty.Clear();
        NGAckRelicsStrong msg = new NGAckRelicsStrong();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        if (msg.relicsSubList.Count > 0 && RelicsBaseInRelicsID((int)msg.relicsid) != null)
        {
            RelicsBaseInRelicsID((int)msg.relicsid).RelicsUpgrade(msg.relicsSubList);
        }
        CalculateHeroProperty();
    }
    /// <summary>
    /// 进阶
    /// </summary>
    /// <param name="data"></param>
    private void ServerRelicsGrade(NetEventData data)
    {
        NGAckRelicsGrade msg = new NGAckRelicsGrade();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        // Patches both the raw record and the RelicsData, so task checks that read ServerBase and
        // the UI that reads RelicsList agree on the new grade.
        if (TRelicsBaseInRelicsID((int)msg.relicsid) != null)
        {
            TRelicsBaseInRelicsID((int)msg.relicsid).grade = msg.curgrade;
        }
        if (RelicsBaseInRelicsID((int)msg.relicsid) != null)
        {
            RelicsBaseInRelicsID((int)msg.relicsid).RelicsGrade(msg.curgrade);
        }
        CalculateHeroProperty();
    }
    /// <summary>
    /// 解锁
    /// </summary>
    /// <param name="data"></param>
    private void ServerRelicsUnLock(NetEventData data)
    {
        NGAckRelicsUnlock msg = new NGAckRelicsUnlock();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        // State 1 marks the record as open, which TaskRelicsIDAndLevel requires before it counts
        // the relic.
        if (TRelicsBaseInRelicsID((int)msg.relicsid) != null)
        {
            TRelicsBaseInRelicsID((int)msg.relicsid).state = 1;
        }
        if (RelicsBaseInRelicsID((int)msg.relicsid) != null)
        {
            RelicsBaseInRelicsID((int)msg.relicsid).RelicsUnlock();
        }
        CalculateHeroProperty();
    }
    public static void SendReqRelicsInfo()
    {
        // The info request carries no body; its answer arrives as the ID that HandleMSG hands to
        // ServerRelicsInfo.
        Game.GetNetManager().SendProtocolToGS(null, 62977, 4);
    }
    /// <summary>
    /// Serializes the relic ID and count into the strengthen request; the reply is handled by
    /// ServerRelicsStrong.
    /// </summary>
    public static void SendReqRelicsStrong(uint relicsID, uint count)
    {
        NGReqRelicsStrond data = new NGReqRelicsStrond();
        data.relicsid = relicsID;
        data.count = count;
        MemoryStream outStream = CommonFunc.GetMSGStream(data);
        Game.GetNetManager().SendProtocolToGS(outStream, 62979, 4);
        data = null;
        outStream = null;
    }
    public static void SendReqRelicsGrade(uint relicsID)
    {
        NGReqRelicsGrade data = new NGReqRelicsGrade();
        data.relicsid = relicsID;
        MemoryStream outStream = CommonFunc.GetMSGStream(data);
        Game.GetNetManager().SendProtocolToGS(outStream, 62981, 4);
        data = null;
        outStream = null;
    }
    public static void SendReqRelicsUnlock(uint relicsID)
    {
        NGReqRelicsUnlock data = new NGReqRelicsUnlock();
        data.relicsid = relicsID;
        MemoryStream outStream = CommonFunc.GetMSGStream(data);
        Game.GetNetManager().SendProtocolToGS(outStream, 62983, 4);
        data = null;
        outStream = null;
    }
    [Serializable]
    public class RelicsData
    {
        /// <summary>
        /// Values match RelicsTask.CompleteType, starting at 1 for HeroLevel and counting up to 4
        /// for HeroNumAndStarAndJob.
        /// </summary>
        enum TaskType
        {
            HeroLevel = 1,
            VIPLevel,
            RelicsIDAndLevel,
            HeroNumAndStarAndJob,
        }
        private int relicsID;
        private uint relicsGrade;
        private bool isOpen;
        private bool isActivate;
        private bool isUpgrade;
        private bool isGrade;
        /// <summary>
        /// Config row for this relic; Init replaces it with the table row for the server's relic
        /// ID.
        /// </summary>
        private relics relicsDB = new relics();
        /// <summary>
        /// Config row for the relic's current grade; it is reloaded whenever the grade changes and
        /// drives JudgeGrade and CalculateAllProperty.
        /// </summary>
        private RelicsUpgrade relicsUpgrade = new RelicsUpgrade();
        private List<StrengthProperty> strengthProList = new List<StrengthProperty>();
        private Dictionary<CommonDefine.HeroProperty, int> gradeProperty = new Dictionary<CommonDefine.HeroProperty, int>();//进阶属性
        private Dictionary<CommonDefine.HeroProperty, int> upgradeProperty = new Dictionary<CommonDefine.HeroProperty, int>();//强化属性
        private Dictionary<CommonDefine.HeroProperty, int> allProperty = new Dictionary<CommonDefine.HeroProperty, int>();
        /// <summary>
        /// Per-property data from CalculateAllRelicsProperty; allProperty is derived from it, so
        /// both are replaced together.
        /// </summary>
        private Dictionary<CommonDefine.HeroProperty, Assets.Scripts.View.UI.Hero.CalculateProperty.HeroPropertyData> newAllProperty = new Dictionary<CommonDefine.HeroProperty, Assets.Scripts.View.UI.Hero.CalculateProperty.HeroPropertyData>();//对外战斗力
        /// <summary>
        /// 外部查看进阶红点
        /// </summary>
        public bool IsGrade
        {
            get { return isGrade; }
        }
        /// <summary>
        /// 外部查看升级红点
        /// </summary>
        public bool IsUpgrade
        {
            get { return isUpgrade; }
        }
        /// <summary>
        /// 外部查看激活
        /// </summary>
        public bool IsActivate
        {
            get { return isActivate; }
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }
        public Dictionary<CommonDefine.HeroProperty, int> AllProperty
        {
            get { return allProperty; }
        }
        public List<StrengthProperty> StrengthProList
        {
            get { return strengthProList; }
        }
        public int RelicsID
        {
            get { return relicsID; }
        }

        public RelicsUpgrade RelicsUpgradeDB
        {
            get { return relicsUpgrade; }
        }
        public relics RelicsDB
        {
            get { return relicsDB; }
        }
        public Dictionary<CommonDefine.HeroProperty, Assets.Scripts.View.UI.Hero.CalculateProperty.HeroPropertyData> NewAllProperty
        {
            get { return newAllProperty; }
            set { newAllProperty = value; }
        }
        /// <summary>
        /// Loads the config row first, because both branches read it. A locked record (state 0)
        /// gets only its activate flag; slots, grade and the other flags keep their defaults. An
        /// open record loads its slots, grade row, flags and properties.
        /// </summary>
        public void Init(TRelicsBase relicsBase)
        {
            relicsID = (int)relicsBase.relicsid;
            strengthProList.Clear();
            relicsDB = ((DBStore)DBStore.instance).getrelics((int)relicsBase.relicsid);
            if (relicsBase.state == 0)
            {
                isOpen = false;
                isActivate = JudgeActivite(relicsDB);
            }
            else
            {
                isOpen = true;
                relicsGrade = relicsBase.grade;
                if (relicsBase.relicsSubList.Count > 0)
                {
                    for (int i = 0; i < relicsBase.relicsSubList.Count; i++)
                    {
                        StrengthProperty strengthPro = new StrengthProperty();
                        strengthPro.type = relicsBase.relicsSubList[i].relicsSlotID;
                        strengthPro.level = relicsBase.relicsSubList[i].level;
                        strengthPro.need = relicsBase.relicsSubList[i].curexp;
                        strengthProList.Add(strengthPro);
                    }
                }
                // Keeps slots in ascending type order, whatever order the server sent.
                strengthProList.Sort(SortPro);
                relicsUpgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsDB.RelicsId, (int)relicsGrade);
                isGrade = JudgeGrade(strengthProList, relicsUpgrade);
                isUpgrade = JudgeUpgrade(strengthProList);
                CalculateAllProperty();
            }
        }
        /// <summary>
        /// Subtracts as uint and casts to int, so small types still give the right sign: type 3
        /// against 5 wraps to 4294967294, which casts to -2.
        /// </summary>
        private int SortPro(StrengthProperty a, StrengthProperty b)
        {
            return (int)(a.type - b.type);
        }
        /// <summary>
        /// Recomputes only the cost-dependent flags, for use when the player's holdings change.
        /// </summary>
        public void RefreshCost()
        {
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade(strengthProList);
        }
        public void RefreshActivate()
        {
            if (isOpen == false)
            {
                isActivate = JudgeActivite(relicsDB);
            }
        }
        /// <summary>
        /// Opens the relic with one slot per element in its config row, each at level 1 with 0
        /// experience, at grade 0. Flags and properties are then recomputed from that start.
        /// </summary>
        public void RelicsUnlock()
        {
            isOpen = true;
            strengthProList.Clear();
            if (relicsDB.Elements.Count > 0)
            {
                for (int i = 0; i < relicsDB.Elements.Count; i++)
                {
                    StrengthProperty strengthPro = new StrengthProperty();
                    strengthPro.level = 1;
                    strengthPro.need = 0;
                    strengthPro.type = (uint)relicsDB.Elements[i];
                    strengthProList.Add(strengthPro);
                }
            }
            relicsGrade = 0;
            relicsUpgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsID, (int)relicsGrade);
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade(strengthProList);
            CalculateAllProperty();
        }
        /// <summary>
        /// Takes the server's new grade, reloads the matching upgrade row and recomputes flags and
        /// properties; slot levels are untouched.
        /// </summary>
        public void RelicsGrade(uint grade)
        {
            relicsGrade = grade;
            relicsUpgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsID, (int)grade);
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade(strengthProList);
            CalculateAllProperty();
        }
        /// <summary>
        /// Merges a strengthen reply into the slots and records the gain in addNeed and addLevel.
        /// At the same level the gain is the difference: need 30 with a reply curexp of 80 gives
        /// addNeed 50. Every slot with a matching type is updated, and a type with no slot is
        /// appended with gains equal to its totals.
        /// </summary>
        public void RelicsUpgrade(List<TRelicsSub> sub)
        {
            if (sub.Count > 0)
            {
                for (int i = 0; i < sub.Count; i++)
                {
                    if (strengthProList.Count > 0)
                    {
                        bool slotFound = false;
                        for (int j = 0; j < strengthProList.Count; j++)
                        {
                            if (strengthProList[j].type == sub[i].relicsSlotID)
                            {
                                slotFound = true;
                                if (strengthProList[j].level == sub[i].level)
                                {
                                    strengthProList[j].addNeed = sub[i].curexp - strengthProList[j].need;
                                }
                                else
                                {
                                    // After a level-up the gain is the rest of the next level's
                                    // cost, plus any full intermediate levels, plus the new
                                    // curexp. For level 2, need 30, a reply at level 4 with curexp
                                    // 10, and ExpNeed 100 for level 3 and 150 for level 4: 70 + 10
                                    // = 80, then 80 + 150 = 230, with addLevel 2.
                                    RelicsStrength relics = ((DBStore)DBStore.instance).getRelicsStrengthbyTypeAndLevel((int)sub[i].relicsSlotID, (int)strengthProList[j].level + 1);
                                    int exp = relics.ExpNeed - (int)strengthProList[j].need;
                                    exp += (int)sub[i].curexp;
                                    if ((int)sub[i].level - strengthProList[j].level > 1)
                                    {
                                        exp = CalculateRelics((int)sub[i].relicsSlotID, (int)strengthProList[j].level + 2, (int)sub[i].level, exp);
                                    }
                                    strengthProList[j].addNeed = (uint)exp;
                                    strengthProList[j].addLevel = sub[i].level - strengthProList[j].level;
                                }
                                // Level and need are overwritten with the server values only after
                                // the gain is computed, because the gain reads the old values.
                                strengthProList[j].level = sub[i].level;
                                strengthProList[j].need = sub[i].curexp;
                            }
                        }
                        if (!slotFound)
                        {
                            StrengthProperty strengthPro = new StrengthProperty();
                            strengthPro.type = sub[i].relicsSlotID;
                            strengthPro.level = sub[i].level;
                            strengthPro.need = sub[i].curexp;
                            strengthPro.addNeed = sub[i].curexp;
                            strengthPro.addLevel = sub[i].level;
                            strengthProList.Add(strengthPro);
                        }
                    }
                    else
                    {
                        StrengthProperty strengthPro = new StrengthProperty();
                        strengthPro.type = sub[i].relicsSlotID;
                        strengthPro.level = sub[i].level;
                        strengthPro.need = sub[i].curexp;
                        strengthPro.addNeed = sub[i].curexp;
                        strengthPro.addLevel = sub[i].level;
                        strengthProList.Add(strengthPro);
                    }
                }
            }
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade(strengthProList);
            CalculateAllProperty();
        }
        /// <summary>
        /// Adds ExpNeed for each level from level through maxLevel inclusive, recursing once per
        /// level: level 4 with maxLevel 6 adds the costs of levels 4, 5 and 6. A start above
        /// maxLevel still adds that one level.
        /// </summary>
        private int CalculateRelics(int index, int level,int maxLevel, int exp)
        {
            RelicsStrength relics = ((DBStore)DBStore.instance).getRelicsStrengthbyTypeAndLevel(index, level);
            exp += relics.ExpNeed;
            if (level >= maxLevel)
            {
                return exp;
            }
            exp = CalculateRelics(index, level + 1, maxLevel, exp);
            return exp;
        }
        /// <summary>
        /// The per-property data comes from the grade row and the slots, and the hero property
        /// dictionary is then derived from that result.
        /// </summary>
        private void CalculateAllProperty()
        {
            newAllProperty = Assets.Scripts.View.UI.Hero.CalculateProperty.GetInstance().CalculateAllRelicsProperty(relicsUpgrade, strengthProList);
            allProperty = Assets.Scripts.View.UI.Hero.CalculateProperty.GetInstance().CalculateHeroProperty(newAllProperty);
        }
        /// <summary>
        /// Grading is possible only if the relic is below AdvanceMax, a next grade row exists,
        /// every currency and item cost of that row is covered and every configured element has a
        /// slot at or above UpgradeCondition. With UpgradeCondition 10 and slots at 10 and 9 the
        /// result is false.
        /// </summary>
        private bool JudgeGrade(List<StrengthProperty> strengthProList, RelicsUpgrade relicsUpgrade)
        {
            RelicsUpgrade upgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsUpgrade.RelicsId, relicsUpgrade.RelicsLevel + 1);
            if (relicsUpgrade.RelicsLevel >= relicsDB.AdvanceMax)
            {
                return false;
            }
            else if (upgrade != null)
            {

                if (upgrade.LevelUpCost.Count > 0)
                {
                    for (int i = 0; i < upgrade.LevelUpCost.Count; i++)
                    {
                        if (!ErrorCodeWnd.PlayerInfoCoin(upgrade.LevelUpCost[i].id, upgrade.LevelUpCost[i].count,false))
                        {
                            return false;
                        }
                    }
                }
                if (upgrade.ItemCost.Count > 0)
                {
                    for (int i = 0; i < upgrade.ItemCost.Count; i++)
                    {
                        if (!ErrorCodeWnd.PlayerBagCheck(upgrade.ItemCost[i].id, upgrade.ItemCost[i].count))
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

            if (relicsDB.Elements.Count > 0)
            {
                for (int i = 0; i < relicsDB.Elements.Count; i++)
                {
                    bool slotFound = false;
                    for (int j = 0; j < strengthProList.Count; j++)
                    {
                        if (relicsDB.Elements[i] == (int)strengthProList[j].type)
                        {
                            slotFound = true;
                            if ((int)strengthProList[j].level < upgrade.UpgradeCondition)
                            {
                                return false;
                            }
                        }
                    }

                    // A configured element with no matching slot also blocks grading.
                    if (!slotFound)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Needs at least one slot below LevelMax, so an empty slot list returns false. Every
        /// per-strengthen currency and item cost in the relic's row must also be covered.
        /// </summary>
        private bool JudgeUpgrade(List<StrengthProperty> strengthProList)
        {
            bool anyBelowMax = false;
            if (strengthProList.Count > 0)
            {
                for (int i = 0; i < strengthProList.Count; i++)
                {
                    if ((int)strengthProList[i].level < relicsDB.LevelMax)
                    {
                        anyBelowMax = true;
                    }
                }
            }

            if (!anyBelowMax)
            {
                return false;
            }
            if (relicsDB.Cost.Count > 0)
            {
                for (int i = 0; i < relicsDB.Cost.Count; i++)
                {
                    if (!ErrorCodeWnd.PlayerInfoCoin(relicsDB.Cost[i].id, relicsDB.Cost[i].count,true))
                    {
                        return false;
                    }
                }
            }
            if (relicsDB.ItemCost.Count > 0)
            {
                for (int i = 0; i < relicsDB.ItemCost.Count; i++)
                {
                    if (!ErrorCodeWnd.PlayerBagCheck(relicsDB.ItemCost[i].id, relicsDB.ItemCost[i].count))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// With UnlockType 0 every task must pass, and task IDs with no table row are skipped. With
        /// any other UnlockType one passing task is enough. A relic with no task list always
        /// returns false.
        /// </summary>
        private bool JudgeActivite(relics relic)
        {
            if (relic.RelicsLevel.Count > 0)
            {
                if (relic.UnlockType == 0)
                {
                    for (int i = 0; i < relic.RelicsLevel.Count; i++)
                    {
                        RelicsTask tmp = ((DBStore)DBStore.instance).getRelicsTask(relic.RelicsLevel[i]);
                        if (tmp != null)
                        {
                            if (!TaskCondition(tmp))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else
                {

                    for (int i = 0; i < relic.RelicsLevel.Count; i++)
                    {
                        RelicsTask tmp = ((DBStore)DBStore.instance).getRelicsTask(relic.RelicsLevel[i]);
                        if (tmp != null)
                        {
                            if (TaskCondition(tmp))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 判断任务条件
        /// </summary>
        /// <param name="type">激活方式参考表格定义</param>
        /// <returns></returns>
        public bool TaskCondition(RelicsTask type)
        {
            if (type != null)
            {
                switch (type.CompleteType)
                {
                    case (int)TaskType.HeroLevel:
                        return TaskHeroLevel(type.Value1);
                    case (int)TaskType.HeroNumAndStarAndJob:
                        return TaskHeroNumAndStarAndJob(type.Value1, type.Value2, type.Value3);
                    case (int)TaskType.RelicsIDAndLevel:
                        return TaskRelicsIDAndLevel(type.Value1, type.Value2);
                    case (int)TaskType.VIPLevel:
                        return TaskVIPLevel(type.Value1);
                    default:
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// 任务进度：当前值与目标值
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<int> TaskNum(RelicsTask type)
        {
            switch (type.CompleteType)
            {
                case (int)TaskType.HeroLevel:
                    PlayerProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    List<int> stre = new List<int>();
                    stre.Add(proxy.level);
                    stre.Add(type.Value1);
                    return stre;
                case (int)TaskType.HeroNumAndStarAndJob:
                    return TaskHeroNumAndStarAndJobNum(type.Value1, type.Value2, type.Value3);
                case (int)TaskType.RelicsIDAndLevel:
                    return TaskRelicsIDAndLevelNum(type.Value1, type.Value2);
                case (int)TaskType.VIPLevel:
                    PlayerProxy VIP = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    List<int> string1 = new List<int>();
                    string1.Add(VIP.vipLevel);
                    string1.Add(type.Value1);
                    return string1;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Reads the proxy's ServerBase, so grades and unlocks patched since the last info reply
        /// count. Only open records whose grade reaches the target match.
        /// </summary>
        private bool TaskRelicsIDAndLevel(int relics, int level)
        {
            RelicsProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
            if (proxy.ServerBase.Count > 0)
            {
                for (int j = 0; j < proxy.ServerBase.Count; j++)
                {
                    if (proxy.ServerBase[j].state == 1)
                    {
                        if (proxy.ServerBase[j].relicsid == relics && proxy.ServerBase[j].grade >= level)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the grade of the first open record with this ID next to the target; if there is
        /// none it returns 0 and the target.
        /// </summary>
        private List<int> TaskRelicsIDAndLevelNum(int relics, int level)
        {
            RelicsProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
            if (proxy.ServerBase.Count > 0)
            {
                for (int j = 0; j < proxy.ServerBase.Count; j++)
                {
                    if (proxy.ServerBase[j].state == 1)
                    {
                        if (proxy.ServerBase[j].relicsid == relics)
                        {
                            List<int> a = new List<int>();
                            a.Add((int)proxy.ServerBase[j].grade);
                            a.Add(level);
                            return a;
                        }
                    }
                }
            }
            List<int> d = new List<int>();
            d.Add(0);
            d.Add(level);
            return d;
        }
        /// <summary>
        /// 英雄等级
        /// </summary>
        /// <param name="taskLevel"></param>
        /// <returns></returns>
        private bool TaskHeroLevel(int taskLevel)
        {
            PlayerProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

            if (proxy.level >= taskLevel)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// VIP等级
        /// </summary>
        /// <param name="viplevel"></param>
        /// <returns></returns>
        private bool TaskVIPLevel(int viplevel)
        {
            PlayerProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

            if (proxy.vipLevel >= viplevel)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 英雄数量 星级
        /// </summary>
        /// <param name="num">数量</param>
        /// <param name="star">星级</param>
        /// <param name="job">职业</param>
        /// <returns></returns>
        private bool TaskHeroNumAndStarAndJob(int num, int star, int job)
        {
            HeroProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            List<HeroBaseInfo> list = new List<HeroBaseInfo>(proxy.heroBaseInfo.Values);
            int matchCount = 0;
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Star >= star)
                    {
                        if (job != 0)
                        {
                            if (list[i].heroData.Job == job)
                            {
                                matchCount++;
                            }
                        }
                        else
                        {
                            matchCount++;
                        }
                    }
                }
            }
            if (matchCount >= num)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 英雄数量 星级数量
        /// </summary>
        /// <param name="num">数量</param>
        /// <param name="star">星级</param>
        /// <param name="job">职业</param>
        /// <returns></returns>
        private List<int> TaskHeroNumAndStarAndJobNum(int num, int star, int job)
        {
            HeroProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            List<HeroBaseInfo> list = new List<HeroBaseInfo>(proxy.heroBaseInfo.Values);
            int matchCount = 0;
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].Star >= star)
                    {
                        if (job != 0)
                        {
                            if (list[i].heroData.Job == job)
                            {
                                matchCount++;
                            }
                        }
                        else
                        {
                            matchCount++;
                        }
                    }
                }
            }
            List<int> qq = new List<int>();
            qq.Add(matchCount);
            qq.Add(num);
            return qq;
        }
        /// <summary>
        /// One strength slot: type is the slot ID, level and need are its level and experience
        /// within that level (the curexp field of TRelicsSub), and addNeed and addLevel hold the
        /// gain from the last strengthen.
        /// </summary>
        [Serializable]
        public class StrengthProperty
        {
            public uint type;
            public uint level;
            public uint need;
            public uint addNeed;
            public uint addLevel;
        }
    }


}
