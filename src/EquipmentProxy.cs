/*
 * Keeps client-side equipment state in step with the game server. Static Send methods serialize
 * equipment requests (level up, forging upgrade, quench, gem insert, gem upgrade) and send them to
 * the game server. HandleMSG receives the matching acks, decodes each successful one and passes it
 * to the matching Alter method, which works on the hero held by HeroProxy; it then re-broadcasts
 * the ack ID so views can react. Per-hero quench data is stored on the server as a key/buffer pair
 * under QUENCH_KEY: SenReqGetEquipBuffByKey asks for it, HandleAckGetEquipData rebuilds
 * heroQuenchesData from the reply, and SendReqRecordEquipBuffByKey writes it back. The static pos
 * field carries the part from SendEquipUpGrade to the later upgrade ack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// A NetProxy named EquipmentProxy; the constructor subscribes it to the six equipment and
/// key-buffer acks that HandleMSG dispatches on.
/// </summary>
public class EquipmentProxy : NetProxy
{
    public static string NAME = "EquipmentProxy";

    public EquipmentProxy() : base(NAME)
    {
        // mListMSGInterests is declared further down, but field initializers run before the
        // constructor body, so the list already exists when AddRange is called.
        mListMSGInterests.AddRange(new int[] { (int)NET_ID_ACK.NetAckEquipUpLevel, (int)NET_ID_ACK.NetAckEquipUpgrade, (int)NET_ID_ACK.NetAckEquipQuench,
            (int)NET_ID_ACK.NetAckEquipGemInsert, (int)NET_ID_ACK.NetAckEquipGemUpgrade, (int)NET_ID_ACK.NetAckKeyBuff });
    }
    bool mIsInfoUpdata = false;

    Dictionary<ulong, List<EquipmentBaseInfo>> mEquipBaseInfo = new Dictionary<ulong, List<EquipmentBaseInfo>>();
    /// <summary>
    /// Quench data per hero ID, replaced wholesale by HandleAckGetEquipData and read back by
    /// SendReqRecordEquipBuffByKey; the HeroQuenchesData property hands out this same mutable
    /// dictionary.
    /// </summary>
    Dictionary<ulong, HeroQuenchesData> heroQuenchesData = new Dictionary<ulong, HeroQuenchesData>();
    public Dictionary<ulong, HeroQuenchesData> HeroQuenchesData { get { return heroQuenchesData; } }
    /// <summary>
    /// Key that marks the quench blob in key-buffer requests and acks; NetAckKeyBuff replies
    /// carrying any other key are ignored by this proxy.
    /// </summary>
    private const uint QUENCH_KEY = 20000;
    public ulong heroID;
    /// <summary>
    /// Static because the static SendEquipUpGrade writes it and AlterEquipUpgrade reads it later,
    /// when the ack arrives; it holds the part of the most recent upgrade request, so a second
    /// request sent before the first ack overwrites it.
    /// </summary>
    private static int pos;



    public int gemId;
    public int gemindex;

    private static int soul;
    public static bool autoEquipGem = false;

    #region SetEquipInfo
    /// <summary>
    /// 装备升级
    /// </summary>
    /// <param name="heroid"></param>
    /// <param name="equipPos"></param>
    /// <param name="level"></param>
    public void AlterEquipLevel(ulong heroid, int equipPos, uint level)
    {

        // Neither equipPos nor level is read; only the lineup power is recalculated here, and
        // HandleMSG follows this call with HeroProxy.HeroUpgrade and EquipUpgrade.
        RecruitHero Recruitequip = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Recruitequip = heroProxy.GetRecruitHero(heroid);

        foreach (var item in heroProxy.HeroDataDic)
        {
            RecruitHero recruitHero = item.Value;
        }

        if (heroProxy != null)
        {
            heroProxy.EmbattlePower();
        }
    }
    /// <summary>
    /// 装备强化
    /// </summary>
    public void AlterEquipUpgrade(ulong heroid, List<EquipPartResInfo> equipParS)
    {
        // Applies a forging ack in this order: upgrade each returned part on the hero's item at
        // that position, refresh every hero's equipment consume, recalculate this hero's
        // properties and the lineup power, then show feedback chosen by pos.
        RecruitHero Recruitequip = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Recruitequip = heroProxy.GetRecruitHero(heroid);
        PlayerLvUpProxy.UpgradeData updateData = new PlayerLvUpProxy.UpgradeData();

        // When the hero is not found, nothing is updated and no window or effect is shown.
        if (Recruitequip != null)
        {
            // The server records of every equipped item are gathered first and passed whole to
            // each EequipPlateUpgrade call.
            List<EquipKV> serverEquip = new List<EquipKV>();
            List<uint> tmlpIds = new List<uint>();
            for (int i = 0; i < Recruitequip.HeroEquipList.Count; i++)
            {
                serverEquip.Add(Recruitequip.HeroEquipList[i].ServerEquip);
            }

            // An item is upgraded once for each returned part whose partID equals its Pos, using
            // that part's tid and the hero's level. Value2 ends up as the partID of the last match
            // in equip-list order: with items at positions 5 then 2 and both returned, Value2 = 2.
            for (int i = 0; i < Recruitequip.HeroEquipList.Count; i++)
            {
                for (int j = 0; j < equipParS.Count; j++)
                {
                    if (Recruitequip.HeroEquipList[i].Pos == equipParS[j].partID)
                    {
                        updateData.Value2 = equipParS[j].partID;

                        Recruitequip.HeroEquipList[i].EequipPlateUpgrade((int)equipParS[j].tid, (int)Recruitequip.Level, serverEquip);
                    }
                }
            }

            // Every owned hero's equipment consume is refreshed, not only the upgraded hero's.
            foreach (var item in heroProxy.HeroDataDic)
            {
                RecruitHero recruitHero = item.Value;
                recruitHero.RefreshEquipConsume();
            }

            Recruitequip.CalculateAllHeroProperty();
            heroProxy.EmbattlePower();

            updateData.typeWnd = UI_UpgradeWnd.TypeWnd.Equip;
            updateData.Value1 = (uint)heroid;

            // Any pos other than 99 opens UpgradeWnd with updateData: type Equip, Value1 the hero
            // ID cast to uint, Value2 the last matched part. Pos 99, the sword-forging case,
            // instead plays upgrade effects in the hero scene.
            if (pos != 99)
            {
                Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, updateData);
            }
            else //铸剑升级
            {
                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;

                // If the hero scene window is not registered or not open, the forging case shows
                // nothing.
                if (heroSceneWnd != null && heroSceneWnd.IsOpen())
                {
                    // Distinct part IDs in first-seen order; returned parts 3, 3, 7 give [3, 7].
                    List<int> posS = new List<int>();
                    if (equipParS.Count > 0)
                    {
                        for (int i = 0; i < equipParS.Count; i++)
                        {
                            if (!posS.Contains((int)equipParS[i].partID))
                            {
                                posS.Add((int)equipParS[i].partID);
                            }
                        }
                    }
                    heroSceneWnd.mHeroSceneWndComp.heroEquip.ShowAutoGradeEff(posS);
                }
            }
        }
    }
    /// <summary>
    /// 装备淬炼
    /// </summary>
    /// <param name="heroid"></param>
    /// <param name="equipid"></param>
    /// <param name="quenches"></param>
    /// <param name="keys"></param>
    /// <param name="times"></param>
    public void AlterEquipQuench(ulong heroid, int equipid, List<Quenches> quenches, List<uint> keys, ushort times)
    {
        RecruitHero Recruitequip = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Recruitequip = heroProxy.GetRecruitHero(heroid);
    }
    /// <summary>
    /// 宝石镶嵌孔更新
    /// </summary>
    /// <param name="heroid"></param>
    /// <param name="gemItems"></param>
    public void AlterEquipGemInsert(ulong heroid, List<GemItem> gemItems)
    {
        // Places each returned gem on the hero's equipped item whose Pos equals the gem's part, at
        // slot index, passing the hero's level; gems whose part matches no equipped item are
        // dropped. Only this hero's consume is refreshed before the lineup power is recalculated.
        RecruitHero Recruitequip = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Recruitequip = heroProxy.GetRecruitHero(heroid);

        if (gemItems.Count > 0)
        {
            if (Recruitequip.HeroEquipList.Count > 0)
            {
                for (int i = 0; i < Recruitequip.HeroEquipList.Count; i++)
                {
                    for (int j = 0; j < gemItems.Count; j++)
                    {
                        if (Recruitequip.HeroEquipList[i].Pos == gemItems[j].part)
                        {
                            Recruitequip.HeroEquipList[i].SetGem((int)gemItems[j].index, (int)gemItems[j].gemID, (int)Recruitequip.Level);
                        }
                    }
                }
            }
        }

        Recruitequip.RefreshEquipConsume();
        heroProxy.EmbattlePower();
    }

    /// <summary>
    /// 宝石升级
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="part"></param>
    /// <param name="index"></param>
    /// <param name="gemId"></param>
    public void AlterEquipGemUpgrade(ulong hero, uint part, uint index, uint gemId)
    {
        // Recomputes the player's battle power as the sum of MaxFight over heroes with
        // MainEmbattleBL set. Two main-lineup heroes at 1200 and 800 plus a benched one at 5000
        // give 2000.
        RecruitHero Recruitequip = new RecruitHero();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        Recruitequip = heroProxy.GetRecruitHero(hero);

        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        int fightNum = 0;

        foreach (var item in heroProxy.HeroDataDic)
        {
            if (item.Value.MainEmbattleBL) fightNum += item.Value.MaxFight;
        }
        playerProxy.playerBaseInfo.battlePower = (uint)fightNum;
    }
    #endregion
    /// <summary>
    /// Rebuilds the quench cache from a key-buffer ack. The cache is cleared first, so the reply
    /// replaces it rather than merging, and an empty buffer leaves it empty. The buffer is decoded
    /// as NGTHeroQuench, the same type SendReqRecordEquipBuffByKey serializes.
    /// </summary>
    public void HandleAckGetEquipData(NGAckKeyBuff keyBuff)
    {
        heroQuenchesData.Clear();
        if (keyBuff.buff.Length > 0)
        {
            NGTHeroQuench ngTHeroQuench = new NGTHeroQuench();
            CommonFunc.ReadMSGByStream<NGTHeroQuench>(ngTHeroQuench, keyBuff.buff);
            for (int i = 0; i < ngTHeroQuench.heroQuenchsData.Count; i++)
            {
                HeroQuenchesData heroQuenches = new HeroQuenchesData();
                heroQuenches.hero = ngTHeroQuench.heroQuenchsData[i].hero;
                heroQuenches.quencheDatas.AddRange(ngTHeroQuench.heroQuenchsData[i].quencheDatas);

                // Dictionary.Add throws ArgumentException if the blob lists the same hero twice.
                heroQuenchesData.Add(ngTHeroQuench.heroQuenchsData[i].hero, heroQuenches);
            }
        }
    }

    /// <summary>
    /// Averages percent over entries with a nonzero propID, divides by 1000 and rounds to one
    /// decimal; with no such entry it returns 0.
    /// </summary>
    private float AverageQuench(List<Quenches> quenches)
    {
        float average = 0F;
        float sum = 0;
        int valueNum = 0;

        for (int i = 0; i < quenches.Count; i++)
        {
            if (quenches[i].propID != 0)
            {
                valueNum++;
                sum += quenches[i].percent;
            }
        }

        if (valueNum != 0)
        {
            // Rounding goes through ToString("0.0") and float.Parse: percents 1200 and 1268 give
            // 2468 / 2 / 1000 = 1.234, formatted as "1.2" and returned as 1.2.
            average = float.Parse((sum / valueNum / 1000).ToString("0.0"));
        }
        return average;
    }
    #region 消息
    List<int> mListMSGInterests = new List<int>();
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    /// Dispatches on the ack ID. On success, each equipment branch decodes the body, updates state
    /// through the matching Alter method, then re-sends the same ID with no body so views can
    /// refresh. On a nonzero uMsgErrno every branch returns without touching state; only the quench
    /// branch re-sends its ID, with the error code as the body.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        if (notification.ID == (int)NET_ID_ACK.NetAckEquipUpLevel)
        {//装备升级
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno != 0)
            {//错误
                return;
            }

            NGAckEquipUpLevel ngAckEquipUpLevel = new NGAckEquipUpLevel();
            CommonFunc.ReadMSGByStream<NGAckEquipUpLevel>(ngAckEquipUpLevel, eventData.buf);

            EquipmentProxy equipProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            AlterEquipLevel(ngAckEquipUpLevel.hero, (int)ngAckEquipUpLevel.part, ngAckEquipUpLevel.times);  //更新相应数据
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // HeroProxy refreshes after the Alter call and before listeners are notified, the same
            // follow-up the quench and gem branches use.
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();
            SendNotification((int)NET_ID_ACK.NetAckEquipUpLevel);
        }
        else if (notification.ID == (int)NET_ID_ACK.NetAckEquipUpgrade)
        {//装备托造
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno != 0)//错误
                return;

            NGAckEquipUpgrade ngAckEquipUpgrade = new NGAckEquipUpgrade();
            CommonFunc.ReadMSGByStream<NGAckEquipUpgrade>(ngAckEquipUpgrade, eventData.buf);

            EquipmentProxy equipProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
            // Unlike the other equipment branches, no HeroProxy refresh follows; AlterEquipUpgrade
            // recalculates properties and power itself.
            AlterEquipUpgrade(ngAckEquipUpgrade.hero, ngAckEquipUpgrade.parts);  //更新相应数据

            SendNotification((int)NET_ID_ACK.NetAckEquipUpgrade);
        }
        else if (notification.ID == (int)NET_ID_ACK.NetAckEquipQuench)
        {//装备淬炼
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno != 0)
            {//wrong
                SendNotification((int)NET_ID_ACK.NetAckEquipQuench, eventData.head.uMsgErrno);
                return;
            }

            NGAckEquipQuench ngAckEquipQuench = new NGAckEquipQuench();
            CommonFunc.ReadMSGByStream<NGAckEquipQuench>(ngAckEquipQuench, eventData.buf);

            EquipmentProxy equipProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            AlterEquipQuench(ngAckEquipQuench.hero, (int)ngAckEquipQuench.part, ngAckEquipQuench.quenches, ngAckEquipQuench.keys, ngAckEquipQuench.times);  //更新相应数据

            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();
            SendNotification((int)NET_ID_ACK.NetAckEquipQuench);
        }
        else if (notification.ID == (int)NET_ID_ACK.NetAckEquipGemInsert)
        {//装备镶嵌
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno != 0)//wrong
            {
                return;
            }

            NGAckEquipGemInsert ngAckEquipGemInsert = new NGAckEquipGemInsert();
            CommonFunc.ReadMSGByStream<NGAckEquipGemInsert>(ngAckEquipGemInsert, eventData.buf);

            EquipmentProxy equipProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            AlterEquipGemInsert(ngAckEquipGemInsert.hero, ngAckEquipGemInsert.gems);  //更新相应数据

            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();
            SendNotification((int)NET_ID_ACK.NetAckEquipGemInsert);
        }
        else if (notification.ID == (int)NET_ID_ACK.NetAckEquipGemUpgrade)
        {//宝石升级
            NetEventData eventData = notification.Body as NetEventData;
            if (eventData.head.uMsgErrno != 0)//wrong
            {
                return;
            }

            NGAckEquipGemUpgrade ngAckEquipGemUpgrade = new NGAckEquipGemUpgrade();
            CommonFunc.ReadMSGByStream<NGAckEquipGemUpgrade>(ngAckEquipGemUpgrade, eventData.buf);

            EquipmentProxy equipProxy = Facade.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;

            AlterEquipGemUpgrade(ngAckEquipGemUpgrade.hero, ngAckEquipGemUpgrade.part, ngAckEquipGemUpgrade.index, ngAckEquipGemUpgrade.gemID);  //更新相应数据

            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            heroProxy.HeroUpgrade();
            heroProxy.EquipUpgrade();
            SendNotification((int)NET_ID_ACK.NetAckEquipGemUpgrade);
        }
        else if (notification.ID == (int)NET_ID_ACK.NetAckKeyBuff)
        {
            NetEventData netEventData = notification.Body as NetEventData;
            if (netEventData.head.uMsgErrno != 0)//wrong
            {
                return;
            }

            NGAckKeyBuff ngAckKeyBuff = new NGAckKeyBuff();

            CommonFunc.ReadMSGByStream<NGAckKeyBuff>(ngAckKeyBuff, netEventData.buf);

            // Only replies for QUENCH_KEY are handled, and this branch sends no notification
            // afterwards.
            if (ngAckKeyBuff.key == QUENCH_KEY)
            {
                HandleAckGetEquipData(ngAckKeyBuff);
            }
        }
    }
    #endregion

    #region Net
    /// <summary>
    ///  装备升级
    /// </summary>
    public static void SendEquipUpLevel(ulong hero, int part, int times)
    {
        NGReqEquipUpLevel ngReqEquipUpLevel = new NGReqEquipUpLevel();
        ngReqEquipUpLevel.hero = hero;
        ngReqEquipUpLevel.part = (uint)part;
        ngReqEquipUpLevel.times = (uint)times;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEquipUpLevel>(ngReqEquipUpLevel);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetReqEquipUpLevel);
        ngReqEquipUpLevel = null;
        stream = null;
    }
    /// <summary>
    /// 圣剑托造
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="part"></param>
    public static void SendEquipUpGrade(ulong hero, int part)
    {
        NGReqEquipUpgrade ngReqEquipUpgrade = new NGReqEquipUpgrade();
        // Set before sending so the value is in place when the ack reaches AlterEquipUpgrade.
        pos = part;
        ngReqEquipUpgrade.hero = hero;
        ngReqEquipUpgrade.part = (uint)part;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEquipUpgrade>(ngReqEquipUpgrade);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetReqEquipUpgrade);
        ngReqEquipUpgrade = null;
        stream = null;
    }
    /// <summary>
    /// 装备淬炼
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="part"></param>
    /// <param name="states"></param>
    /// <param name="Soul"></param>
    /// <param name="times"></param>
    public static void SendEquipQuench(ulong hero, int part, List<byte> states, int Soul, int times)
    {
        NGReqEquipQuench ngReqQuench = new NGReqEquipQuench();
        ngReqQuench.hero = hero;
        ngReqQuench.part = (uint)part;
        // times is narrowed to ushort here, while SendEquipUpLevel sends it as uint.
        ngReqQuench.times = (ushort)times;

        // Each state byte is copied into the request's list in the caller's order.
        for (int i = 0; i < states.Count; i++)
        {
            ngReqQuench.states.Add(states[i]);

        }

        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEquipQuench>(ngReqQuench);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetReqEquipQuench);

        ngReqQuench = null;
        stream = null;
    }



    /// <summary>
    /// 发送请求buff
    /// </summary>
    public void SenReqGetEquipBuffByKey()
    {
        // Requests the stored quench blob; the reply arrives as NetAckKeyBuff and reaches
        // HandleAckGetEquipData through HandleMSG.
        SenReqGetBuffByKey(QUENCH_KEY);
    }
    void SenReqGetBuffByKey(uint key)
    {
        NGReqAckKey ngReqAckKey = new NGReqAckKey();
        ngReqAckKey.key = key;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqAckKey>(ngReqAckKey);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetReqKeyBuff);
        stream = null;
        ngReqAckKey = null;
    }

    /// <summary>
    ///  发送记录buff
    /// </summary>
    public void SendReqRecordEquipBuffByKey()
    {
        // Serializes the cache back to the server. Each hero in HeroProxy.HeroDataDic with
        // non-empty cached quench data gets one entry; cached data for heroes missing from
        // HeroDataDic is left out. If no hero qualifies, an NGTHeroQuench with an empty list is
        // still sent.
        NGTHeroQuench quench = new NGTHeroQuench();
        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        foreach (var heroItem in heroProxy.HeroDataDic)
        {
            bool heroHaveData = false;

            HeroQuenchesData heroQuenches = new HeroQuenchesData();
            heroQuenches.hero = (uint)heroItem.Key;
            HeroQuenchesData cached;
            if (heroQuenchesData.TryGetValue(heroItem.Key, out cached) && cached.quencheDatas.Count > 0)
            {
                heroQuenches.quencheDatas.AddRange(cached.quencheDatas);
                heroHaveData = true;
            }

            // Only heroes with cached quench data get an entry in the recorded blob.
            if (heroHaveData)
            {
                quench.heroQuenchsData.Add(heroQuenches);
            }
        }
        MemoryStream ms = CommonFunc.GetMSGStream<NGTHeroQuench>(quench);
        byte[] byteBuff = new byte[ms.Length];
        // The serialized stream is rewound, and its full length is copied into byteBuff, which
        // becomes the buffer stored under QUENCH_KEY.
        ms.Seek(0, SeekOrigin.Begin);
        ms.Read(byteBuff, 0, byteBuff.Length);
        SendReqRecordBuffByKey(QUENCH_KEY, byteBuff);
    }

    private void SendReqRecordBuffByKey(uint key, byte[] buff)
    {
        NGReqKeyBuff ngReqKeyBuff = new NGReqKeyBuff();
        ngReqKeyBuff.key = key;
        // The length travels alongside the bytes as a ushort.
        ngReqKeyBuff.buffLen = (ushort)buff.Length;
        ngReqKeyBuff.buff = buff;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqKeyBuff>(ngReqKeyBuff);

        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetReqKeyBuff);
        stream = null;
        ngReqKeyBuff = null;
    }
    /// <summary>
    /// 镶嵌宝石
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="gemItems"></param>
    public static void SendEquipGemInsert(ulong hero, List<GemItem> gemItems)
    {
        NGReqEquipGemInsert ngReqGemInsert = new NGReqEquipGemInsert();
        ngReqGemInsert.hero = hero;
        // An empty gem list still sends a request, just with no gems.
        if (gemItems.Count > 0)
        {
            for (int i = 0; i < gemItems.Count; i++)
            {
                ngReqGemInsert.gems.Add(gemItems[i]);
            }
        }
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEquipGemInsert>(ngReqGemInsert);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetReqEquipGemInsert);
        ngReqGemInsert = null;
        stream = null;
    }
    /// <summary>
    /// 宝石升级
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="part"></param>
    /// <param name="index"></param>
    public static void SendEquipGemUpgrade(ulong hero, int part, int index)
    {
        NGReqEquipGemUpgrade ngReqGemUpgrade = new NGReqEquipGemUpgrade();
        ngReqGemUpgrade.hero = hero;
        ngReqGemUpgrade.part = (uint)part;
        ngReqGemUpgrade.index = (uint)index;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqEquipGemUpgrade>(ngReqGemUpgrade);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetReqEquipGemUpgrade);
        ngReqGemUpgrade = null;
        stream = null;
    }
    #endregion
}
