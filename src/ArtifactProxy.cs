/*
 * Keeps a client-side copy of the player's artifact equipment in step with the game server, and
 * sends the artifact requests. Server replies enter through HandleMSG, which routes each message
 * id to a handler. The handlers rewrite three dictionaries: allArtifactDic has one entry per
 * artifact table row listing the owned equipment ids of that row, heroArtifactDic holds worn items
 * and bagArtufactDic holds the rest, both keyed by equipment id. Whenever a worn item changes,
 * AddHeroArtifact or DelHeroArtifact updates that hero's ArtifactBaseDic and recalculates the hero
 * and EmbattlePower. EquipBase wraps one server record with its table rows and derived property
 * dictionaries. Some replies read state left by the matching send: the colour stored by
 * SendReqCompound and the request kept by SendReqWearHeroAllEquip.
 */
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Patterns;
using UnityEngine;
using HeroPropertyData = Assets.Scripts.View.UI.Hero.CalculateProperty.HeroPropertyData;

[global::System.Serializable]
public class ArtifactProxy : NetProxy
{
    #region  设置
    /// <summary>
    /// Passed to the base constructor as this proxy's name; the other proxies used in this file are
    /// fetched from the facade by their own NAME in the same way.
    /// </summary>
    public static string NAME = "ArtifactProxy";
    /// <summary>
    /// Builds every collection up front, so no handler meets a null dictionary even before the
    /// first equipment list arrives. DealAckEquipList later swaps the three equipment dictionaries
    /// for new instances.
    /// </summary>
    public ArtifactProxy() : base(NAME) {
        // Filled only by the auto-strength reply, which clears it first, so it always holds the
        // totals of the most recent one-click strengthen.
        addProperty = new Dictionary<CommonDefine.HeroProperty, int>();
        // Property template cache for bagged items without rerolled stats. It is created once here
        // and DealAckEquipList never clears it, so templates built on one list reload are reused
        // on the next.
        propertyTemplateDic = new Dictionary<string, Dictionary<int, Dictionary<CommonDefine.HeroProperty, HeroPropertyData>>>();
        // The bag holds no artifact until the equipment list comes (it is asked for only once
        // artifacts unlock).
        bagArtufactDic = new Dictionary<ulong, EquipBase>();
        // ListMSGInterests returns exactly this list, and each id in it has its own case in
        // HandleMSG. An id added here also needs a case there, or its reply is read by nothing but
        // the base handler.
        mListMSGInitersts = new List<int> { ProtoMsgConst.CS_ACK_EQUIPLIST, ProtoMsgConst.CS_ACK_CHANGE_EQUIP, ProtoMsgConst.CS_ACK_EQUIP_STRENGTH,
            ProtoMsgConst.CS_ACK_EQUIP_STAR, ProtoMsgConst.CS_ACK_EQUIP_WASH, ProtoMsgConst.CS_ACK_EQUIP_SAVE_WASH_PROPERTY,
            ProtoMsgConst.CS_ACK_EQUIP_COMPOUND, ProtoMsgConst.CS_ACK_DELEQUIP, ProtoMsgConst.CS_ACK_EQUIP_INHERIT,
            ProtoMsgConst.CS_ACK_WEAR_EQUIP, ProtoMsgConst.CS_ACK_EQUIP_AUTO_WASH, ProtoMsgConst.CS_ACK_EQUIP_AUTO_STRENGTH,
            ProtoMsgConst.CS_ACK_TAKEOFFHEROEQUIP, ProtoMsgConst.CS_ACK_WEAR_HERO_ALL_EQUIP };
    }
    /// <summary>
    /// Zero doubles as "not loaded yet", so the getter below keeps querying the table until it
    /// yields a non-zero number.
    /// </summary>
    private int bagmaxContainsCount;
    public int bagMaxContainsCount {
        get {
            // Lazy load of the bag capacity from a role-base table entry. If the entry is missing
            // or its Value does not parse, TryParse leaves 0, and the next read tries again
            // instead of caching the failure.
            if (bagmaxContainsCount == 0) {
                var data = DBStore.instance.getRoleBase(171);
                if (data != null) {
                    int.TryParse(data.Value, out bagmaxContainsCount);
                }
            }
            return bagmaxContainsCount;
        }
    }
    #endregion

    #region 服务端数据
    /// <summary>
    /// Keyed by artifact table id. Each entry is a catalogue EquipBase whose QwEquipIdList records
    /// which owned equipment ids are copies of that artifact.
    /// </summary>
    private Dictionary<int, EquipBase> allArtifactDic = new Dictionary<int, EquipBase>();
    /// <summary>
    /// Worn items keyed by equipment id; every item here has a non-zero dwHeroId and is also in its
    /// hero's ArtifactBaseDic when that hero is recruited.
    /// </summary>
    private Dictionary<ulong, EquipBase> heroArtifactDic = new Dictionary<ulong, EquipBase>();
    /// <summary>
    /// Unworn items keyed by equipment id. Handlers move the same EquipBase instance between this
    /// dictionary and heroArtifactDic rather than copying it when an item is worn or taken off.
    /// </summary>
    private Dictionary<ulong, EquipBase> bagArtufactDic = new Dictionary<ulong, EquipBase>();
    private Dictionary<CommonDefine.HeroProperty, int> addProperty;
    /// <summary>
    /// Last compound reply, stored whole so the UI can read the result after the
    /// CS_ACK_EQUIP_COMPOUND notification.
    /// </summary>
    private NGAckEquipCompound equipCompound;
    public string autoWashSet;
    /// <summary>
    /// Set by the first equipment-list reply, even a failed one, and checked by SendReqEquipList so
    /// the list is asked for only once.
    /// </summary>
    private bool hasAckEquipList;
    private List<int> mListMSGInitersts;
    #endregion

    #region Local Data
    /// <summary>
    /// Outer key is item id, strength and star joined as text; inner keys 1, 2 and 3 hold the
    /// initial, maximum and full property dictionaries, in the order InitEquipBase takes them.
    /// </summary>
    private Dictionary<string, Dictionary<int, Dictionary<CommonDefine.HeroProperty, HeroPropertyData>>> propertyTemplateDic;
    #endregion

    #region 本地存入缓存
    /// <summary>
    /// Packs the current worn and bagged equipment into a cache item keyed like the equipment-list
    /// reply, so the bytes can later be read back as an NGAckEquipList. ServerEquipList never
    /// returns null, so the data branch always runs.
    /// </summary>
    public ClientWriteCacheDataItem SaveArtifactServerList() {
        var item = new ClientWriteCacheDataItem {key = ProtoMsgConst.CS_ACK_EQUIPLIST};
        var info = this.ServerEquipList();
        if (info != null) {
            var stream = CommonFunc.GetMSGStream(info);
            // Rewinds before reading, so the copy starts at the first byte whatever position
            // serialization left the stream at.
            stream.Seek(0L, SeekOrigin.Begin);
            var bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // The byte count is stored as a ushort next to the raw bytes.
            item.len = (ushort)bytes.Length;
            item.data = bytes;
        }
        return item;
    }
    /// <summary>
    /// Rebuilds an equipment-list message from local state: worn items first, then bagged ones. It
    /// adds each item's own StEquipInfo object, so the message shares those records with the
    /// dictionaries.
    /// </summary>
    public NGAckEquipList ServerEquipList() {
        var msg = new NGAckEquipList();
        var allKeys = new List<ulong>(this.heroArtifactDic.Keys);
        if (allKeys.Count > 0) {
            for (var i = 0; i < allKeys.Count; i++) {
                msg.vecEquipList.Add(this.heroArtifactDic[allKeys[i]].ServerEquipInfo);
            }
        }
        allKeys.Clear();
        allKeys = new List<ulong>(this.bagArtufactDic.Keys);
        if (allKeys.Count > 0) {
            for (var i = 0; i < allKeys.Count; i++) {
                msg.vecEquipList.Add(this.bagArtufactDic[allKeys[i]].ServerEquipInfo);
            }
        }
        return msg;
    }
    #endregion

    #region 属性
    /// <summary>
    /// Per-property gains of the last auto-strength reply; it is empty until one arrives.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> AddProperty {
        get { return this.addProperty; }
    }
    /// <summary>
    /// Exposes the live dictionary, which DealAckEquipList replaces, so a caller holding the old
    /// reference across a list reload sees stale data.
    /// </summary>
    public Dictionary<int, EquipBase> AllArtifactDic {
        get { return this.allArtifactDic; }
    }
    /// <summary>
    /// The setter replaces the bag dictionary outright; handlers then work on the new instance.
    /// </summary>
    public Dictionary<ulong, EquipBase> BagArtufactDic {
        get { return this.bagArtufactDic; }
        set { this.bagArtufactDic = value; }
    }
    public Dictionary<ulong, EquipBase> HeroArtifactDic {
        get { return this.heroArtifactDic; }
    }
    public NGAckEquipCompound EquipCompound {
        get { return this.equipCompound; }
    }
    #endregion

    #region MSG
    public override IList<int> ListMSGInterests() {return mListMSGInitersts;}

    /// <summary>
    /// Runs the base handling first, then dispatches on the message id. Each handler checks for a
    /// null body itself, which is what a non-NetEventData body turns into through the as cast.
    /// </summary>
    public override void HandleMSG(INotification notification) {
        base.HandleMSG(notification);
        var data = notification.Body as NetEventData;
        switch (notification.ID) {
            case ProtoMsgConst.CS_ACK_EQUIPLIST:
                HandleAckEquipList(data);
                break;
            case ProtoMsgConst.CS_ACK_CHANGE_EQUIP:
                HandleAckChangeEquip(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_STRENGTH:
                HandleAckEquipStrength(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_STAR:
                HandleAckEquipStar(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_WASH:
                HandleAckEquipWash(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_SAVE_WASH_PROPERTY:
                HandleAckSaveWashProperty(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_COMPOUND:
                HandleAckCompound(data);
                break;
            case ProtoMsgConst.CS_ACK_DELEQUIP:
                HandleAckDelEquip(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_INHERIT:
                HandleAckInherit(data);
                break;
            case ProtoMsgConst.CS_ACK_WEAR_EQUIP:
                HandleWearEquip(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_AUTO_WASH:
                HandleAutoWash(data);
                break;
            case ProtoMsgConst.CS_ACK_EQUIP_AUTO_STRENGTH:
                HandleAckEquipAutoStrength(data);
                break;
            case ProtoMsgConst.CS_ACK_TAKEOFFHEROEQUIP:
                //把英雄身上的装备脱下来
                HandleAckTakeOffHeroEquip(data);
                break;
            case ProtoMsgConst.CS_ACK_WEAR_HERO_ALL_EQUIP:
                //一键穿戴
                HandleAckWearHeroAllEquip(data);
                break;
        }
    }
    #endregion

    #region 装备枚举类型
    /// <summary>
    /// One artifact record: the server's StEquipInfo plus the artifact, strengthen and star table
    /// rows it resolves to, and the property dictionaries computed from them. It is used both for
    /// owned items and, built from a bare table id, for catalogue entries.
    /// </summary>
    [global::System.Serializable]
    public class EquipBase
    {
        /// <summary>
        /// Cached results of ISIntensify and ISStar; only RefreshArtifact updates them, so they
        /// reflect state as of the last CalculateAllProperty.
        /// </summary>
        private bool isIntensify;
        private bool isStar;

        private StEquipInfo serverEquipInfo = new StEquipInfo();

        /// <summary>
        /// Equipment ids the player owns of this artifact; only filled on catalogue entries in
        /// allArtifactDic, and ISSynthesis reads its count.
        /// </summary>
        private List<ulong> qwEquipIdList = new List<ulong>();

        private int itemID = 0;

        private Artifact artifact;

        private ArtifactStrengthen strengthen;

        private ArtifactStar star;

        private int washType;

        /// <summary>
        /// Starts at 1 and is overwritten only by a star reply for a worn item.
        /// </summary>
        private int starType = 1;

        private byte autoStarFlag = 0;

        /// <summary>
        /// Raw per-round data of the last auto-wash reply, kept beside the processed
        /// AutoWashValueList.
        /// </summary>
        private List<AutoWashValInfo> autoWashValInfoPro = new List<AutoWashValInfo>();

        private List<AutoWashData> autoWashValueList = new List<AutoWashData>();

        /// <summary>
        /// One auto-wash round: its properties with before and after values, and whether the server
        /// saved that round.
        /// </summary>
        public struct AutoWashData
        {
            public List<AutoWashProPerty> autoProperty;

            public bool  saveBl;
        }

        /// <summary>
        /// propertyName is the steel property id, nPropertyValue the value the round rolled, and
        /// cPropertyValue the value the item held before that round.
        /// </summary>
        public struct AutoWashProPerty
        {
            public uint propertyName;

            public uint nPropertyValue;

            public uint cPropertyValue;
        }

        /// <summary>
        /// euBagWear takes the next value after euBagNormal, 2.
        /// </summary>
        public enum EuBagIndex
        {
            euBagNormal = 1,
            euBagWear
        }
        
        //装备合成所需奖励
        private List<StEquipIdCount> vecCurrency = new List<StEquipIdCount>();
        //装备合成需要消耗物品
        private List<StEquipIdCount> vecCostItem = new List<StEquipIdCount>();

        /// <summary>
        /// Full properties including hero level and rerolled stats; may be a shared template
        /// dictionary when set by the template form of InitEquipBase.
        /// </summary>
        Dictionary<CommonDefine.HeroProperty, HeroPropertyData> newAllProperty = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData>();

        /// <summary>
        /// Properties from the artifact, strengthen and star rows alone.
        /// </summary>
        Dictionary<CommonDefine.HeroProperty, HeroPropertyData> newInitialPro = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData>();

        /// <summary>
        /// Properties at the highest strengthen level and last star row, used as the ceiling for
        /// this artifact.
        /// </summary>
        Dictionary<CommonDefine.HeroProperty, HeroPropertyData> maxPro = new Dictionary<CommonDefine.HeroProperty, HeroPropertyData>();

        /// <summary>
        /// Used by DealAckEquipList, which calls one of the InitEquipBase overloads right after.
        /// </summary>
        public EquipBase()
        {
        }

        /// <summary>
        /// Builds a catalogue entry for an artifact table id with a fresh record, star row 0,
        /// strengthen row 1 and dwStrength 1. SetBaseProperty only looks up the star row for a
        /// record with a non-zero equipment id, so the star row set here is the one a record
        /// without an id keeps. With no artifact row, only the empty record is kept and itemID
        /// stays 0.
        /// </summary>
        public EquipBase(int tid)
        {
            this.serverEquipInfo = new StEquipInfo();
            this.artifact = DBStore.instance.getArtifact(tid);
            if (artifact != null)
            {
                this.star = DBStore.instance.getArtifactStarbyTypeAndStar(this.artifact.StarId, 0);
                this.strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(this.artifact.StrengthenId, 1);
                this.itemID = tid;
                this.serverEquipInfo = new StEquipInfo();
                this.serverEquipInfo.dwStrength = 1;
                CalculateAllProperty();
            }
        }
        /// <summary>
        /// Wraps a server record: the record object itself is kept and later mutated by the
        /// handlers, and properties are computed only when the item id resolves to an artifact row.
        /// </summary>
        public EquipBase(StEquipInfo info)
        {
            this.serverEquipInfo = info;
            this.artifact = DBStore.instance.getArtifact((int)info.dwItemId);
            if (artifact != null)
            {
                this.itemID = (int)info.dwItemId;
                CalculateAllProperty();
            }

        }

        public Boolean ISIntensifyBool
        {
            get { return isIntensify; }
        }

        public Boolean ISStarBool
        {
            get { return isStar; }
        }

        /// <summary>
        /// Fast path for the template cache: it takes the three property dictionaries as given and
        /// only resolves the table rows. isIntensify and isStar are not refreshed on this path, so
        /// they stay at their current values, false for a new instance.
        /// </summary>
        public void InitEquipBase(StEquipInfo info, Dictionary<CommonDefine.HeroProperty, HeroPropertyData> newInitialPro, Dictionary<CommonDefine.HeroProperty, HeroPropertyData> maxPro, Dictionary<CommonDefine.HeroProperty, HeroPropertyData> allPro)
        {
            this.serverEquipInfo = info;
            this.artifact = DBStore.instance.getArtifact((int)info.dwItemId);
            this.newAllProperty = allPro;
            this.newInitialPro = newInitialPro;
            this.maxPro = maxPro;
            if (artifact != null)
            {
                this.itemID = (int)info.dwItemId;
                SetBaseProperty();
            }

        }

        /// <summary>
        /// Full path: resolves the rows and computes all properties and the upgrade flags through
        /// CalculateAllProperty.
        /// </summary>
        public void InitEquipBase(StEquipInfo info)
        {
            this.serverEquipInfo = info;
            this.artifact = DBStore.instance.getArtifact((int)info.dwItemId);
            if (artifact != null)
            {
                this.itemID = (int)info.dwItemId;
                CalculateAllProperty();
            }

        }

        /// <summary>
        /// True when the next strengthen level exists for this artifact's strengthen type, both
        /// unlock checks pass, the player's level meets that row's RequiredLevel, and the coin
        /// check passes for the first cost resource entry. Example: at dwStrength 4 it asks for
        /// level 5; at the top level the lookup returns null and the chain stops there.
        /// </summary>
        private bool ISIntensify()
        {
            var strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(this.artifact.StrengthenId, (int)this.serverEquipInfo.dwStrength + 1);
            if (strengthen != null
                && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_INTENSIFY)
                && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP)
                && ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, strengthen.RequiredLevel)
                && ErrorCodeWnd.PlayerInfoCoin(this.strengthen.CostResourse[0].id, strengthen.CostResourse[0].count)
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the next star row exists, both unlock checks pass, the item's dwStrength has
        /// reached that row's RequiredStrengthenLevel, and the first coin cost and first item cost
        /// can both be paid. Example: dwStar 2 with the star-3 row requiring strength 10 stays
        /// false while dwStrength is 9.
        /// </summary>
        private bool ISStar()
        {
            var star = DBStore.instance.getArtifactStarbyTypeAndStar(this.artifact.StarId, (int)this.serverEquipInfo.dwStar + 1);
            if (star != null 
                && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_STAR)
                && CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP)
                && this.serverEquipInfo.dwStrength >= star.RequiredStrengthenLevel
                && ErrorCodeWnd.PlayerInfoCoin(star.CostResourse[0].id,star.CostResourse[0].count)
                && ErrorCodeWnd.playerBagCheckJudge(star.CostItem2[0].id,star.CostItem2[0].count)
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handlers change fields on this object in place and then call CalculateAllProperty;
        /// changing a field without that call leaves the property dictionaries and flags stale.
        /// </summary>
        public StEquipInfo ServerEquipInfo
        {
            get { return serverEquipInfo; }
            set { serverEquipInfo = value; }
        }

        public List<ulong> QwEquipIdList
        {
            get { return qwEquipIdList; }
            set { qwEquipIdList = value; }
        }

        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }

        public int WashType
        {
            get { return washType; }
            set { washType = value; }
        }

        public int StarType
        {
            get { return starType; }
            set { starType = value; }
        }

        public byte AutoStarFlag
        {
            get { return autoStarFlag; }
            set { autoStarFlag = value; }
        }

        public List<AutoWashValInfo> AutoWashValInfo
        {
            get { return autoWashValInfoPro; }
            set { autoWashValInfoPro = value; }
        }

        public List<AutoWashData> AutoWashValueList
        {
            get { return autoWashValueList; }
            set { autoWashValueList = value; }
        }

        public List<StEquipIdCount> VecCurrency
        {
            get { return vecCurrency; }
            set { vecCurrency = value; }
        }

        public List<StEquipIdCount> VecCostItem
        {
            get { return vecCostItem; }
            set { vecCostItem = value; }
        }

        /// <summary>
        /// On a catalogue entry this is true once the player owns at least one copy of the
        /// artifact.
        /// </summary>
        public bool ISSynthesis
        {
            get { return this.qwEquipIdList.Count != 0; }
        }

        /// <summary>
        /// Each read runs the HeroPropertyData-to-int conversion again, so callers that compare
        /// before and after values, as the auto-strength handler does, clone the result.
        /// </summary>
        public Dictionary<CommonDefine.HeroProperty, int> AllProperty
        {
            get { return PropertyValueConvert(newAllProperty); }
        }

        public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> NewAllProperty
        {
            get { return newAllProperty; }
            set { newAllProperty = value; }
        }

        public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> NewInitialPro
        {
            get { return newInitialPro; }
        }

        public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> MaxPro
        {
            get { return maxPro; }
        }

        public Dictionary<CommonDefine.HeroProperty, int> InitialProperty
        {
            get { return PropertyValueConvert(newInitialPro); }
        }

        public Dictionary<CommonDefine.HeroProperty, int> MaxProperty
        {
            get { return PropertyValueConvert(maxPro); }
        }

        public Dictionary<CommonDefine.HeroProperty, int> PropertyValueConvert(Dictionary<CommonDefine.HeroProperty, HeroPropertyData> property)
        {
            return CalculateProperty.GetInstance().CalculateHeroProperty(property);
        }

        public Artifact Artifact
        {
            get { return artifact; }
        }

        public ArtifactStrengthen Strengthen
        {
            get { return strengthen; }
        }

        public ArtifactStar Star
        {
            get { return star; }
        }

        /// <summary>
        /// An item with a server equipment id gets the strengthen and star rows for its actual
        /// dwStrength and dwStar. Without an id only strengthen row 1 is set and the star row is
        /// left as it was.
        /// </summary>
        private void SetBaseProperty()
        {
            if (this.serverEquipInfo.qwEquipId != 0)
            {
                this.strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(this.artifact.StrengthenId, (int)ServerEquipInfo.dwStrength);
                this.star = DBStore.instance.getArtifactStarbyTypeAndStar(this.artifact.StarId, (int)this.ServerEquipInfo.dwStar);
            }
            else
            {
                this.strengthen = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(this.artifact.StrengthenId, 1);
            }
        }

        /// <summary>
        /// Order matters: the table rows must be resolved first, because both property sets and the
        /// upgrade flags are computed from them.
        /// </summary>
        public void CalculateAllProperty()
        {

            SetBaseProperty();

            //在此处获得初始数据最大数据
            var maxStrengthLvl = new List<int>(DBStore.instance.getArtifactStrengthenDicByType(this.artifact.StrengthenId).Keys);
            // Takes the last key of the strengthen table for this type as its top level, so it
            // relies on that table being non-empty and enumerated in ascending level order; the
            // last star key is used the same way.
            var maxStrengthEntity = DBStore.instance.getArtifactStrengthenbyTypeAndLevel(this.artifact.StrengthenId, maxStrengthLvl[(maxStrengthLvl.Count - 1)]);
            var MaxStarLvl = new List<int>(DBStore.instance.ArtifactStarDic().Keys);
            var MaxStarEntity = DBStore.instance.getArtifactStar(MaxStarLvl[(MaxStarLvl.Count - 1)]);
            newInitialPro = CalculateProperty.GetInstance().ArtifactDasisPrpperty(this.artifact, this.strengthen, this.star);
            maxPro = CalculateProperty.GetInstance().ArtifactDasisPrpperty(this.artifact, maxStrengthEntity, MaxStarEntity);

            var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // A worn item uses its hero's level; if that hero is not recruited, newAllProperty
            // keeps its previous value. An unworn item is computed at level 0. Both include the
            // rerolled stats in vecSteelInfo.
            if (serverEquipInfo.dwHeroId != 0)
            {
                if (heroProxy.GetRecruitHero(serverEquipInfo.dwHeroId) != null)
                {
                    newAllProperty = CalculateProperty.GetInstance().ArtifactProperty((int)heroProxy.GetRecruitHero(serverEquipInfo.dwHeroId).Level, this.artifact, this.strengthen, this.star, serverEquipInfo.vecSteelInfo);
                }
            }
            else
            {
                newAllProperty = CalculateProperty.GetInstance().ArtifactProperty(0, this.artifact, this.strengthen, this.star, serverEquipInfo.vecSteelInfo);
            }

            // Runs last so the upgrade checks see the rows just resolved.
            RefreshArtifact();
        }

        public void RefreshArtifact()
        {
            this.isIntensify = ISIntensify();
            this.isStar = ISStar();
        }

        public Dictionary<CommonDefine.HeroProperty, HeroPropertyData> CalculateInitialProperty(Artifact artifact, ArtifactStrengthen strengthen, ArtifactStar star)
        {
            return CalculateProperty.GetInstance().ArtifactDasisPrpperty(artifact, strengthen, star);
        }
    }
    #endregion
    #region 加载本地数据
    /// <summary>
    /// Calls each artifact table accessor once and discards the results, so whatever those
    /// accessors do on first call happens here rather than later.
    /// </summary>
    public static void LoadEquipLocalInfo()
    {
        DBStore.instance.ArtifactDic();
        DBStore.instance.ArtifactSlotDic();
        DBStore.instance.ArtifactStarDic();
        DBStore.instance.ArtifactStrengthenDic();
        DBStore.instance.ArtifactUpgradeDic();
    }
    #endregion
    #region 装备列表
    /// <summary>
    /// Rebuilds all equipment state from a full list. Heroes' artifact dictionaries are emptied
    /// first, a catalogue entry is made for every artifact row, and then each record is placed in
    /// the hero or bag dictionary and noted in its catalogue entry's ownership list. Finally every
    /// hero is recalculated and the list notification is sent.
    /// </summary>
    public void DealAckEquipList(NGAckEquipList msg)
    {
        // Clears every hero's ArtifactBaseDic so that the AddHeroArtifact calls below rebuild them
        // from scratch instead of keeping items no longer on the server.
        HeroArtifactClose();
        HeroProxy.CultivateModuleBL[UpdateSytemType.UP_NEWEQUIP] = true;
        // New instances, not Clear: references obtained earlier through the properties keep the
        // old contents.
        this.allArtifactDic = new Dictionary<int, EquipBase>();
        this.heroArtifactDic = new Dictionary<ulong, EquipBase>();
        this.bagArtufactDic = new Dictionary<ulong, EquipBase>();
        var allKeys = new List<int>(DBStore.instance.ArtifactDic().Keys);
        if (allKeys.Count > 0)
        {
            for (var i = 0; i < allKeys.Count; i++)
            {
                // Fresh catalogue entries start with empty QwEquipIdList, so ownership is rebuilt
                // from this message only.
                var temp = new EquipBase(allKeys[i]);
                if (!this.allArtifactDic.ContainsKey(allKeys[i]))
                {
                    this.allArtifactDic.Add(allKeys[i], temp);
                }
                else
                {
                    this.allArtifactDic[allKeys[i]] = temp;
                }
            }
        }
        for (var j = 0; j < msg.vecEquipList.Count; j++)
        {
            // Template key from item id, strength and star written back to back. Example: item
            // 1001 at strength 5, star 2 gives "100152".
            string key = string.Format("{0}{1}{2}", msg.vecEquipList[j].dwItemId, msg.vecEquipList[j].dwStrength,
                msg.vecEquipList[j].dwStar);
            var temp = new EquipBase();
            // Only bagged items without rerolled stats use the template cache. Worn items and items
            // with rerolled stats always get a full calculation.
            if (msg.vecEquipList[j].vecSteelInfo.Count == 0 && msg.vecEquipList[j].dwHeroId == 0)
            {
                // On a cache hit the cached dictionaries are handed over as they are, so every
                // item with the same key holds the very same dictionary objects as the cache.
                if (propertyTemplateDic.ContainsKey(key))
                {
                    temp.InitEquipBase(msg.vecEquipList[j], propertyTemplateDic[key][1], propertyTemplateDic[key][2],
                        propertyTemplateDic[key][3]);
                }
                else
                {
                    temp.InitEquipBase(msg.vecEquipList[j]);
                    // On a miss the item's dictionaries are cloned into the cache, so the first
                    // item's own dictionaries stay apart from the cached ones.
                    var tempTemplate = new Dictionary<int, Dictionary<CommonDefine.HeroProperty, HeroPropertyData>>();
                    tempTemplate.Add(1, PublicFunction.Clone(temp.NewInitialPro));
                    tempTemplate.Add(2, PublicFunction.Clone(temp.MaxPro));
                    tempTemplate.Add(3, PublicFunction.Clone(temp.NewAllProperty));
                    propertyTemplateDic.Add(key, tempTemplate);
                }
            }
            else
            {
                temp.InitEquipBase(msg.vecEquipList[j]);
            }
            // Records whose item id has no artifact row are dropped entirely and appear in no
            // dictionary.
            if (temp.Artifact != null)
            {
                // The Contains check keeps the ownership list free of duplicates if the message
                // repeats an id.
                if (this.allArtifactDic.ContainsKey((int)msg.vecEquipList[j].dwItemId) && 
                    this.allArtifactDic[(int)msg.vecEquipList[j].dwItemId].QwEquipIdList.Contains(msg.vecEquipList[j].qwEquipId) == false)
                {
                    this.allArtifactDic[(int)msg.vecEquipList[j].dwItemId].QwEquipIdList.Add(msg.vecEquipList[j].qwEquipId);
                }
                // A non-zero hero id marks a worn item; AddHeroArtifact also attaches it to the
                // hero and recalculates that hero right away.
                if (msg.vecEquipList[j].dwHeroId != 0)
                {
                    if (this.heroArtifactDic.ContainsKey(msg.vecEquipList[j].qwEquipId))
                    {
                        this.heroArtifactDic[msg.vecEquipList[j].qwEquipId] = temp;
                    }
                    else
                    {
                        this.heroArtifactDic.Add(msg.vecEquipList[j].qwEquipId, temp);
                    }
                    this.AddHeroArtifact(temp);
                }
                else
                {
                    if (this.bagArtufactDic.ContainsKey(msg.vecEquipList[j].qwEquipId))
                    {
                        this.bagArtufactDic[msg.vecEquipList[j].qwEquipId] = temp;
                    }
                    else
                    {
                        this.bagArtufactDic.Add(msg.vecEquipList[j].qwEquipId, temp);
                    }
                }
            }
        }
        // One more full recalculation of every hero, covering heroes that got no item in this list
        // and whose dictionaries were only cleared.
        AllHeroFright();
        this.SendNotification(ProtoMsgConst.CS_ACK_EQUIPLIST);
    }
    /// <summary>
    /// Marks the artifact module as available even when the body is null, then rebuilds from the
    /// list and, on success, asks the bag proxy for lucky values.
    /// </summary>
    private void HandleAckEquipList(NetEventData data)
    {
        HeroProxy.CultivateModuleBL[UpdateSytemType.UP_NEWEQUIP] = true;
        if (data != null)
        {

            // Set before the error check, so a failed reply also stops SendReqEquipList from
            // asking again.
            hasAckEquipList = true;

            if (data.head.uMsgErrno != 0) return;
            var msg = new NGAckEquipList();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            DealAckEquipList(msg);

            var playerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            if (playerBagProxy != null) playerBagProxy.SendReqLucky();
        }
    }
    #endregion
    #region 更换装备接收
    /// <summary>
    /// Applies a batch of changed or new records, one record per equipment id. A known id is
    /// replaced in place; an id that left its hero goes to the add path; an unknown id is added as
    /// new.
    /// </summary>
    private void HandleAckChangeEquip(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0) return;

            var msg = new NGAckEquipListOneOrMore();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            for (var i = 0; i < msg.vecEquipList.Count; i++)
            {
                // Trace: an id in heroArtifactDic with a hero id is replaced there and re-added to
                // the hero. With hero id 0 it is detached and removed, and isChange goes back to
                // false, so the add path below puts it in the bag unless the bag already has it.
                // An id found in neither dictionary takes the add path directly.
                var isChange = false;
                if (this.heroArtifactDic.ContainsKey(msg.vecEquipList[i].qwEquipId))
                {
                    isChange = true;
                    if (msg.vecEquipList[i].dwHeroId != 0)
                    {
                        this.DelHeroArtifact(this.heroArtifactDic[msg.vecEquipList[i].qwEquipId]);
                        this.heroArtifactDic[msg.vecEquipList[i].qwEquipId] = new EquipBase(msg.vecEquipList[i]);
                        this.AddHeroArtifact(new EquipBase(msg.vecEquipList[i]));
                    }
                    else
                    {
                        this.DelHeroArtifact(this.heroArtifactDic[msg.vecEquipList[i].qwEquipId]);
                        this.heroArtifactDic.Remove(msg.vecEquipList[i].qwEquipId);
                        isChange = false;
                    }
                }
                // An id already in the bag is replaced with a new EquipBase built from the record
                // and counts as handled.
                if (this.bagArtufactDic.ContainsKey(msg.vecEquipList[i].qwEquipId))
                {
                    isChange = true;
                    this.bagArtufactDic[msg.vecEquipList[i].qwEquipId] = new EquipBase(msg.vecEquipList[i]);
                }
                // Add path: records the id in its catalogue ownership list, then files the item
                // under hero or bag by its hero id. Add is used because the checks above make sure
                // the id is absent from the target dictionary.
                if (isChange == false)
                {
                    if (this.allArtifactDic.ContainsKey((int)msg.vecEquipList[i].dwItemId) &&
                        this.allArtifactDic[(int) msg.vecEquipList[i].dwItemId].QwEquipIdList.Contains(msg.vecEquipList[i].qwEquipId) == false)
                    {
                        this.allArtifactDic[(int) msg.vecEquipList[i].dwItemId].QwEquipIdList.Add(msg.vecEquipList[i].qwEquipId);
                    }
                    if (msg.vecEquipList[i].dwHeroId != 0)
                    {
                        this.heroArtifactDic.Add(msg.vecEquipList[i].qwEquipId, new EquipBase(msg.vecEquipList[i]));
                        this.AddHeroArtifact(new EquipBase(msg.vecEquipList[i]));
                    }
                    else
                    {
                        this.bagArtufactDic.Add(msg.vecEquipList[i].qwEquipId, new EquipBase(msg.vecEquipList[i]));
                    }
                }
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_CHANGE_EQUIP);
        }
    }
    #endregion
    #region 强化接收
    /// <summary>
    /// Updates only worn items; a bagged item's strength is not changed here.
    /// </summary>
    private void HandleAckEquipStrength(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0) return;
            var msg = new NGAckEquipStrength();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (this.heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                // The level is written before CalculateAllProperty, since the recalculation picks
                // the strengthen row by dwStrength.
                this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwStrength = msg.dwCurrentLevel;
                this.heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipId]);
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_STRENGTH);
        }
    }
    #endregion
    #region 一键强化接收
    /// <summary>
    /// For each strengthened worn item, records its properties before and after the new level and
    /// accumulates the difference into addProperty for the result display.
    /// </summary>
    private void HandleAckEquipAutoStrength(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0) return;
            var msg = new NGAckEquipAutoStrength();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // Cleared first so the totals cover this reply only, not earlier ones.
            this.addProperty.Clear();
            for (int i = 0; i < msg.equips.Count; i++)
            {
                if (this.heroArtifactDic.ContainsKey(msg.equips[i].id))
                {
                    //记录强化前属性
                    Dictionary<CommonDefine.HeroProperty, int> cProperty = PublicFunction.Clone(this.heroArtifactDic[msg.equips[i].id].AllProperty);
                    this.heroArtifactDic[msg.equips[i].id].ServerEquipInfo.dwStrength = msg.equips[i].count;
                    this.heroArtifactDic[msg.equips[i].id].CalculateAllProperty();
                    this.AddHeroArtifact(this.heroArtifactDic[msg.equips[i].id]);
                    //记录强化后的属性
                    Dictionary<CommonDefine.HeroProperty, int> nProperty = PublicFunction.Clone(this.heroArtifactDic[msg.equips[i].id].AllProperty);
                    //计算强化所得到总属性
                    CalculateAddProperty(this.addProperty, cProperty, nProperty);
                }
            }
            
            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_AUTO_STRENGTH);
        }
    }
    #endregion
    #region 圣阶接收
    /// <summary>
    /// Copies the star result onto a worn item and recalculates it, then shows either the upgrade
    /// window or a failure tip depending on byAutoStarFlag. The UI branch runs even when the item
    /// is not worn.
    /// </summary>
    private void HandleAckEquipStar(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0) return;
            var msg = new NGAckEquipStar();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (this.heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwStar = msg.dwCurrentStar;
                this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.dwStarBenediction = msg.dwStarBenediction;
                this.heroArtifactDic[msg.qwEquipId].StarType = (int)msg.dwStarType;
                this.heroArtifactDic[msg.qwEquipId].AutoStarFlag = msg.byAutoStarFlag;
                this.heroArtifactDic[msg.qwEquipId].VecCurrency = msg.vecCurrency;
                this.heroArtifactDic[msg.qwEquipId].VecCostItem = msg.vecCostItem;
                this.heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipId]);
            }

            // A flag of 1 opens the upgrade window with the equipment id in Value1; any other
            // value plays a UI sound and shows the tip text looked up by the key EquipStarUpFail.
            if (msg.byAutoStarFlag == 1)
            {
                var upgradeData = new PlayerLvUpProxy.UpgradeData();
                upgradeData.typeWnd = UI_UpgradeWnd.TypeWnd.ArtifactStar;
                upgradeData.Value1 = (uint)msg.qwEquipId;
                Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, upgradeData);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(700012);
                ((INotifier)Facade).SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("EquipStarUpFail"));
            }

            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_STAR);
        }
    }
    #endregion
    #region 洗练接收
    /// <summary>
    /// Stores a wash result for a worn item and opens the window that lets the player keep or
    /// discard it.
    /// </summary>
    private void HandleAckEquipWash(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0) return;
            var msg = new NGAckEquipWash();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (this.heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                // The result goes into vecSteelInfoTemp only. vecSteelInfo, which
                // CalculateAllProperty reads, is untouched, so the item's properties do not change
                // until the save reply applies them.
                this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Clear();
                this.heroArtifactDic[msg.qwEquipId].WashType = (int)msg.dwWashType;
                for (int proIndex = 0; proIndex < msg.vecProperty.Count; proIndex++)
                {
                    for (int indexTemp = 0; indexTemp < this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Count; indexTemp++)
                    {
                        if (this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp[indexTemp].dwId == msg.vecProperty[proIndex].dwId)
                        {
                            this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp[indexTemp].dwCount = msg.vecProperty[proIndex].dwCount;
                            break;
                        }
                    }
                    this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Add(msg.vecProperty[proIndex]);
                }
                this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipId]);
                // The window receives the equipment id and wash type as one comma-separated
                // string, e.g. "123456,2".
                Game.GetUIManager().OpenWnd(HeroArtifactSaveWashWnd.NAME,true,true,string.Format("{0},{1}", msg.qwEquipId, msg.dwWashType));
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_WASH);
        }
    }
    #endregion
    #region 洗练保存接收
    /// <summary>
    /// Applies a saved wash to a worn item's stats. A reply whose save flag is not 1 changes
    /// nothing, but the notification is still sent.
    /// </summary>
    private void HandleAckSaveWashProperty(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0) return;
            var msg = new NGReqEquipSaveWashProperty();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (this.heroArtifactDic.ContainsKey(msg.qwEquipId) && msg.bySaveFlag == 1)
            {
                //防止属性叠加
                this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfoTemp.Clear();
                // Merges by property id: existing ids are updated, new ones appended. Example:
                // stats {1: 30, 4: 12} saved with {4: 20, 7: 9} become {1: 30, 4: 20, 7: 9}.
                for (int indexSave = 0; indexSave < msg.vecPropertyToSave.Count; indexSave++)
                {
                    bool isSave = false;
                    for (int i = 0; i < this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        if (this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[i].dwId == msg.vecPropertyToSave[indexSave].dwId)
                        {
                            this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[i].dwCount = msg.vecPropertyToSave[indexSave].dwCount;
                            isSave = true;
                            break;
                        }
                    }
                    if (!isSave)
                    {
                        this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Add(msg.vecPropertyToSave[indexSave]);
                    }
                }
                this.heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipId]);
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_SAVE_WASH_PROPERTY);
        }
    }
    #endregion
    #region 合成接收
    /// <summary>
    /// Updates the lucky value of the colour chosen in SendReqCompound and keeps the reply for the
    /// UI.
    /// </summary>
    private void HandleAckCompound(NetEventData data)
    {
        if (data != null)
        {
            if (data.head.uMsgErrno != 0) return;
            var msg = new NGAckEquipCompound();
            CommonFunc.ReadMSGByStream(msg, data.buf);
                //增加幸运值
            var playerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            // Nothing happens to luck when the upgrade table has no row for that colour. The bag
            // proxy is used without a null check, so it must be registered.
            if (DBStore.instance.ArtifactUpgradeDic().ContainsKey((int)NowChooseColor)) {
                if (msg.dwCompoundResult == 1) {
                    playerBagProxy.SetLuckyFormColor(NowChooseColor, 0);
                } else {
                    // Result 1 resets the colour's luck to 0; any other result adds the row's
                    // LuckyUp. Example: luck 20 with LuckyUp 5 becomes 25.
                    playerBagProxy.SetLuckyFormColor(NowChooseColor, playerBagProxy.GetLuckyFormColor(NowChooseColor) + (uint)DBStore.instance.ArtifactUpgradeDic()[(int)NowChooseColor].LuckyUp);
                }
            }
            this.equipCompound = msg;
            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_COMPOUND);
        }
    }
    #endregion
    #region 删除装备
    /// <summary>
    /// For each deleted id, removes it from its catalogue ownership list and from whichever of the
    /// hero and bag dictionaries holds it.
    /// </summary>
    private void HandleAckDelEquip(NetEventData data)
    {
        if (data != null&& data.head.uMsgErrno == 0)
        {
            var delEquip = new NGAckDelEquipOneOrMore();
            CommonFunc.ReadMSGByStream(delEquip, data.buf);
            for (int i = 0; i < delEquip.vecDelEquipList.Count; i++)
            {
                if (this.heroArtifactDic.ContainsKey(delEquip.vecDelEquipList[i]))
                {
                    if (this.allArtifactDic.ContainsKey(this.heroArtifactDic[delEquip.vecDelEquipList[i]].ItemID) &&
                        this.allArtifactDic[this.heroArtifactDic[delEquip.vecDelEquipList[i]].ItemID].QwEquipIdList.Contains(delEquip.vecDelEquipList[i]))
                    {
                        this.allArtifactDic[this.heroArtifactDic[delEquip.vecDelEquipList[i]].ItemID].QwEquipIdList.Remove(
                            delEquip.vecDelEquipList[i]);
                    }
                    // Detaching from the hero comes before removal, because DelHeroArtifact finds
                    // the hero through the item's own hero id.
                    this.DelHeroArtifact(this.heroArtifactDic[delEquip.vecDelEquipList[i]]);
                    this.heroArtifactDic.Remove(delEquip.vecDelEquipList[i]);
                }
                if (this.bagArtufactDic.ContainsKey(delEquip.vecDelEquipList[i]))
                {
                    if (this.allArtifactDic.ContainsKey(this.bagArtufactDic[delEquip.vecDelEquipList[i]].ItemID) &&
                        this.allArtifactDic[this.bagArtufactDic[delEquip.vecDelEquipList[i]].ItemID].QwEquipIdList.Contains(delEquip.vecDelEquipList[i]))
                    {
                        this.allArtifactDic[this.bagArtufactDic[delEquip.vecDelEquipList[i]].ItemID].QwEquipIdList.Remove(
                            delEquip.vecDelEquipList[i]);
                    }
                    this.bagArtufactDic.Remove(delEquip.vecDelEquipList[i]);
                }
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_DELEQUIP);
        }
    }
    #endregion
    #region 继承接收
    /// <summary>
    /// Swaps strength, star, both benediction values and the rerolled stats between the item named
    /// "before" and the item named "after", in whichever dictionaries each one lives. Example:
    /// before at strength 10, star 2 and after at strength 3, star 0 end as before 3/0 and after
    /// 10/2.
    /// </summary>
    private void HandleAckInherit(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            var msg = new NGAckEquipInherit();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // Snapshot of the before item's values. The before item is overwritten with the after
            // item's values first, so without this clone the after item would receive its own
            // values back. If before is in neither dictionary, the after item gets the values of
            // this fresh record.
            var equipTemp = new StEquipInfo();
            if (this.heroArtifactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
            {
                    // If the before id is in both dictionaries, the bag copy read next wins.
                    equipTemp = PublicFunction.Clone(this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo);
            }
            if (this.bagArtufactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
            {
                equipTemp = PublicFunction.Clone(this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo);
            }
            // After item is worn: the before item, worn or bagged, takes the after item's values,
            // then the after item takes the snapshot. Worn items are also pushed back to their
            // hero through AddHeroArtifact; bagged ones are only recalculated.
            if (this.heroArtifactDic.ContainsKey(msg.qwEquipIdInheritAfter))
            {
                if (this.heroArtifactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength =
                        this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction =
                        this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction =
                        this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    // The unsaved wash results of both items are cleared, so neither keeps a
                    // pending wash after the swap.
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();
                    this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipIdInHeritBefore]);
                }
                if (this.bagArtufactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength = this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction =
                        this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction =
                        this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();
                }
                // The snapshot's stats were cloned as a whole, so its entries are added directly
                // without another clone.
                this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar = equipTemp.dwStar;
                this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength = equipTemp.dwStrength;
                this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction =
                    equipTemp.dwStrengthBenediction;
                this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction =
                    equipTemp.dwStarBenediction;
                this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Clear();
                this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfoTemp.Clear();
                for (int i = 0; i < equipTemp.vecSteelInfo.Count; i++)
                {
                    this.heroArtifactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Add(equipTemp.vecSteelInfo[i]);
                }
                this.heroArtifactDic[msg.qwEquipIdInheritAfter].CalculateAllProperty();
                this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipIdInheritAfter]);
            }
            // Same swap when the after item is in the bag.
            if (this.bagArtufactDic.ContainsKey(msg.qwEquipIdInheritAfter))
            {
                if (this.bagArtufactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength = this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction =
                        this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction =
                        this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        this.bagArtufactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    this.bagArtufactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();
                }
                if (this.heroArtifactDic.ContainsKey(msg.qwEquipIdInHeritBefore))
                {
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStar = this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar;
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrength = this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength;
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStrengthBenediction =
                        this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction;
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.dwStarBenediction =
                        this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction;
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Clear();
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfoTemp.Clear();
                    for (int i = 0; i < this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Count; i++)
                    {
                        this.heroArtifactDic[msg.qwEquipIdInHeritBefore].ServerEquipInfo.vecSteelInfo.Add(PublicFunction.Clone(this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo[i]));
                    }
                    this.heroArtifactDic[msg.qwEquipIdInHeritBefore].CalculateAllProperty();
                    this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipIdInHeritBefore]);
                }
                this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStar = equipTemp.dwStar;
                this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrength = equipTemp.dwStrength;
                this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStrengthBenediction =
                    equipTemp.dwStrengthBenediction;
                this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.dwStarBenediction =
                    equipTemp.dwStarBenediction;
                this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Clear();
                this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfoTemp.Clear();
                for (int i = 0; i < equipTemp.vecSteelInfo.Count; i++)
                {
                    this.bagArtufactDic[msg.qwEquipIdInheritAfter].ServerEquipInfo.vecSteelInfo.Add(equipTemp.vecSteelInfo[i]);
                }
                this.bagArtufactDic[msg.qwEquipIdInheritAfter].CalculateAllProperty();
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_INHERIT);
        }
    }
    #endregion
    #region 装备穿脱接接收
    /// <summary>
    /// Handles both wearing and taking off one item. When wearing, the item replaced at that
    /// position goes back to the bag with hero and position cleared, and the worn item moves from
    /// the bag to heroArtifactDic if it was there. The notification carries the position.
    /// </summary>
    private void HandleWearEquip(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            var wear = new NGAckWearEquip();
            CommonFunc.ReadMSGByStream(wear, data.buf);
            var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (wear.byWearFlag == 1)
            {
                if (this.heroArtifactDic.ContainsKey(wear.qwEquipId))
                {
                    // If the item was already worn by a hero, it is detached from that hero first,
                    // while dwHeroId still names the old hero; the hero id is overwritten below.
                    this.DelHeroArtifact(this.heroArtifactDic[wear.qwEquipId]);
                }
                // The item being replaced is detached from its hero before its hero id and
                // position are zeroed, then the same instance is moved to the bag.
                if (this.heroArtifactDic.ContainsKey(wear.qwEquipIdTakeOff))
                {
                    this.DelHeroArtifact(this.heroArtifactDic[wear.qwEquipIdTakeOff]);
                    this.heroArtifactDic[wear.qwEquipIdTakeOff].ServerEquipInfo.dwHeroId = 0;
                    this.heroArtifactDic[wear.qwEquipIdTakeOff].ServerEquipInfo.dwWearPosition = 0;
                    if (this.bagArtufactDic.ContainsKey(wear.qwEquipIdTakeOff))
                    {
                        this.bagArtufactDic[wear.qwEquipIdTakeOff] = this.heroArtifactDic[wear.qwEquipIdTakeOff];
                    }
                    else
                    {
                        this.bagArtufactDic.Add(wear.qwEquipIdTakeOff, this.heroArtifactDic[wear.qwEquipIdTakeOff]);
                    }
                    this.heroArtifactDic.Remove(wear.qwEquipIdTakeOff);
                }

                // An item already worn is only reassigned in place; a bagged item moves to
                // heroArtifactDic. Both are recalculated with the new hero's level.
                if (this.heroArtifactDic.ContainsKey(wear.qwEquipId))
                {
                    this.heroArtifactDic[wear.qwEquipId].ServerEquipInfo.dwHeroId = wear.dwHeroId;
                    this.heroArtifactDic[wear.qwEquipId].ServerEquipInfo.dwWearPosition = wear.dwPostion;
                    this.heroArtifactDic[wear.qwEquipId].CalculateAllProperty();

                }
                else if (this.bagArtufactDic.ContainsKey(wear.qwEquipId))
                {
                    this.bagArtufactDic[wear.qwEquipId].ServerEquipInfo.dwHeroId = wear.dwHeroId;
                    this.bagArtufactDic[wear.qwEquipId].ServerEquipInfo.dwWearPosition = wear.dwPostion;
                    this.heroArtifactDic.Add(wear.qwEquipId, this.bagArtufactDic[wear.qwEquipId]);
                    this.bagArtufactDic.Remove(wear.qwEquipId);
                    this.heroArtifactDic[wear.qwEquipId].CalculateAllProperty();
                }
                // Attaches the item to its new hero; the item must be in one of the two
                // dictionaries for this lookup to find it.
                this.AddHeroArtifact(this.heroArtifactDic[wear.qwEquipId]);
            }
            else
            {
                // Take-off path: detach from the hero, zero the position and hero id, file under
                // the bag and drop from heroArtifactDic.
                if (this.heroArtifactDic.ContainsKey(wear.qwEquipId))
                {
                    this.DelHeroArtifact(this.heroArtifactDic[wear.qwEquipId]);
                    this.heroArtifactDic[wear.qwEquipId].ServerEquipInfo.dwWearPosition = 0;
                    this.heroArtifactDic[wear.qwEquipId].ServerEquipInfo.dwHeroId = 0;
                    if (this.bagArtufactDic.ContainsKey(wear.qwEquipId))
                    {
                        this.bagArtufactDic[wear.qwEquipId] = this.bagArtufactDic[wear.qwEquipId];
                    }
                    else
                    {
                        this.bagArtufactDic.Add(wear.qwEquipId, this.heroArtifactDic[wear.qwEquipId]);
                    }
                    this.heroArtifactDic.Remove(wear.qwEquipId);
                }
            }

            this.SendNotification(ProtoMsgConst.CS_ACK_WEAR_EQUIP,wear.dwPostion);
        }
    }
    #endregion
    #region 英雄一键脱装备
    /// <summary>
    /// The reply is acted on for any recruited hero. The notification is sent in every case.
    /// </summary>
    private void HandleAckTakeOffHeroEquip(NetEventData data)
    {
        // On success, each item on the hero is moved to the bag and the hero is recalculated with
        // no artifacts.
        if (data != null && data.head.uMsgErrno == 0)
        {
            var msg = new NGAckTakeOffTheHeroEquip();
            CommonFunc.ReadMSGByStream(msg,data.buf);
            var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            var playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (heroProxy != null)
            {
                if (heroProxy.HeroDataDic.ContainsKey(msg.heroID))
                {
                    var recruitHero = heroProxy.GetRecruitHero(msg.heroID);
                    foreach (var artifactBaseDicTemp in recruitHero.ArtifactBaseDic)
                    {
                        // Every equipment id on the hero must be in heroArtifactDic or this lookup
                        // throws. Removing from heroArtifactDic inside the loop is possible
                        // because the loop enumerates the hero's own dictionary, a different one.
                        var artifactBase = this.heroArtifactDic[artifactBaseDicTemp.Value.ServerEquipInfo.qwEquipId];
                        artifactBase.ServerEquipInfo.dwHeroId = 0;
                        artifactBase.ServerEquipInfo.dwWearPosition = 0;
                        // An id the bag already holds is left as it is instead of being added
                        // twice.
                        if (!this.bagArtufactDic.ContainsKey(artifactBase.ServerEquipInfo.qwEquipId))
                        {
                            this.bagArtufactDic.Add(artifactBase.ServerEquipInfo.qwEquipId, this.heroArtifactDic[artifactBase.ServerEquipInfo.qwEquipId]);
                        }
                        this.heroArtifactDic.Remove(artifactBase.ServerEquipInfo.qwEquipId);
                    }
                    // The hero's dictionary is cleared only after the loop, since entries cannot
                    // be removed from it while it is being enumerated.
                    recruitHero.ArtifactBaseDic.Clear();
                    recruitHero.CalculateAllHeroProperty();
                    var battlePower = 0;
                    if (playerProxy != null) 
                        playerProxy.playerBaseInfo.battlePower = (uint)battlePower;
                    heroProxy.EmbattlePower();
                }
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_TAKEOFFHEROEQUIP);
        }
    }
    #endregion

    #region 装备一键穿戴
    /// <summary>
    /// Takes every item off the hero, then puts on the items listed in the last
    /// SendReqWearHeroAllEquip request; the reply only names the hero.
    /// </summary>
    private void HandleAckWearHeroAllEquip(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            var msg = new NGAckWearHeroAllEquip();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            var playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (heroProxy != null && heroProxy.HeroDataDic.ContainsKey(msg.heroID))
            {
                var recruitHero = heroProxy.GetRecruitHero(msg.heroID);
                //先把身上装备脱掉
                foreach (var artifactBaseDicTemp in recruitHero.ArtifactBaseDic)
                {
                    // Same move to the bag as in the take-off handler, with the same requirement
                    // that every worn id be in heroArtifactDic.
                    var artifactBase = this.heroArtifactDic[artifactBaseDicTemp.Value.ServerEquipInfo.qwEquipId];
                    artifactBase.ServerEquipInfo.dwHeroId = 0;
                    artifactBase.ServerEquipInfo.dwWearPosition = 0;
                    if (!this.bagArtufactDic.ContainsKey(artifactBase.ServerEquipInfo.qwEquipId))
                    {
                        this.bagArtufactDic.Add(artifactBase.ServerEquipInfo.qwEquipId, this.heroArtifactDic[artifactBase.ServerEquipInfo.qwEquipId]);
                    }
                    this.heroArtifactDic.Remove(artifactBase.ServerEquipInfo.qwEquipId);
                }
                recruitHero.ArtifactBaseDic.Clear();
                //穿上一键装备
                for (int equipTem = 0; equipTem < this.lastWearHeroAllEquipInfo.wearEquips.Count; equipTem++)
                {
                    // Items come from the stored request, not from the reply, so the reply must
                    // belong to the last request sent.
                    ulong equipId = this.lastWearHeroAllEquipInfo.wearEquips[equipTem].equipid;
                    uint wearPos = this.lastWearHeroAllEquipInfo.wearEquips[equipTem].pos;
                    // A requested item not in the bag, for example one just deleted, is skipped
                    // silently.
                    if (this.bagArtufactDic.ContainsKey(equipId))
                    {
                        this.bagArtufactDic[equipId].ServerEquipInfo.dwHeroId = msg.heroID;
                        this.bagArtufactDic[equipId].ServerEquipInfo.dwWearPosition = wearPos;
                        // Add throws if the id is already in heroArtifactDic; the loop above just
                        // emptied this hero's items from it, so only an item worn by another hero
                        // would clash.
                        this.heroArtifactDic.Add(equipId, this.bagArtufactDic[equipId]);
                        if (!recruitHero.ArtifactBaseDic.ContainsKey(equipId))
                        {
                            recruitHero.ArtifactBaseDic.Add(equipId, this.bagArtufactDic[equipId]);
                        }
                        this.bagArtufactDic.Remove(equipId);
                        this.heroArtifactDic[equipId].CalculateAllProperty();
                    }
                }
                // One hero recalculation after all items are placed, instead of one per item.
                recruitHero.CalculateAllHeroProperty();
                var battlePower = 0;
                if (playerProxy != null) 
                    playerProxy.playerBaseInfo.battlePower = (uint) battlePower;
                heroProxy.EmbattlePower();
            }
            this.SendNotification(ProtoMsgConst.CS_ACK_WEAR_HERO_ALL_EQUIP);
        }
    }

    #endregion

    #region 自动洗练
    /// <summary>
    /// Rebuilds the round-by-round auto-wash record of a worn item and applies the rounds the
    /// server saved.
    /// </summary>
    private void HandleAutoWash(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            var msg = new NGAckEquipAutoWash();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (this.heroArtifactDic.ContainsKey(msg.qwEquipId))
            {
                //确保洗练最后一次的成功属性
                this.heroArtifactDic[msg.qwEquipId].AutoWashValInfo = msg.vecPropVal;
                // Each reply replaces the previous rounds rather than adding to them.
                this.heroArtifactDic[msg.qwEquipId].AutoWashValueList.Clear();
                for (int i = 0; i < msg.vecPropVal.Count; i++)
                {
                    EquipBase.AutoWashData washData = new EquipBase.AutoWashData();
                    // Saved rounds write their values into vecSteelInfo as they go, so a later
                    // round's before value is the value an earlier saved round left. Example: stat
                    // 3 at 40, round 1 saved at 55 records 40 to 55 and sets 55; round 2 unsaved
                    // at 60 records 55 to 60 and changes nothing.
                    washData.saveBl = msg.vecPropVal[i].bySaveFlag == 1;
                    washData.autoProperty = new List<EquipBase.AutoWashProPerty>();
                    if (msg.vecPropVal[i].bySaveFlag == 1)
                    {
                        for (int j = 0; j < msg.vecPropVal[i].vecProperty.Count; j++)
                        {
                            var autoProperty = new EquipBase.AutoWashProPerty();
                            autoProperty.propertyName = msg.vecPropVal[i].vecProperty[j].dwId;
                            autoProperty.nPropertyValue = msg.vecPropVal[i].vecProperty[j].dwCount;
                            bool isHavePro = false;
                            // Finds the stat with the same id: its value becomes the before value
                            // and is then overwritten with the new one; a stat the item lacks is
                            // appended with a before value of 0.
                            for (int index = 0; index < this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Count; index++)
                            {
                                if (this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[index].dwId == msg.vecPropVal[i].vecProperty[j].dwId)
                                {
                                    autoProperty.cPropertyValue = this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[index].dwCount;
                                    this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[index].dwCount = msg.vecPropVal[i].vecProperty[j].dwCount;
                                    isHavePro = true;
                                    break;
                                }
                            }
                            if (isHavePro == false)
                            {
                                autoProperty.cPropertyValue = 0;
                                this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Add(msg.vecPropVal[i].vecProperty[j]);
                            }
                            washData.autoProperty.Add(autoProperty);
                        }
                    }
                    else
                    {
                        // Unsaved rounds only record the before and after values and leave the
                        // item's stats alone.
                        for (int j = 0; j < msg.vecPropVal[i].vecProperty.Count; j++)
                        {
                            var autoProperty = new EquipBase.AutoWashProPerty();
                            autoProperty.propertyName = msg.vecPropVal[i].vecProperty[j].dwId;
                            autoProperty.nPropertyValue = msg.vecPropVal[i].vecProperty[j].dwCount;
                            bool isHavePro = false;
                            for (int index = 0; index < this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo.Count; index++)
                            {
                                if (this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[index].dwId == msg.vecPropVal[i].vecProperty[j].dwId)
                                {
                                    autoProperty.cPropertyValue = this.heroArtifactDic[msg.qwEquipId].ServerEquipInfo.vecSteelInfo[index].dwCount;
                                    isHavePro = true;
                                    break;
                                }
                            }
                            if (isHavePro == false)
                            {
                                autoProperty.cPropertyValue = 0;
                            }
                            washData.autoProperty.Add(autoProperty);
                        }
                    }
                    // Sorted by property id so each round lists its stats in the same order.
                    washData.autoProperty.Sort(SortProperty);
                    this.heroArtifactDic[msg.qwEquipId].AutoWashValueList.Add(washData);
                }
                // Recalculates from the saved rounds' stats and pushes the item to its hero.
                this.heroArtifactDic[msg.qwEquipId].CalculateAllProperty();
                this.AddHeroArtifact(this.heroArtifactDic[msg.qwEquipId]);
            }

            this.SendNotification(ProtoMsgConst.CS_ACK_EQUIP_AUTO_WASH);
        }
    }
    #endregion
    #region 发送
    /// <summary>
    /// Sends with no body, and only until the first equipment-list reply arrives.
    /// </summary>
    public void SendReqEquipList()
    {
        if (!this.hasAckEquipList)
        {
            Game.GetNetManager().SendProtocolToGS(null, 56577, (int)ErrorCode.HttpPort.Bag);
        }
    }
    /// <summary>
    /// Asks the server to resend the listed equipment records; the reply is applied by
    /// HandleAckChangeEquip.
    /// </summary>
    public static void SendReqChangeEquip(List<ulong> equipIdList)
    {

        var temp = new NGReqEquipListOneOrMore();
        for (var i = 0; i < equipIdList.Count; i++) temp.vecEquipIdList.Add(equipIdList[i]);
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56579, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }
    /// <summary>
    /// Like the other send methods here, it serializes the caller's message as given and sends it
    /// to the game server under its own message id on the Bag port.
    /// </summary>
    public static void SendReqEquipStrength(NGReqEquipStrength info)
    {
        var temp = new NGReqEquipStrength();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56581, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }
    public static void SendReqEquipStar(NGReqEquipStar info)
    {
        var temp = new NGReqEquipStar();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56583, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }
    public static void SendReqEquipWash(NGReqEquipWash info)
    {
        var temp = new NGReqEquipWash();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56585, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }
    public static void SendReqSaveWashPro(NGReqEquipSaveWashProperty info)
    {
        var temp = new NGReqEquipSaveWashProperty();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56587, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }

    /// <summary>
    /// Colour of the most recent compound request, read by HandleAckCompound. It is static, so it
    /// is shared by all instances.
    /// </summary>
    private static uint NowChooseColor = 0;

    /// <summary>
    /// Stores the colour before sending, so the reply is matched with the colour of the latest
    /// request; a second request before the reply overwrites it.
    /// </summary>
    public static void SendReqCompound(NGReqEquipCompound info, uint col)
    {
        NowChooseColor = col;
        var temp = new NGReqEquipCompound();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56589, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }
    public static void SendReqInherit(NGReqEquipInherit info)
    {
        var temp = new NGReqEquipInherit();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56594, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }
    public static void SendReqWearEquip(NGReqWearEquip info)
    {
        var temp = new NGReqWearEquip();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56596, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }

    public static void SendAutoWash(NGReqEquipAutoWash info)
    {
        var temp = new NGReqEquipAutoWash();
        temp = info;
        var msgStream = CommonFunc.GetMSGStream(temp);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56598, (int)ErrorCode.HttpPort.Bag);
        temp = null;
        msgStream = null;
    }

    public void SendReqTakeOffEquip(uint heroID)
    {
        var msg = new NGRepTakeOffTheHeroEquip();
        msg.heroID = heroID;
        var msgStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56606, (int)ErrorCode.HttpPort.Bag);
        msg = null;
        msgStream = null;
    }

    /// <summary>
    /// Kept so HandleAckWearHeroAllEquip knows which items to put on; each call to
    /// SendReqWearHeroAllEquip replaces it.
    /// </summary>
    private NGReqWearHeroAllEquip lastWearHeroAllEquipInfo;

    public void SendReqWearHeroAllEquip(uint heroID,List<NGWearEquipAI> wearEquips)
    {
        var msg = new NGReqWearHeroAllEquip();
        msg.heroID = heroID;
        msg.wearEquips.AddRange(wearEquips);
        this.lastWearHeroAllEquipInfo = msg;
        var msgStream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(msgStream, 56608, (int)ErrorCode.HttpPort.Bag);
        msg = null;
        msgStream = null;
    }

    /// <summary>
    /// Fills wearEquips with a full proposed set for the hero and returns true when at least one
    /// position would get a different or new item. For each worn item it looks for a better bag
    /// item of the same type the hero's job can use; each empty position from 1 to 6 then gets the
    /// best fitting bag item. Unchanged worn items are listed too.
    /// </summary>
    public bool GetAutoWearEquip(uint heroID, List<NGWearEquipAI> wearEquips)
    {
        wearEquips.Clear();
        var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        var playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        bool isAutoWear = false;
        if (heroProxy != null)
        {
            if (heroProxy.HeroDataDic.ContainsKey(heroID))
            {
                var recruitHero = heroProxy.GetRecruitHero(heroID);
                var dic = new Dictionary<uint, EquipBase>();
                // Every worn id on the hero must be in heroArtifactDic, or the lookup throws.
                foreach (var artifactBase in recruitHero.ArtifactBaseDic.Values)
                {
                    var equipBase = heroArtifactDic[artifactBase.ServerEquipInfo.qwEquipId];
                    foreach (var artifactBaseBag in bagArtufactDic.Values)
                    {
                        var bagItem = DBStore.instance.getItem(artifactBaseBag.ItemID);
                        var wornItem = DBStore.instance.getItem(equipBase.ItemID);
                        // Bag items of another type, unusable by the hero's job, or without an
                        // item row are ignored.
                        if (artifactBaseBag.Artifact.Type == equipBase.Artifact.Type && 
                            artifactBaseBag.Artifact.Career.Contains(recruitHero.HeroDB.Job) &&
                            bagItem != null && wornItem != null)
                        {
                            // Higher colour wins outright; at equal colour the higher Fight value
                            // wins. wornItem is read again from equipBase on each pass, so later
                            // bag items are compared with the best so far. Example: worn colour 3
                            // at Fight 500, bag A colour 3 at 620 replaces it, then bag B colour 4
                            // at 400 replaces A.
                            if (bagItem.ItemColor > wornItem.ItemColor)
                            {
                                equipBase = artifactBaseBag;
                                isAutoWear = true;
                                continue;
                            }
                            if (bagItem.ItemColor == wornItem.ItemColor)
                            {
                                if (artifactBaseBag.AllProperty[CommonDefine.HeroProperty.Fight] > equipBase.AllProperty[CommonDefine.HeroProperty.Fight])
                                {
                                    equipBase = artifactBaseBag;
                                    isAutoWear = true;
                                    continue;
                                }
                            }
                        }
                    }
                    // Keyed by wear position; if two worn items report the same position, only the
                    // first is kept.
                    if (!dic.ContainsKey(artifactBase.ServerEquipInfo.dwWearPosition))
                    {
                        dic.Add(artifactBase.ServerEquipInfo.dwWearPosition, equipBase);
                    }
                }
                // Positions 1 to 6 are the only slots tried; a slot row must exist for each, since
                // its Type is read without a null check.
                for (uint pos = 1; pos <= 6; pos++)
                {
                    if (!dic.ContainsKey(pos))
                    {
                        EquipBase bestEquipBase = null;
                        foreach (var artifactBaseBag in bagArtufactDic.Values)
                        {
                            // The first fitting bag item becomes the candidate, and later ones
                            // replace it under the same colour-then-Fight rule as above.
                            var slotType = DBStore.instance.getArtifactSlot((int) pos).Type;
                            if (artifactBaseBag.Artifact.Type == slotType &&
                                artifactBaseBag.Artifact.Career.Contains(recruitHero.HeroDB.Job))
                            {
                                if (bestEquipBase != null)
                                {
                                    var bestItem = DBStore.instance.getItem(bestEquipBase.ItemID);
                                    var bagItem = DBStore.instance.getItem(artifactBaseBag.ItemID);
                                    if (bestItem != null && bagItem != null)
                                    {
                                        if (bagItem.ItemColor > bestItem.ItemColor)
                                        {
                                            bestEquipBase = artifactBaseBag;
                                            continue;
                                        }
                                        if (bestItem.ItemColor == bagItem.ItemColor)
                                        {
                                            if (artifactBaseBag.AllProperty[CommonDefine.HeroProperty.Fight] >
                                                bestEquipBase.AllProperty[CommonDefine.HeroProperty.Fight])
                                            {
                                                bestEquipBase = artifactBaseBag;
                                                continue;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    bestEquipBase = artifactBaseBag;
                                    continue;
                                }
                            }
                        }
                        if (bestEquipBase != null && !dic.ContainsKey(pos))
                        {
                            dic.Add(pos, bestEquipBase);
                            isAutoWear = true;
                        }
                    }
                }
                // Rewrites the caller's list from the chosen position-to-item pairs; it was
                // cleared at the start, so an unrecruited hero yields an empty list and false.
                foreach (var keyValuePair in dic)
                {
                    var info = new NGWearEquipAI();
                    info.pos = keyValuePair.Key;
                    info.equipid = keyValuePair.Value.ServerEquipInfo.qwEquipId;
                    wearEquips.Add(info);
                }
            }
        }
        return isAutoWear;
    }

#endregion
    #region 英雄列表中的英雄绑定装备
    /// <summary>
    /// Empties every recruited hero's artifact dictionary without recalculating them;
    /// DealAckEquipList refills them and recalculates afterwards.
    /// </summary>
    private void HeroArtifactClose()
    {
        var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        var heroDataList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
        if (heroDataList.Count > 0)
        {
            for (int heroIndex = 0; heroIndex < heroDataList.Count; heroIndex++)
            {
                heroDataList[heroIndex].ArtifactBaseDic.Clear();
            }
        }
    }

    /// <summary>
    /// Finds the hero by the item's dwHeroId, so that id must be set before calling. Adds or
    /// replaces the item in the hero's dictionary, recalculates the hero and then EmbattlePower. An
    /// item whose hero id is not in HeroDataDic leaves everything unchanged.
    /// </summary>
    private void AddHeroArtifact(EquipBase equipBase)
    {
        var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        var recruitHero = new RecruitHero();
        PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        
        if (heroProxy.HeroDataDic.ContainsKey(equipBase.ServerEquipInfo.dwHeroId))
        {   
            recruitHero = heroProxy.GetRecruitHero(equipBase.ServerEquipInfo.dwHeroId);
            if (recruitHero.ArtifactBaseDic.ContainsKey(equipBase.ServerEquipInfo.qwEquipId))
            {
                recruitHero.ArtifactBaseDic[equipBase.ServerEquipInfo.qwEquipId] = equipBase;
            }
            else
            {
                recruitHero.ArtifactBaseDic.Add(equipBase.ServerEquipInfo.qwEquipId, equipBase);
            }
            recruitHero.CalculateAllHeroProperty();
            heroProxy.EmbattlePower();
        }
    }

    /// <summary>
    /// Recalculates every recruited hero, then runs EmbattlePower once.
    /// </summary>
    private void AllHeroFright()
    {
        var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        var heroDataList = new List<RecruitHero>(heroProxy.HeroDataDic.Values);
        if (heroDataList.Count > 0)
        {
            for (int heroIndex = 0; heroIndex < heroDataList.Count; heroIndex++)
            {
                heroDataList[heroIndex].CalculateAllHeroProperty();
            }
        }
        heroProxy.EmbattlePower();
    }

    /// <summary>
    /// Removes the item from the hero named by its dwHeroId and recalculates that hero, so callers
    /// run it before they zero or overwrite that id.
    /// </summary>
    private void DelHeroArtifact(EquipBase equipBase)
    {
        var heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        var recruitHero = new RecruitHero();
        PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (heroProxy.HeroDataDic.ContainsKey(equipBase.ServerEquipInfo.dwHeroId))
        {
            recruitHero = heroProxy.GetRecruitHero(equipBase.ServerEquipInfo.dwHeroId);
            if (recruitHero.ArtifactBaseDic.ContainsKey(equipBase.ServerEquipInfo.qwEquipId))
            {
                recruitHero.ArtifactBaseDic.Remove(equipBase.ServerEquipInfo.qwEquipId);
            }
            recruitHero.CalculateAllHeroProperty();
            var battlePower = 0;
            playerProxy.playerBaseInfo.battlePower = (uint)battlePower;
            heroProxy.EmbattlePower();
        }
    }
    #endregion

    /// <summary>
    /// Orders by property id ascending. The uint difference wraps and the cast turns it back into a
    /// signed value: ids 2 and 5 give 4294967293 as uint, which becomes -3, so 2 sorts first.
    /// </summary>
    private int SortProperty(EquipBase.AutoWashProPerty a, EquipBase.AutoWashProPerty b)
    {
        return (int)(a.propertyName - b.propertyName);
    }

    /// <summary>
    /// Adds the gain of each property in nProperty to the running totals; properties present only
    /// in cProperty are ignored. Example: before {Fight 100}, after {Fight 130, another 20} adds 30
    /// and 20. A second item with Fight 50 to 60 brings Fight to 40.
    /// </summary>
    private void CalculateAddProperty(Dictionary<CommonDefine.HeroProperty, int> addProperty, Dictionary<CommonDefine.HeroProperty, int> cProperty, Dictionary<CommonDefine.HeroProperty, int> nProperty)
    {
        foreach (var keyValuePair in nProperty)
        {
            int pro = 0;
            if (cProperty.ContainsKey(keyValuePair.Key))
            {
                pro = keyValuePair.Value - cProperty[keyValuePair.Key];
            }
            else
            {
                pro = keyValuePair.Value;
            }
            if (addProperty.ContainsKey(keyValuePair.Key))
            {
                addProperty[keyValuePair.Key] += pro;
            }
            else
            {
                addProperty.Add(keyValuePair.Key, pro);
            }
            
        }
    }
}
